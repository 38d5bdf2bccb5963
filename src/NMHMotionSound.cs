/*
 * Plays sound once on this object's AudioSource at volume after more than timing seconds have
 * built up; inside FixedUpdate, Time.deltaTime is the fixed step.
 */
using System;
using UnityEngine;

[Serializable]
public class NMHMotionSound : MonoBehaviour {
	public string name;
	public AudioClip sound;
	public double timing;
	public double volume;

	private double passed;
	private bool ring;

	public NMHMotionSound() {
		this.volume = 1.0;
	}

	public void Start() {
	}

	public void Update() {
	}

	public void FixedUpdate() {
		this.passed += Time.deltaTime;
		if (sound != null && !ring && passed > timing) {
			this.audio.volume = (float)this.volume;
			this.audio.clip = this.sound;
			this.audio.Play();
			this.ring = true;
		}
	}
}
