/*
 * Caches every BGM track behind a download progress display, then turns BGM on in the saved game
 * data and returns to the game options screen. It starts only after the common panel UI exists and
 * any full-screen loading mask is hidden.
 */
using System.Collections;
using UnityEngine;


public class BgmLoader : NMHBehaviour
{
	public void Awake()
	{
	}

	public void Start()
	{
		StartCoroutine(main());
	}

	private IEnumerator main()
	{
		// Each stage marker is written to the net log, the Unity console and the TestFlight log.
		string logstr = ("***************************** BgmLoader *************************").ToString();
		NetLogger.NetLog(logstr);
		Debug.Log(logstr);
		TestFlightSDK.Log(logstr);

		while (SystemProgram.GetCommonPanelUI() == null) yield return null;
		
		SystemProgram.GetCommonPanelUI().DisableNotification();

		
		FullNowLoadingMask fullld = SystemProgram.GetCommonPanelUI().FullNowLoading;
		// This wait applies only when a full-screen loading mask is present.
		if (fullld != null) while (!fullld.isHidden()) yield return null;


		string logstr1 = "bgmloader1".ToString();
		NetLogger.NetLog(logstr1);
		Debug.Log(logstr1);
		TestFlightSDK.Log(logstr1);

		DownloadInfo dl = DownloadInfo.Create();

		string logstr2 = "bgmloader2".ToString();
		NetLogger.NetLog(logstr2);
		Debug.Log(logstr2);
		TestFlightSDK.Log(logstr2);
		
		if (1 > 0) yield return new WaitForSeconds(1);
		
		ResourceLoader.Request reqi = ResourceLoader.CacheAllBGM();
		
		// Progress follows the request until IsAllBGMCached is true, then is forced to 1 so the
		// display ends full even if the last reported progress was lower.
		while (!ResourceLoader.IsAllBGMCached())
		{
			dl.setProgress(reqi.progress);
			yield return null;
		}

		string logstr3 = "bgmloader3".ToString();
		NetLogger.NetLog(logstr3);
		Debug.Log(logstr3);
		TestFlightSDK.Log(logstr3);
		
		dl.setProgress(1);
		
		if (1 > 0) yield return new WaitForSeconds(1);

		dl.destroyMe();

		string logstr4 = "bgmloader4".ToString();
		NetLogger.NetLog(logstr4);
		Debug.Log(logstr4);
		TestFlightSDK.Log(logstr4);

		// BGM is enabled and saved only after caching has finished.
		GameData gd = GameData.instance();
		gd.bgm_enabled = true;
		gd.save();

		string logstr5 = "bgmloader5".ToString();
		NetLogger.NetLog(logstr5);
		Debug.Log(logstr5);
		TestFlightSDK.Log(logstr5);

		SystemProgram.ChangeAlmighty("gameoption");
		
		string logstr6 = ("BGM downloading OK!").ToString();
		NetLogger.NetLog(logstr6);
		Debug.Log(logstr6);
		TestFlightSDK.Log(logstr6);

		string logstr7 = ("***************************** BgmLoader end ***********************").ToString();
		NetLogger.NetLog(logstr7);
		Debug.Log(logstr7);
		TestFlightSDK.Log(logstr7);
	}
	
	[System.NonSerialized]
	public static string NextScreenName = string.Empty;
}
