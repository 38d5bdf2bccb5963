/*
 * Shows a pending trade on two tabs, one for the items the current user gives and one for the
 * items they get, and lets the user withdraw, reject or accept it. One of the static setters must
 * store the trade before Open runs, because Open and both handlers read that shared static state.
 * The footer button names the coroutine to run: onReject or onAccept. Each handler asks for
 * confirmation, calls the server, merges any player data in the reply into UserData, and on
 * success shows a result popup whose OK returns to the previous screen.
 */
using System.Collections;
using System;
using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// トレード確認
/// </summary>
[Serializable]
public class ScreenTradeKakunin : ScreenItemSelectBase
{
    // コンストラクタ的な（setCurrentTradeが先に呼ばれている前提）
    [NonSerialized] static SysaTra.APIRespTradeData _currData;
    /// <summary>
    /// Static, so they are shared by every instance and survive from the setter call until Open and
    /// the button handlers read them; _fromMe chooses between the withdraw-only footer and the
    /// reject/accept footer.
    /// </summary>
    [NonSerialized] static bool _fromMe;
    
    /// <summary>
    /// Stores the trade but does not touch _fromMe, so the flag keeps whatever value an earlier
    /// SetFromMe or SetFromOther call left.
    /// </summary>
    public static void SetCurrentTrade(SysaTra.APIRespTradeData t){ if (t == null) throw new Boo.Lang.Runtime.AssertionFailedException("t != null"); _currData = t; }
    /// <summary>
    /// Marks the trade as one the current user sent, so Open shows only the withdraw button.
    /// </summary>
    public static void SetFromMe(SysaTra.APIRespTradeData t){ if (t == null) throw new Boo.Lang.Runtime.AssertionFailedException("t != null"); _currData = t; _fromMe = true; }
    /// <summary>
    /// Marks the trade as one another user sent, so Open shows both reject and accept; like the
    /// other setters it throws on a null trade.
    /// </summary>
    public static void SetFromOther(SysaTra.APIRespTradeData t) {
        if (t == null) throw new Boo.Lang.Runtime.AssertionFailedException("t != null");

        _currData = t; _fromMe = false;
    }

    // オーバーライド
    public override void Open()
    {
        // 常にtrue
        NoButtonFilter = _=>true;

        // リクエスト送信のIDと自分のIDが一緒なら自分のほうが'from'
        UserData userData = UserData.Instance();
        // Open reads _currData.from_id here, so calling it before any setter fails on the null
        // static field.
        SysaTra.APIRespTradeItem[] offerItems, wishItems;

        // The two lists are swapped by direction: if the user with id 5 sent the trade (from_id
        // 5), send_items are what they offer; if user 5 received it, want_items are what they give
        // and send_items are what they get.
        if(_currData.from_id==userData.mId)
            { offerItems = _currData.send_items; wishItems = _currData.want_items; }
        else
            { wishItems = _currData.send_items; offerItems = _currData.want_items; }

        // タブ生成
        TradeItemContainer ICnt1=new TradeItemContainer();   // 自分持ってる側
        // The first tab always holds what the current user gives up, whichever side started the
        // trade.
        ICnt1.readTradeData(offerItems);

        TradeItemContainer ICnt2=new TradeItemContainer();   // 相手持ってる側
        ICnt2.readTradeData(wishItems);

        this.addTab("自分", ICnt1);
        this.addTab("相手", ICnt2);

        // The button labels depend only on _fromMe, while the item lists depend on from_id, so
        // both must describe the same trade for the screen to agree with itself.
        if(_fromMe)
            // 自分からのトレードの場合は、「取り下げる」のみ
            this.setFooterButtons("取り下げ", "onReject", null, null);
        else
            // 他人からのトレードの場合は、「拒否する」「受ける」
            this.setFooterButtons("拒否する", "onReject", "受ける", "onAccept");

        // インベントリー読み込み
        this.initAtOpen();
    }

    /// <summary>
    /// Serves as both withdraw and reject: both send the same cancel request by trade id, and only
    /// the dialog and result texts differ.
    /// </summary>
    public IEnumerator onReject(){

        // 0 means the dialog is still unanswered, 1 means yes and 2 means no; the loop below polls
        // this value once per frame.
        int opt_selection=0;

        Action yes= ()=>opt_selection=1;
        Action no= ()=>opt_selection=2;

        string msg = UIItemUtil.getTradeTitle(_currData);
        string title;
        if(_fromMe){
            title="トレードの取り下げ";
            msg += "\n";
            msg += "を取り下げますか？";
        }else{
            title="トレードの拒否";
            msg += "\n";
            msg += "を拒否しますか？";
        }

        // The yes and no lambdas write into the local opt_selection, which frees the coroutine
        // from the wait loop.
        PopupBoard yesno = Flow.openYesNoBoard(title, msg, yes, no);
        while(opt_selection==0)yield return null;

        // NO選択
        if(opt_selection==2){
            // 更新、再読み込み必要
            reload();
            yield break;
        }

        // YES選択
        bool success=false;
        bool apiRequestFinished=false;
        bool isError=false;

        var param = new SyretixTradeCancelApiArgs();
        param.trade_id = _currData.id;
        Action<SyretixApiResponse> resp = (respbody) =>
        {
            SyretixTradeCancelApiArgs args = param;
            SysaTra.APIRespTradeCancel resultdata = new SysaTra.APIRespTradeCancel(respbody.result);

            int status = respbody.status;
            var apistatus=(SyretixApiResponse.Status)status;
            // A status of 0 is success; any other value is cast to SyretixApiResponse.Status for
            // the error popup.
            if(status==0) {
                try{
                    UserData userData = UserData.Instance();

                    // Each reply section is read in its own try block, so a missing or malformed
                    // section is skipped without blocking the others or success.
                    try {
                        JsonData pup_jd = respbody.result["playerUpdate"];
                        if( pup_jd != null ) {
                            userData.updatePlayerUpdate(pup_jd);
                        }
                    } catch (Exception) {}

                    try{
                        JsonData mypl_jd = respbody.result["player"];
                        if( mypl_jd != null ) {
                            userData.updatePlayer(mypl_jd);
                        }
                    } catch (Exception) {}

                    try {
                        JsonData upup_jd = respbody.result["userUpdate"];
                        if( upup_jd != null ) {
                            userData.updatePlayerUpdate(upup_jd);
                        }
                    } catch (Exception) {}

                    // Reached only if nothing escaped the inner blocks; if success stays false,
                    // the coroutine stops after the wait and shows no result popup.
                    success=true;
                }catch(Exception ex){
                    string msgE = "reqnmhspapi ok_block: "+ex.ToString();
                    NetLogger.AppLog(msgE, "ScreenTrade");
                    Debug.LogError(msgE);
                }
                // The loading indicator opened before the request is closed on every path:
                // success, server error and transport error.
                SystemProgram.GetCommonPanelUI().endNowLoading();
            }else{
                SystemProgram.GetCommonPanelUI().endNowLoading();
                // 処理失敗
                isError=true;
                // 失敗表示
                PopupBoard.CommunicationError(apistatus, "my_room");
            }

            // Set last, so the waiting coroutine resumes only after success and the UserData
            // updates are final.
            apiRequestFinished=true;
        };
        // Transport failures never set success, so the coroutine ends after showing the
        // communication error.
        Action<OsaError> error = (errcode) =>
        {
            PopupBoard.CommunicationError(errcode, "my_room");
            apiRequestFinished=true;
            isError=true;
            SystemProgram.GetCommonPanelUI().endNowLoading();
        };
        SystemProgram.GetCommonPanelUI().startNowLoading();
        SyretixApi.tradeCancel(param, resp, error);
        while(apiRequestFinished==false)yield return null;
        // Shows the result popup only when a status 0 reply was handled.
        if(success==false)yield break;

        // 取り下げ成功メッセージ
        var pop = Flow.openPopupBoard();
        msg = UIItemUtil.getTradeTitle(_currData);
        if(_fromMe){
            pop.Title = "トレード取り下げ";
            msg += "\n";
            msg += "を取り下げました。";
        }else{
            pop.Title = "トレード拒否";
            msg += "\n";
            msg += "を拒否しました。";
        }
        pop.Text = msg;
        pop.SetButton(0, "OK", _=>{
            this.goPrevious();
        });
    }

    /// <summary>
    /// Sends the full trade, not just its id; the reply handling matches onReject apart from one
    /// extra error case.
    /// </summary>
    public IEnumerator onAccept(){

        int opt_selection=0;

        Action yes=()=>opt_selection=1;
        Action no=()=>opt_selection=2;
        string title="トレード受諾";
        string msg = UIItemUtil.getTradeTitle(_currData);
        msg += "\n";
        msg += "を受けますか？";
        PopupBoard yesno = Flow.openYesNoBoard(title, msg, yes, no);
        while(opt_selection==0)yield return null;
        // NO選択
        if(opt_selection==2){
            // 更新、再読み込み必要
            reload();
            yield break;
        }

        // YES選択
        bool success=false;
        // The trade is converted to request arguments once, after the user confirms.
        SyretixTradeDataApiParam argdata = _currData.toApiArg();

        // APIコール
        bool apiRequestFinished=false;
        bool isError=false;
        var param = new SyretixTradeAcceptApiArgs();
        param.trade = argdata;
        Action<SyretixApiResponse> resp = (respbody) =>
        {
            SyretixTradeAcceptApiArgs args = param;
            SysaTra.APIRespTradeAccept resultdata = new SysaTra.APIRespTradeAccept(respbody.result);

            int status = respbody.status;
            var apistatus=(SyretixApiResponse.Status)status;
            if(status==0)
            {
                try{
                    UserData userData = UserData.Instance();

                    try {
                        JsonData pup_jd = respbody.result["playerUpdate"];
                        if( pup_jd != null ) {
                            userData.updatePlayerUpdate(pup_jd);
                        }
                    } catch (Exception) {}

                    try{
                        JsonData mypl_jd = respbody.result["player"];
                        if( mypl_jd != null ) {
                            userData.updatePlayer(mypl_jd);
                        }
                    } catch (Exception) {}

                    try {
                        JsonData upup_jd = respbody.result["userUpdate"];
                        if( upup_jd != null ) {
                            userData.updatePlayerUpdate(upup_jd);
                        }
                    } catch (Exception) {}

                    success=true;
                }catch(Exception ex){
                    string msgE = "reqnmhspapi ok_block: "+ex.ToString();
                    NetLogger.AppLog(msgE, "ScreenTrade");
                    Debug.LogError(msgE);
                }
                SystemProgram.GetCommonPanelUI().endNowLoading();
            }else{
                SystemProgram.GetCommonPanelUI().endNowLoading();
                // 処理失敗
                isError=true;
                bool displayDone=false;
                // An illegal-arguments status is shown as a trade error saying some item in the
                // trade seems to be equipped, instead of the generic server error.
                if(apistatus==SyretixApiResponse.Status.ERR_ILLEGAL_ARGS){
                    var pop = Flow.openPopupBoard();
                    pop.Title = "トレードエラー";
                    pop.Text+="トレード内に装備中の\n";
                    pop.Text+="ものがあるようです。";
                    // Pressing OK on the trade error reloads the screen.
                    pop.SetButton(0, "OK", _ => {
                        success=true;
                        reload();
                    });
                    displayDone=true;
                }
                // Every other non-zero status gets the standard communication error tied to
                // "my_room".
                if(!displayDone){
                    // その他のエラーは、サーバーエラー表示
                    PopupBoard.CommunicationError(apistatus, "my_room");
                }
            }

            apiRequestFinished=true;
        };
        Action<OsaError> error = (errcode) =>
        {
            PopupBoard.CommunicationError(errcode, "my_room");
            apiRequestFinished=true;
            isError=true;
            SystemProgram.GetCommonPanelUI().endNowLoading();
        };
        SystemProgram.GetCommonPanelUI().startNowLoading();
        SyretixApi.tradeAccept(param, resp, error);
        while(apiRequestFinished==false)yield return null;
        // On success a popup says the trade was accepted and tells the user to look at their
        // presents; OK returns to the previous screen.
        if(success==false)yield break;

        // トレード承認成功メッセージ
        var pop2 = Flow.openPopupBoard();
        pop2.Title = "トレード承認！";
        pop2.Text=UIItemUtil.getTradeTitle(_currData);
        pop2.Text+="\n";
        pop2.Text+="を受けました。\n";
        pop2.Text+="プレゼントを見てください。";
        pop2.SetButton(0, "OK", _=>{
            this.goPrevious();
        });
    }
}
