/*
 * At startup it enables UI cameras, initializes JSON, starts login, waits for system
 * initialization, pauses one second in the editor, then retries switching to startUpScene every
 * second until it succeeds.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Runtime.InteropServices;

using Boo.Lang.Runtime;

[System.Serializable]
public class SStartUpNow : MonoBehaviour {
	public string startUpScene = "s_title";
	public void Awake() {
		UICamera.enableAll();
		LitJsonInitializer.init();
		StartCoroutine(main());
	}
	
	private IEnumerator main() {

		LoginContext.DoLogin();
		MobageMark.Load();
		while(!SystemProgram.IsInitialized()) { yield return null; }
		if(Application.isEditor) {
			for(int i=0;1>i;++i) {
				yield return new WaitForSeconds(1);
			}
		}
		while (true) {
			if (SystemProgram.ChangeAlmighty(startUpScene)) {
				break;
			}
			for(int i=0;1>i;++i) {
				yield return new WaitForSeconds(1);
			}
		}
	}
	[DllImport("__Internal") ]
	public static extern void _TestFlightTakeOff();
}
