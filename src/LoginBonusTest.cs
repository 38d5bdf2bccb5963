/*
 * Logs in and waits, then opens the login bonus board on day today; the board's button destroys
 * it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class LoginBonusTest : MonoBehaviour
{
	public int today = 3;

	// Use this for initialization
	public void Start()
	{
		StartCoroutine(MainProg());
	}

	public IEnumerator MainProg()
	{
		LoginContext.DoLogin();
		var loginContext = LoginContext.Instance();
		// The wait also ends on a login error, so the board is still created when login fails.
		while(!loginContext.wasLogin && !loginContext.isError){
			yield return null;
		} 
		var loginBonusBoard = NMHBehaviour.instantiateResource("UI/LoginBonus/LoginBonusBoard");

		LoginBonusMain lbm = loginBonusBoard.GetComponent<LoginBonusMain>();
		lbm.setToday(today);
		lbm.button.GetComponent<UIMessageSender>().SetHandler((System.Action)delegate{ GameObject.Destroy(loginBonusBoard); });

	}
}
