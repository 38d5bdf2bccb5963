/*
 * Runs a friends screen with four tabs (friends, sent requests, unconfirmed requests, candidates),
 * each built from a retriever plus buttons whose routine names are bye, cancel, accept, deny,
 * invite or routineGots. Open builds the tabs and a footer that starts inviteMobaFriend, then
 * calls initAtOpen. The request routines read SelectedData as a player object, start the loading
 * indicator, and send one Syretix API call with a response callback and an error callback. They
 * then yield every frame until a callback sets is_done, and finish with a popup, reload or
 * gotoNextScreen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using LitJson;


[Serializable]
public class ScreenNakama : ScreenFriendBase
{
	/// <summary>
	/// Assigned in Open for the friends tab; onLoad reads the friend count from static members of
	/// FriendListRetriever, not from this instance.
	/// </summary>
	FriendListRetriever myFriendRetriever;
	
	public ScreenNakama(){}
		
	public override void Open()
	{
		// Assigned before any tab is added or initAtOpen runs.
		DATA_LIMIT_PER_PAGE = 5;

		// 各タブ追加
		myFriendRetriever = new FriendListRetriever();
		// Tabs appear in the order of these addTab calls, and each setButton binds a label and a
		// routine name to the tab just returned.
		var friendTab = addTab("仲間", myFriendRetriever);
		setButton(friendTab, ButtonType.NORMAL, "仲間やめる", "bye");
		// Every tab's routineGots button gets its person ID from getGotsRoutinePersonID.
		setButton(friendTab, ButtonType.BUTTON_2ND, "ゴッツ", "routineGots");

		var requestTab = addTab("仲間申請中", new FriendMyRequestRetriever());
		setButton(requestTab, ButtonType.NORMAL, "取り下げ", "cancel");
		setButton(requestTab, ButtonType.BUTTON_2ND, "ゴッツ", "routineGots");
		
		// This is the only tab with three buttons; accept and deny both send friendReceiveResult
		// and differ only in the accept flag.
		var notAcceptTab = addTab("未承認", new FriendUnconfirmedRetriever());
		setButton(notAcceptTab, ButtonType.NORMAL, "承認", "accept");
		setButton(notAcceptTab, ButtonType.BUTTON_2ND, "拒否", "deny");
		setButton(notAcceptTab, ButtonType.BUTTON_3RD, "ゴッツ", "routineGots");
	
		var candidateTab = addTab("仲間候補", new FriendCandidatesRetriever());
		setButton(candidateTab, ButtonType.NORMAL, "仲間に誘う", "invite");
		setButton(candidateTab, ButtonType.BUTTON_2ND, "ゴッツ", "routineGots");
		
		// 下部フレームを差し込む
		string moba_friend_text = MasterDBUtil.GetMasterTextJa(10);
		// The footer text comes from a master text entry, and its callback starts inviteMobaFriend
		// by name.
		Flow.tabWindow().enableCompositionFooter(moba_friend_text, () =>  { gotoRoutine("inviteMobaFriend");});
				
		// Called last, so every tab and the footer already exist when it runs.
		initAtOpen();
	}
	
	protected override void onLoad()
	{
		// Uses cached static values rather than a new request; with num 12 and limit 50 the title
		// reads "仲間12人/最大50人".
		int num = FriendListRetriever.CachedFriendNum;
		int limit = FriendListRetriever.CachedFriendLimit;
		Flow.tabWindow().enableNoPickerTitle(
				"仲間" + num + "人/最大" + limit + "人");
	}
	
	protected override int getGotsRoutinePersonID()
	{
		// The as-cast yields null when nothing is selected or the selection is another type, and 0
		// is returned in that case.
		SysaTra.APIRespPlayerObject person = SelectedData as SysaTra.APIRespPlayerObject;
		return person == null ? 0 : person.id;
	}
	
	// ---------------------------------------------------------
	public IEnumerator bye()
	{
		// With no valid selection the routine skips straight to reload.
		SysaTra.APIRespPlayerObject person = SelectedData as SysaTra.APIRespPlayerObject;
		if (person != null) {
			// 0 means the popup is still open, 1 means remove and 2 means back out; the loop below
			// polls once per frame until a button sets it.
			int yesno = 0;
			
			PopupBoard pop = Flow.openPopupBoard();
			pop.Title = "仲間から外す";
			pop.Text =  person.name+"を\n仲間から外しますか？";
			pop.SetButton(0, "外す", _ => { yesno = 1;});
			pop.SetButton(1, "やめる", _ => { yesno = 2;});
			while (yesno == 0) yield return null;
			
			// Only answer 1 sends the delete request; answer 2 falls through to reload.
			if (yesno == 1) {
				bool is_success = false;
				bool is_done = false;
				bool is_commerr = false;
				// The checked cast throws OverflowException for a negative id, such as -1, before
				// any request or loading indicator starts.
				SyretixFriendDeleteApiArgs args = new SyretixFriendDeleteApiArgs() { friend_id = checked((uint)person.id) };
				// On OK status, playerUpdate, player and userUpdate are merged into UserData, each
				// in its own try so a missing or bad key does not stop the others; exceptions
				// there are discarded.
				System.Action<SyretixApiResponse> response_block = delegate (SyretixApiResponse respbody) {
					SyretixFriendDeleteApiArgs api_args = (SyretixFriendDeleteApiArgs)args;
					SysaTra.APIRespFriendDelete api_resp = new SysaTra.APIRespFriendDelete(respbody.result);
					int status = respbody.status;
					SyretixApiResponse.Status enumStatus = (SyretixApiResponse.Status) status;
					// Any non-OK status ends loading, sets the error flag and shows a
					// communication error popup instead of touching UserData.
					if (status == (int) SyretixApiResponse.Status.OK) {
						UserData userData = UserData.Instance();
						try {
							JsonData playerUpdateJsonData = respbody.result["playerUpdate"];
							if (playerUpdateJsonData != null) { userData.updatePlayerUpdate(playerUpdateJsonData); }
						} catch (Exception ex) { }
						try {
							// 更新系 API の場合は、返ってきたタイミングで player がパーシャルレスポンスなので入れない
							if ("friendDelete"!="profileGet"
										&&"friendDelete"!="battleStart" && "friendDelete"!="battleEnter") {
								// With this request name the literal comparisons all hold, so a
								// player object in the result is applied whenever it is present.
								JsonData playerJsonData = respbody.result["player"];
								if (playerJsonData != null) { userData.updatePlayer(playerJsonData); }
							}
						} catch (Exception ex) { }
						try {
							JsonData userUpdateJsonData = respbody.result["userUpdate"];
							if (userUpdateJsonData != null) { userData.updatePlayerUpdate(userUpdateJsonData); }
						} catch (Exception ex) { }
							try {
								is_success = true;
							} catch (Exception ex2) {
								string errstr_marker = "reqnmhspapi ok_block: " + ex2.ToString();
								NetLogger.AppLog(errstr_marker, "ScreenNakama", 66);
								Debug.LogError(errstr_marker);
							}
							// Loading is ended in both status branches, so it always closes once a
							// reply arrives.
							SystemProgram.GetCommonPanelUI().endNowLoading();
						} else {
							SystemProgram.GetCommonPanelUI().endNowLoading();
							is_commerr = true;
							PopupBoard.CommunicationError(enumStatus, "my_room");
						}
						// Set last in the response callback so the waiting loop resumes only after
						// UserData and the popups are handled.
						is_done = true;
					};
					// Runs on a transport failure instead of response_block; it also sets is_done,
					// so the coroutine never waits forever on a failed call.
					System.Action<OsaError> error_block = delegate (OsaError errcode) {
						//ここに通信エラー時の処理
						PopupBoard.CommunicationError(errcode, "my_room");
						is_done = true;
						is_commerr = true;
						SystemProgram.GetCommonPanelUI().endNowLoading();
					};
					// Started just before the request; each callback path ends it.
					SystemProgram.GetCommonPanelUI().startNowLoading();
					SyretixApi.friendDelete(args, response_block, error_block);

				while (!is_done) yield return null;
			}
			// Reload runs whatever the popup answer or request outcome, because bye does not check
			// is_success.
			reload();
		} else reload();
	}

	// ---------------------------------------------------------
	public IEnumerator cancel()
	{
		// Unlike bye, a missing selection goes to gotoNextScreen rather than reload.
		SysaTra.APIRespPlayerObject person = SelectedData as SysaTra.APIRespPlayerObject;		
		if (person != null) {
			bool is_success = false;
			bool is_done = false;
			bool is_commerr = false;
			// Same checked cast as in bye: a negative id throws before the request is sent.
			SyretixFriendRequestDeleteApiArgs args = new SyretixFriendRequestDeleteApiArgs() { friend_id = checked((uint)person.id) };
			System.Action<SyretixApiResponse> response_block = delegate (SyretixApiResponse respbody) {
				SyretixFriendRequestDeleteApiArgs api_args = (SyretixFriendRequestDeleteApiArgs)args;
				SysaTra.APIRespFriendRequestDelete api_resp = new SysaTra.APIRespFriendRequestDelete(respbody.result);
				int status = respbody.status;
				SyretixApiResponse.Status enumStatus = (SyretixApiResponse.Status) status;
				if (status == (int) SyretixApiResponse.Status.OK) {
					UserData userData = UserData.Instance();
					try {
						JsonData playerUpdateJsonData = respbody.result["playerUpdate"];
						if (playerUpdateJsonData != null) { userData.updatePlayerUpdate(playerUpdateJsonData); }
					} catch (Exception ex) { }
					try {
						// 更新系 API の場合は、返ってきたタイミングで player がパーシャルレスポンスなので入れない
						if ("friendRequestDelete"!="profileGet"
									&&"friendRequestDelete"!="battleStart" && "friendRequestDelete"!="battleEnter") {
							JsonData playerJsonData = respbody.result["player"];
							if (playerJsonData != null) { userData.updatePlayer(playerJsonData); }
						}
					} catch (Exception ex) { }
					try {
						JsonData userUpdateJsonData = respbody.result["userUpdate"];
						if (userUpdateJsonData != null) { userData.updatePlayerUpdate(userUpdateJsonData); }
					} catch (Exception ex) { }
					try {
						is_success = true;
					} catch (Exception ex2) {
						string errstr_marker = "reqnmhspapi ok_block: " + ex2.ToString();
						NetLogger.AppLog(errstr_marker, "ScreenNakama", 88);
						Debug.LogError(errstr_marker);
					}
					SystemProgram.GetCommonPanelUI().endNowLoading();
				} else {
					SystemProgram.GetCommonPanelUI().endNowLoading();
					is_commerr = true;
					PopupBoard.CommunicationError(enumStatus, "my_room");
				}
				is_done = true;
			};
			System.Action<OsaError> error_block = delegate (OsaError errcode) {
				//ここに通信エラー時の処理
				PopupBoard.CommunicationError(errcode, "my_room");
				is_done = true;
				is_commerr = true;
				SystemProgram.GetCommonPanelUI().endNowLoading();
			};
			SystemProgram.GetCommonPanelUI().startNowLoading();
			// Same callback pattern as bye, with a friendRequestDelete request.
			SyretixApi.friendRequestDelete(args, response_block, error_block);
			
			while (!is_done) yield return null;
			
			// On success, reload is deferred until OK is pressed on the popup; on failure it runs
			// right away, after the error popup has been shown.
			if (is_success) {
				PopupBoard pop = Flow.openPopupBoard();
				pop.Title = "リクエスト取り下げ";
				pop.Text =  person.name+"への\n申請を取り下げました。";
				pop.SetButton(0, "OK", _ => { reload(); });
			} else reload();
		} else gotoNextScreen();
	}

	// ---------------------------------------------------------
	public IEnumerator accept()
	{
		SysaTra.APIRespPlayerObject person = SelectedData as SysaTra.APIRespPlayerObject;
		if (person != null) {
			bool is_success = false;
			bool is_done = false;
			bool is_commerr = false;
			// accept = true marks this as approval; deny sends the same request with false.
			SyretixFriendReceiveResultApiArgs args = new SyretixFriendReceiveResultApiArgs() { friend_id = checked((uint)person.id), accept = true };
			System.Action<SyretixApiResponse> response_block = delegate (SyretixApiResponse respbody) {
				SyretixFriendReceiveResultApiArgs api_args = (SyretixFriendReceiveResultApiArgs)args;
				SysaTra.APIRespFriendReceiveResult api_resp = new SysaTra.APIRespFriendReceiveResult(respbody.result);
				int status = respbody.status;
				SyretixApiResponse.Status enumStatus = (SyretixApiResponse.Status) status;
				if (status == (int) SyretixApiResponse.Status.OK) {
					UserData userData = UserData.Instance();
					try {
						JsonData playerUpdateJsonData = respbody.result["playerUpdate"];
						if (playerUpdateJsonData != null) { userData.updatePlayerUpdate(playerUpdateJsonData); }
					} catch (Exception ex) { }
					try {
						// 更新系 API の場合は、返ってきたタイミングで player がパーシャルレスポンスなので入れない
						if ("friendReceiveResult"!="profileGet"
									&&"friendReceiveResult"!="battleStart" && "friendReceiveResult"!="battleEnter") {
							JsonData playerJsonData = respbody.result["player"];
							if (playerJsonData != null) { userData.updatePlayer(playerJsonData); }
						}
					} catch (Exception ex) { }
					try {
						JsonData userUpdateJsonData = respbody.result["userUpdate"];
						if (userUpdateJsonData != null) { userData.updatePlayerUpdate(userUpdateJsonData); }
					} catch (Exception ex) { }
					try {
						is_success = true;
					} catch (Exception ex2) {
						string errstr_marker = "reqnmhspapi ok_block: " + ex2.ToString();
						NetLogger.AppLog(errstr_marker, "ScreenNakama", 115);
						Debug.LogError(errstr_marker);
					}
					SystemProgram.GetCommonPanelUI().endNowLoading();
				} else {
					SystemProgram.GetCommonPanelUI().endNowLoading();
					is_commerr = true;
					PopupBoard.CommunicationError(enumStatus, "my_room");
				}
				is_done = true;
			};
			System.Action<OsaError> error_block = delegate (OsaError errcode) {
				//ここに通信エラー時の処理
				PopupBoard.CommunicationError(errcode, "my_room");
				is_done = true;
				is_commerr = true;
				SystemProgram.GetCommonPanelUI().endNowLoading();
			};
			SystemProgram.GetCommonPanelUI().startNowLoading();
			// Waits on the same is_done flag, which either callback sets.
			SyretixApi.friendReceiveResult(args, response_block, error_block);
			
			while (!is_done) yield return null;
			
			// Success shows the result popup; any failure goes to gotoNextScreen instead of
			// reloading.
			if (is_success) {
				result("リクエスト承認",person.name+"と\n仲間になりました。");
			} else gotoNextScreen();
		} else gotoNextScreen();
	}

	// ---------------------------------------------------------
	public IEnumerator deny()
	{
		SysaTra.APIRespPlayerObject person = SelectedData as SysaTra.APIRespPlayerObject;
		if (person != null) {
			bool is_success = false;
			bool is_done = false;
			bool is_commerr = false;
			// Same request as accept, but accept = false rejects the pending request.
			SyretixFriendReceiveResultApiArgs args = new SyretixFriendReceiveResultApiArgs() { friend_id = checked((uint)person.id), accept = false };
			System.Action<SyretixApiResponse> response_block = delegate (SyretixApiResponse respbody) {
				SyretixFriendReceiveResultApiArgs api_args = (SyretixFriendReceiveResultApiArgs)args;
				SysaTra.APIRespFriendReceiveResult api_resp = new SysaTra.APIRespFriendReceiveResult(respbody.result);
				int status = respbody.status;
				SyretixApiResponse.Status enumStatus = (SyretixApiResponse.Status) status;
				if (status == (int) SyretixApiResponse.Status.OK) {
					UserData userData = UserData.Instance();
					try {
						JsonData playerUpdateJsonData = respbody.result["playerUpdate"];
						if (playerUpdateJsonData != null) { userData.updatePlayerUpdate(playerUpdateJsonData); }
					} catch (Exception ex) { }
					try {
						// 更新系 API の場合は、返ってきたタイミングで player がパーシャルレスポンスなので入れない
						if ("friendReceiveResult"!="profileGet"
									&&"friendReceiveResult"!="battleStart" && "friendReceiveResult"!="battleEnter") {
							JsonData playerJsonData = respbody.result["player"];
							if (playerJsonData != null) { userData.updatePlayer(playerJsonData); }
						}
					} catch (Exception ex) { }
					try {
						JsonData userUpdateJsonData = respbody.result["userUpdate"];
						if (userUpdateJsonData != null) { userData.updatePlayerUpdate(userUpdateJsonData); }
					} catch (Exception ex) { }
					try {
						is_success = true;
					} catch (Exception ex2) {
						string errstr_marker = "reqnmhspapi ok_block: " + ex2.ToString();
						NetLogger.AppLog(errstr_marker, "ScreenNakama", 137);
						Debug.LogError(errstr_marker);
					}
					SystemProgram.GetCommonPanelUI().endNowLoading();
				} else {
					SystemProgram.GetCommonPanelUI().endNowLoading();
					is_commerr = true;
					PopupBoard.CommunicationError(enumStatus, "my_room");
				}
				is_done = true;
			};
			System.Action<OsaError> error_block = delegate (OsaError errcode) {
				//ここに通信エラー時の処理
				PopupBoard.CommunicationError(errcode, "my_room");
				is_done = true;
				is_commerr = true;
				SystemProgram.GetCommonPanelUI().endNowLoading();
			};
			SystemProgram.GetCommonPanelUI().startNowLoading();
			SyretixApi.friendReceiveResult(args, response_block, error_block);
			
			while (!is_done) yield return null;
			
			// Success and failure mirror accept, with rejection text in the popup.
			if (is_success) {
				result("リクエスト拒否",person.name+"の\n申請を拒否しました。");
			} else gotoNextScreen();
		} else gotoNextScreen();
	}
	
	/// <summary>
	/// Shared by accept and deny; the list reloads only after the player presses OK.
	/// </summary>
	void result(string title, string text)
	{
		PopupBoard pop = Flow.openPopupBoard();
		pop.Title = title;
		pop.Text = text;
		pop.SetButton(0, "OK", _ => { reload(); });
	}
	
	/// <summary>
	/// The work runs in the requestAsBuddy coroutine started here, which receives the next screen
	/// name and the flag true; this method itself yields nothing.
	/// </summary>
	public IEnumerator invite()
	{
		SysaTra.APIRespPlayerObject person = SelectedData as SysaTra.APIRespPlayerObject;
		if (person != null) {
			// Read before the coroutine starts, so requestAsBuddy knows which screen to go to
			// next.
			string screenName = getNextScreenName();
			StartCoroutine(requestAsBuddy(person, screenName, true));
		} else gotoNextScreen();
		
		
		return null;
	}
	
	/**
	 * モバゲー友達の招待・フレンド登録.
	 */
	public IEnumerator inviteMobaFriend()
	{
		int SELECT_LIMIT = 0; // 0で無制限.
		OpenSocialUtil osu = OpenSocialUtil.getInstance();
		int uid = OpenSocialUtil.viewer_id;
		
		bool is_done = false;
		// A non-null list means invites were sent; each entry is mapped through ENTID.getIKey into
		// inviteList, and a null list just ends the wait.
		System.Action<List<string>> sent = delegate(List<string> inviteParams) {
			if (inviteParams != null) {
				SyretixInviteSetArgs set = null;
				if (inviteParams != null) {
					set = new SyretixInviteSetArgs();
					set.inviteList = (from string param in inviteParams select ENTID.getIKey(param)).ToArray();
					System.Action<SyretixApiResponse> set_response = resp => {};
					System.Action<OsaError> set_err = err => {};
					// inviteSet is fired with empty callbacks and is not awaited, so is_done is
					// set right after it is sent, whatever its result.
					SyretixApi.inviteSet(set, set_response, set_err);
				}
				is_done = true;
			} else {
				// 送信なし.
				is_done = true;
			}
		};
		
		// Closing the invite dialog without sending also ends the wait.
		System.Action dismiss = delegate() {
			is_done = true;
		};
		
		// The loop below ends when either sent or dismiss sets is_done.
		osu.invite(SELECT_LIMIT, sent, dismiss);
		while (!is_done) yield return null;
		
		// The list reloads after both outcomes, sent or dismissed.
		reload();
	}
}
