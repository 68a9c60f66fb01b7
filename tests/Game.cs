// Test helper: builds a scene with the start's scene builder for a new player, and runs it.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game {
	static Game()
	{
		string folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
		Directory.CreateDirectory(folder);
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", folder);
		Engine.sceneLoader = Scenes.Build;
	}

	public static PlayerInfo Load(string level)
	{
		PlayerData.instance.myInfo = new PlayerInfo();
		Time.timeScale = 1f;
		Engine.Load(level);
		Engine.Frame(Scenes.FrameTime);
		return PlayerData.instance.myInfo;
	}

	/// <summary>InGame with the opening offer closed, so the run has started.</summary>
	public static PlayerInfo Race()
	{
		PlayerInfo info = Load("InGame");
		Tap("DiaPackageBuy18/BtnClose");
		return info;
	}

	public static T Find<T>(string name = null) where T : Component
	{
		return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().First(c => name == null || c.name == name);
	}

	public static void Tap(string name) { Assert.True(Scenes.Tap(name), name); }

	public static PlayerInfo Saved { get { return SaveDataManager.LoadPlayerInfo(); } }

	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); } finally { Console.SetOut(console); }
		return output.ToString();
	}
}
