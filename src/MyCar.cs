/// <summary>
/// A car the player owns, kept in PlayerInfo.myCarList under its ID.
/// </summary>
public class MyCar {
	public int carID;

	public void Set(Data_Car data)
	{
		carID = data.ID;
	}
}
