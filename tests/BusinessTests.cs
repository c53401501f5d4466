/*
 * Checks a world's economy through a Play: opening and upgrading businesses against the cost and
 * time tables, storage filling and emptying into cash, dragging between businesses, saving,
 * earnings while away, the billion record and the gift. Results are read off game fields and
 * screen texts after waits in seconds of play.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class BusinessTests
{
	/// <summary>
	/// Opening lemonade costs 100 and takes 5 seconds (table row 1,0,0), leaving 5, and after 2.52
	/// seconds the slider stands near 50. At level 1 the panel shows row 1,0,1, and a second start
	/// fails because 5 is below its cost of 38.
	/// </summary>
	[Fact]
	public void StartingABusinessSpendsItsCostAndRaisesTheLevelAfterTheCountdown()
	{
		Play play = new Play();
		play.game.IniziaMondo(1);
		play.game.Az_butStart();
		play.Wait(0.02f);
		Assert.Equal("5", play.game.txtCorrentiDollari.text);
		Assert.Equal("00:05", play.game.txt_timeUpgrade.text);
		play.Wait(2.5f);
		Assert.Equal("00:03", play.game.txt_timeUpgrade.text);
		Assert.InRange(play.game.slid_timeUpgrade.value, 45f, 55f);

		play.Wait(2.6f);
		updated_animo pulse = play.Get<updated_animo>();
		Assert.True(pulse.testoplus1.activeSelf);
		Assert.Equal("0", pulse.testoprec.text);
		Assert.NotEqual(1f, pulse.LoImg.transform.localScale.x);
		GestoreDXPanel panel = play.Get<GestoreDXPanel>();
		Assert.Equal("1", panel.DxLivello.text);
		Assert.Equal("108", panel.Dxcontiene.text);
		Assert.Equal("79/min", panel.Dxearning.text);
		Assert.Equal("$ 38", panel.Dxcostoupdate.text);
		play.Wait(3f);
		Assert.False(pulse.testoplus1.activeSelf);
		Assert.Equal("1", pulse.testoprec.text);
		Assert.Equal(1f, pulse.LoImg.transform.localScale.x);

		play.game.Az_butStart();
		play.Wait(0.02f);
		Assert.Equal("5", play.game.txtCorrentiDollari.text);
		Assert.False(play.game.InUpgradeLivello[0]);
	}

	/// <summary>
	/// Sixty seconds at 79 a minute store 79; ninety would store 118.5, but storage stops at its
	/// maximum of 108. Emptying adds the 108 to the 5 in cash for 113, while the shown total counts
	/// up to it over a fraction of a second.
	/// </summary>
	[Fact]
	public void StorageFillsUpToItsMaximumAndEmptiesIntoCashDigitByDigit()
	{
		Play play = Play.WorldOneWithLemonade();
		play.Wait(60f);
		Assert.Equal("$ 79", play.game.txt_inmagazzino.text);
		Gestore_Colonna column = play.Get<Gestore_Colonna>();
		Assert.True(column.LeMonete[7].activeSelf);
		Assert.False(column.LeMonete[8].activeSelf);
		column.aggiornacolonnamonete(-30f, 60f);
		Assert.All(column.LeMonete, coin => Assert.False(coin.activeSelf));

		play.Wait(30f);
		Assert.Equal("$ 108", play.game.txt_inmagazzino.text);
		Assert.True(play.game.pienoMagazzino[0]);
		Assert.Equal(0.6705882f, play.game.txt_inmagazzino.color.g);

		play.game.startSvotamag();
		ExtraCentrale burst = play.Get<ExtraCentrale>();
		Assert.True(burst.MoneteEsplosive[0].activeSelf);
		play.Wait(0.04f);
		Assert.Equal("101", play.game.txtTuttiDollari.text);
		play.Wait(0.2f);
		Assert.Equal("108", play.game.txtTuttiDollari.text);
		Assert.Equal("113", play.game.txtCorrentiDollari.text);
		Assert.False(play.game.pienoMagazzino[0]);
		Assert.True(burst.MoneteEsplosive[0].activeSelf);
		play.Wait(1f);
		Assert.False(burst.MoneteEsplosive[0].activeSelf);
	}

	/// <summary>
	/// Presses at x 640, where the centre business rests, moves to toX and releases, then waits 3
	/// seconds so the businesses settle before the asserts.
	/// </summary>
	private static void Drag(Play play, float toX)
	{
		Commands.Run("mouse 640 300");
		Commands.Run("press");
		play.Wait(0.1f);
		Commands.Run("mouse " + toX + " 300");
		play.Wait(0.1f);
		Commands.Run("release");
		play.Wait(3f);
	}

	/// <summary>
	/// Drags of +60 and −40 pixels spring back, −240 moves one business forward and −540 moves two,
	/// from index 1 to 3; after each drag the centre business is back at x 640.
	/// </summary>
	[Fact]
	public void DraggingPastTheThresholdMovesOneOrTwoBusinessesAndAShortDragSpringsBack()
	{
		Play play = new Play();
		play.game.IniziaMondo(1);
		MondoCentro centre = play.Get<MondoCentro>();
		Drag(play, 700f);
		Assert.Equal(0, play.game.indicecorrente);

		Drag(play, 400f);
		Assert.Equal(1, play.game.indicecorrente);
		Assert.Equal("Ice Cream", play.Get<GestoreDXPanel>().DxTitoloBus.text);
		Assert.Equal("MondoCentro.imgbusiness1[1]", centre.imgCentralObj.sprite.name);
		Assert.Equal("MondoCentro.imgbusiness1[0]", centre.imgSxObj.sprite.name);
		Assert.Equal("MondoCentro.imgbusiness1[2]", centre.imgDxObj.sprite.name);
		Assert.Equal("MondoCentro.imgpippoli[0]", centre.immo_pippoli[1].sprite.name);
		Assert.Equal("MondoCentro.imgpippoli[5]", centre.immo_pippoli[0].sprite.name);
		Assert.Equal(640f, centre.CentroObj.transform.position.x);

		Drag(play, 100f);
		Assert.Equal(3, play.game.indicecorrente);
		Assert.Equal("Pizzeria", play.Get<GestoreDXPanel>().DxTitoloBus.text);

		Drag(play, 600f);
		Assert.Equal(3, play.game.indicecorrente);
		Assert.Equal(640f, centre.CentroObj.transform.position.x);
	}

	/// <summary>
	/// The save file appears between 4.8 and 5.2 seconds, and pausing or quitting writes it at
	/// once.
	/// </summary>
	[Fact]
	public void TheWorldIsSavedEveryFiveSecondsOnPauseAndOnQuit()
	{
		Play play = new Play();
		play.game.IniziaMondo(1);
		string file = play.File("M1info.txt");
		File.Delete(file);
		play.Wait(4.8f);
		Assert.False(File.Exists(file));
		play.Wait(0.4f);
		Assert.True(File.Exists(file));
		File.Delete(file);
		Commands.Run("pause");
		Assert.True(File.Exists(file));
		File.Delete(file);
		EngineLoop.SendToAll("OnApplicationQuit");
		Assert.True(File.Exists(file));
	}

	/// <summary>
	/// The expected storage is 40 seconds at 79 a minute: 52.7.
	/// </summary>
	[Fact]
	public void ResumingAddsWhatWasEarnedAway()
	{
		Play play = Play.WorldOneWithLemonade();
		Commands.Run("pause");
		Saves.Away(play.File("M1info.txt"), 40);
		Commands.Run("resume");
		Assert.InRange(play.game.moneteMagazzino[0], 52f, 54f);
	}

	/// <summary>
	/// The range fits 20 of the 40 seconds away at double rate: 20 seconds at 158 a minute give
	/// 52.7 and 20 at 79 give 26.3, 79 together; the booster time is then used up, so double
	/// earnings are off.
	/// </summary>
	[Fact]
	public void ReopeningAWorldAddsDoubleEarningsWhileBoosterTimeLasts()
	{
		Play play = Play.WorldOneWithLemonade();
		play.game.InFaseMenu();
		Saves.Away(play.File("M1info.txt"), 40, "20");
		play.game.IniziaMondo(1);
		Assert.InRange(play.game.moneteMagazzino[0], 78.5f, 80.5f);
		Assert.False(play.game.inPerX2);
	}

	/// <summary>
	/// The 5-second opening ends within the 65 seconds away, and the remaining 60 seconds at 79 a
	/// minute fill 79.
	/// </summary>
	[Fact]
	public void AnUpgradeWhoseTimePassedAwayEndsAndEarnsForTheRest()
	{
		Play play = new Play();
		play.game.IniziaMondo(1);
		play.game.Az_butStart();
		play.game.InFaseMenu();
		Saves.Away(play.File("M1info.txt"), 65);
		play.game.IniziaMondo(1);
		Assert.Equal(1, play.game.LivelloBusiness[0]);
		Assert.False(play.game.InUpgradeLivello[0]);
		Assert.InRange(play.game.moneteMagazzino[0], 78.5f, 80.5f);
	}

	/// <summary>
	/// 999,999,999 stays below the record and one more dollar reaches a billion; the record time, 1
	/// minute, goes to the line at index 4 of classer.txt. After restarting, the same business
	/// earns 87 a minute instead of 79.
	/// </summary>
	[Fact]
	public void OneBillionKeepsTheRecordAndRestartingMultipliesEarnings()
	{
		Play play = new Play();
		play.game.IniziaMondo(1);
		play.game.DollaridaAggiungere = 999999999;
		play.Wait(0.5f);
		Assert.False(play.game.PannelloBillionario.activeSelf);
		play.game.DollaridaAggiungere = 1;
		play.Wait(0.1f);
		Assert.True(play.game.PannelloBillionario.activeSelf);
		Assert.True(play.game.objButBillionario.activeSelf);
		Assert.Equal("in : 0d 0h 1m", play.game.txtTimebillioninPanel.text);
		Assert.Equal(1, play.game.MinSuperrecordM1);
		Assert.Equal("1", File.ReadAllLines(play.File("classer.txt"))[4]);

		play.game.RestartBusiness();
		Assert.False(play.game.PannelloBillionario.activeSelf);
		Assert.False(play.game.objButBillionario.activeSelf);
		play.game.Az_butStart();
		play.Wait(5.1f);
		Assert.Equal("0", play.game.txtTuttiDollari.text);
		Assert.Equal("87/min", play.Get<GestoreDXPanel>().Dxearning.text);
	}

	/// <summary>
	/// In world 1 the gift appears between 29.9 and 30.2 seconds, goes 12 seconds later and is back
	/// within 120.2; world 0 shows none.
	/// </summary>
	[Fact]
	public void TheGiftShowsAfterThirtySecondsForTwelveEveryTwoMinutesOutsideWorldZero()
	{
		Play play = new Play();
		play.game.IniziaMondo(0);
		play.game.LivelloBusiness[0] = play.game.LivelloBusiness[1] = 1;
		play.Wait(35f);
		Assert.False(play.game.objRegalo.activeSelf);

		play = new Play();
		play.game.IniziaMondo(1);
		play.game.LivelloBusiness[0] = play.game.LivelloBusiness[1] = 1;
		play.Wait(29.9f);
		Assert.False(play.game.objRegalo.activeSelf);
		play.Wait(0.3f);
		Assert.True(play.game.objRegalo.activeSelf);
		play.Wait(12f);
		Assert.False(play.game.objRegalo.activeSelf);
		play.Wait(120.2f);
		Assert.True(play.game.objRegalo.activeSelf);
	}

	/// <summary>
	/// Arguments are world, business and level, then the expected cost, time, storage and earning;
	/// at level 0 storage and earning are 0, and row 1,0,1 matches what the panel shows for
	/// lemonade at level 1.
	/// </summary>
	[Theory]
	[InlineData(0, 0, 0, 25, 1, 0, 0)]
	[InlineData(0, 0, 1, 9, 1, 108, 3168)]
	[InlineData(1, 0, 0, 100, 5, 0, 0)]
	[InlineData(1, 0, 1, 38, 6, 108, 79)]
	[InlineData(1, 1, 0, 230, 13, 0, 0)]
	[InlineData(1, 1, 1, 89, 16, 214, 135)]
	[InlineData(2, 0, 1, 49, 8, 162, 71)]
	[InlineData(3, 0, 1, 68, 11, 216, 63)]
	[InlineData(2, 1, 0, 299, 16, 0, 0)]
	public void TheTablesGiveCostTimeStorageAndEarningsByWorldBusinessAndLevel(int world, int business, int level, int cost, int time, int storage, int earning)
	{
		DaterDati tables = new Play().Get<DaterDati>();
		Assert.Equal(cost, tables.costoupdate(world, business, level));
		Assert.Equal(time, tables.tempoupdate(world, business, level, 1f));
		Assert.Equal(storage, tables.deposito(world, business, level, 1f));
		Assert.Equal(earning, tables.earning(world, business, level, 1f));
		Assert.NotEqual(string.Empty, tables.TitoloBusiness(world, business));
	}
}
