using UnityEngine;

/// <summary>
/// The store's item list: how many of each item the player holds.
/// </summary>
public class ItemStore : MonoBehaviour {
	public SpriteText textExpInc;
	public SpriteText textBoosterNoDelay;
	public SpriteText textBoosterTimeInc;
	public SpriteText textDestroyScoreInc;
	public SpriteText textTimeInc;

	public void Update_Store()
	{
		PlayerInfo info = PlayerData.instance.myInfo;
		textExpInc.Text = info.expIncCnt.ToString();
		textBoosterNoDelay.Text = info.boosterNoDelayCnt.ToString();
		textBoosterTimeInc.Text = info.boosterTimeIncCnt.ToString();
		textDestroyScoreInc.Text = info.destroyScoreIncCnt.ToString();
		textTimeInc.Text = info.timeIncCnt.ToString();
	}
}
