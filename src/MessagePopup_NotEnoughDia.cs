/*
 * Asks the player to get more diamonds, with the action chosen by nType: type 0 opens the top
 * window's diamond screen and types 1 to 3 start a store purchase. Show sets the text frame and
 * the type, and the OK and Cancel handlers act on it and hide the popup again.
 */
using UnityEngine;
using JsonFx.Json;

public class MessagePopup_NotEnoughDia : MonoBehaviour {

	public UIButton		BtnOK;
	public UIButton		BtnCancel;
	
	public PackedSprite	text;
	
	public int nType;

	// Use this for initialization
	void Start () {
		// The button calls these handlers by their string names, so renaming OnClickOK or
		// OnClickCancel means changing these strings too.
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
	static BaiduManager.onComplete_BaiduDelegate dp;
	
	public void OnClickOK()
	{
		switch(nType)
		{
		case 0:
			if( WindowManager.instance && WindowManager.instance.WndTop)
			WindowManager.instance.WndTop.OnClickDia();
			break;
		case 1:
		case 2:
		case 3:
			// Types 1, 2 and 3 buy items 103, 104 and 105; the callback runs when the purchase
			// reports back, after the popup has already moved away below.
			BaiduManager.instance.OnBuyItem(102 + nType, (bool ret)=>{
				if(ret){
					PlayerData.instance.myInfo.bBoughtDia = true;
					
					
					if(SceneManager.instance.MainMissionCheck())			
					SceneManager.instance.popupMissionComplete.transform.localPosition = new Vector3(0f, 0f, 200f);
					
					SaveDataManager.SavePlayerInfo(PlayerData.instance.myInfo);
					
					if( WindowManager.instance && WindowManager.instance.WndTop)
						WindowManager.instance.WndTop.textDia.Text = PlayerData.instance.myInfo.cash.ToString();
					
					PopupWindow.Instance.MessagePopup_Small.Show(MessagePopup_s.MessageType.BuySuccess);
				}
			});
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
