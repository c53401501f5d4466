// Stand-in for the game's score server and its site page, bound to 127.0.0.1 only. The game's
// requests reach it through the proxy setting WWW_PROXY, whatever host their URL names. It keeps
// the four boards (M1, M2, M3, O4) in memory and computes every answer from what it was sent.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

public static class ScoreServer
{
	private class Entry
	{
		public int id;
		public string name;
		public int score;
	}

	public static void Main(string[] args)
	{
		Build(args).Run();
	}

	/// <summary>The server on the address in --urls, e.g. http://127.0.0.1:5089.</summary>
	public static WebApplication Build(string[] args)
	{
		WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
		builder.Logging.SetMinimumLevel(LogLevel.Warning);
		WebApplication app = builder.Build();
		Dictionary<string, List<Entry>> boards = new Dictionary<string, List<Entry>>();
		app.MapGet("/{**path}", (HttpRequest request) =>
		{
			Match call = Regex.Match(request.Path.Value, @"/(AddScore|TopScore|GrabRank)(M1|M2|M3|O4)\.php$");
			if (!call.Success)
			{
				return request.Path.Value.EndsWith(".html") ? Results.Content("<html><body>Online</body></html>", "text/html") : Results.NotFound();
			}
			lock (boards)
			{
				if (!boards.TryGetValue(call.Groups[2].Value, out List<Entry> board))
				{
					board = boards[call.Groups[2].Value] = new List<Entry>();
				}
				int.TryParse(request.Query["idh"], out int id);
				switch (call.Groups[1].Value)
				{
					case "AddScore":
						return Results.Text(AddScore(board, id, request.Query["nickh"], int.Parse(request.Query["puntih"])).ToString());
					case "TopScore":
						return Results.Text(string.Concat(Ranked(board).Take(10).Select(e => e.name + "#" + e.score + "#")));
					default:
						return GrabRank(board, id);
				}
			}
		});
		return app;
	}

	/// <summary>Id 0 makes a new entry; another id updates that entry's score and name. Answers the id.</summary>
	private static int AddScore(List<Entry> board, int id, string name, int score)
	{
		Entry entry = board.FirstOrDefault(e => e.id == id);
		if (id == 0 || entry == null)
		{
			entry = new Entry { id = id == 0 ? board.Select(e => e.id).DefaultIfEmpty(0).Max() + 1 : id };
			board.Add(entry);
		}
		entry.name = name;
		entry.score = score;
		return entry.id;
	}

	private static List<Entry> Ranked(List<Entry> board)
	{
		return board.OrderByDescending(e => e.score).ToList();
	}

	/// <summary>
	/// The player's position and '#'; from position 7 on, then the position#name#score# rows of the
	/// player and of those just above and below.
	/// </summary>
	private static IResult GrabRank(List<Entry> board, int id)
	{
		List<Entry> ranked = Ranked(board);
		int index = ranked.FindIndex(e => e.id == id);
		if (index < 0)
		{
			return Results.NotFound("unknown id");
		}
		string answer = (index + 1) + "#";
		if (index + 1 >= 7)
		{
			for (int i = index - 1; i <= Math.Min(index + 1, ranked.Count - 1); i++)
			{
				answer += (i + 1) + "#" + ranked[i].name + "#" + ranked[i].score + "#";
			}
		}
		return Results.Text(answer);
	}
}
