/*
 * Start wires the buy and close buttons by method name. A buy press sets
 * SceneManager.continueCheck, then hands phones with phoneType 1 to PaymentWindow code 4 and
 * returns with the popup still open. Otherwise it buys item 109 through BaiduManager, and only a
 * success also sets bBoughtDia and saves the player before the popup hides.
 */
using UnityEngine;

/// <summary>
/// Offer shown at the continue point. A purchase, paid or not, and a close all end in
/// SceneManager.ViewFinish.
/// </summary>
public class DiaPackageBuy18Continue : MonoBehaviour {
	public UIButton btnBuy;
	public UIButton btnClose;
	public ContinueEffect continueEffect;
	
	// Use this for initialization
	void Start () {
		btnBuy.scriptWithMethodToInvoke = this;
		btnBuy.methodToInvoke = "OnClickBuy";
		btnBuy.SetInputDelegate(BtnInputDelegate);
		
		btnClose.scriptWithMethodToInvoke = this;
		btnClose.methodToInvoke = "OnClickClose";
		btnClose.SetInputDelegate(BtnInputDelegate);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void OnClickBuy()
	{
		// Set before the phoneType branch, so it is true even when payment goes to PaymentWindow.
		SceneManager.instance.continueCheck = true;

		if (BaiduManager.instance.phoneType == 1)
		{
			PaymentWindow.instance.Init(4);
			return;
		}

		BaiduManager.instance.OnBuyItem(109, delegate(bool ret) {
			if(ret)
			{
				PlayerData.instance.myInfo.bBoughtDia = true;
				SaveDataManager.SavePlayerInfo(PlayerData.instance.myInfo);
				
				gameObject.SetActiveRecursively(false);
				
				SceneManager.instance.ViewFinish();
			}else{
				gameObject.SetActiveRecursively(false);

				SceneManager.instance.ViewFinish();
			}
		});
	}
	
	#region private methods...
	
	void OnClickClose()
	{
		gameObject.SetActiveRecursively(false);

		SceneManager.instance.ViewFinish();
	}
	
	#endregion
	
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
