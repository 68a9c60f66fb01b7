/// <summary>
/// A row of the game item table: diamond packs and packages, gold bought with diamonds, the continue
/// and oil.
/// </summary>
public class Data_GameItem {
	public int ID;
	public int Price_Diamond;
	public int Add_Gold;
	public int Add_Count;
}
