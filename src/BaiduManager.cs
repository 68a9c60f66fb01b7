using UnityEngine;

/// <summary>
/// Charges game items through the Baidu payment SDK and sends it statistics. The SDK answers in
/// Pay_Result: the item's ID means paid, and its Add_Count diamonds go into cash.
/// </summary>
public class BaiduManager : MonoBehaviour {
	static BaiduManager _instance = null;
	public static BaiduManager instance {
		get {
			if (!_instance) {
				_instance = FindObjectOfType (typeof(BaiduManager)) as BaiduManager;
			}
			return _instance;
		}
	}

	public delegate void onComplete_BaiduDelegate(bool ret);

	// 1 marks the phones that pay through PaymentWindow.
	public int phoneType;
	public bool freePass;

	private AndroidJavaObject androidJavaObject;
	onComplete_BaiduDelegate onComplete;
	int buyItemID;

	// Use this for initialization
	void Start () {
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		androidJavaObject = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
	}

	public void OnBuyItem(int itemID, onComplete_BaiduDelegate callback)
	{
		buyItemID = itemID;
		onComplete = callback;
		androidJavaObject.Call("doBaiduPay", itemID.ToString());
	}

	public void Pay_Result(string result)
	{
		if (result == buyItemID.ToString())
		{
			PlayerData.instance.myInfo.cash += DataManager.instance.GetGameItem(buyItemID).Add_Count;
			onComplete(true);
		}
		else
		{
			onComplete(false);
		}
	}

	public void OnStatistics(string eventID, string label, int count)
	{
		androidJavaObject.Call("onStatistics", eventID, label, count);
	}
}
