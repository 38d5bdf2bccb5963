/*
 * One second after Start, subscribes press_handler to FingerGestures long-press events, then waits
 * one more second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class STest : MonoBehaviour {

	public void Awake () {
	}

	// Use this for initialization
	public void Start () {
		StartCoroutine( main() );
	}

	IEnumerator main() {

		int param = 1;
		if( param > 0 ) yield return new WaitForSeconds(param);

		// Subscribing only after the first one-second wait means long presses before then never
		// reach press_handler.
		FingerGestures.OnFingerLongPress += new FingerGestures.FingerLongPressEventHandler( press_handler );

		int param2 = 1;
		if( param2 > 0 ) yield return new WaitForSeconds(param2);

	}

	public void press_handler( int fingerIndex, Vector2 fingerPos ) {
	}
}
