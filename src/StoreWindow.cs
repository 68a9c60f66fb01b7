using UnityEngine;

/// <summary>
/// The store window. List holds its item lists; List[0] holds the ItemStore.
/// </summary>
public class StoreWindow : Window {
	public GameObject[]	List;
	public UIButton		BtnClose;

	// Use this for initialization
	void Start () {
		BtnClose.scriptWithMethodToInvoke = this;
		BtnClose.methodToInvoke = "OnClickClose";
		BtnClose.SetInputDelegate(BtnInputDelegate);
	}

	public void Show()
	{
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
