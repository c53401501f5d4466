using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game started as the example starts it, in a save folder of its own (or a given one, to
/// start again), with its requests sent to a closed port on this machine.
/// </summary>
public sealed class Play
{
	public readonly string folder;

	public Play(string folder = null)
	{
		this.folder = folder ?? Directory.CreateTempSubdirectory("game").FullName;
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", this.folder);
		Environment.SetEnvironmentVariable("WWW_PROXY", "http://127.0.0.1:9");
		Environment.SetEnvironmentVariable("PING_ADDRESS", null);
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		EngineLoop.quitRequested = false;
		Input.mouseButtonHeld = false;
		Scenes.Start();
		Wait(0.6f);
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
