using UnityEngine;

/// <summary>
/// An item on the road, tagged AssistTrigger. Its effect is a one-shot EffectSetting kept inactive.
/// </summary>
public class TriggerEvent : MonoBehaviour {
	public TriggerType type;
	public EffectSetting effect;

	/// <summary>
	/// An active copy of the effect at the trigger's position.
	/// </summary>
	public void ShowEffect()
	{
		EffectSetting copy = Instantiate(effect) as EffectSetting;
		copy.transform.position = transform.position;
		copy.gameObject.SetActiveRecursively(true);
	}
}
