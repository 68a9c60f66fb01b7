/*
 * A singleton, made on first access, whose field initializers load and parse five JSON tables from
 * Resources in the order declared. Lookups search the lists in memory: Find returns the first
 * matching row or null, and only GetMission_Title checks its index range.
 */
using System.Collections.Generic;
using UnityEngine;
using JsonFx.Json;

/// <summary>
/// The game's data tables, read once from the JSON files under Resources/Data.
/// </summary>
public class DataManager {
	static DataManager _instance = null;
	public static DataManager instance {
		get {
			if (_instance == null)
				_instance = new DataManager();
			return _instance;
		}
	}

	/// <summary>
	/// Each initializer loads and parses its whole file when the singleton is first built.
	/// </summary>
	public List<Data_GameItem>		DT_GameItem			= Load<Data_GameItem>("Data/GameItem");
	public List<Data_Car>			DT_Car				= Load<Data_Car>("Data/Car");
	public List<Data_Mission_Title>	DT_Mission_Title	= Load<Data_Mission_Title>("Data/Mission_Title");
	public List<Data_LvExp>			DT_LvExp			= Load<Data_LvExp>("Data/LvExp");
	public List<Data_Mission_Main>	DT_Mission_Main		= Load<Data_Mission_Main>("Data/Mission_Main");

	static List<T> Load<T>(string path)
	{
		TextAsset asset = Resources.Load(path) as TextAsset;
		return JsonReader.Deserialize<List<T>>(asset.text);
	}

	/// <summary>
	/// A linear search; the first row with the ID wins.
	/// </summary>
	public Data_GameItem GetGameItem(int id)
	{
		return DT_GameItem.Find(data => data.ID == id);
	}

	public Data_Car GetCar(int id)
	{
		return DT_Car.Find(data => data.ID == id);
	}

	/// <summary>
	/// Null past the table.
	/// </summary>
	public Data_Mission_Title GetMission_Title(int index)
	{
		if (index < 0 || index >= DT_Mission_Title.Count)
			return null;
		return DT_Mission_Title[index];
	}

	public Data_LvExp GetLvExp(int level)
	{
		return DT_LvExp.Find(data => data.Level == level);
	}
}
