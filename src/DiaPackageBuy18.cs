/*
 * Runs a purchase popup that pays through Manager360.DoSdkPay("4"), or through PaymentWindow code
 * 4 when phoneType is 1. BuyDia stores its completion callback in the static onDelegate and starts
 * the SDK payment. BuyDiaResult, a separate public entry point, buys item 109 through BaiduManager
 * and reports back through that stored callback. Init pauses time outside MainMenu, and closing or
 * a result resumes it. thisClick blocks a second buy until a result, the phoneType path or a close
 * clears it.
 */
using UnityEngine;
using System;

public class DiaPackageBuy18 : MonoBehaviour {

	/// <summary>
	/// Found by a scene search on first use; a destroyed instance tests false under Unity's object
	/// bool check, so the search runs again.
	/// </summary>
	static DiaPackageBuy18 _instance = null;
	public static DiaPackageBuy18 instance {
		get {
			if (!_instance) {
				_instance = FindObjectOfType (typeof(DiaPackageBuy18)) as DiaPackageBuy18;
			}
			return _instance;
		}
	}

	public UIButton BtnBuy;
	public UIButton BtnClose;
	public InGameUI ingameUI;
	public ContinueEffect continueEff;

	int resultVal;

	public delegate void onComplete_Delegate(bool bRet);
	public static onComplete_Delegate onDelegate;

	public bool thisClick = false;

	// Use this for initialization
	public void Start () {
		BtnBuy.scriptWithMethodToInvoke = this;
		BtnBuy.methodToInvoke = "OnClickBuy";
		BtnBuy.SetInputDelegate(BtnInputDelegate);
		
		BtnClose.scriptWithMethodToInvoke = this;
		BtnClose.methodToInvoke = "OnClickClose";
		BtnClose.SetInputDelegate(BtnInputDelegate);
		
		Init ();
		thisClick = false;
	}

	public void Init()
	{
		resultVal = 0;

		// Pauses only when time is running and the scene is not MainMenu.
		if ( Time.timeScale != 0 && Application.loadedLevelName != "MainMenu" ) {
			Time.timeScale = 0;
		}
	}

	/// <summary>
	/// Replaces the press feedback delegate: after this call, a PRESS on BtnBuy calls
	/// onComplete(true) and no longer scales the button.
	/// </summary>
	public void WaitAction(Action<bool> onComplete) {
		 BtnBuy.SetInputDelegate(delegate(ref POINTER_INFO pointer) {
			if(pointer.evt == POINTER_INFO.INPUT_EVENT.PRESS) {
				onComplete(true);
			}
		});
		
	}

	public void ShowPopup()
	{
		transform.localPosition = new Vector3(0f, 0f, 5f);

	}

	// Update is called once per frame
	void Update () {
	}
	
	public void OnClickBuy()
	{
		if (!thisClick)
			thisClick = true;
		else
			return;

		if (BaiduManager.instance.phoneType == 1)
		{
			PaymentWindow.instance.Init(4);
			gameObject.SetActiveRecursively (false);
			thisClick = false;
			return;
		}


		// The popup stays open and thisClick stays set here; the lambda's PaymentResult runs only
		// when BuyDiaResult passes true, which happens after a successful purchase outside
		// MainMenu.
		BuyDia (delegate(bool ret) {
			if(ret)
			{
				ingameUI.PaymentResult();
			}
			
			});
	}

	public void BuyDia(onComplete_Delegate onDelegate)
	{
		// Static, so only the latest callback is kept; a second BuyDia before the result replaces
		// the first.
		DiaPackageBuy18.onDelegate = onDelegate;
		Manager360.instance.DoSdkPay ("4");
	}

	public void BuyDiaResult()
	{
		BaiduManager.instance.OnBuyItem(109, delegate(bool ret) {
			if(ret)
			{
				PlayerData.instance.myInfo.bBoughtDia = true;
				SaveDataManager.SavePlayerInfo(PlayerData.instance.myInfo);

				if( Application.loadedLevelName == "MainMenu" ) {
					WindowManager.instance.WndTop.textDia.Text = PlayerData.instance.myInfo.cash.ToString();
					PopupWindow.Instance.MessagePopup_Small.Show(MessagePopup_s.MessageType.BuySuccess, 1.0f);
					// In MainMenu the label and message are updated here and the callback gets
					// false, so OnClickBuy's lambda skips ingameUI.
					onDelegate(false);
				} 
				else{
					onDelegate(true);
				}
				gameObject.SetActiveRecursively(false);


				// Outside MainMenu, time resumes through onDelegate, and here too when freePass is
				// set. In MainMenu it always resumes below.
				if(BaiduManager.instance.freePass)
				{
					Time.timeScale = 1.0f;
				}
			}else{
				// On failure the stored callback is not called; in-game, PaymentResult is called
				// directly instead.
				gameObject.SetActiveRecursively(false);
				if( Application.loadedLevelName != "MainMenu" ) {
					ingameUI.PaymentResult();
				}
			}

			if( Application.loadedLevelName == "MainMenu" ) {
				Time.timeScale = 1.0f;
			}
		});
		thisClick = false;
	}
	
	void OnClickClose()
	{
		// In InGame bNfVal is reset, elsewhere the top bar's OnClickDia runs; either way the popup
		// hides and time resumes before the case3 check.
		if(Application.loadedLevelName == "InGame")
		{
			ingameUI.bNfVal = 0;
		} else {
			WindowManager.instance.WndTop.OnClickDia();
		}
		gameObject.SetActiveRecursively(false);
		Time.timeScale = 1.0f;

		if(!SceneManager.instance.gameStart && Application.loadedLevelName == "InGame") {
			SceneManager.instance.case3();
		}

		thisClick = false;
	}
	
	void BtnInputDelegate( ref POINTER_INFO ptr ) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS ||
		    ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE ||
		    ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG) {
			ptr.targetObj.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);
		} else {
			ptr.targetObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
	}
}
