/*
 * Plays a heart's lose animation: Close or LoseEffect starts a coroutine that slides the heart to
 * local (-350, -70), then fades it out while scaling it to 4. It then restores the position and
 * material color cached in Awake and deactivates the object, so it can be shown again.
 */
using UnityEngine;
using System.Collections;

public class HeartEffect : MonoBehaviour
{
	
	PackedSprite sprite = null;
	
	enum State { Act_None, Act_Shake, Act_Close }
	private float fActTime = 0.0f;
	
	Vector3 localPos = Vector3.zero;
	Color initColor = new Color( 1,1,1,1 );
	
	State state = State.Act_None;
	
	void Awake()
	{
		sprite = GetComponent<PackedSprite>();
		localPos = transform.localPosition;
		initColor = gameObject.renderer.material.color;
	}
	
	public void Close()
	{
		fActTime = 0;
		state = State.Act_Shake;
		sprite.Color = new Color( 1f, 1f, 1f, 1f );
		transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
		LoseEffect();
	}
	public void Set()
	{
		sprite.Color = new Color( 1f, 1f, 1f, 1f );
		transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
	}

	public void LoseEffect()
    {
		// Started by name, so the method must keep the name _effectTimeUp.
		StartCoroutine( "_effectTimeUp" );
	}
	IEnumerator _effectTimeUp()
    {
		transform.localScale = Vector3.one;
		Vector3 movePosition = transform.localPosition;
		movePosition.x = -350f;
		movePosition.y = -70f;
		iTween.MoveTo( gameObject, iTween.Hash( "position", movePosition, "time", 0.5f, "islocal", true ) );
		yield return new WaitForSeconds( 0.5f );
		
		iTween.FadeTo( gameObject, 0.0f, 0.5f );
		iTween.ScaleTo( gameObject, new Vector3( 4, 4, 4 ), 0.5f );

		
		yield return new WaitForSeconds( 0.5f );
		
		// Removes leftover iTween components one per frame, so none keeps moving the heart after
		// the reset below.
		while (null != gameObject.GetComponent<iTween>())
        {
			Destroy( gameObject.GetComponent<iTween>() );
			yield return new WaitForEndOfFrame();
		}
		
		transform.localScale = Vector3.one;
		transform.localPosition = localPos;
		
		renderer.material.color = initColor;
		
		gameObject.SetActiveRecursively( false );
	}
}
