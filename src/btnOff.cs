using UnityEngine;

/// <summary>
/// Hides this button once tt_InGame[0] is set. Update repeats the check in case the flag is set
/// while it is showing.
/// </summary>
public class btnOff : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(PlayerData.instance.myInfo.tt_InGame[0])
		{
			gameObject.SetActiveRecursively(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerData.instance.myInfo.tt_InGame[0])
		{
			gameObject.SetActiveRecursively(false);
			return;
		}
	}
}
