using UnityEngine;

/// <summary>
/// The menu's ready window: the car counts and the new-car mark.
/// </summary>
public class ReadyWindow : Window {
	public SpriteText	textAllCarCount;
	public SpriteText	textMyCarCount;
	public GameObject	newCarMark;

	public void SetBuyCar()
	{
		newCarMark.SetActiveRecursively(true);
	}
}
