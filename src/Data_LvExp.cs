/// <summary>
/// A row of the level table: the exp that reaching Level takes.
/// </summary>
public class Data_LvExp {
	public int Level;
	public int Exp;
}
