/*
 * Plays the four mini-games through typed input: Drop moves the mouse to a tile, selects it with
 * the trigger command, moves to the target and releases, so each game's own select and release
 * handlers decide the outcome. Started opens world 1 and starts one game by number, 1 reorder, 2
 * pairs, 3 draw and 4 glass, on the 12-second timer its pre-game panel shows. The tests then check
 * tile indices, visibility, positions, end texts and payouts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MiniGameTests
{
	/// <summary>World 1 with its first business open, earning 79 a minute, and one mini-game started.</summary>
	private static Play Started(int game)
	{
		Play play = Play.WorldOneWithLemonade();
		play.game.LanciaMinigame();
		play.Get<GestMinigames>().SpecificoMinigame(game);
		play.Get<GestMinigames>().startaTimeMinigame();
		return play;
	}

	/// <summary>A drag typed as the event triggers call it.</summary>
	private static void Drop(Play play, Vector3 from, string select, float toX, float toY, string release)
	{
		Commands.Run("mouse " + from.x + " " + from.y);
		Commands.Run(select);
		Commands.Run("mouse " + toX + " " + toY);
		play.Wait(0.1f);
		Commands.Run(release);
	}

	/// <summary>
	/// LanciaMinigame picks one game, 1 to 4, and only the panel at its number minus one is shown.
	/// Without help the pre-game timer is 12 seconds; an ad or one coin (3 to 2) raises it to 36,
	/// which counts down once the game starts.
	/// </summary>
	[Fact]
	public void AMiniGameOpensWithItsPreGamePanelAndAnAdOrACoinGivesItThirtySixSeconds()
	{
		Play play = new Play();
		play.game.IniziaMondo(1);
		play.game.LanciaMinigame();
		GestMinigames games = play.Get<GestMinigames>();
		Assert.InRange(games.minigameinAzioneInd, 1, 4);
		Assert.True(play.game.inminiGamer);
		Assert.True(play.game.objTVMinigame.activeSelf);
		GameObject[] panels = { games.ObjMinigameRiordina, games.ObjMinigameCoppie, games.ObjMinigameRuota, games.ObjMinigameBicchiere };
		Assert.Equal(new[] { games.minigameinAzioneInd - 1 }, Enumerable.Range(0, 4).Where(i => panels[i].activeSelf));

		MiniG_Accoppia pairs = play.Get<MiniG_Accoppia>();
		games.SpecificoMinigame(2);
		Assert.True(pairs.objPreGamePanel.activeSelf);
		Assert.Equal("in 12 sec", pairs.txtInfoPregame1.text);
		Assert.True(pairs.TVAdvLocale.activeSelf);
		play.Get<Adviser>().LanciaAdvMinigame();
		Assert.Equal("in 36 sec", pairs.txtInfoPregame1.text);
		Assert.Equal("36", pairs.txtsecondi.text);

		games.SpecificoMinigame(2);
		play.game.UsaBillyCoins(3);
		Assert.Equal("in 36 sec", pairs.txtInfoPregame1.text);
		Assert.Equal("2", play.game.txt_BillyCoins.text);
		games.startaTimeMinigame();
		Assert.False(pairs.objPreGamePanel.activeSelf);
		play.Wait(1f);
		Assert.Equal("35", pairs.txtsecondi.text);
	}

	/// <summary>
	/// For each slot the tile that belongs there is dragged onto it, 20 pixels off its start point,
	/// and swaps with the tile it lands on, so every earlier slot is already right, as in selection
	/// sort. objYes marks a tile in its own slot, and the tile left in the from slot sits at that
	/// slot's start x.
	/// </summary>
	[Fact]
	public void ReorderSwapsTheDroppedTilesAndCompletesWhenAllAreInOrderThenPaysOut()
	{
		Play play = Started(1);
		MiniG_Riordina reorder = play.Get<MiniG_Riordina>();
		for (int slot = 0; slot < 12; slot++)
		{
			int from = System.Array.FindIndex(reorder.myGMiniBus, t => t.indice == slot);
			if (from != slot)
			{
				int shown = reorder.myGMiniBus[slot].indice;
				GMiniBusRiord target = reorder.myGMiniBus[slot];
				Drop(play, reorder.objBus[from].transform.position, "MiniG_Riordina.SelezionataBusser " + from, target.xinipos + 20f, target.yinipos - 20f, "MiniG_Riordina.RilasciaBusser");
				Assert.Equal(slot, reorder.myGMiniBus[slot].indice);
				Assert.Equal(shown, reorder.myGMiniBus[from].indice);
				Assert.True(reorder.myGMiniBus[slot].objYes.activeSelf);
				Assert.Equal(shown == from, reorder.myGMiniBus[from].objYes.activeSelf);
				Assert.Equal(reorder.myGMiniBus[from].xinipos, reorder.objBus[from].transform.position.x);
			}
		}
		Assert.Equal("Game Completed", reorder.txtEndGame1.text);
		Assert.True(reorder.objGameOver.activeSelf);
		int more = play.game.revenueMinigameMore;
		// The payout 197 is 197.5 truncated, 2.5 minutes at 79 a minute; the bonus lies between 10
		// and 12 times a fifth of 197.5, 395 to 474, and closing adds both to the 5 in cash.
		Assert.Equal("$ 197", reorder.txtEndGame3.text);
		Assert.Equal("$ " + more.ToString("n0"), reorder.txtEndGame5.text);
		Assert.InRange(more, (int)(197.5f * 0.2f * 10f), (int)(197.5f * 0.2f * 12f));

		play.game.Gestorecloseminigame();
		Assert.False(play.Get<GestMinigames>().BaseMinigamses.activeSelf);
		play.Wait(0.5f);
		Assert.Equal((5 + 197 + more).ToString("n0"), play.game.txtCorrentiDollari.text);
	}

	/// <summary>
	/// A drop on another business's tile, and one at the twin's x but 100 pixels off the top tile's
	/// own y, both send the tile back with every tile still showing. Then even rows drag the top
	/// tile onto its twin and odd rows the twin onto the top tile; either way both hide.
	/// </summary>
	[Fact]
	public void PairsHidesATileAndItsTwinAndCompletesWithTwelvePairs()
	{
		Play play = Started(2);
		MiniG_Accoppia pairs = play.Get<MiniG_Accoppia>();
		GminiGBusAccoppia wrong = pairs.myGMiniBusgiu.First(t => t.indice != pairs.myGMiniBusSu[0].indice);
		Drop(play, pairs.objBusSu[0].transform.position, "MiniG_Accoppia.SelezionataBusserUp 0", wrong.xinipos, wrong.yinipos, "MiniG_Accoppia.RilasciaBusserUp");
		GminiGBusAccoppia twin = pairs.myGMiniBusgiu.First(t => t.indice == pairs.myGMiniBusSu[0].indice);
		Drop(play, pairs.objBusSu[0].transform.position, "MiniG_Accoppia.SelezionataBusserUp 0", twin.xinipos, pairs.myGMiniBusSu[0].yinipos - 100f, "MiniG_Accoppia.RilasciaBusserUp");
		Assert.All(pairs.objBusSu.Concat(pairs.objBusGiu), o => Assert.True(o.activeSelf));
		Assert.Equal(pairs.myGMiniBusSu[0].xinipos, pairs.objBusSu[0].transform.position.x);

		for (int i = 0; i < 12; i++)
		{
			twin = pairs.myGMiniBusgiu.First(t => t.indice == pairs.myGMiniBusSu[i].indice);
			if (i % 2 == 0)
			{
				Drop(play, pairs.objBusSu[i].transform.position, "MiniG_Accoppia.SelezionataBusserUp " + i, twin.xinipos, twin.yinipos, "MiniG_Accoppia.RilasciaBusserUp");
			}
			else
			{
				Drop(play, twin.transform.position, "MiniG_Accoppia.SelezionataBusserDown " + System.Array.IndexOf(pairs.myGMiniBusgiu, twin), pairs.myGMiniBusSu[i].xinipos, pairs.myGMiniBusSu[i].yinipos, "MiniG_Accoppia.RilasciaBusserDown");
			}
			Assert.False(pairs.objBusSu[i].activeSelf);
			Assert.False(twin.gameObject.activeSelf);
		}
		Assert.Equal("Game Completed", pairs.txtEndGame1.text);
	}

	/// <summary>
	/// A drop on the next slot leaves the drawn business unchanged and every slot empty, marked −1.
	/// Each drop on its own slot fills it with that business's image, leaves one empty slot fewer
	/// and draws the next; after twelve the drawn tile hides.
	/// </summary>
	[Fact]
	public void DrawFillsTheDrawnBusinessSlotAndDrawsAnotherUntilAllTwelveAreSet()
	{
		Play play = Started(3);
		MiniG_Sorteggiate draw = play.Get<MiniG_Sorteggiate>();
		Vector3 start = draw.ObjLoSorteggio.transform.position;
		int drawn = draw.SorteggioMiniGSort.indice;
		GminiGBusSort other = draw.MyMiniGBus[(drawn + 1) % 12];
		Drop(play, start, "MiniG_Sorteggiate.SelezionataBusser", other.xinipos, other.yinipos, "MiniG_Sorteggiate.RilasciaBusser");
		Assert.Equal(drawn, draw.SorteggioMiniGSort.indice);
		Assert.All(draw.MyMiniGBus, t => Assert.Equal(-1, t.indice));
		Assert.Equal(start.x, draw.ObjLoSorteggio.transform.position.x);

		for (int set = 1; set <= 12; set++)
		{
			drawn = draw.SorteggioMiniGSort.indice;
			GminiGBusSort slot = draw.MyMiniGBus[drawn];
			Drop(play, start, "MiniG_Sorteggiate.SelezionataBusser", slot.xinipos, slot.yinipos, "MiniG_Sorteggiate.RilasciaBusser");
			Assert.Equal(drawn, slot.indice);
			Assert.Equal("MondoCentro.imgbusiness1[" + drawn + "]", slot.myimg.sprite.name);
			Assert.Equal(12 - set, draw.MyMiniGBus.Count(t => t.indice < 0));
		}
		Assert.False(draw.ObjLoSorteggio.activeSelf);
		Assert.Equal("Game Completed", draw.txtEndGame1.text);
	}

	/// <summary>
	/// x 880 lies outside the glass and x 1000 inside: an outside drop puts the coin back at its
	/// start, an inside one hides it and shows one more coin in the glass, 20 in all.
	/// </summary>
	[Fact]
	public void CoinsDroppedInsideTheGlassFillItAndOneDroppedOutsideGoesBack()
	{
		Play play = Started(4);
		MiniG_Bicchiere glass = play.Get<MiniG_Bicchiere>();
		Vector3 start = glass.MoneteSparse[0].transform.position;
		Drop(play, start, "MiniG_Bicchiere.SelezionataMoneta 0", 880f, 300f, "MiniG_Bicchiere.RilasciaMoneta");
		Assert.True(glass.MoneteSparse[0].activeSelf);
		Assert.Equal(start.x, glass.MoneteSparse[0].transform.position.x);
		Assert.False(glass.MoneteInterne[0].activeSelf);

		for (int coin = 0; coin < 20; coin++)
		{
			Drop(play, glass.MoneteSparse[coin].transform.position, "MiniG_Bicchiere.SelezionataMoneta " + coin, 1000f, 300f, "MiniG_Bicchiere.RilasciaMoneta");
			Assert.False(glass.MoneteSparse[coin].activeSelf);
			Assert.Equal(coin + 1, glass.MoneteInterne.Count(o => o.activeSelf));
		}
		Assert.Equal("Game Completed", glass.txtEndGame1.text);
	}

	/// <summary>
	/// Waiting 12.5 seconds runs out each 12-second timer. Reorder pays its share of 197.5, for
	/// example 6 of 12 in order gives 98, and no bonus. For pairs and draw the tile is selected
	/// before the timeout and released on its match after it, and the late drop counts for nothing;
	/// Input.mousePosition is set directly here instead of through Commands.
	/// </summary>
	[Fact]
	public void TimeOutShowsThePartialCountAndItsShareOfTheRevenue()
	{
		Play play = Started(1);
		MiniG_Riordina reorder = play.Get<MiniG_Riordina>();
		int inOrder = Enumerable.Range(0, 12).Count(i => reorder.myGMiniBus[i].indice == i);
		play.Wait(12.5f);
		Assert.Equal("0", reorder.txtsecondi.text);
		Assert.Equal("reordered " + inOrder + " of 12 Items", reorder.txtEndGame1.text);
		Assert.Equal("$ " + (int)(197.5f * inOrder / 12f), reorder.txtEndGame3.text);
		Assert.Equal(string.Empty, reorder.txtEndGame5.text);
		Assert.Equal(0, play.game.revenueMinigameMore);

		GestMinigames games = play.Get<GestMinigames>();
		games.SpecificoMinigame(2);
		games.startaTimeMinigame();
		MiniG_Accoppia pairs = play.Get<MiniG_Accoppia>();
		GminiGBusAccoppia twin = pairs.myGMiniBusgiu.First(t => t.indice == pairs.myGMiniBusSu[0].indice);
		pairs.SelezionataBusserUp(0);
		play.Wait(12.5f);
		Input.mousePosition = new Vector3(twin.xinipos, twin.yinipos, 0f);
		pairs.RilasciaBusserUp();
		Assert.Equal("Made 0 of 12", pairs.txtEndGame1.text);
		Assert.True(pairs.objBusSu[0].activeSelf);
		games.SpecificoMinigame(3);
		games.startaTimeMinigame();
		MiniG_Sorteggiate draw = play.Get<MiniG_Sorteggiate>();
		GminiGBusSort slot = draw.MyMiniGBus[draw.SorteggioMiniGSort.indice];
		draw.SelezionataBusser();
		play.Wait(12.5f);
		Input.mousePosition = new Vector3(slot.xinipos, slot.yinipos, 0f);
		draw.RilasciaBusser();
		Assert.Equal("Set 0 of 12 in Order", draw.txtEndGame1.text);
		Assert.Equal(-1, slot.indice);
		games.SpecificoMinigame(4);
		games.startaTimeMinigame();
		play.Wait(12.5f);
		Assert.Equal("Fit 0 of 20 coins", play.Get<MiniG_Bicchiere>().txtEndGame1.text);
		Assert.Equal("$ 0", play.Get<MiniG_Bicchiere>().txtEndGame3.text);
	}
}
