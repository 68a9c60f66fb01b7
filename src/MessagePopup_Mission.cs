/*
 * Shows the gold and experience a mission adds: Show fills the texts and starts a vertical grow,
 * and Update holds the popup for one second at full size before hiding it.
 */
using UnityEngine;

public class MessagePopup_Mission : MonoBehaviour {
	public SpriteText	TextGold;
	public SpriteText	TextEXP;
	
	public Transform objTrans;
	
	bool bShow;
	float fTime;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(bShow)
		{
			// Grows at 5 units per second, so from 0 it reaches full height in about 0.2 seconds;
			// the one-second timer below only starts counting once it has.
			objTrans.localScale += new Vector3(0f,Time.deltaTime * 5f, 0f);
			
			if(objTrans.localScale.y >= 1f)
				objTrans.localScale = new Vector3(1f, 1f, 1f);
			else
				return;
			
			fTime += Time.deltaTime;
			if(fTime >= 1f)
			{
				bShow = false;
				objTrans.localScale = new Vector3(1f, 0f, 1f);
				
				transform.localPosition = new Vector3(1500f, 0f, 0f);
			}
			
		}
	}
	
	public void Show(Data_Mission_Main data)
	{
		transform.localPosition = new Vector3(0f, 0f, 0f);
		
		TextGold.Text = data.Add_Gold.ToString();
		TextEXP.Text = data.Add_Exp.ToString();
		
		objTrans.localScale = new Vector3(1f, 0f, 1f);
		
		bShow = true;
		fTime = 0f;
	}
	
	void OnGUI()
	{
	}
}
