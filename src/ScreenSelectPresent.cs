/*
 * Lets the player choose a giftable weapon, armor or item and send it to the last selected friend.
 * onSelect is a coroutine: it builds the present from the selection, waits for a yes/no popup,
 * then calls the present-send API and waits for its callbacks. On success it applies any player
 * updates in the response and shows a completion popup whose OK goes to the current screen name
 * plus "@". On no, on failure, or on an unusable selection, the list is reloaded.
 */
using System;
using System.Collections;
using Uniject;
using UnityEngine;
using XmlDoc = System.Xml.XmlDocument;
using XmlElem = System.Xml.XmlElement;
using XmlNode = System.Xml.XmlNode;
using Debug = UnityEngine.Debug;
using LitJson;
using Boo.Lang;
using System.Collections.Generic;
using Boo.Lang.Runtime;

[Serializable]
public class ScreenSelectPresent : ScreenItemSelectBase
{
	public ScreenSelectPresent() : base()
	{
	}
	
	public override void Open()
	{
		ButtonLabel = "贈る";
		
		addTab("武器", new WeaponAllRetriever(true));
		addTab("防具", new ArmorAllRetriever(true));
		ItemRetriever itemRtrv = new ItemRetriever();
		itemRtrv.setCanSendOnly();
		addTab("アイテム", itemRtrv);
		
		initAtOpen("onSelect");
	}
	
	public IEnumerator onSelect()
	{
		// 0 means no answer yet, 1 yes and 2 no; the popup callbacks set it and the loop below
		// polls it.
		int resp = 0;
		System.Action yes = delegate()
		{
			resp = 1;
		};
		System.Action no = delegate()
		{
			resp = 2;
		};
		
		CurrentUIData cui = CurrentUIData.Instance();
		SysaTra.APIRespPlayerObject presentTo = cui.LastSelectedFriend;
		
		// With no recipient nothing can be sent, so the list is just reloaded.
		if (presentTo == null) {
			reload();
			yield break;
		}
		
		SyretixPresentSendApiArgs.PresentItem present = new SyretixPresentSendApiArgs.PresentItem();
		
		SysaTra.APIRespEquipment eq = SelectedData as SysaTra.APIRespEquipment;
		SysaTra.APIRespItemListGetElement it = SelectedData as SysaTra.APIRespItemListGetElement;
		
		String msgh = String.Empty;
		
		if (eq != null) {
			msgh = eq.master.name + "を\n";
			SysaTra.SysaTraModule.initPresent(present, eq);
		} else if (it != null) {
			msgh = it.master.name + "を\n";
			SysaTra.SysaTraModule.initPresent(present, it);
		} else {
			reload();
			yield break;
		}
		msgh += presentTo.name + "へ\n";
		String msgt = "プレゼントしますか？";
		
		PopupBoard pop = Flow.openYesNoBoard("プレゼント", msgh+msgt, yes, no);
		while ( resp == 0 ) {
			yield return null;
		}
		
		if (resp == 2)
		{
			reload();
			yield break;

		}
		
		bool req_end = false;
		bool req_succ = false;
		bool req_fatal = false;
		
		SyretixPresentSendApiArgs a = new SyretixPresentSendApiArgs();
		// checked throws OverflowException for a negative ID instead of wrapping, where -1 would
		// otherwise become 4294967295.
		uint user_id = checked((uint) presentTo.id);
		a.user_id = user_id;
		a.present = present;
		
		System.Action<SyretixApiResponse> supplyMy = delegate(SyretixApiResponse respbody)
		{
			SysaTra.APIRespPresentSend rpresent = new SysaTra.APIRespPresentSend(respbody.result);
			int status = respbody.status;
			SyretixApiResponse.Status rstatus = (SyretixApiResponse.Status)status;
			if (status == (int)SyretixApiResponse.Status.OK)
			{
				//プレイヤー更新
				UserData ud = UserData.Instance();
				// Each update block is wrapped on its own, so a missing or malformed key skips
				// only that update and the request still counts as successful.
				try {
					JsonData playerUpdate = respbody.result["playerUpdate"];
					if (playerUpdate != null) {
						ud.updatePlayerUpdate(playerUpdate);
					}
				} catch (Exception) { //反映しなくてもよいので、ここで例外を投げない。
				}
				try {
					String name="presentSend";
					if (name!="profileGet"&&name!="battleStart"&&name!="battleEnter") { //profileGet, battleStart, battleEnterではupdatePlayerUpdateを別に行う。
						JsonData playerRespose =respbody.result["player"];
						if (playerRespose != null) {
							ud.updatePlayer(playerRespose);
						}
					}
				} catch (Exception) {
				}
				try {
					JsonData userUpdate = respbody.result["userUpdate"];
					if (userUpdate != null) {
						ud.updatePlayerUpdate(userUpdate);
					}
				} catch (Exception) { //反映しなくてもよいので、ここで例外を投げない。
				}
				
				try {
					req_succ = true;
				}
				catch (Exception ex)
				{
					String emess = ("reqnmhspapi ok_block: "+ex.ToString());
					NetLogger.AppLog(emess, "ScreenPresent", 170);
					Debug.LogError(emess);
				}
				SystemProgram.GetCommonPanelUI().endNowLoading();
			}
			else
			{
				SystemProgram.GetCommonPanelUI().endNowLoading();
				req_fatal = true;
				PopupBoard.CommunicationError(rstatus, "my_room");
			}
			req_end = true;
		};
		
		System.Action<OsaError> fatalError = delegate(OsaError errcode)
		{
			PopupBoard.CommunicationError(errcode, "my_room");
			req_end = true;
			req_fatal = true;
			SystemProgram.GetCommonPanelUI().endNowLoading();
		};
		
		// Every callback path ends this loading indicator before it sets req_end.
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.presentSend(a, supplyMy, fatalError);

		// Both the response and error callbacks set req_end, so the wait ends either way; a non-OK
		// status leaves req_succ false.
		while ( !req_end ) {
			yield return null;
		}
		
		if ( req_succ ) {
			msgt = "プレゼントしました";
			pop = Flow.openPopupBoard();
			pop.Title = "プレゼント完了";
			pop.Text = (msgh+msgt);
			pop.SetButton(0, "OK", CompilerGenerated.ObjectActionFromAction.Adapt(new System.Action(delegate () { gotoScreen(Flow.CurrentScreenName+"@"); })));
		} else {
			reload();
		}
	}
}
