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
		public static float smoothDeltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get { return time - Engine.levelLoadTime; } }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}

	public static class Input
	{
		internal static readonly HashSet<string> down = new HashSet<string>(), held = new HashSet<string>();
		internal static bool mouseDown, mouseHeld, mouseUp;
		internal static Vector2 mouseDelta;
		internal static GameObject tapped;   // the object under a host's tap, for the UI's camera
		internal static Vector3 mousePosition;

		public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
		public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKey(KeyCode key) { return held.Contains(key.ToString()); }
		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		// The mouse axes are the pixels moved this frame times 0.1, Unity's default sensitivity.
		public static float GetAxis(string axisName)
		{
			return axisName == "Mouse X" ? mouseDelta.x * 0.1f : axisName == "Mouse Y" ? mouseDelta.y * 0.1f : 0f;
		}
	}

	public enum KeyCode { Escape = 27 }

	public enum EventType { MouseDown = 0, MouseUp = 1, Repaint = 7 }

	// The GUI event of this frame's OnGUI calls: the mouse pressed or released, at its position.
	public class Event
	{
		public static Event current { get; internal set; }
		public EventType type { get; internal set; }
		public Vector2 mousePosition { get; internal set; }
	}

	// The on-screen keyboard of the device; `type` on the host gives its text.
	public static class TouchScreenKeyboard
	{
		public static bool hideInput, autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight;
	}

	public enum iPhoneKeyboardType { Default }

	public class iPhoneKeyboard
	{
		internal static iPhoneKeyboard open;
		public string text { get; internal set; }
		public bool done { get; internal set; }
		public static iPhoneKeyboard Open(string text, iPhoneKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder)
		{
			return open = new iPhoneKeyboard { text = text };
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
		public static GUISkin skin { get; set; }
		public static string TextArea(Rect position, string text) { Engine.gui.Add("TextArea \"" + text + "\""); return text; }
		public static void Label(Rect position, string text) { Engine.gui.Add("Label \"" + text + "\""); }
		// A button is clicked when the host's tap names its text: it answers true as the mouse goes up.
		public static bool Button(Rect position, string text)
		{
			Engine.gui.Add("Button \"" + text + "\"");
			return Input.mouseUp && Engine.guiClick == text;
		}
		// While the mouse is held inside the slider, it takes the value at the mouse's position (its left edge
		// leftValue, its right edge rightValue); its value is kept inside its range.
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Vector2 mouse = Event.current.mousePosition;
			if (Input.mouseHeld && mouse.x >= position.x && mouse.x <= position.x + position.width && mouse.y >= position.y && mouse.y <= position.y + position.height)
				value = leftValue + (rightValue - leftValue) * (mouse.x - position.x) / position.width;
			value = Mathf.Clamp(value, Mathf.Min(leftValue, rightValue), Math.Max(leftValue, rightValue));
			Engine.gui.Add("Slider " + value);
			return value;
		}
	}

	public static class Resources
	{
		// A TextAsset from Resources/ when it is there; anything else is missing art, a blank
		// placeholder prefab.
		public static Object Load(string path)
		{
			string dir = Engine.ResourcesFolder();
			foreach (string ext in new[] { ".json", ".txt", ".bytes", "" })
				if (dir != null && File.Exists(Path.Combine(dir, path + ext)))
					return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(Path.Combine(dir, path + ext)) };
			GameObject prefab = GameObject.Placeholder(Path.GetFileName(path));
			Engine.prefabHook?.Invoke(path, prefab);
			return prefab;
		}
		public static Object Load(string path, Type type)
		{
			Object found = Load(path);
			return type.IsInstanceOfType(found) ? found : Engine.Placeholder(type, Path.GetFileName(path));
		}
		public static Object LoadAssetAtPath(string assetPath, Type type) { return Load(Path.ChangeExtension(assetPath, null), type); }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Application
	{
		public static bool isEditor { get { return false; } }
		public static string loadedLevelName { get; internal set; } = "";

		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static int targetFrameRate { get; set; }
		public static string persistentDataPath { get { return Path.Combine(Directory.GetCurrentDirectory(), "Library", "persistent"); } }
		public static string temporaryCachePath { get { return Path.Combine(Directory.GetCurrentDirectory(), "Library", "cache"); } }

		public static void LoadLevel(string name) { LoadLevelAsync(name); }
		public static void LoadLevelAdditive(string name) { LoadLevelAdditiveAsync(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return Load(name, false); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Load(name, true); }
		static AsyncOperation Load(string name, bool additive)
		{
			var level = new Engine.LevelLoad { name = name, additive = additive };
			Engine.pendingLevels.Add(level);
			return level.operation;
		}
		// No browser here: the address is logged.
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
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
