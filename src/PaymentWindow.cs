/*
 * Init stores a product index and brings the window to the origin. OK sends that index as a string
 * to Manager360.DoSdkPay and parks the window at x 1500, while Cancel only parks it. Start wires
 * both buttons by method name and to a delegate that scales a button to 0.8 while pressed or
 * dragged, and back to 1 otherwise.
 */
using UnityEngine;

/// <summary>
/// Asks the player to confirm a purchase before it goes to the 360 SDK, on phones with phoneType 1.
/// </summary>
public class PaymentWindow : MonoBehaviour {
	static PaymentWindow _instance = null;
	public static PaymentWindow instance {
		get {
			if (!_instance) {
				_instance = FindObjectOfType (typeof(PaymentWindow)) as PaymentWindow;
			}
			return _instance;
		}
	}

	public UIButton BtnOK;
	public UIButton BtnCancel;

	/// <summary>
	/// Holds the index from the last Init, 0 before any; OK sends whatever is stored.
	/// </summary>
	int product;

	// Use this for initialization
	void Start () {
		BtnOK.scriptWithMethodToInvoke = this;
		BtnOK.methodToInvoke = "OnClickOK";
		BtnOK.SetInputDelegate(BtnInputDelegate);

		BtnCancel.scriptWithMethodToInvoke = this;
		BtnCancel.methodToInvoke = "OnClickCancel";
		BtnCancel.SetInputDelegate(BtnInputDelegate);
	}

	public void Init(int product)
	{
		this.product = product;
		transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	void OnClickOK()
	{
		Manager360.instance.DoSdkPay(product.ToString());
		transform.localPosition = new Vector3(1500f, 0f, 0f);
	}

	void OnClickCancel()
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
