// The host's side of the engine stand-in, for the start program and the tests: the scene hook, frames,
// the device's input (tap, press, drag) and the screen (the active tree, printed).
using System;
using System.Linq;

namespace UnityEngine
{
	public static class EngineHost
	{
		// Called with a scene's name when Application.LoadLevel(Additive) loads it: the host places its contents.
		public static Action<string> SceneLoader { get { return Engine.sceneHook; } set { Engine.sceneHook = value; } }
		// Called with a prefab's path and its blank placeholder when Resources.Load makes one: the host gives
		// it the inspector values its code can't do without.
		public static Action<string, GameObject> PrefabLoader { get { return Engine.prefabHook; } set { Engine.prefabHook = value; } }
		public static bool QuitRequested { get { return Engine.quit; } }
		public static string[] Errors { get { return Engine.errors.ToArray(); } }

		// Empties the scene and starts time again, as a new run of the player.
		public static void Reset()
		{
			foreach (GameObject g in Engine.sceneObjects.ToArray()) Engine.DestroyNow(g);
			Engine.pendingDestroys.Clear();
			Engine.pendingLevels.Clear();
			Engine.errors.Clear();
			Engine.gui.Clear();
			Engine.quit = false;
			Time.timeScale = 1f;
			Time.time = Time.realtimeSinceStartup = Time.deltaTime = 0f;
			Time.frameCount = 0;
			Input.mouseHeld = false;
			Application.loadedLevelName = "";
			UICamera.enableAll();
		}

		public static void Frame() { Engine.Frame(); }
		public static void RunFrames(int frames) { for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame(); }
		// Frames for this many seconds of the device's clock.
		public static void RunSeconds(float seconds) { RunFrames((int)Math.Ceiling(seconds / Time.step - 1e-3)); }
		public static bool RunUntil(Func<bool> condition, int maxFrames)
		{
			for (int i = 0; i < maxFrames && !Engine.quit; i++)
			{
				if (condition()) return true;
				Engine.Frame();
			}
			return condition();
		}

		// A scene object that isn't here, holding this behaviour: its serialized object fields get blanks.
		public static GameObject Place(Type behaviour)
		{
			GameObject g = new GameObject(behaviour.Name) { isPlaceholder = true };
			g.AddComponent(behaviour);
			return g;
		}
		public static Type FindBehaviour(string className) { return Engine.FindType(className); }

		// A button (Fire1, Fire2, Fire3...) pressed for one frame.
		public static void Press(string button)
		{
			Input.down.Add(button);
			Input.held.Add(button);
			Engine.Frame();
		}
		// The mouse pressed, moved by dx, dy pixels in one frame, and released on the next. Pressed on the active
		// object of that name or path when one is given (the object under the finger, for the UI's camera);
		// false when there is none.
		public static bool Drag(float dx, float dy, string nameOrPath = null)
		{
			GameObject target = nameOrPath == null ? null : GameObject.Find(nameOrPath);
			if (nameOrPath != null && target == null) return false;
			if (target != null)
			{
				Input.tapped = target;
				Vector2 at = ScreenPoint(target);
				Input.mousePosition = new Vector3(at.x, at.y, 0);
			}
			Input.mouseDown = Input.mouseHeld = true;
			Input.mouseDelta = new Vector2(dx, dy);
			FingerGestures.RaiseDragMove(ScreenPoint(target), Input.mouseDelta);
			Engine.Frame();
			Input.mouseHeld = false;
			Input.mouseUp = true;
			Engine.Frame();
			Input.tapped = null;
			return true;
		}
		// A tap on the active object of that name or path (looked up: none is made), or else on the GUI button
		// of that text drawn in the last frame: the mouse pressed on it for a frame and released.
		public static bool Tap(string nameOrPath)
		{
			GameObject target = GameObject.Find(nameOrPath, false);
			if (target == null && !Engine.gui.Contains("Button \"" + nameOrPath + "\"")) return false;
			Engine.guiClick = target == null ? nameOrPath : null;
			Input.tapped = target;
			Vector2 at = ScreenPoint(target);
			Input.mousePosition = new Vector3(at.x, at.y, 0);
			Input.mouseDown = Input.mouseHeld = true;
			FingerGestures.RaiseFingerDown(0, at);
			Engine.Frame();
			Input.mouseHeld = false;
			Input.mouseUp = true;
			FingerGestures.RaiseTap(at);
			Engine.Frame();
			Input.tapped = null;
			Engine.guiClick = null;
			return true;
		}

		// A finger swiped across the screen in that direction (Up, Down, Left, Right).
		public static void Swipe(FingerGestures.SwipeDirection direction)
		{
			FingerGestures.RaiseSwipe(ScreenPoint(null), direction, 1000f);
			Engine.Frame();
		}
		// A finger held on the active object of that name or path until it counts as a long press; the
		// object, or null when there is none.
		public static GameObject Hold(string nameOrPath)
		{
			GameObject target = GameObject.Find(nameOrPath);
			if (target == null) return null;
			FingerGestures.RaiseFingerLongPress(0, ScreenPoint(target));
			Engine.Frame();
			return target;
		}
		// The mouse pressed at a screen point (pixels from the bottom left, as Input.mousePosition) and held
		// there for that many seconds of the device's clock, then released; a finger goes down there too.
		public static void HoldAt(float x, float y, float seconds)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.mouseDown = Input.mouseHeld = true;
			FingerGestures.RaiseFingerDown(0, new Vector2(x, y));
			RunSeconds(seconds);
			Input.mouseHeld = false;
			Input.mouseUp = true;
			Engine.Frame();
		}
		// Where an object is on the screen, through the main camera; without one, the screen's middle.
		public static Vector2 ScreenPoint(GameObject target)
		{
			Camera cam = Camera.main;
			Vector3 p = target != null && cam != null ? cam.WorldToScreenPoint(target.transform.position) : new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
			return new Vector2(p.x, p.y);
		}

		// Text typed on the device's keyboard: into the text input that has the focus, else the open
		// on-screen keyboard, which then closes; a frame runs after it.
		public static bool Type(string text)
		{
			bool taken = UIInput.Submit(text);
			if (!taken && iPhoneKeyboard.open != null && !iPhoneKeyboard.open.done)
			{
				iPhoneKeyboard.open.text = text;
				iPhoneKeyboard.open.done = true;
				taken = true;
			}
			Engine.Frame();
			return taken;
		}

		// The user's answer to the platform's open friend picker: the friends picked (ids), none to
		// dismiss it; a frame runs after it. False when no picker is open or an id isn't a friend.
		public static bool Pick(params string[] ids)
		{
			bool taken = MobageService.answerFriendPicker(new System.Collections.Generic.List<string>(ids));
			Engine.Frame();
			return taken;
		}

		public static string Show() { return Engine.Show(); }
	}
}
