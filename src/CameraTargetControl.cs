/*
 * Lets a GUI slider drive this object's world height: Start seeds the value from the current Y,
 * OnGUI edits it, and Update writes it back each frame.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using System;

[Serializable]
public class CameraTargetControl : MonoBehaviour {
	public float CameraTargetY;
	public CameraTargetControl() {
	}
	public virtual void Start() {
		CameraTargetY = transform.position.y;
	}
	public virtual void OnGUI() {
		// Slider range is 0.3 to 1.65, with the current value shown beside it.
		CameraTargetY = GUI.HorizontalSlider(new Rect(10, 10, 100, 40), CameraTargetY, 0.3f, 1.65f);
		GUI.Label(new Rect(120, 10, 100, 40), RuntimeServices.op_Addition("Y ", CameraTargetY.ToString()));
	}
	public virtual void Update() {
		float targetY = CameraTargetY;
		Vector3 position = transform.position;
		float newY;
		position.y = newY = targetY;
		Vector3 newPosition;
		transform.position = newPosition = position;
	}
	public virtual void Main() {
	}
}
