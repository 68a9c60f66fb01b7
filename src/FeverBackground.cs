/*
 * Moves a background object along z during a fever period tied to a Player. FeverStart places it
 * 300 units ahead of the player's car and starts the countdown. Update then slides it back toward
 * the player and, on arrival, makes it follow with a brief jitter. When durationTime falls to 1.1
 * or less, Update asks the player to reduce fever once. FeverEnd, which must be run as a
 * coroutine, finishes the sequence, stops the player's fever and upgrades the booster.
 */
using UnityEngine;
using System.Collections;

public class FeverBackground : MonoBehaviour
{
	public Player player;
	public Vector3 position = Vector3.zero;
	public float durationTime;
	public bool feverStart;
	public bool moveing;
	public bool lastEffect;
	public bool end;
	public float playerPosZ;
	bool once;

	void Start()
	{
		durationTime = 0;
		moveing = false;
		feverStart = false;
		end = false;
		once = false;
	}

	public void Reset()
	{
		durationTime = 0;
		moveing = false;
		feverStart = false;
		end = true;
		once = false;

		StopCoroutine("FeverLastEffect");
		StopCoroutine("FeverEnd");
	}

	void Update()
	{
		// Fever counts as active above 1.1 seconds. The last stretch, and any time before
		// FeverStart, takes the else branch.
		if (durationTime > 1.1f)
		{
			durationTime -= Time.deltaTime;
			// The target sits 10 units behind the car. Once the object's z is no longer ahead of
			// it, the slide stops and FeverLastEffect runs for 0.1 seconds.
			playerPosZ = player.carPos.z - 10.0f;

			if (playerPosZ < this.transform.localPosition.z)
			{
				if (moveing == false && lastEffect == false)
				{
					moveing = true;
				}
			}
			else
			{
				if (moveing)
				{
					moveing = false;
					StartCoroutine(FeverLastEffect());
				}
			}

			if (lastEffect)
			{
				// PingPong at 50 times game time swings between 0 and 1, so z wobbles within one
				// unit of the target.
				float percent = Mathf.PingPong(Time.time * 50, 1);
				position.z = playerPosZ + percent;
				
				this.transform.localPosition = position;
			}
			else
			{
				if (moveing)
				{
					// Approaching at 50 units per second, the 310-unit gap left by FeverStart
					// closes in about 6.2 seconds if the car stands still.
					position.z -= Time.deltaTime * 50;
					
					this.transform.localPosition = position;
				}
				else
				{
					position.z = playerPosZ;
					
					this.transform.localPosition = position;
				}
			}
		}
		else
		{
			if (!end)
			{
				if (moveing)
				{
					position.z -= Time.deltaTime * 40;
					
					this.transform.localPosition = position;
				}
				// once makes FeverReduce fire a single time per fever; FeverStart clears it and
				// FeverEnd sets it.
				if (once == false)
				{
					once = true;
					
					player.FeverReduce();
				}
			}
		}
	}

	public void FeverStart(float sec)
	{
		if (player)
		{
			player.UseFever();
			
			durationTime = sec;
			moveing = true;
			feverStart = true;
			end = false;
			once = false;
			
			position = this.transform.localPosition;
			position.z = player.carPos.z + 300.0f;
			
			this.transform.localPosition = position;
		}
	}

	public IEnumerator FeverEnd()
	{
		moveing = true;
		yield return new WaitForSeconds(0.1f); // 밑의 sec를 기다림
		moveing = false;
		end = true;
		once = true;
		if(player)
		{
			player.StopFever();
		}
		player.boosterC.BoosterUpgrade();
	}

	IEnumerator FeverLastEffect()
	{
		lastEffect = true;
		yield return new WaitForSeconds(0.1f); // 밑의 sec를 기다림
		lastEffect = false;
	}
}
