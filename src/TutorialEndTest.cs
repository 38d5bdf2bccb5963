/*
 * Logs in, calls the tutorialEnd API and waits until one of its two callbacks runs. On an OK
 * status, the success callback merges playerUpdate, player and userUpdate from the result into
 * UserData, then marks the tutorial as ended. Both the success and failure callbacks set
 * bApiCalled, which releases the wait loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class TutorialEndTest : MonoBehaviour
{
	public NMHLabel label;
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
		// Both callbacks set bApiCalled, which releases the wait loop below.
		var bApiCalled = false;
		var bStatusError = false;
		var args = new SyretixTutorialEndApiArgs();
		System.Action<SyretixApiResponse> apiSuccess = delegate(SyretixApiResponse respbody){
			SysaTra.APIRespTutorialEnd resp = new SysaTra.APIRespTutorialEnd(respbody.result);
			// Only an OK status updates the player data; any other status sets bStatusError.
			switch (respbody.status) {
				case (int)SyretixApiResponse.Status.OK: {
					var userData = UserData.Instance();
					// Each update has its own try, so an exception in one lookup or update is
					// swallowed and the later ones still run.
					try{
						var playerUpdate = respbody.result["playerUpdate"];
						if(playerUpdate != null) {
							userData.updatePlayerUpdate (playerUpdate);
						}
					}catch(System.Exception e){}
					try{
						// All three comparisons are between different fixed literals, so the
						// condition holds and player is always read.
						if("tutorialEnd" != "profileGet" && "tutorialEnd" != "battleStart" && "tutorialEnd" != "battleEnter") {
							var player = respbody.result["player"];
							if(player != null) {
								userData.updatePlayer(player);
							}
						}
					}catch(System.Exception e){}

					try{
						var userUpdate = respbody.result["userUpdate"];
						if(userUpdate != null) {
							userData.updatePlayerUpdate(userUpdate);
						}
					}catch(System.Exception e){}
					try{
						// prizes is read before SetTutorialEnd, so if that read throws, the
						// tutorial is not marked ended and the exception is logged.
						var prizes = resp.prizes;
						TutorialBase.SetTutorialEnd();
					}catch(System.Exception ex){
						var str = "reqnmhspapi ok_block: " + ex;
						NetLogger.AppLog(str, "TutorialEndTest", 10);
						Debug.LogError(str);
					}
				}
					break;
				default:
					bStatusError = true;
					break;
			}
			bApiCalled = true;
		};
		
		System.Action<OsaError> apiFailed = delegate(OsaError errcode) {
			PopupBoard.CommunicationError(errcode, "my_room");
			bApiCalled = true;
			bStatusError = true;
		};
		SyretixApi.tutorialEnd(args, apiSuccess, apiFailed);
		while (!bApiCalled){
			yield return null;
		}
		// This is reached after success, error status or failure alike, and the label text is set
		// in every case.
		Debug.Log("Tutorial end");
		if(label!=null)
			label.text = "Tutorial end Success!";
	}
}
