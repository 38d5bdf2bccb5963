/*
 * Each of three fire buttons slows time to 0.2, cross-fades its own animation and spawns its
 * prefab at a fixed world point with the player's rotation. It then starts Slowmotion, which
 * restores normal time after a delay and queues the run loop.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using System;

[Serializable]
public class Player : MonoBehaviour {
	public GameObject enemy;
	public GameObject zako;
	public GameObject @object;
	public Player() {
	}
	public virtual void Update() {
		if (Input.GetButtonDown("Fire1")) {
			Time.timeScale = 0.2f;
			animation.CrossFade("mot_mission_hato_ok", 0.1f);
			UnityEngine.Object.Instantiate(enemy, new Vector3(19.2f, (float)0, 13.4f), transform.rotation);
			StartCoroutine_Auto(Slowmotion(0.72f));
		}
		if (Input.GetButtonDown("Fire3")) {
			Time.timeScale = 0.2f;
			animation.CrossFade("mot_mission_car_ok", 0.1f);
			UnityEngine.Object.Instantiate(zako, new Vector3((float)19, (float)-10, (float)13), transform.rotation);
			StartCoroutine_Auto(Slowmotion(0.5f));
		}
		if (Input.GetButtonDown("Fire2")) {
			Time.timeScale = 0.2f;
			animation.CrossFade("mot_mission_neko_ok", 0.1f);
			UnityEngine.Object.Instantiate(@object, new Vector3(22.2f, (float)0, 12.9f), transform.rotation);
			StartCoroutine_Auto(Slowmotion(0.45f));
		}
	}
	public virtual IEnumerator Slowmotion(object waitTime) {
		// WaitForSeconds counts scaled time, so at a time scale of 0.2 a wait of 0.72 lasts about
		// 3.6 real seconds.
		yield return new WaitForSeconds(RuntimeServices.UnboxSingle(waitTime));
		Time.timeScale = 1f;
		animation.CrossFadeQueued("mot_mission_run_loop", 0.6f);
	}
	public virtual void Main() {
	}
}
