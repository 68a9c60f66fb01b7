using UnityEngine;

/// <summary>
/// The menu's ready window: the car counts and the new-car mark.
/// </summary>
public class ReadyWindow : Window {
	public SpriteText	textAllCarCount;
	public SpriteText	textMyCarCount;
	public GameObject	newCarMark;

	// Use this for initialization
	void Start () {
		Background background = WindowManager.instance.background;
		textAllCarCount.Text = background.carsGroupByClass[1].Count.ToString()+" / "+background.carsGroupByClass[0].Count.ToString();
		textMyCarCount.Text = background.carsGroupByClass[1].Count.ToString();
	}

	public void SetBuyCar()
	{
		newCarMark.SetActiveRecursively(true);
	}
}
