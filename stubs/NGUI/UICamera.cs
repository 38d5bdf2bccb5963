// Stand-in for NGUI 2's UICamera, with the project's own input gate (enableAll, disableAll, enableOnly).
// It delivers the host's tap as NGUI does: OnSelect(true) and OnPress(true) to the tapped object on the frame
// the mouse goes down, OnPress(false) and OnClick on the frame it goes up; a drag begun on an object gets
// OnDrag(delta) each frame the mouse moves while held, and no OnClick at its end. While the gate is closed, or open
// only for some objects (and what lies below them), a tap on another object is not delivered, if that object was
// there when the gate was set (the gate holds the colliders there then; a screen made since takes taps). The handler
// given to enableOnly is told of each tap delivered to an enabled object, after its OnClick.
using System;
using System.Linq;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class UICamera : MonoBehaviour
{
	static bool allDisabled;
	static GameObject[] onlyEnabled;            // null: no limit
	static Action<GameObject> onlyHandler;
	static System.Collections.Generic.HashSet<GameObject> gated;
	static GameObject pressed;
	static bool dragged;
	static Action<GameObject> pressedHandler;
	static UICamera current;                    // the one camera that delivers, however many there are

	public static void enableAll() { Gate(false, null, null); }
	public static void disableAll() { Gate(true, null, null); }
	public static void enableOnly(GameObject go) { Gate(false, new[] { go }, null); }
	public static void enableOnly(GameObject[] objects) { Gate(false, objects, null); }
	public static void enableOnly(GameObject go, Action<GameObject> handler) { Gate(false, new[] { go }, handler); }

	static void Gate(bool disabled, GameObject[] only, Action<GameObject> handler)
	{
		allDisabled = disabled;
		onlyEnabled = only;
		onlyHandler = handler;
		gated = new System.Collections.Generic.HashSet<GameObject>(Engine.sceneObjects, System.Collections.Generic.ReferenceEqualityComparer.Instance);
	}

	static bool Enabled(GameObject target)
	{
		// The gate holds the objects there when it was set (their colliders): one made since, a new screen's
		// button, takes taps, which is why each tutorial part closes the gate again as it starts.
		if (gated != null && !gated.Contains(target)) return true;
		if (allDisabled) return false;
		if (onlyEnabled == null) return true;
		for (Transform t = target.transform; t != null; t = t.parent)
			if (onlyEnabled.Any(g => g != null && g == t.gameObject)) return true;
		return false;
	}

	// As the camera's RequireComponent would.
	void Awake()
	{
		if (gameObject.GetComponents<Camera>().Length == 0) gameObject.AddComponent<Camera>();
	}

	void Update()
	{
		if (current != null && current != this && current.enabled && current.gameObject.active) return;
		current = this;
		if (Input.mouseDown && Input.tapped != null)
		{
			pressed = Enabled(Input.tapped) ? Input.tapped : null;
			pressedHandler = onlyHandler;
			dragged = false;
			if (pressed != null)
			{
				pressed.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
				pressed.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			}
		}
		if (Input.mouseHeld && pressed != null && (Input.mouseDelta.x != 0 || Input.mouseDelta.y != 0))
		{
			dragged = true;
			pressed.SendMessage("OnDrag", Input.mouseDelta, SendMessageOptions.DontRequireReceiver);
		}
		if (Input.mouseUp && pressed != null)
		{
			GameObject target = pressed;
			Action<GameObject> handler = pressedHandler;
			pressed = null;
			pressedHandler = null;
			if (target == null) return;
			target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			if (dragged) return;
			target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
			if (handler != null) handler(target);
		}
	}
}
