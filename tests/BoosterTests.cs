/*
 * Checks the ad and coin boosters, the purchase flow and the analytics log, each on a new Play,
 * asserting on game fields, screen texts and files in the play's folder. UsaBillyCoins spends one
 * coin on whatever panel or mini-game is open. Purchases go through the purchasing stub, where
 * every buy fails.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class BoosterTests
{
	/// <summary>
	/// At 79 a minute doubled to 158, the 6 seconds of 0.02 plus 5.98 earn 15.8, hence 15.7 to
	/// 15.9, and the bar holds 594 of 600 seconds, about 0.99; the last wait takes the total past
	/// 600, so the booster ends.
	/// </summary>
	[Fact]
	public void AnAdGivesTenMinutesOfDoubleEarningsWithItsTimeBar()
	{
		Play play = Play.WorldOneWithLemonade();
		play.game.MostraX2Panel();
		Assert.True(play.game.objLanciaX2Panel.activeSelf);
		Assert.True(play.game.objTVIconLanciaX2Panel.activeSelf);
		play.Get<Adviser>().LanciaAdv();
		float before = play.game.moneteMagazzino[0];
		play.Wait(0.02f);
		Assert.True(play.game.objx2icon.activeSelf);
		Assert.Equal("09:59", play.Get<gest_barraTime>().txt_time.text);
		play.Wait(5.98f);
		Assert.InRange(play.game.moneteMagazzino[0] - before, 15.7f, 15.9f);
		Assert.InRange(play.Get<gest_barraTime>().barraslid.value, 0.98f, 0.99f);

		play.Wait(594.1f);
		Assert.False(play.game.inPerX2);
		Assert.False(play.game.objx2icon.activeSelf);
	}

	/// <summary>
	/// Forty seconds store about 52.7, and with the 5 left after opening the cash covers the 38
	/// that the level-1 upgrade costs; the upgrade starts, and the ad then ends it at once at level
	/// 2.
	/// </summary>
	[Fact]
	public void AnAdEndsTheRunningUpgradeAtOnce()
	{
		Play play = Play.WorldOneWithLemonade();
		play.game.Az_butStart();
		play.Wait(40f);
		play.game.startSvotamag();
		play.Wait(1f);
		play.game.Az_butStart();
		Assert.True(play.game.InUpgradeLivello[0]);
		play.game.MostraFastUpgradePanel();
		Assert.True(play.game.objTVIconUpgradePanel.activeSelf);
		play.Get<Adviser>().LanciaAdvUpgrader();
		Assert.False(play.game.InUpgradeLivello[0]);
		Assert.Equal(2, play.game.LivelloBusiness[0]);
		Assert.False(play.game.objLanciaUpgradePanel.activeSelf);
		Assert.False(play.game.inPanelUpgrader);
		play.Wait(0.1f);
		Assert.True(play.Get<updated_animo>().testoplus1.activeSelf);
	}

	/// <summary>
	/// Coins go 3, 2, 1, 0 whatever the argument, which only picks the use. With none left the
	/// in-app panel opens, and a new Play on the same folder still reads 0.
	/// </summary>
	[Fact]
	public void EachCoinBuysOneUseAndWithNoneLeftTheInAppPanelOpens()
	{
		Play play = Play.WorldOneWithLemonade();
		play.Wait(30f);
		play.game.startSvotamag();
		play.Wait(1f);
		play.game.Az_butStart();
		play.game.MostraFastUpgradePanel();
		play.game.UsaBillyCoins(2);
		Assert.Equal(2, play.game.LivelloBusiness[0]);
		Assert.False(play.game.objLanciaUpgradePanel.activeSelf);
		Assert.Equal("2", play.game.txt_BillyCoins.text);

		play.game.MostraX2Panel();
		play.game.UsaBillyCoins(1);
		Assert.True(play.game.inPerX2);
		Assert.False(play.game.objLanciaX2Panel.activeSelf);
		Assert.Equal("1", play.game.txt_BillyCoins.text);

		play.Get<GestMinigames>().SpecificoMinigame(4);
		play.game.UsaBillyCoins(3);
		Assert.Equal("in 36 sec", play.Get<MiniG_Bicchiere>().txtInfoPregame1.text);
		Assert.Equal("0", File.ReadAllText(play.File("billic.txt")).Trim());

		play.game.UsaBillyCoins(2);
		Assert.True(play.game.objInAppPanel.activeSelf);
		Assert.Equal("0", play.game.txt_BillyCoins.text);
		play.Get<MondoCentro>().closeInAppPanel();
		Assert.False(play.game.objInAppPanel.activeSelf);
		Assert.Equal("0", new Play(play.folder).game.txt_BillyCoins.text);
	}

	/// <summary>
	/// Every buy fails in the stub and leaves the 3 coins, so ProcessPurchase is called by hand:
	/// 100_diamonds adds 80 and 250_diamonds adds 200.
	/// </summary>
	[Fact]
	public void EveryPurchaseEndsUnpaidAndOnlyAProcessedPurchaseCredits()
	{
		using (Output output = new Output())
		{
			Play play = new Play();
			Purchaser store = play.Get<Purchaser>();
			Assert.False(store.inmodalitaTset);
			store.Buy100Diamonds();
			store.Buy250Diamonds();
			store.BuyConsumable();
			Assert.Equal(3, output.text.Split("OnPurchaseFailed").Length - 1);
			Assert.Contains("Product: '100_diamonds'", output.text);
			Assert.Contains("Product: '250_diamonds'", output.text);
			Assert.Contains("Product: 'android.test.purchased'", output.text);
			Assert.Equal("3", play.game.txt_BillyCoins.text);
			store.RestorePurchases();
			Assert.Contains("Not supported on this platform", output.text);

			store.ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition("100_diamonds", ProductType.Consumable))));
			Assert.Equal("83", play.game.txt_BillyCoins.text);
			store.ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition("250_diamonds", ProductType.Consumable))));
			Assert.Equal("283", play.game.txt_BillyCoins.text);
		}
	}

	[Fact]
	public void WorldStartsAdsRestartsAndTheAnalyticsCallsReachAnalytics()
	{
		using (Output output = new Output())
		{
			Play play = new Play();
			play.game.IniziaMondo(2);
			play.Get<Adviser>().LanciaAdv();
			play.game.RestartBusiness();
			play.game.analytico_startAvventura(4);
			play.game.analytico_AdvX2Avv(5);
			Assert.Contains("Analytics Water mondo=2", output.text);
			Assert.Contains("Analytics AdvPer2 mondo=2", output.text);
			Assert.Contains("Analytics Billionaire_2 restart=1", output.text);
			Assert.Contains("Analytics Avventura livello=4", output.text);
			Assert.Contains("Analytics X2Avv livello=5", output.text);
		}
	}
}
