/*
 * Animates a small effect object each frame. kind1 spins it, and kind2 spins it and blinks its
 * MeshRenderer. Separately, the object slides along wantDirection for moveSec seconds. At the end
 * of a slide it is destroyed when oneShot is set; otherwise it snaps back to where the slide
 * began, and a new slide starts on the following frame.
 */
using UnityEngine;

public class EffectSetting : MonoBehaviour
{
	public EffectKind kind;
	public Vector3 wantDirection;
	public float moveSec;
	public float speedValue1 = 7.0f;
	/// <summary>
	/// For kind2, speedValue2 is how long the renderer stays visible and speedValue3 how long it
	/// stays hidden, in seconds. With the defaults of 1 and 0.5, one blink cycle lasts 1.5 seconds.
	/// </summary>
	public float speedValue2 = 1.0f;
	public float speedValue3 = 0.5f;
	public float velocity = 1.0f;
	public bool oneShot;
	bool move;
	float currentEffectSec;
	float currentMoveSec = 0.0f;
	Vector3 prevPos;
	bool view = true;

	void Start()
	{

	}

    void Update()
	{
		if(gameObject.active)
		{
			if(kind == EffectKind.kind1)
			{
				this.transform.RotateAroundLocal(Vector3.forward, Time.deltaTime * speedValue1);
			}
			else if(kind == EffectKind.kind2)
			{
				this.transform.RotateAroundLocal(Vector3.forward, Time.deltaTime * speedValue1);

				if(gameObject.GetComponent<MeshRenderer>())
				{
					if(view)
					{
						if(!gameObject.GetComponent<MeshRenderer>().enabled)
						{
							gameObject.GetComponent<MeshRenderer>().enabled = true;
						}

						currentEffectSec += Time.deltaTime;
						if(currentEffectSec >= speedValue2)
						{
							view = false;
							currentEffectSec = 0;
						}
					}
					else
					{
						if(gameObject.GetComponent<MeshRenderer>().enabled)
						{
							gameObject.GetComponent<MeshRenderer>().enabled = false;
						}

						currentEffectSec += Time.deltaTime;

						if(currentEffectSec >= speedValue3)
						{
							view = true;
							currentEffectSec = 0;
						}
					}
				}
			}

			if(!move)
			{
				// A negative moveSec turns the slide off entirely. Zero starts a slide that ends
				// on the next frame without moving.
				if(moveSec >= 0)
				{
					move = true;
					currentMoveSec = moveSec;

					prevPos = this.transform.localPosition;
				}
			}
			else
			{
				if(currentMoveSec > 0)
				{
					// The direction is normalized, so velocity alone sets the speed in local units
					// per second.
					this.transform.localPosition += Vector3.Normalize(wantDirection) * velocity * Time.deltaTime;
					currentMoveSec -= Time.deltaTime;
				}
				else
				{
					if(currentMoveSec <= 0.0f)
					{
						if(oneShot)
						{
							Destroy(gameObject);
						}
						else 
						{
							move = false;
							this.transform.localPosition = prevPos;
						}
					}
				}
			}
		}
	}
}

public enum EffectKind
{
	kind1 = 1,
	kind2,
}
