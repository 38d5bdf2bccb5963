/*
 * Shows the player's trades in three tabs: incoming requests, the player's own pending requests
 * and history. The row button in either request tab hands that trade to ScreenTradeKakunin and
 * opens the look screen. The trade is marked as coming from another player or from the player.
 * History uses a no-button filter that accepts every row. acceptRoutine and cancelRoutine send
 * tradeAccept or tradeCancel for SelectedData behind a loading indicator and wait for a callback.
 * On success they show a popup whose OK either reloads this screen or returns to the previous one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ScreenTradeMyProfile : ScreenFriendBase
{
  [NonSerialized]
  public static SysaTra.APIRespTradeData TargetTrade = null;
  private UserData me;
  private SysaTra.APIRespPlayerObject you;

  public override void Open()
  {
    me = UserData.Instance();
    CurrentUIData cur = CurrentUIData.Instance();
    you = cur.LastSelectedFriend;

    // Gives the same button label for trades in either direction, and null for any object that is
    // not a trade.
    Func<System.Object, string> titlefunc = o => {
      SysaTra.APIRespTradeData td = o as SysaTra.APIRespTradeData;
      return td != null ? (td.FromMe ? "確認" : "確認") : null;
    };

    // Both request tabs use the same retriever type with the player's ID and differ only in the
    // two flags. Tab0 rows go to onSelectToMe and tab1 rows go to onSelectFromMe.
    var tab0 = addTab("リクエスト", new TradeRequestRetriever(me.mId, false, true));
    var tab1 = addTab("申請中", new TradeRequestRetriever(me.mId, true, false));
    setButton(tab0, ButtonType.NORMAL, string.Empty, "onSelectToMe", titlefunc);
    setButton(tab1, ButtonType.NORMAL, string.Empty, "onSelectFromMe", titlefunc);
    var tab2 = addTab("履歴", new TradeHistoryRetriever());
    tab2.noButtonFilter = o => true;

    initAtOpen();
  }

  IEnumerator onSelectFromMe()
  {
    var td = SelectedData as SysaTra.APIRespTradeData;
    if (td == null) goPrevious();
    ScreenTradeKakunin.SetFromMe(td);
    // Opens the confirmation screen, whose withdraw button asks before it cancels.
    gotoSpecifiedScreen("look");
    yield return null;
  }

  /// <summary>
  /// Marks the chosen trade as one sent by another player, then opens the confirmation screen.
  /// </summary>
  IEnumerator onSelectToMe()
  {
    var td = SelectedData as SysaTra.APIRespTradeData;
    if (td == null) goPrevious();
    ScreenTradeKakunin.SetFromOther(td);
    gotoSpecifiedScreen("look");
    yield return null;
  }

  IEnumerator acceptRoutine()
  {
    var td = SelectedData as SysaTra.APIRespTradeData;
    // The yield break is needed because goPrevious alone would let the request continue with no
    // trade.
    if (td == null) { goPrevious(); yield break; }
    bool onRespSuccess = false;
    bool onRespFail = false;
    bool completedrequest = false;
    // The whole trade is sent, converted by toApiArg, whereas cancelRoutine sends only the trade
    // ID.
    SyretixTradeDataApiParam argdata = td.toApiArg();
    SyretixTradeAcceptApiArgs arg = new SyretixTradeAcceptApiArgs() { trade = argdata };
    System.Action<SyretixApiResponse> onApiCompleted = new System.Action<SyretixApiResponse>((SyretixApiResponse respbody) => {
      SysaTra.APIRespTradeAccept resp = new SysaTra.APIRespTradeAccept(respbody.result);
      SyretixApiResponse.Status status = (SyretixApiResponse.Status)respbody.status;
      // Only status 0 sets onRespSuccess. The success popup opens after the wait loop, in the
      // coroutine rather than in this callback.
      if (respbody.status == 0) {
        UserData userdata = UserData.Instance();
        respbody.markPlayerUpdateOrPlayer("tradeAccept");
        {
          try
          {
            onRespSuccess = true;
          }
          catch(Exception e)
          {
            string msg = "reqnmhspapi ok_block: " + e.ToString();
            NetLogger.AppLog(msg, "ScreenTrade", 80);
            Debug.LogError(msg);
          }
        }
        SystemProgram.GetCommonPanelUI().endNowLoading ();
      }else{
        SystemProgram.GetCommonPanelUI().endNowLoading ();
        onRespFail = true;
        // ERR_ILLEGAL_ARGS gets its own popup saying the trade seems to contain an equipped item.
        // Every other status gets the shared communication error.
        if (status == SyretixApiResponse.Status.ERR_ILLEGAL_ARGS) {
          PopupBoard pop = Flow.openPopupBoard();
          pop.Title = "トレードエラー";
          pop.Text += "トレード内に装備中の\n";
          pop.Text += "ものがあるようです。";
          pop.SetButton(0, "OK", _=>{
            SystemProgram.GetCommonPanelUI().endNowLoading ();
          });
        }else{
          PopupBoard.CommunicationError(status, "my_room");
        }
      }
      completedrequest = true;
    });
    System.Action<OsaError> onApiFailed = new System.Action<OsaError>((OsaError errcode) => {
      PopupBoard.CommunicationError (errcode, "my_room");
      completedrequest = true;
      onRespFail = true;
      SystemProgram.GetCommonPanelUI().endNowLoading ();
    });
    SystemProgram.GetCommonPanelUI().startNowLoading();
    SyretixApi.tradeAccept (arg, onApiCompleted, onApiFailed);
    // Polls each frame until a callback sets completedrequest. Both callbacks end the loading
    // indicator themselves.
    while (!completedrequest) {
      yield return null;
    }
    if(onRespSuccess) {
      PopupBoard pop = Flow.openPopupBoard();
      pop.Title = "トレード承認！";
      pop.Text = UIItemUtil.getTradeTitle(td);
      pop.Text += "を承認しました。\n";
      pop.Text += "プレゼントを見てください。";
      // OK calls reload, refreshing this screen rather than leaving it.
      pop.SetButton(0, "OK", _=> {
        reload();
      });
    }
  }
  IEnumerator cancelRoutine()
  {
    var td = SelectedData as SysaTra.APIRespTradeData;
    if (td == null) { goPrevious(); yield break; }
    bool onRespSuccess = false;
    bool completedrequest = false;
    bool onRespFail = false;
    SyretixTradeCancelApiArgs arg = new SyretixTradeCancelApiArgs() { trade_id = td.id };
    System.Action<SyretixApiResponse> onApiCompleted = new System.Action<SyretixApiResponse>((SyretixApiResponse respbody) => {
      SysaTra.APIRespTradeCancel resp = new SysaTra.APIRespTradeCancel(respbody.result);
      SyretixApiResponse.Status status = (SyretixApiResponse.Status)respbody.status;
      if (respbody.status == 0) {
        UserData userdata = UserData.Instance();
        respbody.markPlayerUpdateOrPlayer("tradeCancel");
        {
          try
          {
            onRespSuccess = true;
          }
          catch(Exception e)
          {
            string msg = "reqnmhspapi ok_block: " + e.ToString();
            NetLogger.AppLog(msg, "ScreenTrade", 116);
            Debug.LogError(msg);
          }
        }
        SystemProgram.GetCommonPanelUI().endNowLoading ();
      }else{
        SystemProgram.GetCommonPanelUI().endNowLoading ();
        onRespFail = true;
        PopupBoard.CommunicationError(status, "my_room");
      }
      completedrequest = true;
    });
    System.Action<OsaError> onApiFailed = new System.Action<OsaError>((OsaError errcode) => {
      PopupBoard.CommunicationError (errcode, "my_room");
      completedrequest = true;
      onRespFail = true;
      SystemProgram.GetCommonPanelUI().endNowLoading ();
    });
    SystemProgram.GetCommonPanelUI().startNowLoading();
    SyretixApi.tradeCancel (arg, onApiCompleted, onApiFailed);
    while (!completedrequest) {
      yield return null;
    }
    if(onRespSuccess) {
      PopupBoard pop = Flow.openPopupBoard();
      pop.Title = "トレードの取り下げ";
      pop.Text = UIItemUtil.getTradeTitle(td);
      pop.Text += "\n";
      pop.Text += "を取り下げました。";
      // Unlike acceptance, OK here leaves for the previous screen instead of reloading.
      pop.SetButton(0, "OK", _=> {
        goPrevious();
      });
    }
  }
}
