/*
 * Each result handler sets one purchase flag in the player's info and saves the whole info. The
 * singleton is found in the scene on first use and cached.
 */
using UnityEngine;

/// <summary>
/// The course select window; maps 2 and 3 are bought.
/// </summary>
public class MapSelectWindow : MonoBehaviour {
	static MapSelectWindow _instance = null;
	public static MapSelectWindow instance {
		get {
			if (!_instance) {
				_instance = FindObjectOfType (typeof(MapSelectWindow)) as MapSelectWindow;
			}
			return _instance;
		}
	}

	public void BuyMap2Result()
	{
		PlayerData.instance.myInfo.isBuyMap2 = true;
		SaveDataManager.SavePlayerInfo(PlayerData.instance.myInfo);
	}

	public void BuyMap3Result()
	{
		PlayerData.instance.myInfo.isBuyMap3 = true;
		SaveDataManager.SavePlayerInfo(PlayerData.instance.myInfo);
	}
}
