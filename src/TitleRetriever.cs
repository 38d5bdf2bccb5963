/*
 * Lists the current user's titles. request clears the previous response and sends titleListGet for
 * the user's own id. The success callback applies any player updates and stores the parsed
 * response, which makes isDone true. getData reads titles from that response, so it must only be
 * called once isDone returns true. A failure shows a communication error popup and leaves isDone
 * false.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

[System.Serializable]
public class TitleRetriever : EmptyRetriever {
	#region private member
	/// <summary>
	/// Null before the first request, while a request is in flight and after a failed one. Non-null
	/// means a successful reply is ready.
	/// </summary>
	private SysaTra.APIRespTitleListGet response;
	#endregion
	#region initialization
	public TitleRetriever () {
		
	}
	#endregion
	
	#region implements
	public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num){
		// Cleared first so isDone reports false while the new request is in flight.
		this.response = null;
		
		UserData ud = UserData.Instance();
		bool reqTitleListGetEnded = false;
		bool reqTitleListGeterror = false;
		
		//// 送信するデータ ////
		SyretixTitleListGetApiArgs reqbody = new SyretixTitleListGetApiArgs(){
			user_id      = ud.mId,
		};
		
		//// リクエスト成功時のコールバック ////
		System.Action<SyretixApiResponse> okcb = delegate(SyretixApiResponse respbody) {
			SysaTra.APIRespTitleListGet args = new SysaTra.APIRespTitleListGet(respbody.result);
			SyretixApiResponse.Status errcode = (SyretixApiResponse.Status)respbody.status;
			if (errcode == SyretixApiResponse.Status.OK) {
				//// 正常ケースの応答処理 ////
				ud = UserData.Instance();
				// Each part of the response is applied inside its own try, so a missing key or
				// failed update does not stop the others or the storing of the result.
				try { // playerUpdate
					JsonData playerUpdate = respbody.result["playerUpdate"];
					if(playerUpdate!=null) ud.updatePlayerUpdate(playerUpdate);
				} catch {
				}
				try{ // player
					// This condition holds for titleListGet, so the player field is applied
					// whenever it is present.
					if("titleListGet"!="profileGet" && "titleListGet"!="battleStart" && "titleListGet"!="battleEnter"){
						JsonData player = respbody.result["player"];
						if(player!=null) ud.updatePlayer(player);
					}
				} catch{
				}
				try{ // playerUpdate
					JsonData playerUpdate = respbody.result["userUpdate"];
					if(playerUpdate!=null) ud.updatePlayerUpdate(playerUpdate);
				} catch{
				}
				try{
					// Storing the response is what makes isDone true and getData usable.
					this.response = args;
				}catch(System.Exception err){
					string msg = "reqnmhspapi ok_block: "+err.ToString();
					NetLogger.AppLog(msg, "TitleRetriever", 10);
					Debug.LogError(msg);
				}
				SystemProgram.GetCommonPanelUI().endNowLoading();
			}else {
				//// エラー処理 ////
				SystemProgram.GetCommonPanelUI().endNowLoading();
				reqTitleListGeterror = true;
				// A non-OK status shows the communication error popup for "my_room" and leaves
				// response null.
				PopupBoard.CommunicationError(errcode, "my_room");
			}
			reqTitleListGetEnded = true;
		};
		
		//// リクエスト失敗の時のコールバック ////
		System.Action<OsaError> errcb = delegate(OsaError errcode) {
			PopupBoard.CommunicationError(errcode, "my_room");
			reqTitleListGetEnded = true;
			reqTitleListGeterror = true;
			SystemProgram.GetCommonPanelUI().endNowLoading();
		};
		
		////////////////////////////////
		//// リクエスト ////
		SystemProgram.GetCommonPanelUI().startNowLoading();
		// Returns at once; the result arrives later through okcb or errcb.
		SyretixApi.titleListGet(reqbody, okcb.Invoke, errcb.Invoke);
	}
	
	//--------------------------------------------------------------------------------
	public override bool isDone(){
		return this.response!=null;
	}
	
	//--------------------------------------------------------------------------------
	public override object[] getData(){
		List<object> result = new List<object>();
		foreach(SysaTra.APIRespTitleData td in this.response.titles){
			result.Add(td as object);
		}
		return result.ToArray();
	}
	
	//--------------------------------------------------------------------------------
	public override string[] titles(int tabIndex){
		return new string[]{"指定無し"};
	}
	
	//--------------------------------------------------------------------------------
	public override string[] sortTypes (int tabIndex)
	{
		return new string[]{"指定無し"};
	}
	
	//--------------------------------------------------------------------------------
	public override WindowChild.CType itemType(object data){
		// Every row uses the BLANK2 type, whatever its data.
		return WindowChild.CType.BLANK2;
	}
	
	//--------------------------------------------------------------------------------
	public override void setItem(WindowChild item, object data){
		SysaTra.APIRespTitleData td = data as SysaTra.APIRespTitleData;
		if(td==null) return;
		UIItemUtil.setTitle(item, td);
	}
	
	//--------------------------------------------------------------------------------
	public override string noDataMessage (){
		return "称号を持っていません";
	}
	#endregion
}
