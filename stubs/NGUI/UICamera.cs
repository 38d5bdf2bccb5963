// Stand-in for NGUI 2's UICamera, with the project's own input gate (enableAll, disableAll, enableOnly).
// It delivers the host's tap as NGUI does: OnSelect(true) and OnPress(true) to the tapped object on the frame
// the mouse goes down, OnPress(false) and OnClick on the frame it goes up. While the gate is closed, or open
// only for some objects (and what lies below them), a tap on another object is not delivered. The handler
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
	static GameObject pressed;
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
	}

	static bool Enabled(GameObject target)
	{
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
			if (pressed != null)
			{
				pressed.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
				pressed.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			}
		}
		if (Input.mouseUp && pressed != null)
		{
			GameObject target = pressed;
			Action<GameObject> handler = pressedHandler;
			pressed = null;
			pressedHandler = null;
			if (target == null) return;
			target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
			if (handler != null) handler(target);
		}
	}
}
