/*
 * Logs the user out one frame after the screen opens, using a coroutine started from Open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang;

[Serializable]
public class ScreenLogout : ScreenBinder {
	public override void Open(){
		StartCoroutine(main());
	}

	private IEnumerator main()
	{
		yield return null;
		Flow.logout();
	}
}
