/// <summary>
/// A main mission: reach Count of Type (1 seconds played, 2 runs, 4 cars destroyed) for Add_Gold and
/// Add_Exp.
/// </summary>
public class Data_Mission_Main {
	public int ID;
	public int Type;
	public int Count;
	public int Add_Gold;
	public int Add_Exp;
}
