/*
 * Stops the attached animation on Awake, so that play has to restart it, and spawns the prefab as
 * a child at the local origin with a sound.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TreasureOpen : NMHBehaviour
{
	public GameObject createrprefab;
	public AudioClip sound;
	
	public TreasureOpen()
	{
	}
	
	public void Awake()
	{
		var self = this;
		self.pause();
		self.StartCoroutine(self.main());
	}
	

	IEnumerator main()
	{
		yield return null;
	}

	public void CreateGameObjectAsChild()
	{
		var self = this;
		var obj = (GameObject) GameObject.Instantiate(createrprefab);
		ExtensionModule.SetParent(obj, self.gameObject);
		ExtensionModule.SetLocalPosition(obj, 0f, 0f, 0f);
		// Copies this object's layer onto the spawned object and its children.
		setLayerRecursively(obj, self.gameObject.layer);
		// If no clip is assigned, the stock open sound plays instead.
		if (sound != null) {
			SoundTable.play(sound);
		} else {
			SoundTable.play_gatyaOpen();
		}
	}
	
	public void pause()
	{
		animation.Stop();
	}
	
	
	public void play()
	{
		animation.Play();
	}
}
