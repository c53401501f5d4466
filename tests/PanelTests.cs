using System.IO;
using UnityEngine;
using Xunit;

public class PanelTests
{
	[Fact]
	public void SoundTogglesMusicAndButtonsAndStaysOffAfterANewStart()
	{
		Play play = new Play();
		AudioGest sound = play.Get<AudioGest>();
		Assert.True(sound.IlloSound.isPlaying);
		Assert.True(sound.but_On.activeSelf);
		Assert.False(sound.but_OffMenu.activeSelf);
		sound.suonatic();
		Assert.True(sound.Illotic.isPlaying);

		sound.Sound_Onner();
		Assert.False(sound.IlloSound.isPlaying);
		Assert.True(sound.but_Off.activeSelf);
		Assert.True(sound.but_OffMenu.activeSelf);
		Assert.False(sound.but_OnMenu.activeSelf);
		Assert.Equal("False", File.ReadAllText(play.File("Sound.txt")).Trim());

		sound = new Play(play.folder).Get<AudioGest>();
		Assert.False(sound.IlloSound.isPlaying);
		Assert.True(sound.but_Off.activeSelf);
		sound.suonamoneta();
		sound.suonatoc();
		Assert.False(sound.IlloMonete.isPlaying);
		Assert.False(sound.Illotoc.isPlaying);
	}

	[Fact]
	public void EscapeOpensTheExitPanelAndChiudiAppQuitsASecondLaterSaving()
	{
		using (Output output = new Output())
		{
			string folder = Directory.CreateTempSubdirectory("game").FullName;
			new Play(folder);
			Gestore game = Scenes.Get<Gestore>();
			game.IniziaMondo(1);
			Commands.Run("key escape");
			Commands.Run("wait 0.02");
			Assert.True(game.objpanelexit.activeSelf);
			game.Chiudimenuexit();
			Assert.False(game.objpanelexit.activeSelf);

			game.showInfo();
			game.showInfo2();
			game.showInfoBillyMenu();
			Assert.True(game.objpanelInfoMenu.activeSelf && game.objpanelInfoMenu2.activeSelf && game.objpanelInfoMenuBilly.activeSelf);
			game.closeInfo();
			Assert.False(game.objpanelInfoMenu.activeSelf || game.objpanelInfoMenu2.activeSelf || game.objpanelInfoMenuBilly.activeSelf);
			game.ApriRateMe();
			game.ApriOtherGame();
			Assert.Contains("OpenURL market://details?id=", output.text);
			Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=", output.text);

			System.Console.SetIn(new StringReader("wait 1\nGestore.IniziaMondo 2\nGestore.ChiudiApp\nwait 0.9\nshow AudioGest\nwait 0.2\nshow Gestore\n"));
			Program.Main();
			Assert.Contains("IlloSound", output.text);
			Assert.DoesNotContain("objpanelMenu", output.text);
			Assert.True(File.Exists(Path.Combine(folder, "M2info.txt")));
		}
	}

	[Fact]
	public void MissionAndOfflinePanelsShowTheirTimesAndCloseByThemselves()
	{
		Play play = new Play();
		GestPanelMissione mission = play.Get<GestPanelMissione>();
		mission.imposta(13, 3725);
		Assert.Equal("Mission : 13", mission.txtlevelMission.text);
		Assert.Equal("in    1h : 02' : 05''", mission.txttimeMission.text);
		Assert.Equal("MondoCentro.imgbusiness2[0]", mission.imgBus.sprite.name);
		play.Wait(2.9f);
		Assert.True(mission.objPannello.activeSelf);
		play.Wait(0.2f);
		Assert.False(mission.objPannello.activeSelf);
		mission.imposta(1, 125);
		Assert.Equal("in    02' : 05''", mission.txttimeMission.text);
		mission.chiudiPannelloMissione();
		Assert.False(mission.objPannello.activeSelf);

		GestRevenueOffline away = play.Get<GestRevenueOffline>();
		away.inizia(3725, 1234567, 2469134);
		Assert.Equal("01h : 02' : 05''", away.txtTimeOffline.text);
		Assert.Equal("+$ 1,234,567", away.txtRevOffline.text);
		Assert.Equal("+$ 2,469,134", away.txtRevOfflineX2.text);
		play.Wait(2.1f);
		Assert.False(away.PannelloOffLine.activeSelf);
		away.inizia(125, 0, 0);
		Assert.Equal("02' : 05''", away.txtTimeOffline.text);

		GestMission panel = play.Get<GestMission>();
		panel.pannellodachiudere.SetActive(true);
		play.Wait(3.1f);
		Assert.False(panel.pannellodachiudere.activeSelf);
	}

	[Fact]
	public void TheOnlineRowsShowNumbersAndDimZeroOrLessAndTheOpponentsName()
	{
		Play play = new Play();
		Commands.Run("GestDxOnline.aggiorna_me 5,0,-3");
		Commands.Run("GestDxOnline.aggiorna_lui 0,7");
		Commands.Run("GestDxOnline.mettinomeopponent Bob Ray");
		GestDxOnline rows = play.Get<GestDxOnline>();
		Assert.Equal("5", rows.TxtBus1[0].text);
		Assert.Equal(1f, rows.ImgBus1[0].color.a);
		Assert.Equal(string.Empty, rows.TxtBus1[1].text);
		Assert.Equal(0.5f, rows.ImgBus1[1].color.a);
		Assert.Equal(string.Empty, rows.TxtBus1[2].text);
		Assert.Equal(0.5f, rows.ImgBus1[2].color.a);
		Assert.Equal(0.5f, rows.ImgBus2[0].color.a);
		Assert.Equal("7", rows.TxtBus2[1].text);
		Assert.Equal("Bob Ray", rows.TxtLuiName.text);
	}

	[Fact]
	public void AnIconPulsesThreeTimesThenRestsAndACallDuringThePulseChangesNothing()
	{
		Play play = new Play();
		AnimaIcone icon = play.Get<AnimaIcone>();
		icon.Inizia();
		play.Wait(0.2f);
		Assert.True(icon.ObjToAnimate.transform.localScale.x > 1.2f);
		play.Wait(0.8f);
		icon.Inizia();
		play.Wait(0.7f);
		Assert.NotEqual(1f, icon.ObjToAnimate.transform.localScale.x);
		play.Wait(0.3f);
		Assert.Equal(1f, icon.ObjToAnimate.transform.localScale.x);
		Assert.False(icon.enabled);
	}
}
