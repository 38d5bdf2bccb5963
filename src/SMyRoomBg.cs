/*
 * Keeps the most recently awakened background as a static instance, cleared only by its own
 * destroy, and shows or hides its whole hierarchy.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class SMyRoomBg : NMHBehaviour {
	[System.NonSerialized]
	static SMyRoomBg _instance = null;
	public void Awake() {
		_instance = this;
	}
	public void OnDestroy() {
		if(_instance==this){_instance=null;}
	}
	public static SMyRoomBg Instance() {
		return _instance;
	}
	public static void MakeVisible(bool b) {
		if(_instance==null) return;
		_instance.gameObject.SetActiveRecursively (b);
	}
}
