/*
 * Builds a trade-request screen with two tabs: one for the items the local player offers and one
 * for the items wanted from the selected friend. Each tab is backed by a static item container
 * that outlives this screen instance. Open resets both containers unless KeepContainer was called
 * just before. It also wires tab callbacks that prompt for more items below a five-item count, and
 * registers delete handlers. When both containers hold items, the footer offers a request button
 * that runs createRequest. createRequest asks yes/no, sends the trade to the server, waits on
 * flags set by its callbacks, and shows the outcome.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

using Boo.Lang;

[System.Serializable]
public class ScreenTradeCreate : ScreenItemSelectBase {
	/// <summary>
	/// Static, so the selections survive while the item selector fills them and this screen is
	/// reopened.
	/// </summary>
	[System.NonSerialized]
	static protected TradeItemContainer	_container		= new TradeItemContainer();
	[System.NonSerialized]
	static protected TradeItemContainer	_yourContainer	= new TradeItemContainer();

	/// <summary>
	/// One-shot flag: Open consumes it and sets it back to false, so only the next Open keeps the
	/// containers.
	/// </summary>
	[System.NonSerialized]
	static bool _keepContainer = false;
	static public void	KeepContainer()	{ _keepContainer = true; }

	private UserData me;
	private SysaTra.APIRespPlayerObject you;

	public override void Open()
	{
		if ( _keepContainer )
			_keepContainer = false;
		else
		{
			_container.clear();
			_yourContainer.clear();
		}

		me = UserData.Instance();

		you
			= CurrentUIData.Instance().LastSelectedFriend;

		if ( you == null ) {
			string s = "ScreenTradeCreate: no friend".ToString();
			NetLogger.AppLog(s, "ScreenTrade", 173);
			Debug.LogError(s);
			this.goHome();
		}

		if ( me == null ) {
			string s = "ScreenTradeCreate: no you?".ToString();
			NetLogger.AppLog(s, "ScreenTrade", 176);
			Debug.LogError(s);
			this.goHome();
		}

		int		my_id		= me.mId;
		int		you_id		= you.id;

		// The counts are read once, at open time. For example, with 3 offered items the my tab
		// shows "3/5" and an add button, and this only changes when Open runs again.
		int		min_items	= 5;
		bool	is_have_enough_my_items		= ( _container.TotalNumWithoutGold >= min_items );
		bool	is_have_enough_your_items	= ( _yourContainer.TotalNumWithoutGold >= min_items );

		this.disableTabWindowFooter();

		Tab	my_tab =
			this.addTab("自分", _container, delegate{
				this.setFooter();

				if ( ! is_have_enough_my_items )
				{
					WindowRoot	root	= Flow.tabWindow().Window;
					WindowChild chd		= root.newChild(WindowChild.CType.BLANK2);

					chd.Subtitle	= ScreenTradeCreate._container.TotalNumWithoutGold
										+ "/" + min_items;
					chd.setBodyText("あなたのブツを追加してください");
					// The selector receives this same static container, so whatever it adds
					// appears in this tab afterwards.
					chd.setButton(0, "追加", null, delegate{
							ScreenTradeSelectItem.SetContainer(_container);
							this.gotoSpecifiedScreen("add");
					});
				}
			});

		Tab	your_tab =
			this.addTab("相手", _yourContainer, delegate{
				this.setFooter();

				if ( ! is_have_enough_your_items )
				{
					WindowRoot	root	= Flow.tabWindow().Window;
					WindowChild chd		= root.newChild(WindowChild.CType.BLANK2);

					chd.Subtitle	= ScreenTradeCreate._yourContainer.TotalNumWithoutGold
										+ "/" + min_items;
					chd.setBodyText(you.name + "さんのブツを追加してください");
					chd.setButton(0, "追加", delegate{
							// Unlike the my-tab prompt, the selector here is also given the
							// friend's id.
							ScreenTradeSelectItem.SetContainer(_yourContainer, you_id);
							this.gotoSpecifiedScreen("add");
					});
				}
			});

		my_tab.noPagination = true;
		your_tab.noPagination = true;

		this.setButton(my_tab, ButtonType.NORMAL, "削除", "onDeleteMyItem");
		this.setButton(your_tab, ButtonType.NORMAL, "削除", "onDeleteYourItem");

		this.initAtOpen();
	}

	/// <summary>
	/// The request button depends only on emptiness, not on min_items, so one item on each side
	/// already enables it.
	/// </summary>
	private void setFooter()
	{

		SelectItem	tabw	= this.Flow.tabWindow();

		if ( _container.IsEmpty || _yourContainer.IsEmpty )
			tabw.hideCompositionButton();
		else
		{
			tabw	= this.Flow.tabWindow();
			tabw.enableCompositionFooter("リクエストする", delegate()
			{
				gotoRoutine( "createRequest" );
			});
		}
	}

	/// <summary>
	/// Removes the entry currently selected in the tab, then reloads so the list matches the
	/// container. The single yield satisfies the coroutine signature.
	/// </summary>
	public IEnumerator onDeleteMyItem()
	{
		_container.remove(this.SelectedData);
		this.reload();
		yield return null;
	}

	public IEnumerator onDeleteYourItem()
	{
		TradeMoneyData	money_data	= this.SelectedData as TradeMoneyData;
		_yourContainer.remove(this.SelectedData);
		this.reload();
		yield return null;
	}

	public IEnumerator onSelect()
	{
		this.reload();
		yield return null;
	}

	/// <summary>
	/// Coroutine that polls closure variables set by callbacks. yes_no_state is 0 while pending, 1
	/// for yes and 2 for no. Choosing no just reloads the screen.
	/// </summary>
	public IEnumerator createRequest()
	{
		int		yes_no_state	= 0;

		Action
			yes	= delegate(){ yes_no_state = 1; },
			no	= delegate(){ yes_no_state = 2; };

		string	title = "トレード要求";
		string	text
			= ( you.name + "さんへ\n" ) + "トレード要求しますか？";

		PopupBoard	yesno
			= Flow.openYesNoBoard(title, text, yes, no);

		while ( yes_no_state == 0 )
			yield return null;

		if ( yes_no_state == 2 )
		{
			this.reload();
			yield break;
		}

		// The player is the sender: send_items come from the my-tab container and want_items from
		// the friend's container.
		SyretixTradeDataApiParam		trade_info	= new SyretixTradeDataApiParam();

		trade_info.from_id			= this.me.mId;
		trade_info.to_id			= this.you.id;
		trade_info.send_items		= _container.createTradeItemParamList();
		trade_info.want_items		= _yourContainer.createTradeItemParamList();

		// Written by the API callbacks. is_request_completed ends the wait loop below, and
		// is_request_success decides whether the confirmation popup appears.
		bool	is_request_completed	= false;
		bool	is_request_success		= false;
		bool	is_request_failed		= false;

		var api_arg	= new SyretixTradeRequestApiArgs {
			trade		= trade_info,
		};

		// On status 0, the playerUpdate, player and userUpdate sections are applied each in its
		// own try. A missing or malformed section therefore does not stop the others or the
		// success flag. Other statuses get a specific popup for three known errors and a generic
		// communication error otherwise.
		Action<SyretixApiResponse> okcb = delegate(SyretixApiResponse respbody) {
			SyretixTradeRequestApiArgs arg = api_arg;

			SysaTra.APIRespTradeRequest resp
				= new SysaTra.APIRespTradeRequest (respbody.result);

			int status = respbody.status;
			SyretixApiResponse.Status statenum = (SyretixApiResponse.Status)status;

			if (status == 0) {
				//成功時は、戻り値に関わらずplayer/playerUpdateで取れるデータを更新する。

				UserData plobj = UserData.Instance();

				try {
					JsonData jplupdate = respbody.result ["playerUpdate"];
					if (jplupdate != null)
						plobj.updatePlayerUpdate (jplupdate);		//ユーザ情報アップデート
				} catch (Exception) {
				}

				try {
					if ("tradeRequest" != "profileGet" &&
						"tradeRequest" != "battleStart" &&
						"tradeRequest" != "battleEnter") {
						JsonData jpl = respbody.result ["player"];
						if (jpl != null)
							plobj.updatePlayer (jpl);					//ユーザ情報アップデート
					}
				} catch (Exception) {
				}

				try {
					JsonData jplupdate = respbody.result ["userUpdate"];
					if (jplupdate != null)
						plobj.updatePlayerUpdate (jplupdate);		//ユーザ情報アップデート
				} catch (Exception) {
				}

				try {
					is_request_success = true;
				} catch (Exception e) {
					string s = ("reqnmhspapi ok_block: "+e.ToString()).ToString();
					NetLogger.AppLog(s, "ScreenTrade", 247);
					Debug.LogError(s);
				}


				SystemProgram.GetCommonPanelUI().endNowLoading();
			}
			else
			{
				SystemProgram.GetCommonPanelUI().endNowLoading();
				is_request_failed = true;

				if ( statenum == SyretixApiResponse.Status.ERR_ILLEGAL_ARGS )
				{
					PopupBoard pop
						= this.Flow.openPopupBoard();
					pop.Title = "トレードエラー";
					pop.Text = "トレード品を設定してください。";
					pop.SetButton(0, "OK", delegate {
						this.reload();
					});
				}
				else if ( statenum == SyretixApiResponse.Status.ERR_NO_ITEM )
				{
					PopupBoard pop
						= this.Flow.openPopupBoard();
					pop.Title = "トレードエラー";
					pop.Text = "あなた/相手が所持していない";
					pop.Text += "アイテムが含まれています。";
					pop.SetButton(0, "OK", delegate {
						this.reload();
					});
				}
				else if ( statenum == SyretixApiResponse.Status.ERR_NO_V_MONEY )
				{
					PopupBoard pop
						= this.Flow.openPopupBoard();
					pop.Title = "トレードエラー";
					pop.Text = "相手の所持金が不足しています";
					pop.SetButton(0, "OK", delegate {

						this.reload();
					});
				}
				else
					PopupBoard.CommunicationError(statenum, "my_room");

			}

			// Set on every path of this callback, so the polling loop always ends after a server
			// reply.
			is_request_completed = true;
		};

		// Handles failures reported without a server response body. It shows the error, marks
		// completion and clears the loading indicator.
		Action<OsaError> ngcb = delegate (OsaError errcode) {
			PopupBoard.CommunicationError(errcode, "my_room");

			is_request_completed = true;
			is_request_failed = true;

			SystemProgram.GetCommonPanelUI().endNowLoading();
		};

		// Started before the call; every path of both callbacks ends it.
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.tradeRequest(api_arg, okcb, ngcb);

		while ( ! is_request_completed )	yield return null;

		// On failure the callbacks have already shown their popup, so the coroutine simply stops
		// here.
		if ( ! is_request_success )	yield break;

		PopupBoard done_pop
			= this.Flow.openPopupBoard();
		done_pop.Title = "トレード要求しました";
		done_pop.Text = ( you.name + "さんへ\n" );
		done_pop.Text += "トレードを要求しました。";
		// Leaving the screen happens only after the player acknowledges the confirmation.
		done_pop.SetButton(0, "OK", delegate{
			gotoNextScreen();
		});
	}//createRequest
}
