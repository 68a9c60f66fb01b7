/*
 * Tests for the end of a run, namely the paid continue offer and the result window, and for
 * Program.Main, which reads commands from standard input. The result tests drive a run through
 * SceneManager.ViewFinish and Scenes.Wait, then tap the level-up, title and ready buttons. They
 * follow the payouts into PlayerInfo and the save.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ResultTests {
	[Fact]
	public void ContinueEffect_TheFirstRunContinuesFreeThenEachContinueCostsDiamonds()
	{
		PlayerInfo info = Game.Load("InGame");
		ContinueEffect cont = Game.Find<DiaPackageBuy18>().continueEff;
		Game.Tap("DiaPackageBuy18/BtnClose");
		string answers = "";
		// Each showing reports its answer code to the callback, which appends it. A frame is run
		// after Show so the offer lays itself out before it is tapped.
		Action show = () => { cont.Show(3, r => answers += r); Engine.Frame(Scenes.FrameTime); };
		show();
		Assert.Equal(new[] { 3, 4 }, new[] { cont.TitleRewardText.frame, cont.TitleRewardIcon.frame });
		// While tt_InGame[0] is false (the tutorial run), continuing is free and simply hides the
		// offer.
		Game.Tap("ContinueEffect/BtnContinue");
		Assert.False(cont.gameObject.active);

		// After the tutorial, a continue costs diamonds: 5 diamonds become 0 saved. The next
		// continue, with no diamonds left, opens the diamond pack in prefabs[0] instead.
		info.tt_InGame[0] = true;
		info.cash = 5f;
		show();
		Game.Tap("ContinueEffect/BtnContinue");
		Assert.Equal(0f, Game.Saved.cash);
		show();
		Game.Tap("ContinueEffect/BtnContinue");
		Assert.True(cont.prefabs[0].gameObject.active);
		show();
		Game.Tap("ContinueEffect/BtnCancel");
		// The answers trace to "1132": free continue 1, paid continue 1, continue without diamonds
		// 3, cancel 2.
		Assert.Equal("1132", answers);
	}

	[Fact]
	public void ResultWindow_ShowsTheRunThenPaysLevelsAndTitlesAndGoesBackToTheMenu()
	{
		PlayerInfo info = Game.Race();
		info.tt_InGame[0] = true;
		SceneManager.instance.inGameUI.Score = 35000;
		SceneManager.instance.inGameUI.coin = 120;
		SceneManager.instance.playTime = 90f;
		SceneManager.instance.ViewFinish();
		ResultWindow result = SceneManager.instance.resultWindow;
		// The 90 s play time is formatted as 01:30:00. Both score texts show 35,000, and this
		// first result becomes the saved best score, along with the 120 coins as gold.
		Assert.Equal(new[] { "35,000", "35,000", "120", "01:30:00", "LV.1" }, new[] { result.text[9].Text, result.text[8].Text, result.text[10].Text, result.text[11].Text, result.text[12].Text });
		Assert.True(result.bestScore.gameObject.active);
		Assert.Equal(new[] { 35000f, 120f }, new[] { Game.Saved.bestScore, Game.Saved.money });
		Assert.Equal(2, result.Title.TitleIcon.frame);

		Scenes.Wait(1f);
		Assert.Equal(35f, result.ObjResult.transform.localPosition.y);
		Assert.Equal(0f, PopupWindow.Instance.LevelUp.transform.localPosition.x);
		// Ready stays disabled while the level-up popup is open.
		Assert.False(result.BtnReady.controlIsEnabled);
		Game.Tap("LevelUp/BtnOK");
		Scenes.Wait(0.5f);
		// After the level-up the 1140-level curve leaves 30 exp at level 2. Titles 0 and 1 are won
		// while title 2 stays -1. Gold rises from 120 to 1120 through the title payouts.
		Assert.Equal(new[] { 2f, 30f }, new[] { info.level, info.exp });
		Assert.Equal("LV.2", result.text[12].Text);
		Assert.Equal(new[] { 1, 1, -1 }, new[] { info.successfulTiltle[0], info.successfulTiltle[1], info.successfulTiltle[2] });
		Assert.Equal(0f, PopupWindow.Instance.MessagePopup_Title.transform.localPosition.x);
		Assert.Equal(1120f, info.money);

		Game.Tap("ResultWindow/ObjResult/BtnReady");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.NotNull(WindowManager.instance);

		// At the top of the level table, on the first run (the tutorial).
		foreach (float level in new[] { 19f, 20f })
		{
			// From level 19 with 1140 exp one level is gained and its popup must be tapped; at
			// level 20 no popup appears. Both runs show LV.20 and save the tutorial as done when
			// Ready is tapped.
			info = Game.Race();
			info.level = level;
			info.exp = 1140f;
			SceneManager.instance.ViewFinish();
			Scenes.Wait(1f);
			if (level == 19f)
				Game.Tap("LevelUp/BtnOK");
			Scenes.Wait(0.1f);
			Assert.Equal(new[] { "LV.20", "20" }, new[] { SceneManager.instance.resultWindow.text[12].Text, info.level.ToString() });
			Game.Tap("ResultWindow/ObjResult/BtnReady");
			Assert.True(Game.Saved.tt_InGame[0]);
		}
	}

	[Fact]
	public void TheStart_RunsEachSceneFromStandardInput()
	{
		PlayerData.instance.myInfo = new PlayerInfo();
		// The script taps, waits 1 s of game time, prints the scene and quits, so playTime ends up
		// near 1 s.
		Console.SetIn(new StringReader("tap DiaPackageBuy18/BtnClose\nwait 1\nlook\nquit\n"));
		string output = Game.Output(() => Program.Main(new[] { "InGame" }));
		Assert.Contains("scene InGame, time scale 1", output);
		Assert.InRange(SceneManager.instance.playTime, 0.9f, 1.1f);

		PlayerData.instance.myInfo = new PlayerInfo { cash = 7f, money = 9f };
		Console.SetIn(new StringReader("tap MessagePopup_NotEnoughGold/BtnOK\ntap BtnGold\nlook\n"));
		// With no arguments the program starts in MainMenu. Tapping a parked popup's button is
		// reported as "no active button", and look lists each text as path and quoted value and
		// each button tagged as a button.
		output = Game.Output(() => Program.Main(new string[0]));
		Assert.Contains("scene MainMenu", output);
		Assert.Contains("no active button MessagePopup_NotEnoughGold/BtnOK", output);
		Assert.Contains("WndTop/TextDia: \"7\"\nWindowManager/WndTop/TextGold: \"9\"", output);
		Assert.Contains("StoreWindow/BtnClose (button)", output);
	}
}
