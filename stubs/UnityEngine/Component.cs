// Stand-in for Unity's Component, Behaviour and MonoBehaviour: the life cycle that the engine calls by
// reflection (Engine.cs), coroutines, Invoke/InvokeRepeating and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started, enabledCalled;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public bool active { get { return go.active; } set { go.active = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : class { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return go.GetComponentsInChildren<T>().FirstOrDefault(); }

		public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			var chain = new List<GameObject>();
			for (Transform t = transform; t != null; t = t.parent) chain.Add(t.gameObject);
			Engine.Send(chain.Where(g => g.active), methodName, value, options);
		}

		// What `show` prints for this component; a stand-in that holds a value (a label's text...) adds it.
		internal virtual string Describe() { return GetType().Name; }
		// The engine's own per-frame work for a stand-in component (animation playback...).
		internal virtual void Tick(float deltaTime) { }
	}

	public class Behaviour : Component
	{
		internal bool enabledSelf = true;
		public bool enabled
		{
			get { return enabledSelf; }
			set { if (enabledSelf != value) { enabledSelf = value; Engine.ActiveChanged(this); } }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal readonly List<Engine.Invocation> invokes = new List<Engine.Invocation>();

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object routine = Engine.Call(this, methodName, value);
			// A method that returns no routine has run all it does: a coroutine already finished.
			if (routine == null) return new Coroutine { methodName = methodName, done = true };
			return Engine.StartCoroutine(this, (IEnumerator)routine, methodName);
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in coroutines.Where(c => c.methodName == methodName)) c.done = true;
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Engine.Invocation { methodName = methodName, at = Time.time + time, repeatRate = repeatRate });
		}

		public static void print(object message) { Debug.Log(message); }
	}
}
