/*
 * Shows another player's room. Open starts a coroutine that requests the profile of the friend id
 * last selected in CurrentUIData and waits for a callback to mark the request done. It then loads
 * the FriendroomInfo panel and fills in rank, weekly ranking and buttons. IsReady stays false
 * until that setup finishes, and stays false for good if the request fails, because the coroutine
 * then exits early. The player object is kept in _you for the versus button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

[System.Serializable]
public class ScreenYourRoom	: ScreenBinder {
	//--------------------------------------------------------------------------------
	private bool _ready;
	
	SysaTra.APIRespPlayerObject _you;
	
	//--------------------------------------------------------------------------------
	public override void Open() {
		StartCoroutine(main());
	}

	//--------------------------------------------------------------------------------
	public override void Close() {
	}

	//--------------------------------------------------------------------------------
	IEnumerator main() {
		int uid = CurrentUIData.Instance().LastSelectedFriendID;
		SysaTra.APIRespProfileGet resultAsObject = null;
		// These locals are captured by the callbacks below. The coroutine polls reqprofileGetEnded
		// once per frame.
		bool reqprofileGetEnded = false;
		bool reqprofileGeterror = false;

		//// 送信するデータ ////
		SyretixProfileGetApiArgs reqbody = new SyretixProfileGetApiArgs(){
			player_id = uid,
		};

		//// リクエスト成功時のコールバック ////
		System.Action<SyretixApiResponse> okcb = delegate(SyretixApiResponse respbody) {
			SysaTra.APIRespProfileGet args = new SysaTra.APIRespProfileGet(respbody.result);
			SyretixApiResponse.Status errcode = (SyretixApiResponse.Status)respbody.status;
			if (errcode == SyretixApiResponse.Status.OK) {
			//// 正常ケースの応答処理 ////
				UserData ud = UserData.Instance();
				// Each update is wrapped on its own, so a missing or malformed part of the
				// response is skipped without stopping the rest.
				try { // playerUpdate
					JsonData playerUpdate = respbody.result["playerUpdate"];
					if(playerUpdate!=null) ud.updatePlayerUpdate(playerUpdate);
				} catch {
				}
				try{ // player
					if("profileGet"!="profileGet" &&
					   "profileGet"!="battleStart" &&
					   "profileGet"!="battleEnter"){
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
					resultAsObject = args;
				}catch(System.Exception err){
					string msg = "reqnmhspapi ok_block: "+err.ToString();
					NetLogger.AppLog(msg, "ScreenYourRoom", 18);
					Debug.LogError(msg);
				}
				SystemProgram.GetCommonPanelUI().endNowLoading();
			}else {
			//// エラー処理 ////
				SystemProgram.GetCommonPanelUI().endNowLoading();
				// On a non-OK status resultAsObject stays null, which makes the coroutine stop
				// once the wait ends.
				reqprofileGeterror = true;
				string msg = "profileGet error: "+errcode;
				NetLogger.AppLog(msg, "ScreenYourRoom", 29);
				Debug.LogError(msg);
			}
			// Set in both branches, so the wait loop ends whenever the server answers.
			reqprofileGetEnded = true;
		};

		//// リクエスト失敗の時のコールバック ////
		System.Action<OsaError> errcb = delegate(OsaError errcode) {
			string msg = "profileGet error: "+errcode;
			NetLogger.AppLog(msg, "ScreenYourRoom", 31);
			Debug.LogError(msg);
			reqprofileGetEnded = true;
			reqprofileGeterror = true;
			SystemProgram.GetCommonPanelUI().endNowLoading();
		};

		////////////////////////////////
		//// リクエスト ////
		SystemProgram.GetCommonPanelUI().startNowLoading();
		// Returns at once. The loading indicator started just before is closed by whichever
		// callback runs.
		SyretixApi.profileGet(reqbody, okcb.Invoke, errcb.Invoke);

		//// レスポンスを待つ ////
		while(!reqprofileGetEnded){ // "profileGet" の場合
			yield return null;
		}
		if(resultAsObject==null) yield break; // レスポンスが中断されていたら終了
		////////////////////////////////
		
		CurrentUIData cud = CurrentUIData.Instance();
		cud.setLastSelectedFriendProfile(resultAsObject);
		_you = resultAsObject.player;
		
		string gotsOptText;
		if(resultAsObject.player.alreadyGots) gotsOptText = "(ゴッツ済)";
		else gotsOptText = string.Empty;
		
		GameObject panelp = Flow.loadResource("UI/FriendroomInfo");
		// A missing panel resource or MyroomInfo component throws, which ends the coroutine with
		// _ready still false.
		if(panelp==null) throw new Boo.Lang.Runtime.AssertionFailedException("obj != null");
		MyroomInfo mri = panelp.GetComponent<MyroomInfo>();
		if(mri==null) throw new Boo.Lang.Runtime.AssertionFailedException("info != null");
		
		// Ranked players (bp_level 1 or more) get text element 1 of their level plus weekly
		// ranking, so the uint cast never sees a negative value. Level 0 or below shows "?" with
		// the ranking hidden.
		if(1<=resultAsObject.player.bp_level){
			mri.setRankText(MasterDB.getBpLevelText(checked((uint)resultAsObject.player.bp_level))[1]);
			mri.enableWeeklyRanking();
			string wstr = ScreenMyRoom.WeeklyRankingStr(resultAsObject.rankdata.rank);
			mri.setWeeklyRankingText(wstr);
		}else {
			mri.setRankText("?");
			mri.disableWeeklyRanking();
		}
		mri.setProfileButton(()=>{
			SystemProgram.ChangeAlmighty("other_myroom_select");
		});
		mri.setGotsButton(delegate{
			// uid is captured at the start of main, so Gots targets the profile being shown.
			StartCoroutine(routineGots(uid));
		});
		mri.setPresentButton(()=>{
			SystemProgram.ChangeAlmighty("select_present");
		});
		mri.setTradeButton(()=>{
			SystemProgram.ChangeAlmighty("trade_create");
		});
		// When the viewed player is already a friend and is not the current user, the friend
		// button is hidden and versus is disabled. Otherwise both are wired up.
		if(CurrentUIData.IsAlreadyFriend() && uid!=UserData.Instance().mId){ // フレンドであって自分でない、つまり他人のフレンド
			mri.hideFriendButton();
			mri.disableVsButton();
		}else {
			mri.setFriendButton(()=>{
				SystemProgram.ChangeAlmighty("nakama_request");
			});
			mri.enableVsButton(()=>{
				CurrentUIData a = CurrentUIData.Instance();
				// The versus screen receives the stored player object and a cleared target
				// collection.
				a.PvpSelectedOpponent = _you;
				a.PvpTargetCollection = null;
				gotoScreen("pvp_vs_kakunin");
			});
		}
		// Set only at the very end, so any early exit or exception leaves the screen reporting not
		// ready.
		_ready = true;
	}

	//--------------------------------------------------------------------------------
	public override bool IsReady() {
		return _ready;
	}
}
