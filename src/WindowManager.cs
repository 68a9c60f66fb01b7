using UnityEngine;

/// <summary>
/// The menu's windows, its top bar and the car background.
/// </summary>
public class WindowManager : MonoBehaviour {
	static WindowManager _instance = null;
	public static WindowManager instance {
		get {
			if (!_instance) {
				_instance = FindObjectOfType (typeof(WindowManager)) as WindowManager;
			}
			return _instance;
		}
	}

	public TopWindow WndTop;
	public Background background;
	// Indexed by Window.Main.
	public Window[] windows;

	public Window GetWindow(Window.Main main)
	{
		return windows[(int)main];
	}
}
