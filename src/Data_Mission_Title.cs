/// <summary>
/// A title, won once the best score reaches NeedScore. Add_Type picks the reward: 101 gold, 102
/// diamonds, 103 oil (Add_Type2 1001) or oil cap, 104 exp, 105 the car Add_Type2.
/// </summary>
public class Data_Mission_Title {
	public int ID;
	public int NeedScore;
	public int Add_Type;
	public int Add_Type2;
	public int Add_Reward;
}
