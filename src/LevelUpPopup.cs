/*
 * Shows a confirmation popup with a spinning effect sprite. Each Show adds one pending
 * confirmation and each OK press consumes one. A press runs onClickOK, adds one cash, updates the
 * top bar when WindowManager exists and saves. The popup stays on screen while confirmations
 * remain and moves off to x=1500 once the count reaches zero.
 */
using UnityEngine;

public class LevelUpPopup : MonoBehaviour {

	public PackedSprite         effect;
	public UIButton				BtnBuy;
	
	private int					count = 0;
	public OnClickOK			onClickOK;

	// Use this for initialization
	void Start () {
		BtnBuy.scriptWithMethodToInvoke = this;
		BtnBuy.methodToInvoke    = "OnClickOK";
		BtnBuy.SetInputDelegate(BtnInputDelegate);
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns one degree about z per frame, so the spin speed follows the frame rate.
		effect.transform.localRotation *= Quaternion.Euler (0, 0, 1);
	}

	private void OnClickOK()
	{
		count--;

		SoundManager.instance.PlaySFX("CLICK0");

		if (onClickOK != null)
			onClickOK ();

		PlayerData.instance.myInfo.cash++;
		if (WindowManager.instance != null)
			WindowManager.instance.WndTop.textDia.Text = ((int)PlayerData.instance.myInfo.cash).ToString();

		transform.localPosition = new Vector3 (1500f, 0f, -5f);
		if (count > 0)
		{
			transform.localPosition = new Vector3(0f, 0f, -5f);
		}
		SaveDataManager.SavePlayerInfo(PlayerData.instance.myInfo);
	}

	public void Show()
	{
		count++;
		transform.localPosition = new Vector3(0f, 0f, -5f);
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
