using System;
using UnityEngine;

/// <summary>
/// A character model that is one resource (ScenePlayer.Player.LoadStandalone), unlike CharModel,
/// which builds a character from a table of parts. NMHMotionChar's members drive it.
/// </summary>
[Serializable]
public class StandaloneModel : NMHMotionChar, ICharModel {

	/// <summary>
	/// A new object of this name holding a StandaloneModel; Load gives it its model.
	/// </summary>
	public static StandaloneModel Create(string n) {
		GameObject o = new GameObject(n);
		return o.AddComponent<StandaloneModel>();
	}
}
