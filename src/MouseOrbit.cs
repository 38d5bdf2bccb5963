/*
 * Orbits this object around target while the left mouse button is held and left Alt is not,
 * turning mouse motion into yaw and pitch. A GUI slider sets CameraDistance, which is copied into
 * distance after positioning, so a change takes effect the next frame.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using System;

[Serializable]
[AddComponentMenu("Camera-Control/Mouse Orbit")]
public class MouseOrbit : MonoBehaviour {
	public Transform target;
	public float distance;
	public float xSpeed;
	public float ySpeed;
	public int yMinLimit;
	public int yMaxLimit;
	private float x;
	private float y;
	public float CameraDistance;
	public MouseOrbit() {
		distance = 10f;
		xSpeed = 250f;
		ySpeed = 120f;
		yMinLimit = -20;
		yMaxLimit = 80;
	}
	public virtual void Start() {
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		CameraDistance = 0.8f;
	}
	public virtual void OnGUI() {
		CameraDistance = GUI.HorizontalSlider(new Rect(10, 50, 100, 40), CameraDistance, 0.8f, 2.5f);
		GUI.Label(new Rect(120, 50, 100, 40), RuntimeServices.op_Addition("Distance ", CameraDistance.ToString()));
	}
	public virtual void LateUpdate() {
		if ((bool)target && Input.GetMouseButton(0) && !Input.GetKey("left alt")) {
			x = x+Input.GetAxis("Mouse X")*xSpeed*0.02f;
			y = y-Input.GetAxis("Mouse Y")*ySpeed*0.02f;
			// Pitch stays between yMinLimit and yMaxLimit, which default to -20 and 80.
			y = ClampAngle(y, yMinLimit, yMaxLimit);
			Quaternion rotation = Quaternion.Euler(y, x, (float)0);
			// Puts the object distance units behind the target along the rotated -Z axis, so its
			// forward points at the target.
			Vector3 position = rotation*new Vector3((float)0, (float)0, -distance)+target.position;
			transform.rotation = rotation;
			transform.position = position;
		}
		distance = CameraDistance;
	}
	public static float ClampAngle(float angle, float min, float max) {
		// Wraps the angle by 360 once toward the -360 to 360 range before clamping. For example,
		// -370 becomes -10.
		if (!(angle >= -360)) {
			angle = angle+360;
		}
		if (!(angle <= 360)) {
			angle = angle-360;
		}
		return Mathf.Clamp(angle, min, max);
	}
	public virtual void Main() {
	}
}
