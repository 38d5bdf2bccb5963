/*
 * Lets the player pick a special-art equipment item from a single tab and sends it to the server
 * as the new equipment set. Open registers the tab and passes initAtOpen the name of the onSelect
 * coroutine. onSelect fetches the equipment list, filters it, adds the current selection from
 * SelectedData and posts every remaining id with equipDo. Each request holds the coroutine one
 * frame at a time until its callback sets a flag, and the loading panel opened at the start is
 * closed on each of the three ways out.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

[Serializable]
public class ScreenEquipHissatsu : ScreenItemSelectBase
{
	public
	override void Open()
	{
		addTab("必殺", new EquipmentRetriever(EquipmentType.SUPER_ARTS));
		// onSelect is referred to by a string here, so renaming that coroutine means changing this
		// argument as well.
		initAtOpen("onSelect");
	}
	
	/// <summary>
	/// Runs as a coroutine: a list request, then an equip request built from that list plus the
	/// selection, with each request awaited before the next step.
	/// </summary>
	public
	IEnumerator onSelect()
	{
		CommonPanelUI cui = SystemProgram.GetCommonPanelUI();
		cui.startNowLoading();
		
		var eq_list = new List<SysaTra.APIRespEquipment>();
		bool cb_flag = false;
		bool eq_error = false;

		// These fixed query values shape the list whose ids are sent back below together with the
		// selection.
		SyretixEquipListApiArgs eq_args = new SyretixEquipListApiArgs {
			limit = 1,
			offset = 0,
			filter_of = 2,
			sort=0
		};
		// The success callback fills eq_list, which the coroutine reads only after cb_flag is set,
		// so the list is complete by then.
		SyretixApi.equipList (eq_args, (respbody) => {
			var err_request = eq_args;
			var err_response = new SysaTra.APIRespEquipList (respbody.result);
			int result_code = respbody.status;
			var eSyretixApiStatus = (SyretixApiResponse.Status)result_code;
			// Status 0 means success; each player-data section is read in its own try, so a
			// missing or malformed node skips only that one update.
			if ((int)eSyretixApiStatus == 0) {
				// Login API以外は常にプレイヤー情報が取れる(18文字のStateCodeで認証可能なは数時間)
				try {
					var plupdt_node = respbody.result ["playerUpdate"];
					if (plupdt_node != null)
						UserData.Instance ().updatePlayerUpdate (plupdt_node);
				} catch (Exception) {
				}
				try {
					if ("equipList" != "profileGet"
						&& "equipList" != "battleStart"
						&& "equipList" != "battleEnter") {
						var player_node = respbody.result ["player"];
						if (player_node != null)
							UserData.Instance ().updatePlayer (player_node);
					}
				} catch (Exception) {
				}
				try {
					var usrupdt_node = respbody.result ["userUpdate"];
					if (usrupdt_node != null)
						UserData.Instance ().updatePlayerUpdate (usrupdt_node);
				} catch (Exception) {
				}
				try {
					// If copying throws, eq_list keeps whatever was added before the error, and
					// the error is logged instead of leaving the callback.
					foreach (var eq in err_response.equipList) {
						eq_list.Add (eq);
					}
				} catch (Exception e) {
					var reason = "reqnmhspapi ok_block: " + e;
					NetLogger.AppLog (reason, "ScreenEquipHissatsu");
					Debug.LogError (reason);
				}
			} else {
				eq_error = true;
				PopupBoard.CommunicationError (eSyretixApiStatus, "my_room");
			}
			cb_flag = true;
		}, (errcode) => {       /* 送信系のエラー(Connection/Send/Timeout..) */
			PopupBoard.CommunicationError (errcode, "my_room");
			cb_flag = true;
			eq_error = true;
		});
		// Both the success and the transport-error callbacks set cb_flag, so this wait ends once
		// either one has run.
		while (!cb_flag) // ブロック
			yield return null;
		
		// An empty list, whether from a request error or a real empty reply, stops here, and
		// the loading panel is closed before leaving.
		if (eq_list.Count <= 0) {
			cui.endNowLoading();
			yield break;
		}
		
		//エサとして使わないように除去
		eq_list.RemoveAll (e => e.position == 9);

		// 一番最初の必殺だけ除去しない 装備状態がなくなる為
		var sarts = SelectedData as SysaTra.APIRespEquipment;
		// With no selection nothing is sent, and the loading panel started above is closed.
		if (sarts == null) {
			cui.endNowLoading();
			yield break;
		}
		// The selection is added after the position-9 filter, so it is sent even if it would have
		// been filtered; for example, a list [a at position 9, b] with selection c sends the ids
		// [b, c].
		eq_list.Add (sarts);
		
		bool do_flag = false;
		bool do_error = false;
		SyretixEquipDoApiArgs do_args = new SyretixEquipDoApiArgs {
			/* 上記で除去したeqを再登録 */
			equip_main_array = eq_list.ConvertAll (eq => eq.id).ToArray ()
		};
		SyretixApi.equipDo (do_args, (respbody) => {
			var err_request = do_args;
			var err_response = new SysaTra.APIRespEquipDo (respbody.result);
			int result_code = respbody.status;
			var eSyretixApiStatus = (SyretixApiResponse.Status)result_code;
			if ((int)eSyretixApiStatus == 0) {
				// Login API以外は常にプレイヤー情報が取れる(18文字のStateCodeで認証可能なは数時間)
				var userdata = UserData.Instance();
				try {
					var plupdt_node = respbody.result ["playerUpdate"];
					if (plupdt_node != null)
						userdata.updatePlayerUpdate (plupdt_node);
				} catch (Exception) {
				}
				try {
					if ("equipDo" != "profileGet"
					    && "equipDo" != "battleStart"
					    && "equipDo" != "battleEnter") {
						var player_node = respbody.result ["player"];
						if (player_node != null)
							userdata.updatePlayer (player_node);
					}
				} catch (Exception) {
				}
				try {
					var usrupdt_node = respbody.result ["userUpdate"];
					if (usrupdt_node != null)
						userdata.updatePlayerUpdate (usrupdt_node);
				} catch (Exception) {
				}
				try{
					// The next screen opens only after the player data from this response has been
					// applied.
					gotoNextScreen();
				} catch (Exception e) {
					var reason = "reqnmhspapi ok_block: " + e;
					NetLogger.AppLog (reason, "ScreenEquipHissatsu");
					Debug.LogError (reason);
				}
			} else {
				do_error = true;
				// A missing-TP status gets its own handler, and every other failure status shows
				// the generic communication popup.
				if(eSyretixApiStatus == SyretixApiResponse.Status.ERR_NO_TP)
					noTPErrorEquipDo();
				else
					PopupBoard.CommunicationError (eSyretixApiStatus, "my_room");
			}
			do_flag = true;
		}, (errcode) => {       /* 送信系のエラー(Connection/Send/Timeout..) */
			PopupBoard.CommunicationError (errcode, "my_room");
			do_flag = true;
			do_error = true;
		});
		while (!do_flag) // ブロック
			yield return null;
		
		// This is reached after both the success and the failure paths of equipDo, so the loading
		// panel closes either way.
		cui.endNowLoading();
	}
}
