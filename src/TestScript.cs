/*
 * Logs in through OpenSocialUtil. Awake fetches the instance so that Start can log in with it, and
 * each login callback writes one message to NetLogger, the Unity console and TestFlightSDK. OnGUI
 * draws a button at the origin whose click does nothing.
 */
using UnityEngine;
using CompilerGenerated;

[System.Serializable]
public class TestScript : MonoBehaviour
{
	OpenSocialUtil __osa_util = null;

	public TestScript()
	{
	}

	public void Awake()
	{
		__osa_util = OpenSocialUtil.getInstance();
	}

	public void Start()
	{
		__osa_util.login(onLoginSuccess, onLoginError, onLoginCancel);
	}

    public void onLoginSuccess(int userId)
	{
		string str = "userId=" + userId;
		NetLogger.NetLog(str);
		Debug.Log(str);

		TestFlightSDK.Log(str);
	}

    public void onLoginError(object error)
	{
		string str = "error!!";
		NetLogger.NetLog(str);
		Debug.Log(str);

		TestFlightSDK.Log(str);
	}

	public void onLoginCancel()
	{
		string str = "cancel!!";
		NetLogger.NetLog(str);
		Debug.Log(str);

		TestFlightSDK.Log(str);
	}
	
	public void OnGUI()
	{
		if(__osa_util.makeButton(new Vector2(0,0)))
		{
		}
	}
}
