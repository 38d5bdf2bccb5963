/*
 * Adds two scenes to the current one by additive loading, then runs a coroutine that only yields
 * one frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class STestMissionPlay : NMHBehaviour {

	public string nextScene = "end_of_mission";

	public void Start () {
		Application.LoadLevelAdditive("s_mission1");
		Application.LoadLevelAdditive("s_mission_normal_panel");
		StartCoroutine( MainProg() );
	}
	
	public IEnumerator MainProg () {

		yield return null;

	}
}
