/*
 * Logs in and waits, then opens the mission collection board for series_id and the avatar's job;
 * onClose destroys the board.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class SeriesCompleteTest : MonoBehaviour
{
	public uint series_id = 3;

	// Use this for initialization
	public void Start()
	{
		StartCoroutine(MainProg());
	}

	public IEnumerator MainProg()
	{
		LoginContext.DoLogin();
		var loginContext = LoginContext.Instance();
		while(!loginContext.wasLogin && !loginContext.isError){
			yield return null;
		} 
		var missionCollectionBoard = NMHBehaviour.instantiateResource("UI/mission/MissionCollectionBoard");

		SeriesCompleteMain scm = missionCollectionBoard.GetComponent<SeriesCompleteMain>();
		// The job is read from UserData only after the login wait, which also ends on error.
		scm.setSeries(series_id, UserData.Instance().avatar.job);
		scm.onClose.SetHandler((System.Action)delegate{ GameObject.Destroy(missionCollectionBoard); });
	}
}
