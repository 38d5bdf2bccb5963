/*
 * Lists the open trades for one player, either those the player sent or those sent to them. The
 * first request calls tradeEnter under the loading mask. Its success callback refreshes the shared
 * UserData and stores the whole response, after which isDone is true and later requests reuse it.
 * getData filters the stored trades by sender or receiver and cuts out the page set by the last
 * request's top and num. Each row is drawn by UIItemUtil.setTradeData, with dispBasedOnFrom passed
 * through as its display flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class TradeRequestRetriever : EmptyRetriever
{
    /// <summary>
    /// Set once in the constructor. playerId is matched against from_id when fromMe is true and
    /// against to_id otherwise; dispBasedOnFrom is only passed on to setTradeData.
    /// </summary>
    private int			playerId;
    private bool			fromMe;
    private bool			dispBasedOnFrom;
    private SysaTra.APIRespTradeEnter		response			= null;
    private SysaTra.APIRespTradeData[]	trades			= null;
	bool					err				= false;
	/// <summary>
	/// Paging window from the last request call, read by getData.
	/// </summary>
	int						top;
	int						num;

    public TradeRequestRetriever(int _playerId, bool _fromMe, bool _dispBasedOnFrom)
    {
        this.playerId			= _playerId;
        this.fromMe			= _fromMe;
        this.dispBasedOnFrom	= _dispBasedOnFrom;
    }

    public override void preRequest()
    {
    }

    /// <summary>
    /// Only the first call reaches the server; later calls just update the paging window used by
    /// getData. The cached page is built on the first getData after each request call, so a
    /// later window change rebuilds it.
    /// </summary>
    public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num)
    {
        this.top = top;
        this.num = num;
        // Clearing the cache makes the next getData rebuild the page with the new top and num.
        this.trades = null;
        // If an earlier call failed, response is still null, so the next request tries the server
        // again.
        if (response == 	null){
			bool comp = false;
			bool errComp = false;
	    	// Sent with no fields set; the filtering by player happens locally in getData.
	    	SyretixTradeEnterApiArgs paramData = new SyretixTradeEnterApiArgs();
			System.Action<SyretixApiResponse> callback = delegate(SyretixApiResponse respbody){
				SyretixTradeEnterApiArgs param = paramData;
				SysaTra.APIRespTradeEnter respObj = new SysaTra.APIRespTradeEnter(respbody.result);
				int statusCode = respbody.status;
				SyretixApiResponse.Status status = (SyretixApiResponse.Status)statusCode;

				if(statusCode == (int)(SyretixApiResponse.Status.OK)){

					//data-update
					UserData userData = UserData.Instance();
	                try
	                {
	                    var updData = respbody.result["playerUpdate"];
	                    if (updData != null)
	                        userData.updatePlayerUpdate(updData);
	                }
	                catch (Exception)
	                {

	                }
	                try
	                {
	                    if ("tradeEnter" != "profileGet"
	                        && "tradeEnter" != "battleStart"
	                        && "tradeEnter" != "battleEnter")
	                    {
	                        var plrData = respbody.result["player"];
	                        if (plrData != null)
	                            userData.updatePlayer(plrData);
	                    }
	                }
	                catch (Exception)
	                {

	                }
	                try
	                {
	                    var updData = respbody.result["userUpdate"];
	                	if(updData != null){
							userData.updatePlayerUpdate(updData);
						}
	                }catch(Exception){
						
					}

					//get-response
	                try
	                {
                        // Storing the response here is what makes isDone true and stops later
                        // requests from calling the server.
                        response = respObj;
	                }
	                catch (Exception exp)
	                {
						string msg = "reqnmhspapi ok_block: " + exp;

						NetLogger.AppLog(msg, "TradeRetriever", 72);
            			Debug.LogError(msg);
	                }

					//removing mask
					SystemProgram.GetCommonPanelUI().endNowLoading();
				}else{
					//removing mask
					SystemProgram.GetCommonPanelUI().endNowLoading();
					errComp = true;
					PopupBoard.CommunicationError(status, "my_room");
					
				}
				comp = true;
			};

			System.Action<OsaError> failCallback = delegate(OsaError errcode){
				PopupBoard.CommunicationError(errcode, "my_room");
				comp = true;
				errComp = true;

				//removing mask
				SystemProgram.GetCommonPanelUI().endNowLoading();
			};

			//load-mask
			SystemProgram.GetCommonPanelUI().startNowLoading();

			SyretixApi.tradeEnter(paramData, callback, failCallback);
		}
    }

    public override bool isDone()
    {
		return response != null;
    }

    public override System.Object[] getData()
    {
		// Before a response arrives, this returns an empty array and leaves trades null, so the
		// page is built once data is there.
		if(response == null)return new SysaTra.APIRespTradeData[0];

		if(trades == null){
            List<SysaTra.APIRespTradeData> ls = new List<SysaTra.APIRespTradeData>();
			// The window checks the position among matches. Example: top=0, num=10 keeps the
			// first ten matching trades wherever they lie in the server array.
			int topA = top + num;
			int m = 0;

			for(int i = 0; i < response.trade.Length; i++){
				SysaTra.APIRespTradeData data = response.trade[i];
                // A trade counts only in the direction chosen by fromMe. A trade where the player
                // is on the other side is skipped and does not advance m.
                if (fromMe && playerId == data.from_id)
                {
					// Example: top=10, num=5 gives topA=15, keeping the 11th to 15th matching
					// trades; m keeps counting past topA although nothing more is added.
					if(top <= m && m < topA)
                        ls.Add(data);
					m++;
                }
                else if (!fromMe && playerId == data.to_id)
                {
					if(top <= m && m < topA)
                        ls.Add(data);
					m++;
                }
			}

			// The filtered array is cached until the next request call changes the window.
			trades = ls.ToArray();

		}
		// The cached array is copied into a new object array on each call.
		return this.trades.Cast<object>().ToArray();
    }

    public override string[] titles(int tabIndex)
    {
        return new string[]{"なし"};
    }

    public override string[] sortTypes(int tabIndex)
    {
        return new string[]{"なし"};
    }

    public override WindowChild.CType itemType(object data)
    {
        return WindowChild.CType.TRADE;
    }

    public override void setItem(WindowChild item, object data)
    {
        SysaTra.APIRespTradeData trade = data as SysaTra.APIRespTradeData;
        if (trade == null || item == null)
            return;
        UIItemUtil.setTradeData(item, trade, dispBasedOnFrom);
    }

    public override string noDataMessage()
    {
        return "トレード中の相手がいません";
    }
}
