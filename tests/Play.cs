using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game started as the example starts it, in a save folder of its own (or a given one, to
/// start again). Its requests go to the score server stand-in and its pings to this machine when
/// asked, and otherwise to a closed port on this machine, with no ping sent.
/// </summary>
public sealed class Play
{
	public readonly string folder;

	public Play(string folder = null, bool online = false)
	{
		this.folder = folder ?? Directory.CreateTempSubdirectory("game").FullName;
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", this.folder);
		Environment.SetEnvironmentVariable("WWW_PROXY", online ? Server.url : "http://127.0.0.1:9");
		Environment.SetEnvironmentVariable("PING_ADDRESS", online ? "127.0.0.1" : null);
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		EngineLoop.quitRequested = false;
		Input.mouseButtonHeld = false;
		Scenes.Start();
		Wait(0.6f);
	}

	/// <summary>World 1 with its first business, Lemonade, open at level 1.</summary>
	public static Play WorldOneWithLemonade()
	{
		Play play = new Play();
		play.game.IniziaMondo(1);
		play.game.Az_butStart();
		play.Wait(5.1f);
		return play;
	}

	public Gestore game
	{
		get { return Scenes.Get<Gestore>(); }
	}

	public T Get<T>() where T : MonoBehaviour
	{
		return Scenes.Get<T>();
	}

	public void Wait(float seconds)
	{
		Commands.Wait(seconds);
	}

	public string File(string name)
	{
		return Path.Combine(folder, name);
	}
}

public static class Saves
{
	/// <summary>Moves the saved time of a world file back, as if the game had been away that long.</summary>
	public static void Away(string file, int seconds, string booster = null)
	{
		string[] lines = File.ReadAllLines(file);
		lines[0] = DateTime.Parse(lines[0], CultureInfo.InvariantCulture).AddSeconds(-seconds).ToString(CultureInfo.InvariantCulture);
		if (booster != null)
		{
			lines[7] = "True";
			lines[8] = booster;
		}
		File.WriteAllLines(file, lines);
	}
}

/// <summary>The score server stand-in, started once on a free loopback port.</summary>
public static class Server
{
	private static readonly WebApplication app = Start();
	public static readonly string url = app.Urls.First();

	private static WebApplication Start()
	{
		WebApplication server = ScoreServer.Build(new[] { "--urls", "http://127.0.0.1:0" });
		server.StartAsync().Wait();
		return server;
	}

	/// <summary>A request of the test's own, e.g. "AddScoreM1.php?idh=0&amp;puntih=5&amp;nickh=Bob".</summary>
	public static string Get(string file)
	{
		using (HttpClient client = new HttpClient())
		{
			return client.GetStringAsync(url + "/leaderboard/" + file).Result;
		}
	}
}

/// <summary>What the game prints while it is open.</summary>
public sealed class Output : IDisposable
{
	private readonly TextWriter console = Console.Out;
	private readonly StringWriter printed = new StringWriter();

	public Output()
	{
		Console.SetOut(printed);
	}

	public string text
	{
		get { return printed.ToString(); }
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}
}
