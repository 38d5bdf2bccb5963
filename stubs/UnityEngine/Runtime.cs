// Stand-ins for Unity's Time, Input, Debug, GUI, Resources and Application, and the yield instructions of
// coroutines. Time moves a fixed step a frame, scaled by timeScale; Input is what the host set for this
// frame; Debug writes to stdout; GUI calls are plain calls whose labels and controls `show` prints.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal const float step = 1f / 30f;
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Input
	{
		internal static readonly HashSet<string> down = new HashSet<string>(), held = new HashSet<string>();
		internal static bool mouseDown, mouseHeld, mouseUp;
		internal static Vector2 mouseDelta;
		internal static GameObject tapped;   // the object under a host's tap, for the UI's camera

		public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
		public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		// The mouse axes are the pixels moved this frame times 0.1, Unity's default sensitivity.
		public static float GetAxis(string axisName)
		{
			return axisName == "Mouse X" ? mouseDelta.x * 0.1f : axisName == "Mouse Y" ? mouseDelta.y * 0.1f : 0f;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message)
		{
			Engine.errors.Add(message + "");
			Console.WriteLine("Error: " + message);
		}
	}

	public static class GUI
	{
		public static void Label(Rect position, string text) { Engine.gui.Add("Label \"" + text + "\""); }
		public static bool Button(Rect position, string text) { Engine.gui.Add("Button \"" + text + "\""); return false; }
		// The slider is not dragged here: it gives back its value, kept inside its range.
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			value = Mathf.Clamp(value, Mathf.Min(leftValue, rightValue), Math.Max(leftValue, rightValue));
			Engine.gui.Add("Slider " + value);
			return value;
		}
	}

	public static class Resources
	{
		// A TextAsset from 003_SysaTra/Resources when it is there; anything else is missing art, a blank
		// placeholder prefab.
		public static Object Load(string path)
		{
			string dir = Engine.ResourcesFolder();
			foreach (string ext in new[] { ".json", ".txt", ".bytes", "" })
				if (dir != null && File.Exists(Path.Combine(dir, path + ext)))
					return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(Path.Combine(dir, path + ext)) };
			return GameObject.Placeholder(Path.GetFileName(path));
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Application
	{
		public static bool isEditor { get { return false; } }
		public static string loadedLevelName { get; internal set; } = "";

		public static void LoadLevel(string name) { Engine.pendingLevels.Add(new KeyValuePair<string, bool>(name, false)); }
		public static void LoadLevelAdditive(string name) { Engine.pendingLevels.Add(new KeyValuePair<string, bool>(name, true)); }
		public static void Quit() { Engine.quit = true; }
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal System.Collections.IEnumerator routine;
		internal string methodName;
		internal bool done;
		internal object waitingFor;
		internal float resumeAt;
		internal int steppedFrame = -1;
	}
}
