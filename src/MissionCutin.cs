/*
 * Resets the object's local scale to one when it starts.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
[System.Serializable]
public partial class MissionCutin:NMHBehaviour {
	public void Start() {
		transform.localScale = UnityEngine.Vector3.one;
	}
}
