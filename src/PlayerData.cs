/// <summary>
/// The player's data, loaded from the save on first use.
/// </summary>
public class PlayerData {
	static PlayerData _instance = null;
	public static PlayerData instance {
		get {
			if (_instance == null) {
				_instance = new PlayerData();
				_instance.myInfo = SaveDataManager.LoadPlayerInfo() ?? new PlayerInfo();
			}
			return _instance;
		}
	}

	public PlayerInfo myInfo;

	// The popup that CheckCurrentCarPerformance picked: 1 course, 2 car, 3 package.
	public int isCheckCarPerformanceIndex = 0;

	/// <summary>
	/// Titles whose reward was just shown become completed, and myTitle counts the titles won.
	/// </summary>
	public void CheckCurTitle()
	{
		int count = 0;
		for (int i = 0; i < myInfo.successfulTiltle.Length; i++)
		{
			if (myInfo.successfulTiltle[i] == 1)
				myInfo.successfulTiltle[i] = 0;
			if (myInfo.successfulTiltle[i] != -1)
				count++;
		}
		myInfo.myTitle = count;
	}

	/// <summary>
	/// After three runs in a row without a new title, picks the offer that helps most: the course
	/// while map 2 isn't bought, then the package while car 10306 isn't owned, else another car.
	/// </summary>
	public bool CheckCurrentCarPerformance()
	{
		if (myInfo.continuousUpdateFailCount < 3)
			return false;

		myInfo.continuousUpdateFailCount = 0;
		if (!myInfo.isBuyMap2)
			isCheckCarPerformanceIndex = 1;
		else if (!myInfo.myCarList.ContainsKey("10306"))
			isCheckCarPerformanceIndex = 3;
		else
			isCheckCarPerformanceIndex = 2;
		return true;
	}
}
