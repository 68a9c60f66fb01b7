/*
 * Asks the player to confirm a choice; Show picks the message frame from MessageType, and OK or
 * Cancel plays a click sound, runs the matching delegate the caller assigned, then hides the
 * popup.
 */
using UnityEngine;

public class MessagePopup_l : MonoBehaviour {
	public enum MessageType
	{
		AppQuit = 0,
		GameRestart = 1,
		GotoRobby = 2,
		FeverExtinction = 3,
	}
	
	/// <summary>
	/// Callers set these before showing; they are never cleared here, so a delegate left from an
	/// earlier use runs again unless replaced.
	/// </summary>
	public OnClickOK		onClickOK;
	public OnClickCancel	onClickCancel;
	
	public PackedSprite 	Text;
	public UIButton			BtnOK;
	public UIButton			BtnCancel;

	// Use this for initialization
	void Start () {
		BtnOK.scriptWithMethodToInvoke = this;
		BtnOK.methodToInvoke = "OnClickOK";
		BtnOK.SetInputDelegate(BtnInputDelegate);
		
		BtnCancel.scriptWithMethodToInvoke = this;
		BtnCancel.methodToInvoke = "OnClickCancel";
		BtnCancel.SetInputDelegate(BtnInputDelegate);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void Show(MessageType type)
	{	
		transform.localPosition = new Vector3(0f, 0f, 0f);
		
		Text.PlayAnim(0);
		// The enum value is the sprite frame, so the order of MessageType must match the frames.
		Text.SetCurFrame((int)type);
		Text.PauseAnim();
		Text.SetSize(Text.ImageSize.x, Text.ImageSize.y);
		
	}
	
	void OnClickOK()
	{
		SoundManager.instance.PlaySFX("CLICK0");
		if(onClickOK != null) onClickOK();
		
		transform.localPosition = new Vector3(1500f, 0f, 0f);
	}
	
	void OnClickCancel()
	{
		SoundManager.instance.PlaySFX("CLICK0");
		if(onClickCancel != null) onClickCancel();
		
		transform.localPosition = new Vector3(1500f, 0f, 0f);
	}
	
	//누를때만 작용하는 델리게이트 함수
	void BtnInputDelegate(ref POINTER_INFO ptr)
	{
		// Press, hold and drag shrink the button to 0.8; any other event restores full scale.
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS || ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE || ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG)
		{
			ptr.targetObj.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
		}
		else
		{
			ptr.targetObj.transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}
}
