using UnityEngine;

/// <summary>
/// The player's booster flame.
/// </summary>
public class BoosterController : MonoBehaviour {
	public BoosterBase boosterBase;

	public void BoosterUpgrade()
	{
		boosterBase.SetBBType(1);
	}
}
