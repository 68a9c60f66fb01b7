/*
 * Sells a package through Manager360.DoSdkPay("5"), or through PaymentWindow code 5 when phoneType
 * is 1, and BuyPackageResult then buys item 241 through BaiduManager. On success GetLuxury adds
 * the car from GetCar(10306), 30000 money, one to each of five counters, a raised oil cap and oil,
 * then refreshes the top bar, garage and store in MainMenu. Start, ShowPopup and OnClickBuy first
 * check myCarList for key "10306" and, when it is present, hide the top bar's BtnPackage instead.
 * In-game the popup is hidden by moving it to x=1000, elsewhere by deactivating it.
 */
using UnityEngine;

public class PackageBuy : MonoBehaviour {
	static PackageBuy _instance = null;
	public static PackageBuy instance {
		get {
			if (!_instance) {
				_instance = FindObjectOfType (typeof(PackageBuy)) as PackageBuy;
			}
			return _instance;
		}
	}
	public UIButton BtnBuy;
	public UIButton BtnClose;
	public PackedSprite Effect;
	public PackedSprite Effect2;
	public Material BtnEffect;

	bool bEffectDir = true;
	float fDelay = 0.0f;
	
	private bool isInGamePopup = false;

	public bool thisclick = false;

	// Use this for initialization
	void Start () {
		BtnBuy.scriptWithMethodToInvoke = this;
		BtnBuy.methodToInvoke = "OnClickBuy";
		BtnBuy.SetInputDelegate(BtnInputDelegate);
		
		BtnClose.scriptWithMethodToInvoke = this;
		BtnClose.methodToInvoke = "OnClickClose";
		BtnClose.SetInputDelegate(BtnInputDelegate);

		BtnEffect.mainTextureOffset = new Vector2(1f,0);
		Effect = GetComponent<PackedSprite>();
		Effect2 = GetComponent<PackedSprite>();

		if( PlayerData.instance.myInfo.myCarList.ContainsKey("10306"))
		{
			if(WindowManager.instance != null)
				WindowManager.instance.WndTop.BtnPackage.gameObject.SetActiveRecursively(false);
			return;
		}

	}
	
	public void ShowPopup()
	{
		if( PlayerData.instance.myInfo.myCarList.ContainsKey("10306"))
		{
			WindowManager.instance.WndTop.BtnPackage.gameObject.SetActiveRecursively(false);
			return;
		}

		// Until tt_InGame[0] is true the popup is not shown; only the flag is logged.
		if (PlayerData.instance.myInfo.tt_InGame[0] == false)
		{
			Debug.Log(PlayerData.instance.myInfo.tt_InGame[0]);
			return;
		}

		transform.localPosition = new Vector3(0f, 0f, 8f);
		isInGamePopup = true;
	}

	// Update is called once per frame
	void Update () {
		// Waits 2 s, then slides the offset left at 4 units per second from 1 to below -2, about
		// 0.75 s, before resetting both the delay and the offset.
		fDelay += Time.deltaTime;
		if( fDelay > 2.0f )
		{

			BtnEffect.mainTextureOffset -= new Vector2( Time.deltaTime * 4.0f,0);
			if( BtnEffect.mainTextureOffset.x < -2.0f )
			{
				fDelay = 0.0f;
				BtnEffect.mainTextureOffset = new Vector2(1f,0);
			}
		}
	}
	
	void OnClickBuy()
	{
		if( PlayerData.instance.myInfo.myCarList.ContainsKey("10306"))
		{
			WindowManager.instance.WndTop.BtnPackage.gameObject.SetActiveRecursively(false);
			return;
		}

		
		// A successful result leaves thisclick set; only a failed result or OnClickClose clears
		// it.
		if (!thisclick)
			thisclick = true;
		else
			return;

		if (BaiduManager.instance.phoneType == 1)
		{
			PaymentWindow.instance.Init(5);
			if (!isInGamePopup)
				gameObject.SetActiveRecursively (false);
			else
				transform.localPosition = new Vector3 (1000f, 0f, 5f);
			return;
		}

		Manager360.instance.DoSdkPay ("5");
	}

	public void BuyPackageResult()
	{
		BaiduManager.instance.OnBuyItem(241, delegate(bool ret) {
			if(ret)
			{
				// When MainMissionCheck is true, the mission-complete popup is pushed to z 200
				// before the reward is granted.
				if(SceneManager.instance.MainMissionCheck()) 
					SceneManager.instance.popupMissionComplete.transform.localPosition = new Vector3(0f, 0f, 200f);
				
				GetLuxury();


				
				if(WindowManager.instance != null){
					ReadyWindow ready = WindowManager.instance.GetWindow( Window.Main.Ready ) as ReadyWindow;
					if( ready != null ) {
						// Shows owned over total as the counts of carsGroupByClass[1] and [0],
						// e.g. "3 / 12".
						ready.textAllCarCount.Text = WindowManager.instance.background.carsGroupByClass[1].Count.ToString()+" / "+WindowManager.instance.background.carsGroupByClass[0].Count.ToString();
						ready.textMyCarCount.Text = WindowManager.instance.background.carsGroupByClass[1].Count.ToString();
						ready.SetBuyCar();
					}
				}
				
				PopupWindow.Instance.MessagePopup_Small.Show(MessagePopup_s.MessageType.BuySuccess, 1.0f);

				if(!PlayerData.instance.myInfo.isBuyCar)
					PlayerData.instance.myInfo.isBuyCar = true;

				SaveDataManager.SavePlayerInfo(PlayerData.instance.myInfo);
			}else{
				thisclick = false;
			}
				// Runs on both outcomes, so the popup hides whether the purchase succeeded or
				// failed.
				if (!isInGamePopup)
					gameObject.SetActiveRecursively (false);
				else
					transform.localPosition = new Vector3 (1000f, 0f, 5f);
		});
	}

	public void GetLuxury()
	{
		MyCar car = new MyCar();
		car.Set( DataManager.instance.GetCar(10306) );
		// Dictionary.Add throws ArgumentException if myCarList already holds this key.
		PlayerData.instance.myInfo.myCarList.Add(car.carID.ToString(), car);
		PlayerData.instance.myInfo.money += 30000;

		PlayerData.instance.myInfo.expIncCnt++;
		PlayerData.instance.myInfo.boosterNoDelayCnt ++;
		PlayerData.instance.myInfo.boosterTimeIncCnt ++;
		PlayerData.instance.myInfo.destroyScoreIncCnt ++;
		PlayerData.instance.myInfo.timeIncCnt ++;
		
		// Raises the oil cap to at least 10; a higher cap is kept.
		if(PlayerData.instance.myInfo.MAX_CHARGE_OIL < 10f)
			PlayerData.instance.myInfo.MAX_CHARGE_OIL = 10f;
		
		Data_GameItem data	= DataManager.instance.GetGameItem( 301 );
		PlayerData.instance.myInfo.oil				+= data.Add_Count;
		PlayerData.instance.myInfo.oilTime			= System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");

		// Outside MainMenu only the player data changes; the UI below is refreshed in MainMenu
		// only.
		if (Application.loadedLevelName != "MainMenu")
			return;

		if(PlayerData.instance.myInfo.myCarList.ContainsKey("10306"))
		{
			WindowManager.instance.WndTop.BtnPackage.gameObject.SetActiveRecursively(false);
		}

		WindowManager.instance.background.AddMyCar(10306);

		WindowManager.instance.WndTop.BtnPackage.gameObject.SetActiveRecursively(false);
		
		WindowManager.instance.WndTop.textGold.Text = PlayerData.instance.myInfo.money.ToString();
		WindowManager.instance.WndTop.UpdateOilUI();
		
		// Oil above the cap shows as white overflow, e.g. 13 oil with cap 10 gives "+3"; exactly
		// at the cap the text is cleared, and below it UpdateOilUI's text stands.
		if( PlayerData.instance.myInfo.oil > PlayerData.instance.myInfo.MAX_CHARGE_OIL )
		{
			WindowManager.instance.WndTop.textOil.Color = new Color(1f, 1f, 1f, 1f);
			WindowManager.instance.WndTop.textOil.Text = "+"+(PlayerData.instance.myInfo.oil - PlayerData.instance.myInfo.MAX_CHARGE_OIL);
		}else if(PlayerData.instance.myInfo.oil == PlayerData.instance.myInfo.MAX_CHARGE_OIL)
		{
			WindowManager.instance.WndTop.textOil.Text = string.Empty;
		}
		
			StoreWindow store = (WindowManager.instance.GetWindow (Window.Main.Store) as StoreWindow);
			store.List [0].GetComponent<ItemStore> ().Update_Store ();
	}
	
	public void OnClickClose()
	{
		thisclick = false;
		if (!isInGamePopup)
			gameObject.SetActiveRecursively (false);
		else
		{
			transform.localPosition = new Vector3(1000f, 0f, 8f);
		}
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
