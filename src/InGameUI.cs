using UnityEngine;

/// <summary>
/// The run's score, coins and fever gauge.
/// </summary>
public class InGameUI : MonoBehaviour {
	public int Score;
	public int coin;
	public int bNfVal;

	public FeverGaugeEffect feverGauge;
	public FeverBackground feverBackground;
	public float fFeverGauge;
	public float fMaxFeverGauge = 5f;
	public float fFeverTime = 5f;

	public void GetCoinItem(int count)
	{
		coin += count;
	}

	/// <summary>
	/// One step of the fever gauge. A full gauge starts the fever and empties.
	/// </summary>
	public void GetBoosterItem()
	{
		fFeverGauge++;
		feverGauge.SetFeverGauge(fFeverGauge, fMaxFeverGauge);
		if (fFeverGauge >= fMaxFeverGauge)
		{
			feverGauge.FeverStart(fFeverTime);
			feverBackground.FeverStart(fFeverTime);
			fFeverGauge = 0f;
		}
	}

	/// <summary>
	/// After an in-game purchase, paid or not: time resumes, and the run starts where it hadn't.
	/// </summary>
	public void PaymentResult()
	{
		Time.timeScale = 1.0f;
		if (!SceneManager.instance.gameStart)
			SceneManager.instance.case3();
	}
}
