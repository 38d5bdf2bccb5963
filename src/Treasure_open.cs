/*
 * Spawns createrprefab as a child of this object, placed at the parent's origin by zeroing its
 * local position after parenting.
 */
using UnityEngine;
using System;

[Serializable]
public class Treasure_open : MonoBehaviour {
	public GameObject createrprefab;
	public Treasure_open() {
	}
	public virtual void CreateGameObjectAsChild() {
		GameObject child = (GameObject)UnityEngine.Object.Instantiate(createrprefab);
		child.transform.parent = gameObject.transform;
		child.transform.localPosition = Vector3.zero;
	}
	public virtual void Main() {
	}
}
