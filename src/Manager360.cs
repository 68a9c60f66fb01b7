/*
 * Connects the game to Android Java code for login and in-app payment. Start fetches the current
 * Unity activity, and DoSdkLogin and DoSdkPay call into it. Pay_Result receives a product code and
 * routes the result to the singleton that handles it: the diamond store, a package window or the
 * map window.
 */
using UnityEngine;

public class Manager360 : MonoBehaviour
{
	private AndroidJavaObject androidJavaObject;
	private string str;
	private static Manager360 _instance = null;

    public GUISkin skin;

	public bool IsPaySucceed;//결제성공

	/// <summary>
	/// On first access, finds an existing Manager360 in the scene. It returns null when none exists
	/// and never creates one.
	/// </summary>
	public static Manager360 instance
	{
		get
		{
			if (_instance == null)
			{ // 인스턴스가 없을때
				_instance = FindObjectOfType(typeof(Manager360)) as Manager360;

			}
			return _instance;
		}
	}

	void Awake()
	{
		// Keeps this object alive across scene loads.
		DontDestroyOnLoad(this);
	}

	// Use this for initialization
	void Start()
	{
		IsPaySucceed = false;
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		// DoSdkLogin and DoSdkPay use this object, so they must not be called before Start.
		androidJavaObject = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
	}

	public void DoSdkLogin()
	{
		androidJavaObject.Call("doSdkLogin", true);
	}

	public void DoSdkPay(string id)
	{
		// The ids 0 to 7 are mapped to product codes; any other id is passed on unchanged.
		if(id == "0")
		{
			id = "YOUR_APP_ID_7630";
		}
		else if (id == "1")
		{
			id = "YOUR_APP_ID_7631";
		}
		else if (id == "2")
		{
			id = "YOUR_APP_ID_7632";
		}
		else if (id == "3")
		{
			id = "YOUR_APP_ID_7633";
		}
		else if (id == "4")
		{
			id = "YOUR_APP_ID_7634";
		}
		else if (id == "5")
		{
			id = "YOUR_APP_ID_7635";
		}
		else if (id == "6")
		{
			id = "YOUR_APP_ID_7636";
		}
		else if (id == "7")
		{
			id = "YOUR_APP_ID_7637";
		}
		
		androidJavaObject.Call("doSdkPay", true, true, id);
	}

	public void Pay_Result(string result)
	{
		// The first four codes all go to the diamond store, and codes not listed here are ignored.
		if (result == "YOUR_APP_ID_7630" || result == "YOUR_APP_ID_7631" || result == "YOUR_APP_ID_7632" || result == "YOUR_APP_ID_7633")
		{
			DiaStore.instance.BuyDiamonResult();
		}
		else if (result == "YOUR_APP_ID_7634")
		{
			DiaPackageBuy18.instance.BuyDiaResult();
		}
		else if (result == "YOUR_APP_ID_7635")
		{
			PackageBuy.instance.BuyPackageResult();
		}
		else if (result == "YOUR_APP_ID_7636")
		{
			MapSelectWindow.instance.BuyMap2Result();
		}
		else if (result == "YOUR_APP_ID_7637")
		{
			MapSelectWindow.instance.BuyMap3Result();
		}
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
