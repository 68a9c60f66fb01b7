/*
 * Shows the store at the origin and hides it at x 1500. A buy button stores its index 0 to 3 and
 * passes it to PaymentWindow for confirmation or straight to Manager360.DoSdkPay. BuyDiamonResult
 * later turns the stored index into item 102 + index and charges it through BaiduManager, then on
 * success marks the purchase, saves and refreshes the top bar.
 */
using UnityEngine;

/// <summary>
/// The diamond store: four packs, items 102 to 105. Paid through PaymentWindow where phoneType is 1,
/// else straight through the 360 SDK, whose answer comes back in BuyDiamonResult.
/// </summary>
public class DiaStore : MonoBehaviour {
	static DiaStore _instance = null;
	public static DiaStore instance {
		get {
			if (!_instance) {
				_instance = FindObjectOfType (typeof(DiaStore)) as DiaStore;
			}
			return _instance;
		}
	}

	public UIButton[]	BtnBuy = new UIButton[4];
	public UIButton		BtnClose;

	/// <summary>
	/// Kept between Buy and BuyDiamonResult; a second buy before the answer replaces it.
	/// </summary>
	int buyIndex;

	// Use this for initialization
	void Start () {
		// Slot i calls OnClickBuy i by name, so the four handlers below must match the array
		// length of four.
		for (int i = 0; i < BtnBuy.Length; i++)
		{
			BtnBuy[i].scriptWithMethodToInvoke = this;
			BtnBuy[i].methodToInvoke = "OnClickBuy" + i;
			BtnBuy[i].SetInputDelegate(BtnInputDelegate);
		}

		BtnClose.scriptWithMethodToInvoke = this;
		BtnClose.methodToInvoke = "OnClickClose";
		BtnClose.SetInputDelegate(BtnInputDelegate);
	}

	public void Show()
	{
		transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	void OnClickBuy0() { Buy(0); }
	void OnClickBuy1() { Buy(1); }
	void OnClickBuy2() { Buy(2); }
	void OnClickBuy3() { Buy(3); }

	void Buy(int index)
	{
		buyIndex = index;
		if (BaiduManager.instance.phoneType == 1)
			PaymentWindow.instance.Init(index);
		else
			Manager360.instance.DoSdkPay(index.ToString());
	}

	public void BuyDiamonResult()
	{
		// Index 0 gives item 102 and 3 gives 105. BaiduManager has already added the diamonds on
		// success, so the top bar shows the new cash cut to an int; a failure changes nothing
		// here.
		BaiduManager.instance.OnBuyItem(102 + buyIndex, delegate(bool ret) {
			if(ret)
			{
				PlayerData.instance.myInfo.bBoughtDia = true;
				SaveDataManager.SavePlayerInfo(PlayerData.instance.myInfo);
				WindowManager.instance.WndTop.textDia.Text = ((int)PlayerData.instance.myInfo.cash).ToString();
				PopupWindow.Instance.MessagePopup_Small.Show(MessagePopup_s.MessageType.BuySuccess);
			}
		});
	}

	void OnClickClose()
	{
		transform.localPosition = new Vector3(1500f, 0f, 0f);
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
