/*
 * Runs a purchase popup whose buy button asks BaiduManager to buy item 108. On success it sets
 * bBoughtDia, saves the player, writes cash to the top bar's textDia label, shows a success
 * message and deactivates both BtnPackage and this popup. Start wires both buttons by method name,
 * so a click only works after Start has run.
 */
using UnityEngine;

public class DiaPackageBuy10 : MonoBehaviour {

	public UIButton BtnBuy;
	public UIButton BtnClose;
	public UIButton BtnPackage;

	private bool isInGamePopup = false;
	// Use this for initialization
	void Start () {
		BtnBuy.scriptWithMethodToInvoke = this;
		BtnBuy.methodToInvoke = "OnClickBuy";
		BtnBuy.SetInputDelegate(BtnInputDelegate);

		BtnClose.scriptWithMethodToInvoke = this;
		BtnClose.methodToInvoke = "OnClickClose";
		BtnClose.SetInputDelegate(BtnInputDelegate);
	}

	public void ShowPopup()
	{
		// Brings the popup on screen and marks it as in-game, so a later close slides it off to
		// x=1000 instead of deactivating it.
		transform.localPosition = new Vector3(0f, 0f, 5f);
		isInGamePopup = true;
	}

	// Update is called once per frame
	void Update () {
	}

	void OnClickBuy()
	{
		BaiduManager.instance.OnBuyItem(108, delegate(bool ret) {
			if(ret)
			{
				PlayerData.instance.myInfo.bBoughtDia = true;
				SaveDataManager.SavePlayerInfo(PlayerData.instance.myInfo);
				
				WindowManager.instance.WndTop.textDia.Text = PlayerData.instance.myInfo.cash.ToString();
				PopupWindow.Instance.MessagePopup_Small.Show(MessagePopup_s.MessageType.BuySuccess, 1.0f);
				BtnPackage.gameObject.SetActiveRecursively(false);
				gameObject.SetActiveRecursively(false);
			}
		} );
	}

	void OnClickClose()
	{
		if (!isInGamePopup)
			gameObject.SetActiveRecursively (false);
		else
		{
			transform.localPosition = new Vector3(1000f, 0f, 5f);
		}
	}

	/// <summary>
	/// Press, hold (NO_CHANGE) and drag shrink the control to 80 percent; any other event restores
	/// full scale.
	/// </summary>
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
