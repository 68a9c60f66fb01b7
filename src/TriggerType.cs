/// <summary>
/// What a TriggerEvent on the road gives.
/// </summary>
public enum TriggerType
{
	BoosterItem = 0,
	Coin1,
	Coin10,
}
