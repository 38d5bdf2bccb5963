// The Unity player's loop, as a plain stand-in: no rendering, physics or sound. It keeps the scene's
// objects, calls the life cycle by reflection (Awake, OnEnable, Main and Start, Update, invokes, coroutines,
// LateUpdate, OnGUI, OnDisable, OnDestroy), destroys at the end of the frame, loads scenes through the
// host's hook, and gives the host (EngineHost) frames, input and a printout of the active tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	// Marks a component kept only on prefabs, never in a scene (NGUI's atlases): references to it are assets.
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class PrefabOnlyAttribute : Attribute { }

	internal static class Engine
	{
		internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
		internal static readonly List<KeyValuePair<float, Object>> pendingDestroys = new List<KeyValuePair<float, Object>>();
		internal static readonly List<LevelLoad> pendingLevels = new List<LevelLoad>();
		internal static readonly List<string> gui = new List<string>(), errors = new List<string>();
		internal static bool quit;
		internal static string guiClick;   // the text of the GUI button under the host's tap
		internal static float levelLoadTime;
		// Requests in flight: the network answers between two frames, so game time never outruns it.
		internal static readonly List<System.Threading.Tasks.Task> requests = new List<System.Threading.Tasks.Task>();
		internal static Action<string> sceneHook;
		internal static Action<string, GameObject> prefabHook;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string resourcesFolder;

		// Unity's Mono runtime has the old code pages built in (zip entry names use IBM437).
		static Engine() { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); }

		internal class LevelLoad
		{
			internal string name;
			internal bool additive;
			internal AsyncOperation operation = new AsyncOperation();
		}

		internal class Invocation
		{
			internal string methodName;
			internal float at, repeatRate;
		}

		internal static IEnumerable<GameObject> Roots()
		{
			return sceneObjects.Where(g => !g.destroyed && g.transform.parent == null).ToArray();
		}
		internal static IEnumerable<GameObject> Tree(GameObject g)
		{
			yield return g;
			foreach (Transform child in g.transform.children.ToArray())
				foreach (GameObject d in Tree(child.gameObject)) yield return d;
		}

		internal static Type FindType(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
				.FirstOrDefault(t => (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t));
		}

		static bool Updated(Component c)
		{
			return !c.destroyed && !c.go.isAsset && c.go.active && (!(c is Behaviour b) || b.enabled);
		}

		// Awake once the object is active; OnEnable/OnDisable as the object and the behaviour turn on and off.
		internal static void ActiveChanged(Component c)
		{
			if (c.go.isAsset || !(c is MonoBehaviour mb)) return;
			bool on = c.go.active && !c.destroyed;
			if (on && !c.awoken) { c.awoken = true; Message(mb, "Awake"); }
			bool enabledNow = on && mb.enabled;
			if (enabledNow != c.enabledCalled)
			{
				c.enabledCalled = enabledNow;
				Message(mb, enabledNow ? "OnEnable" : "OnDisable");
			}
			if (!c.go.active) mb.coroutines.Clear();
		}

		static MethodInfo Method(Type type, string name, bool withArgument)
		{
			string key = type.FullName + ":" + name + ":" + withArgument;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				MethodInfo[] named = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod).ToArray();
				found = named.FirstOrDefault(m => m.GetParameters().Length == (withArgument ? 1 : 0)) ?? named.FirstOrDefault();
			}
			return methods[key] = found;
		}

		// Calls a method by name, as Unity's messages do; an exception is logged and the frame goes on.
		internal static object Call(MonoBehaviour target, string name, object argument, bool required = false)
		{
			MethodInfo m = Method(target.GetType(), name, argument != null);
			if (m == null)
			{
				if (required) Debug.LogError("SendMessage " + name + " has no receiver!");
				return null;
			}
			try
			{
				return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}
		internal static object Call(MonoBehaviour target, string name) { return Call(target, name, null); }

		// A message: a method that returns IEnumerator runs as a coroutine.
		static void Message(MonoBehaviour target, string name, object argument = null)
		{
			if (Call(target, name, argument) is IEnumerator routine) StartCoroutine(target, routine, null);
		}

		internal static void Send(IEnumerable<GameObject> objects, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject g in objects.ToArray())
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
					if (!mb.destroyed && Method(mb.GetType(), name, value != null) != null)
					{
						received = true;
						Message(mb, name, value);
					}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// A coroutine runs at once to its first yield, then on each frame that its yield allows.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine co = new Coroutine { routine = routine, methodName = methodName };
			owner.coroutines.Add(co);
			Step(co);
			return co;
		}
		static void Step(Coroutine co)
		{
			co.steppedFrame = Time.frameCount;
			try
			{
				if (!co.routine.MoveNext()) { co.done = true; return; }
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				co.done = true;
				return;
			}
			co.waitingFor = co.routine.Current;
			if (co.waitingFor is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
		}
		static bool Ready(Coroutine co)
		{
			if (co.waitingFor is WaitForSeconds) return Time.time >= co.resumeAt - 1e-4f;
			if (co.waitingFor is Coroutine other) return other.done;
			if (co.waitingFor is AsyncOperation operation) return operation.isDone;
			return true;
		}

		internal static void Frame()
		{
			// Unlike Unity, where a web request never holds up a frame, each frame first waits for
			// every request in flight, up to 30 seconds each.
			foreach (var request in requests.ToArray()) System.Threading.Tasks.Task.WhenAny(request, System.Threading.Tasks.Task.Delay(30000)).Wait();
			requests.Clear();
			Time.frameCount++;
			// Each frame is one fixed step scaled by timeScale. In Unity, deltaTime follows the
			// real time the frame took, realtimeSinceStartup follows the wall clock and
			// smoothDeltaTime is smoothed. Here realtimeSinceStartup adds one unscaled step per
			// frame, and smoothDeltaTime is just deltaTime.
			Time.deltaTime = Time.step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += Time.step;
			Time.smoothDeltaTime = Time.deltaTime;
			Component[] all = sceneObjects.ToArray().SelectMany(g => g.components.ToArray()).ToArray();
			MonoBehaviour[] behaviours = all.OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour mb in behaviours)
				if (Updated(mb) && !mb.started)
				{
					mb.started = true;
					Message(mb, "Main");
					Message(mb, "Start");
				}
			// Unity calls FixedUpdate, and steps physics, ahead of Update. This loop calls no
			// FixedUpdate at all.
			foreach (MonoBehaviour mb in behaviours) if (Updated(mb) && mb.started) Call(mb, "Update");
			foreach (MonoBehaviour mb in behaviours)
				if (!mb.destroyed && mb.go.active)
					foreach (Invocation inv in mb.invokes.ToArray())
						if (Time.time >= inv.at - 1e-4f)
						{
							if (inv.repeatRate > 0) inv.at += inv.repeatRate; else mb.invokes.Remove(inv);
							Call(mb, inv.methodName);
						}
			foreach (MonoBehaviour mb in behaviours)
				if (!mb.destroyed && mb.go.active)
				{
					foreach (Coroutine co in mb.coroutines.ToArray())
						if (!co.done && co.steppedFrame != Time.frameCount && Ready(co)) Step(co);
					mb.coroutines.RemoveAll(co => co.done);
				}
			foreach (MonoBehaviour mb in behaviours) if (Updated(mb) && mb.started) Call(mb, "LateUpdate");
			foreach (Component c in all) if (Updated(c)) c.Tick(Time.deltaTime);
			gui.Clear();
			// Only one event is built per frame: MouseDown, MouseUp or else Repaint, with y
			// flipped to GUI's top-down pixels. OnGUI therefore runs once a frame, whereas Unity
			// calls it at least twice (Layout, then Repaint) and again for each input event.
			Event.current = new Event
			{
				type = Input.mouseDown ? EventType.MouseDown : Input.mouseUp ? EventType.MouseUp : EventType.Repaint,
				mousePosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)
			};
			foreach (MonoBehaviour mb in behaviours) if (Updated(mb) && mb.started) Call(mb, "OnGUI");
			EndOfFrame();
			Input.down.Clear();
			Input.held.Clear();
			Input.mouseDown = Input.mouseUp = false;
			Input.mouseDelta = new Vector2(0, 0);
		}

		static void EndOfFrame()
		{
			KeyValuePair<float, Object>[] due;
			while ((due = pendingDestroys.Where(d => d.Key <= Time.time + 1e-4f).ToArray()).Length > 0)
			{
				foreach (var d in due) pendingDestroys.Remove(d);
				foreach (var d in due) DestroyNow(d.Value);
			}
			while (pendingLevels.Count > 0)
			{
				LevelLoad level = pendingLevels[0];
				pendingLevels.RemoveAt(0);
				if (!level.additive)
				{
					foreach (GameObject g in Roots()) if (!g.keepOnLoad) DestroyNow(g);
					Application.loadedLevelName = level.name;
					levelLoadTime = Time.time;
				}
				sceneHook?.Invoke(level.name);
				level.operation.isDone = true;
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>())
					if (mb.enabledCalled) { mb.enabledCalled = false; Message(mb, "OnDisable"); }
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>()) if (mb.awoken) Message(mb, "OnDestroy");
				foreach (Component c in g.components) c.destroyed = true;
				g.transform.parent?.children.Remove(g.transform);
				sceneObjects.Remove(g);
			}
			else if (obj is Component c && !(c is Transform))
			{
				if (c is MonoBehaviour mb)
				{
					if (mb.enabledCalled) Message(mb, "OnDisable");
					if (mb.awoken) Message(mb, "OnDestroy");
				}
				c.go.components.Remove(c);
			}
			obj.destroyed = true;
		}

		// Instantiate: copies the tree, its transforms and its components' serialized fields; references
		// into the copied tree point at the copies. The copies are in the scene and wake up at once.
		internal static GameObject CloneTree(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject root = CloneObject(original, null, map);
			root.name = original.name + "(Clone)";
			foreach (var pair in map.ToArray())
				if (pair.Key is Component from && !(from is Transform))
				{
					foreach (FieldInfo f in Object.SerializedFields(from.GetType()))
						f.SetValue(pair.Value, CopyValue(f.GetValue(from), map, 0));
					if (from is Behaviour b) ((Behaviour)pair.Value).enabledSelf = b.enabledSelf;
				}
			foreach (GameObject g in Tree(root).ToArray())
				foreach (Component c in g.components.ToArray()) ActiveChanged(c);
			return root;
		}
		static GameObject CloneObject(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name, false)
			{
				activeSelf = original.activeSelf, layer = original.layer, tag = original.tag, isPlaceholder = original.isPlaceholder
			};
			map[original] = copy;
			map[original.transform] = copy.transform;
			if (parent != null) { copy.transform.parent = parent; }
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Skip(1).Where(c => !c.destroyed))
				map[c] = copy.AddComponentInternal(c.GetType());
			foreach (Transform child in original.transform.children) CloneObject(child.gameObject, copy.transform, map);
			return copy;
		}
		static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
		{
			if (value == null || value is string || value.GetType().IsValueType || depth > 7) return value;
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array a)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(CopyValue(item, map, depth + 1));
				return copy;
			}
			if (value.GetType().IsSerializable && !(value is Delegate))
			{
				object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(value.GetType());
				for (Type t = value.GetType(); t != null; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
				return copy;
			}
			return value;
		}

		// The serialized fields left null get what Unity's loading of a scene or prefab gives them: a field of
		// a [Serializable] class an instance (its own fields filled alike), an array or list an empty one,
		// and a field of an Object type a blank placeholder named after the field: a transform is another
		// blank object, any other component is on a blank child of the object (in the scene or the prefab),
		// a GameObject or any other Object is an asset.
		internal static void FillPlaceholders(Component c) { FillFields(c, c, "", 0); }
		/// <summary>
		/// Unity leaves an unassigned field of an Object type null. Here such a field gets a blank
		/// instead, so the game's code finds something to use. A component field looks for the
		/// blank child by the field's path (prefix plus name) under the owner.
		/// </summary>
		static void FillFields(object target, Component owner, string prefix, int depth)
		{
			foreach (FieldInfo f in Object.SerializedFields(target.GetType()))
			{
				Type type = f.FieldType;
				if (f.GetValue(target) != null || depth > 5) continue;
				if (type.IsArray) f.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
				else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(type));
				else if (typeof(Object).IsAssignableFrom(type))
					f.SetValue(target, !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsDefined(typeof(PrefabOnlyAttribute))
						? Placeholder(type, f.Name)
						: type == typeof(Transform)
						? new GameObject(f.Name, owner.go.isAsset) { isPlaceholder = true }.transform
						: owner.transform.Find(prefix + f.Name).gameObject.GetComponent(type));
				else if (type.IsClass && type.IsSerializable && type != typeof(string) && !type.IsAbstract && !typeof(Delegate).IsAssignableFrom(type)
					&& type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				{
					object value = Activator.CreateInstance(type, true);
					f.SetValue(target, value);
					FillFields(value, owner, prefix + f.Name + "/", depth + 1);
				}
			}
		}
		internal static Object Placeholder(Type type, string name)
		{
			if (type == typeof(GameObject) || type == typeof(Object)) return GameObject.Placeholder(name);
			if (typeof(Component).IsAssignableFrom(type)) return type.IsAbstract ? null : GameObject.Placeholder(name).GetComponent(type);
			if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
			Object blank = (Object)Activator.CreateInstance(type);
			blank.name = name;
			return blank;
		}

		internal static string ResourcesFolder()
		{
			if (resourcesFolder != null) return resourcesFolder;
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
					if (Directory.Exists(Path.Combine(d.FullName, "Resources")))
						return resourcesFolder = Path.Combine(d.FullName, "Resources");
			return null;
		}

		internal static string Show()
		{
			var text = new StringBuilder();
			text.AppendFormat("scene {0}, time {1:F2}, timeScale {2}\n", Application.loadedLevelName, Time.time, Time.timeScale);
			foreach (GameObject g in Roots()) ShowTree(g, 0, text);
			foreach (string item in gui) text.Append("GUI ").Append(item).Append('\n');
			return text.ToString();
		}
		static void ShowTree(GameObject g, int depth, StringBuilder text)
		{
			if (!g.active) return;
			text.Append(' ', depth * 2).Append(g.name).Append(' ').Append(g.transform.position)
				.Append(" [").Append(string.Join(", ", g.components.Skip(1).Select(c => c.Describe()))).Append("]\n");
			foreach (Transform child in g.transform.children.ToArray()) ShowTree(child.gameObject, depth + 1, text);
		}
	}
}
