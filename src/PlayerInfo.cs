using System.Collections.Generic;

/// <summary>
/// Everything the player keeps between runs, saved whole by SaveDataManager. A new player is level 1
/// with a full tank of 5 oil, no title won and no car.
/// </summary>
public class PlayerInfo {
	public bool[]	tt_InGame = new bool[1];
	public float	cash;
	public float	money;
	public float	level = 1f;
	public float	exp;
	public float	myTitle;
	public float	oil = 5f;
	public float	MAX_CHARGE_OIL = 5f;
	public int		bestScore;
	public string	oilTime = string.Empty;
	public Dictionary<string, MyCar> myCarList = new Dictionary<string, MyCar>();
	public bool		bBoughtDia;
	public bool		isBuyCar;
	public int		expIncCnt;
	public int		boosterNoDelayCnt;
	public int		boosterTimeIncCnt;
	public int		destroyScoreIncCnt;
	public int		timeIncCnt;
	// -1 not won, 1 won with its reward just shown, 0 completed.
	public int[]	successfulTiltle = new int[31] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
	public int		continuousUpdateFailCount;
	// Progress of each main mission, by its ID.
	public Dictionary<int, float> missionMainCount = new Dictionary<int, float>();
	public bool		isMissionAllClear;
	public bool		isBuyMap2;
	public bool		isBuyMap3;
}
