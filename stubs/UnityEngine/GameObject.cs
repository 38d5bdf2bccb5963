// Stand-in for Unity's GameObject (Unity 3.5 rules: `active` is the object's own flag, SetActiveRecursively
// sets it on the whole tree). Components by type and by class name, Find by name or path, tags, messages.
// A placeholder object (made from a prefab or scene that isn't here) adds the component it is asked for and
// has a blank child of any name it is asked for.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool keepOnLoad;
		internal bool isAsset;        // a prefab or other asset: not in the scene, never updated
		internal bool isPlaceholder;  // stands for art or a scene that isn't here
		public int layer { get; set; }
		public string tag { get; set; } = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			AddComponentInternal(typeof(Transform));
			if (!asset) Engine.sceneObjects.Add(this);
		}

		// A blank asset standing for a prefab that isn't here.
		internal static GameObject Placeholder(string name)
		{
			return new GameObject(name, true) { isPlaceholder = true };
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public bool active
		{
			get { return activeSelf && !destroyed; }
			set
			{
				if (activeSelf == value) return;
				activeSelf = value;
				foreach (Component c in components.ToArray()) Engine.ActiveChanged(c);
			}
		}
		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Engine.FindType(className)); }
		public Component AddComponent(Type type)
		{
			Component c = AddComponentInternal(type);
			if (isPlaceholder) Engine.FillPlaceholders(c);
			Engine.ActiveChanged(c);
			return c;
		}
		internal Component AddComponentInternal(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
		public Component GetComponent(Type type)
		{
			Component found = components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
			if (found == null && isPlaceholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
				found = AddComponent(type);
			return found;
		}
		public T[] GetComponents<T>() where T : class
		{
			return components.Where(c => !c.destroyed).OfType<T>().ToArray();
		}
		public T[] GetComponentsInChildren<T>() where T : class
		{
			return Engine.Tree(this).Where(g => g.active).SelectMany(g => g.GetComponents<T>()).ToArray();
		}

		// "/A/B" from the roots, "A/B" or "A" anywhere; active objects only.
		public static GameObject Find(string name) { return Find(name, true); }
		internal static GameObject Find(string name, bool blanks)
		{
			string[] path = name.TrimStart('/').Split('/');
			IEnumerable<GameObject> starts = name.StartsWith("/")
				? Engine.Roots()
				: Engine.sceneObjects.ToArray();
			foreach (GameObject start in starts)
			{
				if (start.destroyed || !start.active || start.name != path[0]) continue;
				Transform t = path.Length == 1 ? start.transform : start.transform.Find(string.Join("/", path, 1, path.Length - 1), blanks);
				if (t != null && t.gameObject.active) return t.gameObject;
			}
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.sceneObjects.Where(g => !g.destroyed && g.active && g.tag == tag).ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Engine.Send(new[] { this }, methodName, value, options);
		}
		public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			Engine.Send(Engine.Tree(this).Where(g => g.active), methodName, parameter, options);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
