// The Unity player's part, and no more: loads the first scene (or the one that --scene names), runs frames,
// and reads the device's input and screen as commands from stdin or --script FILE:
//   tap NAME, hold NAME, hold X Y SECONDS, press BUTTON, drag DX DY [NAME], swipe DIRECTION, type TEXT, pick [ID...], wait SECONDS, show, scene NAME, quit
using System;
using System.IO;
using System.Globalization;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		string scene = "s_startup", script = null;
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--scene") scene = args[++i];
			else if (args[i] == "--script") script = args[++i];
		}
		// The game server: the one the setting GAME_SERVER names, else the stand-in on a free loopback port.
		if (Environment.GetEnvironmentVariable("GAME_SERVER") == null)
			Environment.SetEnvironmentVariable("GAME_SERVER", GameServer.Start(0));
		System.Reflection.Assembly.Load("Game");
		EngineHost.SceneLoader = Scenes.Load;
		EngineHost.PrefabLoader = Scenes.LoadPrefab;
		Application.LoadLevel(scene);
		EngineHost.Frame();
		EngineHost.Frame();

		TextReader input = script != null ? new StreamReader(script) : Console.In;
		string line;
		while (!EngineHost.QuitRequested && (line = input.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			string rest = line.Trim().Substring(words[0].Length).Trim();
			switch (words[0])
			{
				case "tap":
					if (!EngineHost.Tap(rest)) Console.WriteLine("no active object " + rest);
					break;
				case "hold" when words.Length == 4 && float.TryParse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
					EngineHost.HoldAt(Number(words[1]), Number(words[2]), seconds);
					break;
				case "hold":
					GameObject held = EngineHost.Hold(rest);
					if (held == null) Console.WriteLine("no active object " + rest);
					// The gesture toolbox tells the object's long-press component.
					else foreach (TBLongPress t in held.GetComponents<TBLongPress>()) t.RaiseLongPress(0, EngineHost.ScreenPoint(held));
					break;
				case "swipe":
					EngineHost.Swipe((FingerGestures.SwipeDirection)Enum.Parse(typeof(FingerGestures.SwipeDirection), rest, true));
					break;
				case "press": EngineHost.Press(rest); break;
				case "drag":
					string on = words.Length > 3 ? string.Join(" ", words, 3, words.Length - 3) : null;
					if (!EngineHost.Drag(Number(words[1]), Number(words[2]), on)) Console.WriteLine("no active object " + on);
					break;
				case "type":
					if (!EngineHost.Type(rest)) Console.WriteLine("no text input has the focus");
					break;
				case "pick":
					if (!EngineHost.Pick(words[1..])) Console.WriteLine("no friend picker is open, or not a friend: " + rest);
					break;
				case "wait": EngineHost.RunSeconds(Number(rest)); break;
				case "scene":
					Application.LoadLevel(rest);
					EngineHost.Frame();
					break;
				case "show": Console.Write(EngineHost.Show()); break;
				case "quit": return 0;
				default: Console.WriteLine("unknown command: " + words[0]); break;
			}
		}
		return 0;
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }
}
