/*
 * Tests for the message, reward and purchase popups. Each popup shows itself by moving to local x
 * 0 and parks at x 1500 when closed; the tests check that movement. Buttons are pressed through
 * Game.Tap by scene path, which fails the test if no active button matches. Rewards are checked
 * both in the live PlayerInfo and in the copy read back from the save through Game.Saved, so a
 * payout that is shown but not saved fails.
 */
using UnityEngine;
using Xunit;

public class PopupTests {
	[Fact]
	public void btnOff_HidesTheTutorialButtonOnceTheTutorialIsDone()
	{
		PlayerInfo info = Game.Load("InGame");
		UIButton button = Game.Find<UIButton>("BtnTutorial");
		// The button's visibility is refreshed on a frame, so one frame is run before each check.
		// Setting tt_InGame[0] hides the button only after the next frame.
		Engine.Frame(Scenes.FrameTime);
		Assert.True(button.gameObject.active);
		info.tt_InGame[0] = true;
		Engine.Frame(Scenes.FrameTime);
		Assert.False(button.gameObject.active);
	}

	[Fact]
	public void MessagePopup_Mission_ShowsAClearedMissionsRewardForASecond()
	{
		PlayerInfo info = Game.Race();
		MessagePopup_Mission popup = PopupWindow.Instance.MessagePopup_Mission;
		// Mission 2 with a count of 5 is cleared here and pays 300 gold and 10 exp. The payout
		// lands in PlayerInfo and the popup texts at once.
		SceneManager.instance.SetTypeMissionInc(2, 5);
		Assert.Equal("300", popup.TextGold.Text);
		Assert.Equal("10", popup.TextEXP.Text);
		Assert.Equal(new[] { 300f, 10f }, new[] { info.money, info.exp });
		// The reward popup is fully open at 0.5 s and has parked itself by 1.5 s.
		Scenes.Wait(0.5f);
		Assert.Equal(0f, popup.transform.localPosition.x);
		Assert.Equal(1f, popup.objTrans.localScale.y);
		Scenes.Wait(1f);
		Assert.Equal(1500f, popup.transform.localPosition.x);
	}

	[Fact]
	public void MessagePopup_s_ShowsItsMessageThenParksItself()
	{
		Game.Load("MainMenu");
		MessagePopup_s small = PopupWindow.Instance.MessagePopup_Small;
		// The text frame equals the MessageType value, 3 for NotEnoughOil. In MainMenu the popup's
		// collider is 1024 wide.
		small.Show(MessagePopup_s.MessageType.NotEnoughOil, 0.5f);
		Assert.Equal(3, small.Text.frame);
		Assert.Equal(1024f, small.col.size.x);
		// The duration passed to Show is 0.5 s, so the popup is still at x 0 after 0.4 s and has
		// parked by 0.9 s.
		Scenes.Wait(0.4f);
		Assert.Equal(0f, small.transform.localPosition.x);
		Scenes.Wait(0.5f);
		Assert.Equal(1500f, small.transform.localPosition.x);

		Game.Load("InGame");
		PopupWindow.Instance.MessagePopup_Small.Show(MessagePopup_s.MessageType.BuySuccess);
		// In the InGame scene the same popup leaves its collider width at 0.
		Assert.Equal(0f, PopupWindow.Instance.MessagePopup_Small.col.size.x);
	}

	[Fact]
	public void MissionAllClearPopup_Pays100DiamondsForEachShowing()
	{
		PlayerInfo info = Game.Load("MainMenu");
		MissionAllClearPopup popup = SceneManager.instance.popupMissionComplete;
		// Showing twice queues two payouts. The first OK pays 100 and keeps the popup open for the
		// second showing; the second OK parks it with 200 saved.
		popup.Show();
		popup.Show();
		Game.Tap("MissionAllClearPopup/BtnOK");
		Assert.Equal(100f, info.cash);
		Assert.Equal("100", WindowManager.instance.WndTop.textDia.Text);
		Assert.Equal(0f, popup.transform.localPosition.x);
		Game.Tap("MissionAllClearPopup/BtnOK");
		Assert.Equal(1500f, popup.transform.localPosition.x);
		Assert.Equal(200f, Game.Saved.cash);
	}

	[Fact]
	public void MessagePopup_l_AnswersOKOrCancel()
	{
		Game.Load("InGame");
		MessagePopup_l popup = Game.Find<MessagePopup_l>();
		string answer = "";
		// Each callback appends to the string, so "cancelok" proves each one ran exactly once and
		// in the order of the taps.
		popup.onClickOK = () => answer += "ok";
		popup.onClickCancel = () => answer += "cancel";
		// GotoRobby uses text frame 2; Cancel parks the popup before AppQuit reuses it.
		popup.Show(MessagePopup_l.MessageType.GotoRobby);
		Assert.Equal(2, popup.Text.frame);
		Assert.Equal(0f, popup.transform.localPosition.x);
		Game.Tap("MessagePopup_l/BtnCancel");
		Assert.Equal(1500f, popup.transform.localPosition.x);
		popup.Show(MessagePopup_l.MessageType.AppQuit);
		Game.Tap("MessagePopup_l/BtnOK");
		Assert.Equal("cancelok", answer);
	}

	[Fact]
	public void LevelUpPopup_PaysADiamondAndCallsBack()
	{
		PlayerInfo info = Game.Load("MainMenu");
		LevelUpPopup popup = PopupWindow.Instance.LevelUp;
		bool called = false;
		popup.onClickOK = () => called = true;
		popup.Show();
		Assert.Equal(0f, popup.transform.localPosition.x);
		// OK runs the callback and pays 1 diamond, which is saved and shown in the top bar, before
		// the popup parks.
		Game.Tap("LevelUp/BtnOK");
		Assert.True(called);
		Assert.Equal(1f, Game.Saved.cash);
		Assert.Equal("1", WindowManager.instance.WndTop.textDia.Text);
		Assert.Equal(1500f, popup.transform.localPosition.x);
	}

	[Fact]
	public void MessagePopup_NotEnoughDia_OpensTheStoreOrSellsAPack()
	{
		PlayerInfo info = Game.Load("MainMenu");
		MessagePopup_NotEnoughDia popup = PopupWindow.Instance.MessagePopup_NotEnoughDia;
		// With argument 0, OK opens the diamond store instead of selling a pack.
		popup.Show(0);
		Game.Tap("MessagePopup_NotEnoughDia/BtnOK");
		Assert.Equal(0f, DiaStore.instance.transform.localPosition.x);

		// With argument 2, OK parks the popup and starts a purchase. The result string passed to
		// Pay_Result below completes it: 120 diamonds are credited and saved, and the small
		// BuySuccess message is shown.
		popup.Show(2);
		Assert.Equal(2, popup.text.frame);
		Game.Tap("MessagePopup_NotEnoughDia/BtnOK");
		Assert.Equal(1500f, popup.transform.localPosition.x);
		BaiduManager.instance.Pay_Result("104");
		Assert.Equal(120f, info.cash);
		Assert.True(Game.Saved.bBoughtDia);
		Assert.Equal("120", WindowManager.instance.WndTop.textDia.Text);
		Assert.Equal((int)MessagePopup_s.MessageType.BuySuccess, PopupWindow.Instance.MessagePopup_Small.Text.frame);
	}

	[Fact]
	public void MessagePopup_NotEnoughGold_TradesDiamondsForGoldWhenThereAreEnough()
	{
		PlayerInfo info = Game.Load("MainMenu");
		// With 10 diamonds, option 1 trades all of them for 5000 gold, leaving saved cash at 0.
		info.cash = 10f;
		MessagePopup_NotEnoughGold popup = PopupWindow.Instance.MessagePopup_NotEnoughGold;
		popup.Show(1);
		Game.Tap("MessagePopup_NotEnoughGold/BtnOK");
		Assert.Equal(new[] { 0f, 5000f }, new[] { Game.Saved.cash, Game.Saved.money });
		Assert.Equal("5000", WindowManager.instance.WndTop.textGold.Text);
		Assert.Equal(1500f, popup.transform.localPosition.x);

		// With no diamonds left, option 2 grants nothing and opens the NotEnoughDia popup instead.
		popup.Show(2);
		Game.Tap("MessagePopup_NotEnoughGold/BtnOK");
		Assert.Equal(5000f, info.money);
		Assert.Equal(0f, PopupWindow.Instance.MessagePopup_NotEnoughDia.transform.localPosition.x);

		// For option 0, Cancel leaves the Store window parked, while OK opens it.
		popup.Show(0);
		Game.Tap("MessagePopup_NotEnoughGold/BtnCancel");
		Assert.Equal(1500f, WindowManager.instance.GetWindow(Window.Main.Store).transform.localPosition.x);
		popup.Show(0);
		Game.Tap("MessagePopup_NotEnoughGold/BtnOK");
		Assert.Equal(0f, WindowManager.instance.GetWindow(Window.Main.Store).transform.localPosition.x);
	}

	[Fact]
	public void MessagePopup_Title_ShowsEachWonTitleAndPaysItsReward()
	{
		PlayerInfo info = Game.Load("MainMenu");
		// Titles 3 and 4 are marked won (1) before the popup shows them one after another. Showing
		// the first one already pays 400 exp.
		info.successfulTiltle[3] = info.successfulTiltle[4] = 1;
		MessagePopup_Title popup = PopupWindow.Instance.MessagePopup_Title;
		popup.Show(new[] { 3, 4 });
		Assert.Equal(new[] { 3, 4 }, new[] { popup.TitleRewardText.frame, popup.TitleRewardIcon.frame });
		Assert.Equal(400f, info.exp);

		Game.Tap("MessagePopup_Title/BtnOK");
		// OK moves on to title 4. Its reward adds car 10102 to the saved car list, myTitle becomes
		// 2, and title 4's entry changes from 1 to 0.
		Assert.Equal(new[] { 4, 5 }, new[] { popup.TitleRewardText.frame, popup.TitleRewardIcon.frame });
		Assert.True(Game.Saved.myCarList.ContainsKey("10102"));
		Assert.Equal(2f, info.myTitle);
		Assert.Equal(0, info.successfulTiltle[4]);
		Game.Tap("MessagePopup_Title/BtnOK");
		Assert.Equal(1500f, popup.transform.localPosition.x);
	}
}
