/*
 * Grants 100 diamonds on each button click, and counts Show calls so the popup stays open until
 * each has been answered by a click.
 */
using UnityEngine;

public class MissionAllClearPopup : MonoBehaviour {
	
	public PackedSprite effect;
	public UIButton		BtnBuy;
	
	public OnClickOK		onClickOK;
	int count = 0;
	// Use this for initialization
	void Start () {
		BtnBuy.scriptWithMethodToInvoke = this;
		BtnBuy.methodToInvoke = "OnClickOK";
		BtnBuy.SetInputDelegate(BtnInputDelegate);
	}
	
	// Update is called once per frame
	void Update () {
		effect.transform.localRotation *= Quaternion.Euler(0f, 0f, 1f);
	}
	
	void OnClickOK()
	{
		// Example: two Show calls make count 2; the first click leaves 1 and keeps the popup at
		// the centre, the second leaves 0 and it hides.
		count--;
		SoundManager.instance.PlaySFX("CLICK0");
		// The caller's delegate runs before the cash is added and saved.
		if(onClickOK != null) onClickOK();
		
		PlayerData.instance.myInfo.cash += 100;
		if(WindowManager.instance != null)
			WindowManager.instance.WndTop.textDia.Text = ((int)PlayerData.instance.myInfo.cash).ToString();
		
		transform.localPosition = new Vector3(1500f, 0f, -5f);
		if(count>0)
			transform.localPosition = new Vector3(0f, 0f, -5f);
		
		SaveDataManager.SavePlayerInfo(PlayerData.instance.myInfo);
	}
	
	public void Show()
	{
		count++;
		transform.localPosition = new Vector3(0f, 0f, -5f);
		
		
	}
	
	//누를때만 작용하는 델리게이트 함수
	void BtnInputDelegate(ref POINTER_INFO ptr)
	{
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
