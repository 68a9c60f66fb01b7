using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The menu's car background: [0] every car of the table, [1] the cars owned.
/// </summary>
public class Background : MonoBehaviour {
	public List<int>[] carsGroupByClass = new List<int>[] { new List<int>(), new List<int>() };

	void Awake()
	{
		foreach (Data_Car car in DataManager.instance.DT_Car)
			carsGroupByClass[0].Add(car.ID);
		foreach (MyCar car in PlayerData.instance.myInfo.myCarList.Values)
			carsGroupByClass[1].Add(car.carID);
	}

	public void AddMyCar(int id)
	{
		carsGroupByClass[1].Add(id);
	}
}
