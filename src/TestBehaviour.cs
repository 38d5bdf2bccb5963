/*
 * Removes this component from its GameObject three seconds after Start, through a coroutine that
 * waits, then destroys it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TestBehaviour : NMHBehaviour {

	public void Start () {
		StartCoroutine( MainProg() );
	}

	public void Update () {
	}

	public IEnumerator MainProg() {
		int param = 3;
		if( param > 0 ) yield return new WaitForSeconds(param);
		Object.Destroy( this );
	}
}
