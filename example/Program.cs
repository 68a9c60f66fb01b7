// The host program. On a phone the engine loads the MainMenu and InGame scenes; the scenes are not
// written, so this program does the host's part and no more: Scenes builds the objects each scene
// holds, and this loop runs frames of 1/60 s and reads a command a line from standard input:
// tap NAME, wait SECONDS, look, quit. The argument names the first scene, MainMenu by default.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	public static void Main(string[] args)
	{
		Engine.sceneLoader = Scenes.Build;
		Engine.Load(args.Length > 0 ? args[0] : "MainMenu");
		Engine.Frame(Scenes.FrameTime);

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			if (words[0] == "quit")
				return;
			else if (words[0] == "look")
				Console.Write(Scenes.Look());
			else if (words[0] == "tap" && words.Length == 2)
			{
				if (!Scenes.Tap(words[1]))
					Console.WriteLine("no active button " + words[1]);
			}
			else if (words[0] == "wait" && words.Length == 2)
				Scenes.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
			else if (words[0] != string.Empty)
				Console.WriteLine("commands: tap NAME, wait SECONDS, look, quit");
		}
	}
}
