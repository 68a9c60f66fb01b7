using UnityEngine;

/// <summary>
/// Suggests a better car (text frame 1) or course (text frame 2) after runs without a new title.
/// </summary>
public class BuyCarPopup : MonoBehaviour {
	public PackedSprite	text;
	public UIButton		BtnClose;

	// Use this for initialization
	void Start () {
		BtnClose.scriptWithMethodToInvoke = this;
		BtnClose.methodToInvoke = "OnClickClose";
		BtnClose.SetInputDelegate(BtnInputDelegate);
	}

	public void SetPopupIndex(int index)
	{
		text.PlayAnim(0);
		text.SetCurFrame(index);
		text.PauseAnim();
		text.SetSize(text.ImageSize.x, text.ImageSize.y);

		transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	void OnClickClose()
	{
		transform.localPosition = new Vector3(1500f, 0f, 0f);
	}

	void BtnInputDelegate( ref POINTER_INFO ptr ) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS ||
		    ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE ||
		    ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG) {
			ptr.targetObj.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);
		} else {
			ptr.targetObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
	}
}
