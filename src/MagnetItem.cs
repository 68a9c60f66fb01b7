/*
 * Pulls nearby coin and booster pickups toward itself and collects the ones it touches. Each frame
 * it spins and scans a 25-unit sphere for AssistTrigger objects of the three pickup types. It
 * eases those to a point just ahead in z. OnTriggerEnter then awards the item through the sound
 * and in-game UI singletons and deactivates it.
 */
using UnityEngine;

public class MagnetItem : MonoBehaviour
{
	void Start()
	{
		
	}
	
	void Update () 
	{
		if(gameObject.active)
		{
			this.transform.Rotate(Vector3.forward * Time.deltaTime * 57.29578f);
			
			Collider[] colliders;
			colliders = Physics.OverlapSphere(this.transform.position, 25f);
			
			for(int i = 0; i < colliders.Length; i++)
			{
				GameObject hitObj  = colliders[i].transform.gameObject;
				
				if(hitObj && hitObj.tag == "AssistTrigger")
				{
					TriggerEvent hitTrigger = hitObj.GetComponent<TriggerEvent>();
					
					if(hitTrigger)
					{
						if(hitTrigger.type == TriggerType.BoosterItem || hitTrigger.type == TriggerType.Coin1 || hitTrigger.type == TriggerType.Coin10)
						{
							Vector3 wantPos = this.transform.position;

							// The pull target moves from 3 to 6 units ahead once player speed
							// reaches 500.
							if(SceneManager.instance.playerC.currentSpeed < 500f)
							{
								wantPos.z += 3f;
							}
							else
							{
								wantPos.z += 6f;
							}

							// Lerping by deltaTime times 10 covers a fixed share of the remaining
							// gap each frame, about 17% at 60 fps, so items ease in rather than
							// jump.
							hitObj.transform.position = Vector3.Lerp(hitObj.transform.position, wantPos, Time.deltaTime * 10);
						}
					}
				}
			}
		}
	}
	
    void OnTriggerEnter(Collider other) 
	{
		Transform hitObj = other.gameObject.transform;
		
		if(hitObj && hitObj.tag == "AssistTrigger")
		{
			TriggerEvent hitTrigger = hitObj.GetComponent<TriggerEvent>();
			
			if(hitTrigger)
			{
				if(hitTrigger.type == TriggerType.BoosterItem || hitTrigger.type == TriggerType.Coin1 || hitTrigger.type == TriggerType.Coin10)
				{
					if(hitTrigger.type == TriggerType.BoosterItem)
					{
						SoundManager.instance.PlaySFX("get_item_coin");
						SceneManager.instance.inGameUI.GetBoosterItem();
						// A booster pickup also counts as one coin, while Coin1 and Coin10 award
						// 10 and 100.
						SceneManager.instance.inGameUI.GetCoinItem(1);
					}
					else if(hitTrigger.type == TriggerType.Coin1)
					{
						SoundManager.instance.PlaySFX("get_item_coin");
						SceneManager.instance.inGameUI.GetCoinItem(10);
					}
					else if(hitTrigger.type == TriggerType.Coin10)
					{
						SoundManager.instance.PlaySFX("get_item_bigcoin");
						SceneManager.instance.inGameUI.GetCoinItem(100);
					}
					
					hitTrigger.ShowEffect();
					// Deactivating the pickup takes it out of later overlap scans and trigger
					// contacts.
					hitTrigger.gameObject.SetActiveRecursively(false);
				}
			}
		}
	}
}
