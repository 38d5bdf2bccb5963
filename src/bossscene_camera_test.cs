/*
 * Queues the eleven camera attack, combo, lose and win clips twenty times over, 220 entries in
 * all, so that each plays after the ones before it.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using System;
using Boo.Lang;

[Serializable]
public class bossscene_camera_test : MonoBehaviour {
	public bossscene_camera_test() {
	}
	public virtual void Main() {
		for (int i = 0; i < 20; i++) {
			// A fade of 0 switches each clip in at once. CompleteOthers makes it wait until every
			// other playing animation has stopped.
			animation.CrossFadeQueued("cam_TGR_attack_01", 0, QueueMode.CompleteOthers);
			animation.CrossFadeQueued("cam_TGR_attack_02", 0, QueueMode.CompleteOthers);
			animation.CrossFadeQueued("cam_TGR_attack_03", 0, QueueMode.CompleteOthers);
			animation.CrossFadeQueued("cam_TGR_attack_04", 0, QueueMode.CompleteOthers);
			animation.CrossFadeQueued("cam_TGR_attack_05", 0, QueueMode.CompleteOthers);
			animation.CrossFadeQueued("cam_TGR_attack_06", 0, QueueMode.CompleteOthers);
			animation.CrossFadeQueued("cam_TGR_attack_07", 0, QueueMode.CompleteOthers);
			animation.CrossFadeQueued("cam_TGR_combo_01", 0, QueueMode.CompleteOthers);
			animation.CrossFadeQueued("cam_TGR_combo_02", 0, QueueMode.CompleteOthers);
			animation.CrossFadeQueued("cam_TGR_lose", 0, QueueMode.CompleteOthers);
			animation.CrossFadeQueued("cam_TGR_win", 0, QueueMode.CompleteOthers);
		}
	}
}
