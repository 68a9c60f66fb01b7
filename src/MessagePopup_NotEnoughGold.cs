/*
 * Offers ways to get more gold, chosen by nType: type 0 opens the top window's gold screen and
 * types 1 and 2 trade diamonds for gold on the spot. Show sets the text frame and the type; OK
 * acts on the type and hides the popup, Cancel only hides it.
 */
using UnityEngine;

public class MessagePopup_NotEnoughGold : MonoBehaviour {

	public UIButton		BtnOK;
	public UIButton		BtnCancel;
	
	public PackedSprite	text;
	
	int nType;

	// Use this for initialization
	void Start () {
		BtnOK.scriptWithMethodToInvoke = this;
		BtnOK.methodToInvoke = "OnClickOK";
		BtnOK.SetInputDelegate(BtnInputDelegate);
		
		BtnCancel.scriptWithMethodToInvoke = this;
		BtnCancel.methodToInvoke = "OnClickCancel";
		BtnCancel.SetInputDelegate(BtnInputDelegate);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Show(int nType)
	{
		text.PlayAnim(0);
		text.SetCurFrame(nType);
		text.PauseAnim();
		text.SetSize(text.ImageSize.x, text.ImageSize.y);
		
		transform.localPosition = new Vector3(0f, 0f, 0f);
		
		this.nType = nType;
		
	}
	
	void OnClickOK()
	{
		switch(nType)
		{
		case 0:
			WindowManager.instance.WndTop.OnClickGold();
			break;
		case 1:
		case 2:
			// Types 1 and 2 use items 202 and 203; with too few diamonds the diamond popup opens
			// with type 0 and this one still hides.
			if(PlayerData.instance.myInfo.cash < DataManager.instance.GetGameItem(201 + nType).Price_Diamond)
			{
				PopupWindow.Instance.MessagePopup_NotEnoughDia.Show(0);
			}
			else
			{
				// Example: 50 diamonds and a price of 30 leave 20, and the item's Add_Gold is
				// added to money before the totals are saved and shown.
				PlayerData.instance.myInfo.cash = PlayerData.instance.myInfo.cash - DataManager.instance.GetGameItem(201 + nType).Price_Diamond;
				PlayerData.instance.myInfo.money = PlayerData.instance.myInfo.money + DataManager.instance.GetGameItem(201 + nType).Add_Gold;
				
				SaveDataManager.SavePlayerInfo(PlayerData.instance.myInfo);
				
				WindowManager.instance.WndTop.textDia.Text = ((int)PlayerData.instance.myInfo.cash).ToString();
				WindowManager.instance.WndTop.textGold.Text = ((int)PlayerData.instance.myInfo.money).ToString();
				
				PopupWindow.Instance.MessagePopup_Small.Show(MessagePopup_s.MessageType.BuySuccess);
			}
			break;
		}
				
		transform.localPosition = new Vector3(1500f, 0f, 0f);
	}
	
	void OnClickCancel()
	{
		transform.localPosition = new Vector3(1500f, 0f, 0f);
	}
	
	//누를때만 작용하는 델리게이트 함수
	void BtnInputDelegate(ref POINTER_INFO ptr)
	{
		// Press, hold and drag shrink the button to 0.8; any other event restores full scale.
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS || ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE || ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG)
		{
			ptr.targetObj.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
		}
		else
		{
			ptr.targetObj.transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}
}
