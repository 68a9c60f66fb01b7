using UnityEngine;

/// <summary>
/// A main window of the menu, found through WindowManager.GetWindow.
/// </summary>
public class Window : MonoBehaviour {
	public enum Main
	{
		Ready = 0,
		Store = 1,
	}
}
