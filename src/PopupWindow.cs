/*
 * Gives scripts the scene's one PopupWindow and its popup fields through Instance, which searches
 * the scene for the component on first use.
 */
using UnityEngine;

/// <summary>
/// Holds the scene's message popups.
/// </summary>
public class PopupWindow : MonoBehaviour {
	static PopupWindow _instance = null;
	public static PopupWindow Instance {
		get {
			// A destroyed instance also tests false, so the next read searches again; with none in
			// the scene, Instance returns null.
			if (!_instance) {
				_instance = FindObjectOfType (typeof(PopupWindow)) as PopupWindow;
			}
			return _instance;
		}
	}

	public MessagePopup_s				MessagePopup_Small;
	public MessagePopup_NotEnoughDia	MessagePopup_NotEnoughDia;
	public MessagePopup_NotEnoughGold	MessagePopup_NotEnoughGold;
	public LevelUpPopup					LevelUp;
	public MessagePopup_Title			MessagePopup_Title;
	public MessagePopup_Mission			MessagePopup_Mission;
}
