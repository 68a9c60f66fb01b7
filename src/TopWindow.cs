using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The menu's top bar: diamonds, gold, the oil timer and the package button.
/// </summary>
public class TopWindow : MonoBehaviour {
	public SpriteText	textDia;
	public SpriteText	textGold;
	public SpriteText	textOil;
	public UIButton		BtnPackage;

	// Use this for initialization
	void Start () {
		textDia.Text = ((int)PlayerData.instance.myInfo.cash).ToString();
		textGold.Text = ((int)PlayerData.instance.myInfo.money).ToString();
		UpdateOilUI();
	}

	public void OnClickDia()
	{
		DiaStore.instance.Show();
	}

	public void OnClickGold()
	{
		(WindowManager.instance.GetWindow(Window.Main.Store) as StoreWindow).Show();
	}

	/// <summary>
	/// Below the cap, the time left until the next oil, 7 minutes after oilTime; 00:00 once that has
	/// passed. At or above the cap the label is cleared. oilTime is read in the culture it was
	/// written in.
	/// </summary>
	public void UpdateOilUI()
	{
		PlayerInfo info = PlayerData.instance.myInfo;
		if (info.oil >= info.MAX_CHARGE_OIL)
		{
			textOil.Text = string.Empty;
			return;
		}

		TimeSpan remain = TimeSpan.Zero;
		DateTime oilTime;
		if (DateTime.TryParseExact(info.oilTime, "MM/dd/yyyy HH:mm:ss", CultureInfo.CurrentCulture, DateTimeStyles.None, out oilTime)
			&& oilTime.AddMinutes(7) > DateTime.Now)
			remain = oilTime.AddMinutes(7) - DateTime.Now;

		textOil.Text = ((int)remain.TotalMinutes).ToString("00") + ":" + remain.Seconds.ToString("00");
	}
}
