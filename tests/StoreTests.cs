/*
 * Tests for the diamond packs, the luxury package, the store's purchases through Manager360 and
 * the paid continue offer. Each purchase is completed by passing result strings to the pay result
 * handlers, as the SDK callbacks would. The tests check the saved grants, the top-bar texts and
 * where each popup parks or hides.
 */
using UnityEngine;
using Xunit;

public class StoreTests {
	[Fact]
	public void DiaPackageBuy10_APaidPackageHidesItselfAndItsButton()
	{
		PlayerInfo info = Game.Load("MainMenu");
		DiaPackageBuy10 popup = Game.Find<DiaPackageBuy10>();
		Game.Tap("WndTop/BtnDiaPackage");
		Assert.Equal(0f, popup.transform.localPosition.x);
		Game.Tap("DiaPackageBuy10/BtnBuy");
		// This paid result grants 100 diamonds and sets bBoughtDia. It hides the pack and removes
		// its top-bar button, so tapping that button fails.
		BaiduManager.instance.Pay_Result("108");
		Assert.Equal(100f, info.cash);
		Assert.True(Game.Saved.bBoughtDia);
		Assert.Equal("100", WindowManager.instance.WndTop.textDia.Text);
		Assert.False(popup.gameObject.active);
		Assert.False(Scenes.Tap("WndTop/BtnDiaPackage"));
	}

	[Fact]
	public void DiaPackageBuy18_APaidOrFailedPackageInTheRaceStartsTheRun()
	{
		PlayerInfo info = Game.Load("InGame");
		DiaPackageBuy18 popup = Game.Find<DiaPackageBuy18>();
		// InGame opens with the pack offer and time paused.
		Assert.Equal(0f, Time.timeScale);
		// Buying finishes the offer whether the payment succeeds (180 diamonds) or fails with "0"
		// (none). Both ways unpause time and start the run.
		Game.Tap("DiaPackageBuy18/BtnBuy");
		Manager360.instance.Pay_Result("YOUR_APP_ID_7634");
		BaiduManager.instance.Pay_Result("109");
		Assert.Equal(180f, info.cash);
		Assert.True(Game.Saved.bBoughtDia);
		Assert.False(popup.gameObject.active);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(SceneManager.instance.gameStart);

		info = Game.Load("InGame");
		Game.Tap("DiaPackageBuy18/BtnBuy");
		Manager360.instance.Pay_Result("YOUR_APP_ID_7634");
		BaiduManager.instance.Pay_Result("0");
		Assert.Equal(0f, info.cash);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(SceneManager.instance.gameStart);
	}

	[Fact]
	public void PackageBuy_ThePaidLuxuryPackageGivesCarGoldItemsAndOil()
	{
		PlayerInfo info = Game.Load("MainMenu");
		info.tt_InGame[0] = true;
		Game.Tap("WndTop/BtnPackage");
		Assert.Equal(0f, PackageBuy.instance.transform.localPosition.x);
		Game.Tap("PackageBuy/BtnBuy");
		Manager360.instance.Pay_Result("YOUR_APP_ID_7635");
		// This paid result for the luxury package grants car 10306, 30000 gold, 10 oil and a cap
		// of 10, and one of each item. The Ready and item screens then show the new car and
		// counts, and the package button is hidden.
		BaiduManager.instance.Pay_Result("241");

		PlayerInfo saved = Game.Saved;
		Assert.True(saved.myCarList.ContainsKey("10306") && saved.isBuyCar);
		Assert.Equal(new[] { 30000f, 10f, 10f }, new[] { saved.money, saved.oil, saved.MAX_CHARGE_OIL });
		Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { saved.expIncCnt, saved.boosterNoDelayCnt, saved.boosterTimeIncCnt, saved.destroyScoreIncCnt, saved.timeIncCnt });
		ReadyWindow ready = WindowManager.instance.GetWindow(Window.Main.Ready) as ReadyWindow;
		Assert.Equal("1 / 7", ready.textAllCarCount.Text);
		Assert.True(ready.newCarMark.active);
		Assert.Equal("1", Game.Find<ItemStore>().textTimeInc.Text);
		Assert.Equal("30000", WindowManager.instance.WndTop.textGold.Text);
		Assert.Equal(1000f, PackageBuy.instance.transform.localPosition.x);
		Assert.False(WindowManager.instance.WndTop.BtnPackage.gameObject.active);
	}

	[Fact]
	public void Manager360_PaysThroughThe360SdkAndHandsEachResultOn()
	{
		Game.Load("MainMenu");
		Game.Tap("WndTop/BtnDia");
		// The store buy button prints its SDK call with the product id. Only the later
		// BaiduManager result credits the 120 diamonds.
		string output = Game.Output(() => Game.Tap("DiaStore/BtnBuy2"));
		Assert.Contains("doSdkPay(True, True, YOUR_APP_ID_7632)", output);
		Manager360.instance.Pay_Result("YOUR_APP_ID_7632");
		BaiduManager.instance.Pay_Result("104");
		Assert.Equal(120f, Game.Saved.cash);
		Assert.True(Game.Saved.bBoughtDia);
		Assert.Equal("120", WindowManager.instance.WndTop.textDia.Text);

		// The two map products are granted by the Manager360 result alone, with no second result.
		Manager360.instance.Pay_Result("YOUR_APP_ID_7636");
		Manager360.instance.Pay_Result("YOUR_APP_ID_7637");
		Assert.True(Game.Saved.isBuyMap2 && Game.Saved.isBuyMap3);
	}

	/// <summary>
	/// The continue offer is taken from the opening pack before that pack is closed, then switched
	/// on directly and given one frame to lay itself out.
	/// </summary>
	static DiaPackageBuy18Continue RaceToTheContinueOffer()
	{
		Game.Load("InGame");
		DiaPackageBuy18Continue offer = Game.Find<DiaPackageBuy18>().continueEff.prefabs[0];
		Game.Tap("DiaPackageBuy18/BtnClose");
		offer.gameObject.SetActiveRecursively(true);
		Engine.Frame(Scenes.FrameTime);
		return offer;
	}

	[Fact]
	public void DiaPackageBuy18Continue_ClosingFailingOrPayingEndsTheRun()
	{
		DiaPackageBuy18Continue offer = RaceToTheContinueOffer();
		// Closing the offer ends the run.
		Game.Tap("DiaPackageBuy18Continue/BtnClose");
		Assert.False(offer.gameObject.active);
		Assert.True(SceneManager.instance.gameEnd);

		offer = RaceToTheContinueOffer();
		Game.Tap("DiaPackageBuy18Continue/BtnBuy");
		// A failed payment also ends the run.
		BaiduManager.instance.Pay_Result("0");
		Assert.False(offer.gameObject.active);
		Assert.True(SceneManager.instance.gameEnd);

		offer = RaceToTheContinueOffer();
		Game.Tap("DiaPackageBuy18Continue/BtnBuy");
		// While a payment is pending, continueCheck holds the run open. The paid result credits
		// 180 diamonds, and the run still ends once the offer hides.
		Assert.True(SceneManager.instance.continueCheck);
		Assert.False(SceneManager.instance.gameEnd);
		BaiduManager.instance.Pay_Result("109");
		Assert.Equal(180f, Game.Saved.cash);
		Assert.True(Game.Saved.bBoughtDia);
		Assert.False(offer.gameObject.active);
		Assert.True(SceneManager.instance.gameEnd);
	}
}
