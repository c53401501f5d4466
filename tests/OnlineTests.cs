/*
 * Checks the online parts, seeding and reading scores through Server.Get: the leaderboards per
 * world, the billion record sent as a score, and how the ping turns the online buttons on and off.
 * Play(online: true) starts with a connection, a plain Play without one.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class OnlineTests
{
	/// <summary>
	/// With 300, 200 and 100 already posted, the new player with 0 ranks 4th and is shown in white.
	/// Across both launches the '#'-separated list grows by exactly two fields, one entry, and the
	/// id in classer.txt stays the same.
	/// </summary>
	[Fact]
	public void TheLeaderboardSendsTheScoreAndShowsTheTopListWithThePlayerHighlighted()
	{
		Play play = new Play(online: true);
		string board = "TopScoreM1.php";
		foreach (string player in new[] { "idh=0&puntih=300&nickh=Cy", "idh=0&puntih=200&nickh=Di", "idh=0&puntih=100&nickh=Ed" })
		{
			Server.Get("AddScoreM1.php?" + player);
		}
		int before = Server.Get(board).Split('#').Length;
		play.game.IniziaMondo(1);
		play.game.CambiatoNickName("Ann Lee");
		play.game.lanciaLeaderboard();
		play.Wait(0.1f);
		Gest_Classifica rows = play.Get<Gest_Classifica>();
		Assert.True(play.game.PanelClassifica.activeSelf);
		Assert.Equal("Ground", rows.txttitolo.text);
		Assert.Equal(Color.yellow, rows.txtBottoni[1].color);
		Assert.Equal("Ann Lee", rows.txtNome[3].text);
		Assert.Equal("0", rows.txtPunti[3].text);
		Assert.Equal("4°", rows.txtPosizio[3].text);
		Assert.Equal(Color.white, rows.txtNome[3].color);
		Assert.Equal(Color.black, rows.txtNome[2].color);
		Assert.False(rows.txtwaiter.enabled);
		string id = File.ReadAllLines(play.File("classer.txt"))[0];
		Assert.NotEqual("0", id);

		play.game.impostaleaderboard(2);
		play.Wait(0.1f);
		Assert.Equal("UnderWater", rows.txttitolo.text);
		Assert.Equal(Color.yellow, rows.txtBottoni[2].color);
		Assert.Equal(Color.white, rows.txtBottoni[1].color);
		play.game.impostaleaderboard(3);
		play.Wait(0.1f);
		Assert.Equal("Space", rows.txttitolo.text);

		play.game.lanciaLeaderboard();
		play.Wait(0.1f);
		Assert.Equal(before + 2, Server.Get(board).Split('#').Length);
		Assert.Equal(id, File.ReadAllLines(play.File("classer.txt"))[0]);
	}

	/// <summary>
	/// The times fit a score of 1,100,000,000 minus the minutes: P7's 1,099,996,007 leaves 3993
	/// minutes, 2 days 18 h 33 m, and Ann's 5000 minutes from classer.txt give 3 days 11 h 20 m.
	/// That ranks her 9th, below the eight P players, so rows 7 to 9 show 8th, her in white and Low
	/// in gray.
	/// </summary>
	[Fact]
	public void ARecordIsSentAsItsTimeAndARankFromSevenOnFillsTheLastThreeRows()
	{
		string folder = Directory.CreateTempSubdirectory("game").FullName;
		File.WriteAllLines(Path.Combine(folder, "classer.txt"), new[] { "0", "0", "0", "0", "0", "0", "5000", "77", "0", "0", "0", "Ann" });
		for (int i = 0; i < 8; i++)
		{
			Server.Get("AddScoreM3.php?idh=0&puntih=" + (1099996000 + i) + "&nickh=P" + i);
		}
		Server.Get("AddScoreM3.php?idh=0&puntih=5&nickh=Low");
		Play play = new Play(folder, true);
		play.game.IniziaMondo(3);
		play.game.lanciaLeaderboard();
		play.game.mandarecordSoloOnline();
		play.Wait(0.1f);
		Gest_Classifica rows = play.Get<Gest_Classifica>();
		Assert.Equal("Billionaire 2g 18h 33m", rows.txtPunti[0].text);
		Assert.Equal("P7", rows.txtNome[0].text);
		Assert.Equal("8°", rows.txtPosizio[7].text);
		Assert.Equal("9°", rows.txtPosizio[8].text);
		Assert.Equal("Ann", rows.txtNome[8].text);
		Assert.Equal("Billionaire 3d 11h 20m", rows.txtPunti[8].text);
		Assert.Equal(Color.white, rows.txtNome[8].color);
		Assert.Equal(Color.gray, rows.txtNome[9].color);
		Assert.Equal("Low", rows.txtNome[9].text);
		Assert.Contains("Ann#77#", Server.Get("TopScoreO4.php"));
	}

	/// <summary>
	/// Online, the three buttons are on at once and the connection flag is set within 3 seconds;
	/// offline they start off.
	/// </summary>
	[Fact]
	public void ThePingAndTheSitePageTurnTheOnlineButtonsOnAndTheirSilenceOff()
	{
		Play play = new Play(online: true);
		Assert.True(play.game.BotClassifica.interactable);
		Assert.True(play.game.BotRateme.interactable);
		Assert.True(play.game.BotOther.interactable);
		play.game.IniziaMondo(1);
		play.Wait(3f);
		Assert.True(play.game.InternetConnesso);

		play = new Play();
		Assert.False(play.game.BotClassifica.interactable);
		Assert.False(play.game.BotRateme.interactable);
		Assert.False(play.game.BotOther.interactable);
	}

	/// <summary>
	/// Clearing PING_ADDRESS leaves the ping unanswered: the buttons stay on through 1.9 seconds
	/// and are off by 2.1.
	/// </summary>
	[Fact]
	public void WithoutAPingAnswerTheGameGoesOfflineAfterTwoSeconds()
	{
		Play play = new Play(online: true);
		System.Environment.SetEnvironmentVariable("PING_ADDRESS", null);
		play.game.IniziaMondo(1);
		play.Wait(1.9f);
		Assert.True(play.game.BotClassifica.interactable);
		play.Wait(0.2f);
		Assert.False(play.game.BotClassifica.interactable);
		Assert.False(play.game.InternetConnesso);
	}
}
