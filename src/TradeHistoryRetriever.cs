/*
 * Loads the player's trade log from the server one page at a time for a list window. request shows
 * the loading mask and calls tradeLogGet with top and num as offset and limit. On success, the
 * callback refreshes the shared UserData and stores the parsed log, which makes isDone true. On an
 * error status or a transport failure, a communication error popup is shown and nothing is stored,
 * so isDone stays false. getData then exposes each log entry as a row of type TRADE.
 */
using System;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class TradeHistoryRetriever : EmptyRetriever
{
    private SysaTra.APIRespTradeLogGet response = null;
	bool err = false;

    public TradeHistoryRetriever()
    {
    }

    public override void preRequest()
    {
    }

    public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num)
    {
        // Cleared first so isDone reports false until this request's callback stores its result;
        // without it, the previous page would count as done.
        this.response = null;
		bool comp = false;
		bool errComp = false;
    	var paramData = new SyretixTradeLogGetApiArgs(){
			offset = top,
			limit = num,
		};
		System.Action<SyretixApiResponse> callback = delegate(SyretixApiResponse respbody){
			SyretixTradeLogGetApiArgs param = paramData;
			SysaTra.APIRespTradeLogGet respObj = new SysaTra.APIRespTradeLogGet(respbody.result);
			int statusCode = respbody.status;
			SyretixApiResponse.Status status = (SyretixApiResponse.Status)statusCode;

			// Only the OK status takes the update path; every other status goes to the error
			// branch, which leaves response null.
			if(statusCode == (int)(SyretixApiResponse.Status.OK)){

				//data-update
				UserData userData = UserData.Instance();
                // Each update block has its own try, so a missing or malformed key in one part of
                // the result does not skip the other updates or the storing of the response.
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
                    // All three comparisons are between different constant strings, so this block
                    // always runs for this call.
                    if ("tradeLogGet" != "profileGet"
                        && "tradeLogGet" != "battleStart"
                        && "tradeLogGet" != "battleEnter")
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

				//data-update
                try
                {
                    // Stored after the UserData updates, so when isDone turns true the shared user
                    // data already reflects this response.
                    this.response = respObj;
                }
                catch (Exception exp)
                {
					string msg = "reqnmhspapi ok_block: " + exp;

					NetLogger.AppLog(msg, "TradeRetriever", 326);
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

		SyretixApi.tradeLogGet(paramData, callback, failCallback);
    }

    public override bool isDone()
    {
		return response != null;
    }

    public override System.Object[] getData()
    {
        // Reads response.tradelog directly, so it depends on isDone having returned true; each
        // entry is passed on as object for the window.
        return (from trade in response.tradelog select ((object)trade)).ToArray();
    }

    public override string[] titles(int tabIndex)
    {
        return new string[] { "なし" };
    }

    public override string[] sortTypes(int tabIndex)
    {
        return new string[] { "なし" };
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
        // The display flag is fixed to true here, while TradeRequestRetriever passes the one given
        // to its constructor.
        UIItemUtil.setTradeData(item, trade, true);
    }

    /// <summary>
    /// 表示するデータが0個だった時に表示するメッセージ
    /// </summary>
    /// <returns></returns>
    public override string noDataMessage()
    {
        return "最近トレードしていません";
    }
}
