/*
 * Fetches a page of equipment evolution pairs from the server and feeds them to a list window.
 * request shows a loading indicator and calls the API with an offset and limit. On success it
 * applies player updates to UserData and stores the parsed response; on failure it shows a
 * communication error. isDone polls for that stored response, getData splits the flat equipment
 * array into two-element pairs, and setItem passes each pair to the item display.
 */
using System;
using System.Collections.Generic;
using Boo.Lang;
using LitJson;
using UnityEngine;

[Serializable()]
public class EvoCompositionRetriever : EmptyRetriever
{
	protected SysaTra.APIRespEvoEquipSetList response;

	public EvoCompositionRetriever()
	{
	}

	/// <summary>
	/// Only top and num are used, as the API offset and limit; top 20 with num 10 asks for ten
	/// entries starting at offset 20.
	/// </summary>
	public override void  request(int tabIndex , int titleIndex , int sortIndex , int top , int num)
	{
		bool done = false;
		bool error = false;
		// Clearing the response keeps isDone false until this request's success callback stores a
		// new one.
		response = null;
		SyretixEvoEquipSetListApiArgs callArgs = new SyretixEvoEquipSetListApiArgs();
		int num4 = callArgs.limit = num;
		int num5 = callArgs.offset = top;
        SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.evoEquipSetList(callArgs, delegate(SyretixApiResponse respbody)
		                         {
									SysaTra.APIRespEvoEquipSetList retVal = new SysaTra.APIRespEvoEquipSetList(respbody.result);
									int status = (int)respbody.status;
									SyretixApiResponse.Status statusEnum = (SyretixApiResponse.Status)status;
									if (status == 0) {
										UserData ud = UserData.Instance();

										// Each update block has its own try, so a missing or
										// malformed section neither stops the others nor prevents
										// storing the response.
										try {
											JsonData updateData = (JsonData)respbody.result["playerUpdate"];
											if(updateData != null) ud.updatePlayerUpdate(updateData);
										} catch (Exception ex) {
											/* do nothing */
										}

										try {
											// These comparisons are between constant strings and
											// all are false, so the player section is always
											// applied.
											if(!("evoEquipSetList" == "profileGet"
											   || "evoEquipSetList" == "battleStart"
											   || "evoEquipSetList" == "battleEnter")
											) {
												JsonData player = (JsonData)respbody.result["player"];
												if(player != null) ud.updatePlayer(player);
											}
										} catch (Exception ex) {
											/* do nothing */
										}

										try {
											JsonData user = (JsonData)respbody.result["userUpdate"];
											if(user != null) ud.updatePlayerUpdate(user);
										} catch (Exception ex) {
											/* do nothing */
										}

										try {
											response = retVal;
										} catch (Exception ex) {
											NetLogger.AppLog("reqnmhspapi ok_block: " + ex, "EvoCompositionRetriever", 11);
											Debug.LogError("reqnmhspapi ok_block: " + ex);
										}
                                        SystemProgram.GetCommonPanelUI().endNowLoading();
									} else {
										// The loading indicator is ended on the success,
										// status-error and transport-error paths alike.
										SystemProgram.GetCommonPanelUI().endNowLoading();
										error = true;
										PopupBoard.CommunicationError(statusEnum, "my_room");
									}

									done = true;
								}, delegate(OsaError errcode)
		{
			PopupBoard.CommunicationError(errcode, "my_room");
			done = true;
			error = true;
            SystemProgram.GetCommonPanelUI().endNowLoading();
		});
	}

	public override bool isDone()
	{
		// Completion is signalled only by a successful response being stored.
		return !(response == null);
	}

	public override object[] getData()
	{
		var equipSetList = response.equipSetList;
		return Boo.Lang.Builtins.array((System.Collections.IEnumerable)pairs(equipSetList));
	}

	private static IEnumerable<object> pairs(SysaTra.APIRespEquipment[] list)
	{
		// Integer division pairs consecutive entries, so seven entries give three pairs and the
		// seventh is left out.
		int count = list.Length / 2;
		for (int i = 0; i < count; i++) {
			yield return new SysaTra.APIRespEquipment[]{list[i * 2], list[i * 2 + 1]};
		}
	}

	public override string[] titles(int tabIndex)
	{
		return new String[]{"なし"};
	}

	public override string[] sortTypes(int tabIndex)
	{
		return new String[]{"なし"};
	}

	public override WindowChild.CType itemType(object data)
	{
		return WindowChild.CType.ITEM;
	}

	public override void setItem(WindowChild c , object data)
	{
		SysaTra.APIRespEquipment[] equipments = data as SysaTra.APIRespEquipment[];
		// Data that is not an equipment array is skipped without touching the child.
		if (equipments == null) return;
		UIItemUtil.setEvoPair(c, equipments);
	}

	public override string noDataMessage()
	{
		return "進化合成できる装備品はありません";
	}
}
