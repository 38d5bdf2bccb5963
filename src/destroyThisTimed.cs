/*
 * Destroys its own GameObject destroyTime seconds after Start, five seconds by default.
 */
using UnityEngine;
using System;

[Serializable]
public class destroyThisTimed : MonoBehaviour {
	public float destroyTime;
	public destroyThisTimed() {
		destroyTime = 5;
	}
	public virtual void Start() {
		UnityEngine.Object.Destroy(gameObject, destroyTime);
	}
	public virtual void Update() {
	}
	public virtual void Main() {
	}
}
