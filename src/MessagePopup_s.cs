/*
 * Shows a short message that grows in, stays for a set time and then hides itself; Show picks the
 * frame from MessageType and the duration, and Update drives the timing.
 */
using UnityEngine;

public class MessagePopup_s : MonoBehaviour {
	public enum MessageType
	{
		Error = 0,
		BuySuccess = 1,
		BuyFailed = 2,
		NotEnoughOil = 3,
		NotEnoughGold = 4,
		NotEnoughDia = 5,
		BuyFeverCaution = 6,
		BuyCar = 7,
	}
	
	public PackedSprite Text;
	
	public Transform objTrans;
	
	public BoxCollider col;
	
	bool bShow;
	float fTime;
	float fEndTime;

	// Use this for initialization
	void Start () {
		col = this.collider as BoxCollider;
	}
	
	// Update is called once per frame
	void Update () {
		if(bShow)
		{
			objTrans.localScale += new Vector3(0f,Time.deltaTime * 5f, 0f);
			
			if(objTrans.localScale.y >= 1f)
				objTrans.localScale = new Vector3(1f, 1f, 1f);
			else
				return;
			
			fTime += Time.deltaTime;
			// fTime only advances after full height, so with the default end of 1 the popup stays
			// about 1.2 seconds in total.
			if(fTime >= fEndTime)
			{
				bShow = false;
				objTrans.localScale = new Vector3(1f, 0f, 1f);
				
				transform.localPosition = new Vector3(1500f, 0f, 0f);
			}
			
		}
	}
	
	public void Show(MessageType type, float end = 1f)
	{
		fEndTime = end;
		
		transform.localPosition = new Vector3(0f, 0f, 0f);
		
		Text.PlayAnim(0);
		Text.SetCurFrame((int)type);
		Text.PauseAnim();
		Text.SetSize(Text.ImageSize.x, Text.ImageSize.y);
		
		objTrans.localScale = new Vector3(1f, 0f, 1f);
		
		bShow = true;
		fTime = 0f;
		
		// In the InGame scene the collider gets zero size, elsewhere a 1024 by 1024 area; col is
		// taken in Start, so Show relies on Start having run.
		if(Application.loadedLevelName.Equals("InGame"))
		{
			col.size = new Vector3(0f, 0f, 0f);	
		}
		else
		{
			col.size = new Vector3(1024f, 1024f, 1f);
		}
	}
}
