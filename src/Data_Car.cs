/// <summary>
/// A row of the car table.
/// </summary>
public class Data_Car {
	public int ID;
}
