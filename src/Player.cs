using UnityEngine;

/// <summary>
/// The player's car: its position, speed and booster. The fever doubles the speed.
/// </summary>
public class Player : MonoBehaviour {
	public float currentSpeed;
	public BoosterController boosterC;
	public bool fever;

	public Vector3 carPos {
		get { return transform.position; }
	}

	public void UseFever()
	{
		fever = true;
		currentSpeed *= 2f;
	}

	public void FeverReduce()
	{
		currentSpeed /= 2f;
	}

	public void StopFever()
	{
		fever = false;
	}
}
