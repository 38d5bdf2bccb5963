/*
 * Shows a ranking screen with a top-ranker tab and a tab around the player. Open starts a
 * coroutine that takes the BP level from the cached notification or, if there is none, from a
 * notification request, and waits frame by frame until that request ends; a failed request uses
 * level 1. Only then are the tabs built, and ready is set last, so IsReady reports false until
 * setup is done.
 */
using System;
using System.Collections;
using System.Xml;
using Uniject;
using Boo.Lang;
using UnityEngine;
using Boo.Lang.Runtime;
using XmlDoc = System.Xml.XmlDocument;
using XmlElem = System.Xml.XmlElement;
using XmlNode = System.Xml.XmlNode;
using Debug = UnityEngine.Debug;

[Serializable]
public class ScreenRanking : ScreenItemSelectBase
{
	protected bool ready;//スクリーンが初期化が完了したと見做されるか否か。コルーチンの場合に必要なフラグ。
	
	protected int currentBpLevel;
	
	protected RankingVicinityRetriever rvRtrv;
	
	
	public ScreenRanking() : base()
	{
		currentBpLevel = 1;
		rvRtrv = new RankingVicinityRetriever();
	}
	
	public override void Open()
	{
		StartCoroutine( main() );
	}
	
	IEnumerator main()
	{
		DATA_LIMIT_PER_PAGE = 5;
		
        UserData ud = UserData.Instance();

        Notification noti = ud.notification;
		bool notiReqEnd = false;
		if (noti != null) {
			currentBpLevel = noti.bp_level;
		} else {
			notiReqEnd = false;
			System.Action<SyretixApiResponse> succ = delegate(SyretixApiResponse response)
			{
				// noti is null on this branch, so a new one is made.
				noti = new Notification();
				noti.setWithJson(response.result);
				currentBpLevel = noti.bp_level;

				notiReqEnd = true;
			};
			System.Action<OsaError> fail = delegate(OsaError error_) {
				currentBpLevel = 1;
				notiReqEnd = true;
			};
	        SyretixNotificationGetApiArgs args = new SyretixNotificationGetApiArgs();
	        SyretixApi.notificationGet(args, succ, fail);
	        // Polls once per frame; both callbacks set notiReqEnd, so the loop ends on success or
	        // on failure.
	        while (!notiReqEnd) {
	        	yield return null;
	        }
		}
		
		NoButtonFilter = p => true;
		addTab("トップランカー", new RankingTopRetriever(currentBpLevel));
		addTab("自分周辺", rvRtrv);
		
		initAtOpen();
		
		ready = true;
	}
	
	public override bool IsReady()
	{
		return ready;
	}
	
	protected override void onChangedDifferentTab()
	{
		// Changing tabs resets the vicinity retriever's state.
		rvRtrv.reset();
	}
}
