using UnityEngine;

/// <summary>
/// Runs a scene's game flow: the run's start, clock, end and rewards, and the main missions. Both
/// scenes hold one; the menu's has no player, game UI or result window.
/// </summary>
public class SceneManager : MonoBehaviour {
	static SceneManager _instance = null;
	public static SceneManager instance {
		get {
			if (!_instance) {
				_instance = FindObjectOfType (typeof(SceneManager)) as SceneManager;
			}
			return _instance;
		}
	}

	public bool continueCheck;
	public bool gameStart;
	public bool gameEnd;
	public float playTime;
	public int[] npcDestroyCount = new int[4];

	public Player playerC;
	public InGameUI inGameUI;
	public MissionAllClearPopup popupMissionComplete;
	public ResultWindow resultWindow;
	public FeverBackground feverBackground;

	// Use this for initialization
	void Start () {
		// The result screen waits in Act_None until the all-clear popup's OK.
		if (resultWindow != null)
			popupMissionComplete.onClickOK = resultWindow.PopupWaitContinue;
	}
	
	// Update is called once per frame
	void Update () {
		if (gameStart && !gameEnd)
			playTime += Time.deltaTime;
	}

	/// <summary>
	/// The run is over: keeps the best score and the coins, fills in the result screen and starts it.
	/// </summary>
	public void ViewFinish()
	{
		gameEnd = true;

		PlayerInfo info = PlayerData.instance.myInfo;
		if (inGameUI.Score > info.bestScore)
		{
			info.bestScore = inGameUI.Score;
			resultWindow.SetNewBestScore(true);
		}
		info.money += inGameUI.coin;

		resultWindow.SetText(ResultWindow.eResultText.eResultText_FinalScore, inGameUI.Score);
		resultWindow.SetText(ResultWindow.eResultText.eResultText_HighScore, info.bestScore);
		resultWindow.SetText(ResultWindow.eResultText.eResultText_Gold, inGameUI.coin);
		resultWindow.SetText(ResultWindow.eResultText.eResultText_PlayTime, (int)(playTime * 1000f));
		resultWindow.SetText(ResultWindow.eResultText.eResultText_Level, (int)info.level);

		SaveDataManager.SavePlayerInfo(info);
		resultWindow.ActStart();
	}

	/// <summary>
	/// Starts the run once DiaPackageBuy18 was closed before the start.
	/// </summary>
	public void case3()
	{
		gameStart = true;
	}

	/// <summary>
	/// Clears the run. The first run is the in-game tutorial, which is done from here on.
	/// </summary>
	public void Reset(bool start)
	{
		playTime = 0f;
		npcDestroyCount = new int[4];
		gameEnd = false;
		gameStart = start;
		inGameUI.Score = 0;
		inGameUI.coin = 0;

		PlayerData.instance.myInfo.tt_InGame[0] = true;
		SaveDataManager.SavePlayerInfo(PlayerData.instance.myInfo);
	}

	public void RetryGame()
	{
		Reset(true);
	}

	public void FeverEnd()
	{
		// Started by name so that FeverBackground.Reset can stop it.
		feverBackground.StartCoroutine("FeverEnd");
	}

	/// <summary>
	/// Adds value to each main mission of that type not yet cleared; one that reaches its Count is
	/// cleared and pays its reward.
	/// </summary>
	public void SetTypeMissionInc(int type, float value)
	{
		PlayerInfo info = PlayerData.instance.myInfo;
		foreach (Data_Mission_Main mission in DataManager.instance.DT_Mission_Main)
		{
			float count;
			info.missionMainCount.TryGetValue(mission.ID, out count);
			if (mission.Type != type || count >= mission.Count)
				continue;

			info.missionMainCount[mission.ID] = count + value;
			if (count + value >= mission.Count)
			{
				info.money += mission.Add_Gold;
				info.exp += mission.Add_Exp;
				PopupWindow.Instance.MessagePopup_Mission.Show(mission);
			}
		}
	}

	/// <summary>
	/// True once: when every main mission is cleared and the all-clear reward wasn't taken yet.
	/// </summary>
	public bool MainMissionCheck()
	{
		PlayerInfo info = PlayerData.instance.myInfo;
		if (info.isMissionAllClear)
			return false;

		foreach (Data_Mission_Main mission in DataManager.instance.DT_Mission_Main)
		{
			float count;
			info.missionMainCount.TryGetValue(mission.ID, out count);
			if (count < mission.Count)
				return false;
		}
		info.isMissionAllClear = true;
		return true;
	}

	/// <summary>
	/// Pays a title's reward. A car already owned is paid in gold instead.
	/// </summary>
	public void GetReward(int titleID)
	{
		Data_Mission_Title data = DataManager.instance.GetMission_Title(titleID);
		PlayerInfo info = PlayerData.instance.myInfo;

		switch(data.Add_Type)
		{
		case 101:
			info.money += data.Add_Reward;
			break;
		case 102:
			info.cash += data.Add_Reward;
			break;
		case 103:
			if(data.Add_Type2 == 1001)
				info.oil += data.Add_Reward;
			else
				info.MAX_CHARGE_OIL += data.Add_Reward;
			break;
		case 104:
			info.exp += data.Add_Reward;
			break;
		case 105:
			if(info.myCarList.ContainsKey(data.Add_Type2.ToString()))
			{
				info.money += data.Add_Reward;
			}
			else
			{
				MyCar car = new MyCar();
				car.Set(DataManager.instance.GetCar(data.Add_Type2));
				info.myCarList.Add(car.carID.ToString(), car);
			}
			break;
		}

		SaveDataManager.SavePlayerInfo(info);
	}
}
