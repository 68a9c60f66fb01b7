/*
 * Tests for the rules around purchases, missions, title rewards, the save file, result-screen
 * offers and oil. Purchases run through the pay result handlers of Manager360 and BaiduManager. A
 * grant happens only when a result string that counts as paid arrives, so failed or unknown
 * results are expected to change nothing. The helper FinishARun ends a race and waits for the
 * result window; the later tests build on it.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class RuleTests {
	[Fact]
	public void APurchaseThePaymentSdkDoesNotAnswerPaidGrantsNothing()
	{
		PlayerInfo info = Game.Load("MainMenu");
		info.tt_InGame[0] = true;
		Game.Tap("WndTop/BtnDiaPackage");
		Game.Tap("DiaPackageBuy10/BtnBuy");
		// A result that does not count as paid grants no diamonds, does not set bBoughtDia and
		// leaves the pack popup open.
		BaiduManager.instance.Pay_Result("cancelled");
		Assert.Equal(0f, info.cash);
		Assert.False(info.bBoughtDia);
		Assert.True(Game.Find<DiaPackageBuy10>().gameObject.active);

		Game.Tap("WndTop/BtnPackage");
		Game.Tap("PackageBuy/BtnBuy");
		// The product result from Manager360 followed by a failed result "0" grants neither the
		// car nor gold. The package popup clears thisclick and parks at x 1000 rather than 1500.
		Manager360.instance.Pay_Result("YOUR_APP_ID_7635");
		BaiduManager.instance.Pay_Result("0");
		Assert.Empty(info.myCarList);
		Assert.Equal(0f, info.money);
		Assert.False(PackageBuy.instance.thisclick);
		Assert.Equal(1000f, PackageBuy.instance.transform.localPosition.x);
	}

	[Fact]
	public void PhonesOfType1ConfirmThePurchaseInPaymentWindow()
	{
		Game.Load("InGame");
		// With phoneType 1, Buy closes the offer and opens PaymentWindow, and only its OK sends
		// the purchase, printing the product id.
		BaiduManager.instance.phoneType = 1;
		DiaPackageBuy18 popup = Game.Find<DiaPackageBuy18>();
		Game.Tap("DiaPackageBuy18/BtnBuy");
		Assert.False(popup.gameObject.active);
		Assert.Equal(0f, PaymentWindow.instance.transform.localPosition.x);
		string output = Game.Output(() => Game.Tap("PaymentWindow/BtnOK"));
		Assert.Contains("YOUR_APP_ID_7634", output);
		Assert.Equal(1500f, PaymentWindow.instance.transform.localPosition.x);
	}

	[Fact]
	public void EachMainMissionPaysOnceAndTheAllClearIsTakenOnce()
	{
		PlayerInfo info = Game.Load("MainMenu");
		SceneManager scene = SceneManager.instance;
		// Mission 1 at 299 is not yet complete, while mission 2 at 5 pays 300 gold. The further
		// increments bring the totals to 1600 gold and 60 exp without paying any mission twice.
		scene.SetTypeMissionInc(1, 299f);
		scene.SetTypeMissionInc(2, 5f);
		Assert.Equal(300f, info.money);
		Assert.False(scene.MainMissionCheck());
		scene.SetTypeMissionInc(1, 1f);
		scene.SetTypeMissionInc(2, 1f);
		scene.SetTypeMissionInc(4, 50f);
		Assert.Equal(new[] { 1600f, 60f }, new[] { info.money, info.exp });
		// MainMissionCheck reports true once all main missions are done, and false on every later
		// call, so the all-clear is taken once.
		Assert.True(scene.MainMissionCheck());
		Assert.False(scene.MainMissionCheck());
	}

	[Fact]
	public void GetRewardPaysEachKindOfTitleReward()
	{
		PlayerInfo info = Game.Load("MainMenu");
		// Title 4 is granted twice but adds car 10102 only once, since myCarList is keyed by the
		// car id string. The totals are 16000 gold, 6 of diamonds, oil and oil cap, and 400 exp.
		foreach (int title in new[] { 0, 1, 2, 7, 3, 4, 4 })
			SceneManager.instance.GetReward(title);
		PlayerInfo saved = Game.Saved;
		Assert.Equal(new[] { 1000f + 15000f, 6f, 6f, 6f, 400f }, new[] { saved.money, saved.cash, saved.oil, saved.MAX_CHARGE_OIL, saved.exp });
		Assert.Equal(10102, saved.myCarList["10102"].carID);

		PopupWindow.Instance.MessagePopup_Title.Show(new[] { 4 });
		Assert.Equal(new[] { 0, 2 }, new[] { PopupWindow.Instance.MessagePopup_Title.TitleRewardIcon.frame, PopupWindow.Instance.MessagePopup_Title.TitleRewardText.frame });
	}

	[Fact]
	public void TheSaveIsReadBackWhole()
	{
		PlayerInfo info = Game.Load("MainMenu");
		info.myCarList["10404"] = new MyCar { carID = 10404 };
		info.missionMainCount[2] = 3f;
		info.successfulTiltle[7] = 0;
		// oilTime is stored as text and must come back unchanged. Untouched title entries read
		// back as -1, and untouched level and oil as their defaults 1 and 5.
		info.oilTime = "12/18/2026 10:00:00";
		SaveDataManager.SavePlayerInfo(info);
		PlayerInfo saved = Game.Saved;
		Assert.Equal(10404, saved.myCarList["10404"].carID);
		Assert.Equal(3f, saved.missionMainCount[2]);
		Assert.Equal(new[] { -1, 0 }, new[] { saved.successfulTiltle[6], saved.successfulTiltle[7] });
		Assert.Equal(new object[] { 1f, 5f, "12/18/2026 10:00:00" }, new object[] { saved.level, saved.oil, saved.oilTime });
	}

	/// <summary>
	/// The tutorial flag is set first so the result does not take the first-run path. One second is
	/// enough for the result window to settle.
	/// </summary>
	static ResultWindow FinishARun(PlayerInfo info)
	{
		info.tt_InGame[0] = true;
		SceneManager.instance.ViewFinish();
		Scenes.Wait(1f);
		return SceneManager.instance.resultWindow;
	}

	[Fact]
	public void AfterThreeRunsWithoutATitleTheResultOffersTheCourseThePackageOrACar()
	{
		foreach (int offer in new[] { 2, -1, 1 })
		{
			PlayerInfo info = Game.Race();
			// A fail count of 2 means this run is the third without a new title, so finishing it
			// resets the count to 0 and shows an offer.
			info.continuousUpdateFailCount = 2;
			// Which offer appears depends on ownership. Without map 2, the car popup shows frame
			// 2. With map 2 but no car 10306, the package popup opens at x 0. With both, the car
			// popup shows frame 1.
			info.isBuyMap2 = offer != 2;
			if (offer == 1)
				info.myCarList["10306"] = new MyCar { carID = 10306 };
			ResultWindow result = FinishARun(info);
			Assert.Equal(0, info.continuousUpdateFailCount);
			if (offer == -1)
				Assert.Equal(0f, result.PackageBuyPopup.transform.localPosition.x);
			else
				Assert.Equal(offer, result.BuyCarPopup.text.frame);
			Assert.True(result.BtnRestart.controlIsEnabled);
		}
	}

	[Fact]
	public void TheResultWaitsForTheAllClearPopupOnceEveryMissionIsDone()
	{
		PlayerInfo info = Game.Race();
		// Every main mission count is set to its target, so finishing the run triggers the
		// all-clear popup.
		foreach (Data_Mission_Main mission in DataManager.instance.DT_Mission_Main)
			info.missionMainCount[mission.ID] = mission.Count;
		ResultWindow result = FinishARun(info);
		Assert.Equal(0f, SceneManager.instance.popupMissionComplete.transform.localPosition.x);
		Assert.False(result.BtnReady.controlIsEnabled);
		Game.Tap("MissionAllClearPopup/BtnOK");
		// Ready is enabled only after the all-clear OK, which also pays the 100 diamonds.
		Assert.True(result.BtnReady.controlIsEnabled);
		Assert.Equal(100f, info.cash);
	}

	[Fact]
	public void ARestartTakesOneOilAndStartsTheOilClockFromAFullTank()
	{
		PlayerInfo info = Game.Race();
		ResultWindow result = FinishARun(info);
		Game.Tap("ResultWindow/ObjResult/BtnRestart");
		// A restart from a full tank of 5 uses one oil and sets oilTime more than 6 minutes ahead.
		// It resets the score and starts a new run.
		Assert.Equal(4f, Game.Saved.oil);
		Assert.True(DateTime.Parse(info.oilTime, System.Globalization.CultureInfo.InvariantCulture) > DateTime.Now.AddMinutes(6));
		Assert.True(SceneManager.instance.gameStart && !SceneManager.instance.gameEnd);
		Assert.Equal(0f, SceneManager.instance.inGameUI.Score);

		SceneManager.instance.ViewFinish();
		Scenes.Wait(1f);
		info.oil = 0f;
		// With no oil, a restart shows the NotEnoughOil message and the run stays ended.
		Game.Tap("ResultWindow/ObjResult/BtnRestart");
		Assert.Equal((int)MessagePopup_s.MessageType.NotEnoughOil, PopupWindow.Instance.MessagePopup_Small.Text.frame);
		Assert.True(SceneManager.instance.gameEnd);
	}

	[Fact]
	public void TheOilTimerCountsDownSevenMinutesBelowTheCapInThePhonesCulture()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		// German culture swaps day and month order, so the countdown must read oilTime in its
		// fixed MM/dd/yyyy format regardless of culture.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		PlayerInfo info = Game.Load("MainMenu");
		TopWindow top = WindowManager.instance.WndTop;
		info.oil = 4f;
		info.oilTime = DateTime.Now.AddMinutes(-2).ToString("MM/dd/yyyy HH:mm:ss");
		top.UpdateOilUI();
		// 4 oil with 2 of 7 minutes elapsed leaves about 4 minutes 58 seconds, so the text starts
		// with "04:5". After 8 minutes it shows 00:00, and at the cap of 5 the text is empty.
		Assert.StartsWith("04:5", top.textOil.Text);
		info.oilTime = DateTime.Now.AddMinutes(-8).ToString("MM/dd/yyyy HH:mm:ss");
		top.UpdateOilUI();
		Assert.Equal("00:00", top.textOil.Text);
		info.oil = 5f;
		top.UpdateOilUI();
		Assert.Equal(string.Empty, top.textOil.Text);
		CultureInfo.CurrentCulture = culture;
	}
}
