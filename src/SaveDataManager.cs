using System.IO;
using UnityEngine;
using JsonFx.Json;

/// <summary>
/// Keeps the player's data as JSON in Application.persistentDataPath.
/// </summary>
public static class SaveDataManager {
	static string FilePath {
		get { return Path.Combine(Application.persistentDataPath, "PlayerInfo.json"); }
	}

	public static void SavePlayerInfo(PlayerInfo info)
	{
		File.WriteAllText(FilePath, JsonWriter.Serialize(info));
	}

	/// <summary>
	/// Null when nothing was saved yet.
	/// </summary>
	public static PlayerInfo LoadPlayerInfo()
	{
		if (!File.Exists(FilePath))
			return null;
		return JsonReader.Deserialize<PlayerInfo>(File.ReadAllText(FilePath));
	}
}
