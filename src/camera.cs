/*
 * Each of three buttons cuts to its own camera clip and slows time to 0.2 if it is at 1; after a
 * per-button delay, normal speed returns and the loop clip is queued.
 */
using System.Collections;
using UnityEngine;

public class camera : MonoBehaviour
{
	public void Update()
	{
		if (Input.GetButtonDown("Fire1")) {
			if (Time.timeScale == 1) Time.timeScale = 0.2f;
			animation.CrossFade("cam_mission_hato", 0);
			StartCoroutine(Slowcamera(0.72f));
		}
		if (Input.GetButtonDown("Fire3")) {
			if (Time.timeScale == 1) Time.timeScale = 0.2f;
			animation.CrossFade("cam_mission_car", 0);
			StartCoroutine(Slowcamera(0.5f));
		}
		if (Input.GetButtonDown("Fire2")) {
			if (Time.timeScale == 1) Time.timeScale = 0.2f;
			animation.CrossFade("cam_mission_neko", 0);
			StartCoroutine(Slowcamera(0.45f));
		}
	}
	
	public IEnumerator Slowcamera(object waitTime){
		// The wait counts scaled time, so 0.72 at scale 0.2 lasts 3.6 real seconds.
		yield return new WaitForSeconds ((float)waitTime);
		Time.timeScale = 1;
		animation.CrossFadeQueued("cam_mission_loop", 0);
	}
	public void Main()
	{
	}
}
