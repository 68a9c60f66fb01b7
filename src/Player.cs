using UnityEngine;

/// <summary>
/// The player's car: its position, speed and booster. The fever doubles the speed the car had
/// before it.
/// </summary>
public class Player : MonoBehaviour {
	public float currentSpeed;
	public BoosterController boosterC;
	public bool fever;
	float speedBeforeFever;

	public Vector3 carPos {
		get { return transform.position; }
	}

	public void UseFever()
	{
		if (!fever)
			speedBeforeFever = currentSpeed;
		fever = true;
		currentSpeed = speedBeforeFever * 2f;
	}

	/// <summary>
	/// Gives back the speed before the fever; outside a fever it changes nothing.
	/// </summary>
	public void FeverReduce()
	{
		if (fever)
			currentSpeed = speedBeforeFever;
	}

	public void StopFever()
	{
		fever = false;
	}
}
