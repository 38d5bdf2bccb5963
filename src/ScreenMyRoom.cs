/*
 * Runs the home room screen: on open it either plays one scripted tutorial sequence, picked by
 * which tutorial step has been passed, or in normal play builds the room info panel and starts the
 * login-bonus, notification and bonus-point checks. Tutorial coroutines report progress through
 * SyretixApi, copy any returned player data into the UserData singleton, then play tutorial steps
 * one at a time. The final sequence also waits for the end-of-tutorial reply, shows one reward
 * popup per prize and switches screens. Server replies update UserData, the shared myroomInfo
 * panel and the common panel's notice text, and Close destroys the objects this screen created.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

[System.Serializable]
public class ScreenMyRoom : ScreenBinder
{
	/// <summary>
	/// Set only in the normal branch of Open, so checkLoginBonus, notificationCheck,
	/// checkBonusPoint and the reply handlers need Open to have taken that branch first.
	/// </summary>
	protected UserData userData;
	/// <summary>
	/// Exists only after a login bonus board has been opened, so it may still be null when Close
	/// runs.
	/// </summary>
	protected GameObject bonusBoard;
	protected GameObject myroomInfo;

	public override void Open()
	{
		// Tutorial players get no room panel, so myroomInfo stays null and updateRanking returns
		// early for them.
		if (TutorialBase.IsInTutorial()) {
			//tutorial
			SystemProgram.GetCommonPanelUI().DisableNotification();
			// The first passed step in this chain wins, so each earlier branch runs only when no
			// step listed before it is passed; reordering the checks would replay the wrong
			// sequence.
			if (TutorialBase.IsPassed("boss9")) {
				//finish tutorial
				StartCoroutine(this.tutorialFinal());
			} else if (TutorialBase.IsPassed("pvp2-11")) {
				//after 2nd pvp tutorial
				StartCoroutine(this.tutorialGotoGacha());
			} else if (TutorialBase.IsPassed("eq3")) {
				//after 3st equipment tutorial
				StartCoroutine(this.tutorialAfterEquipment());
			} else if (TutorialBase.IsPassed("mis12")) {
				//aftermission tutorial
				StartCoroutine(this.tutorialAfterMission());
			} else {
				//after 1st pvp tutorial
				StartCoroutine(this.tutorialAfter1stPvp());
			}
		} else {
			//normal
			userData = UserData.Instance();
			if(userData.needToShowTop){
				userData.showTop();
			}
			this.checkLoginBonus();
			// The panel must exist before checkBonusPoint, which reads it without a null check,
			// and before any notification reply reaches updateRanking.
			myroomInfo = instantiateResource("UI/MyroomInfo");
			MyroomInfo info = myroomInfo.GetComponent<MyroomInfo>();
			info.setProfileButton(delegate(){SystemProgram.ChangeAlmighty("prof_select");});
			// Placeholder rank and hidden weekly ranking stay until a notification reply calls
			// updateRanking with a real level.
			info.setRankText("?");
			info.disableWeeklyRanking();
			info.setRankButton(delegate(){SystemProgram.ChangeAlmighty("ranking");});
			info.setWeeklyRankButton(delegate(){SystemProgram.ChangeAlmighty("ranking");});
			// Both checks start coroutines that wait one frame before calling the server, so their
			// replies always find the panel built above.
			this.notificationCheck();
			this.checkBonusPoint();
		}
	}

	public override void Close(){
		// Each object is created only on some paths, so each is destroyed only if present.
		if(bonusBoard!=null){
			Destroy(bonusBoard);
		}
		if(myroomInfo!=null){
			Destroy(myroomInfo);
		}
	}

	//after 1st pvp tutorial
	private IEnumerator tutorialAfter1stPvp()
	{
		// Input stays blocked for the whole sequence; nothing in this coroutine enables it again.
		TutorialBase.DisableUI();
		
		bool isFinishedApi    = false;
		bool isFailedSyretixApi = false;
		
		SyretixTutorialApiArgs apiArgs = new SyretixTutorialApiArgs() {
			tutorial_state    = TutorialBase.TUTO_STATE_AFTER_1ST_PVP,
		};
		// The reply arrives on a callback, and this coroutine does not wait for it; it goes on
		// once the common panel stops showing loading.
		SyretixApi.tutorial(apiArgs, (SyretixApiResponse respbody) => {
			SysaTra.APIRespTutorial rb = new SysaTra.APIRespTutorial(respbody.result);
			SyretixApiResponse.Status status = (SyretixApiResponse.Status)respbody.status;
			if (status == SyretixApiResponse.Status.OK) {
				//OK
				//player情報を更新する
				UserData user = UserData.Instance();
				/*
				 * 処理されなかったときに例外発生させたくないので、
				 * 値がある場合だけ更新処理をする
				 * update_infoが存在するけどnullのような場合はtryの故意の例外で抜けるようにして、
				 * 例外を通常処理で潰しているので、不正データだった場合の事故が気になる。
				 */
				try {
					// Each response field is applied in its own try, so a missing or malformed
					// "playerUpdate" does not stop "player" or "userUpdate" from being applied.
					if(respbody.result["playerUpdate"] != null){
						user.updatePlayerUpdate(respbody.result["playerUpdate"]);
					}
				} catch {}
				
				try {
					if("tutorial" != "profileGet" && "tutorial" != "battleStart" && "tutorial" != "battleEnter"){
						if(respbody.result["player"] != null){
							user.updatePlayer(respbody.result["player"]);
						}
					}
				} catch {}
				
				try {
					if(respbody.result["userUpdate"] != null){
						user.updatePlayerUpdate(respbody.result["userUpdate"]);
					}
				} catch {}
			} else {
				//NG!
				isFailedSyretixApi = true;
			}
			
			isFinishedApi = true;
			
		}, delegate(OsaError errcode) {
			// A transport error only sets the local flags; the tutorial steps below still play.
			isFinishedApi    = true;
			isFailedSyretixApi = true;
		});
		
		while (SystemProgram.GetCommonPanelUI().isNowLoading())	yield return null;
		if (2/*デバッグ*/ > 0)		yield return new WaitForSeconds(2/*デバッグ*/);
		
		// Steps run strictly in order: each Start is followed by polling IsBusy every frame, so
		// the next step begins only after the previous one finishes.
		TutorialBase.Start("mis1");
		while (TutorialBase.IsBusy())	yield return null;
		
		TutorialBase.Start("mis2");
		while (TutorialBase.IsBusy())	yield return null;
		
	}
	
	//after mission tutorial
	private IEnumerator tutorialAfterMission()
	{
		TutorialBase.DisableUI();
		
		bool isFinishedApi    = false;
		bool isFailedSyretixApi = false;
		
		SyretixTutorialApiArgs apiArgs = new SyretixTutorialApiArgs() {
			tutorial_state    = TutorialBase.TUTO_STATE_AFTER_MISSION,
		};
		// Same reply handling as the after-first-PvP sequence, differing only in the state sent
		// and the steps played.
		SyretixApi.tutorial(apiArgs, (SyretixApiResponse respbody) => {
			SysaTra.APIRespTutorial rb = new SysaTra.APIRespTutorial(respbody.result);
			SyretixApiResponse.Status status = (SyretixApiResponse.Status)respbody.status;
			if (status == SyretixApiResponse.Status.OK) {
				//OK
				//player情報を更新する
				UserData user = UserData.Instance();
				/*
				 * 処理されなかったときに例外発生させたくないので、
				 * 値がある場合だけ更新処理をする
				 * update_infoが存在するけどnullのような場合はtryの故意の例外で抜けるようにして、
				 * 例外を通常処理で潰しているので、不正データだった場合の事故が気になる。
				 */
				try {
					if(respbody.result["playerUpdate"] != null){
						user.updatePlayerUpdate(respbody.result["playerUpdate"]);
					}
				} catch {}
				
				try {
					if("tutorial" != "profileGet" && "tutorial" != "battleStart" && "tutorial" != "battleEnter"){
						if(respbody.result["player"] != null){
							user.updatePlayer(respbody.result["player"]);
						}
					}
				} catch {}
				
				try {
					if(respbody.result["userUpdate"] != null){
						user.updatePlayerUpdate(respbody.result["userUpdate"]);
					}
				} catch {}
			} else {
				//NG!
				isFailedSyretixApi = true;
			}
			
			isFinishedApi = true;
			
		}, delegate(OsaError errcode) {
			isFinishedApi    = true;
			isFailedSyretixApi = true;
		});
		
		while (SystemProgram.GetCommonPanelUI().isNowLoading())	yield return null;
		if (2/*デバッグ*/ > 0)		yield return new WaitForSeconds(2/*デバッグ*/);
		
		// Two steps play back to back, each waited out before the next.
		TutorialBase.Start("eq1");
		while (TutorialBase.IsBusy())	yield return null;
		
		TutorialBase.Start("mod1-eq1-2");
		while (TutorialBase.IsBusy())	yield return null;
	}

	//after equipment tutorial
	private IEnumerator tutorialAfterEquipment()
	{


		TutorialBase.DisableUI();
		
		bool isFinishedApi    = false;
		bool isFailedSyretixApi = false;
		
		SyretixTutorialApiArgs apiArgs = new SyretixTutorialApiArgs() {
			tutorial_state    = TutorialBase.TUTO_STATE_AFTER_EQUIP,
		};
		SyretixApi.tutorial(apiArgs, (SyretixApiResponse respbody) => {
			SysaTra.APIRespTutorial rb = new SysaTra.APIRespTutorial(respbody.result);
			SyretixApiResponse.Status status = (SyretixApiResponse.Status)respbody.status;
			if (status == SyretixApiResponse.Status.OK) {
				//OK
				//player情報を更新する
				UserData user = UserData.Instance();
				/*
				 * 処理されなかったときに例外発生させたくないので、
				 * 値がある場合だけ更新処理をする
				 * update_infoが存在するけどnullのような場合はtryの故意の例外で抜けるようにして、
				 * 例外を通常処理で潰しているので、不正データだった場合の事故が気になる。
				 */
				try {
					if(respbody.result["playerUpdate"] != null){
						user.updatePlayerUpdate(respbody.result["playerUpdate"]);
					}
				} catch {}
				
				try {
					if("tutorial" != "profileGet" && "tutorial" != "battleStart" && "tutorial" != "battleEnter"){
						if(respbody.result["player"] != null){
							user.updatePlayer(respbody.result["player"]);
						}
					}
				} catch {}
				
				try {
					if(respbody.result["userUpdate"] != null){
						user.updatePlayerUpdate(respbody.result["userUpdate"]);
					}
				} catch {}
			} else {
				//NG!
				isFailedSyretixApi = true;
			}
			
			isFinishedApi = true;
			
		}, delegate(OsaError errcode) {
			isFinishedApi    = true;
			isFailedSyretixApi = true;
		});
		
		// Unlike the other sequences, this one does not wait for the loading indicator before the
		// delay.
		if (2/*デバッグ*/ > 0)		yield return new WaitForSeconds(2/*デバッグ*/);
		
		TutorialBase.Start("eq6");
		while (TutorialBase.IsBusy())	yield return null;
		
		TutorialBase.Start("eq7");
		while (TutorialBase.IsBusy())	yield return null;
		
	}

	//goto gacha tutorial
	private IEnumerator tutorialGotoGacha()
	{


		TutorialBase.DisableUI();
		
		bool isFinishedApi    = false;
		bool isFailedSyretixApi = false;
		
		SyretixTutorialApiArgs apiArgs = new SyretixTutorialApiArgs() {
			tutorial_state    = TutorialBase.TUTO_STATE_AFTER_2ND_PVP,
		};
		// Reports the state after the second PvP, then plays a single step.
		SyretixApi.tutorial(apiArgs, (SyretixApiResponse respbody) => {
			SysaTra.APIRespTutorial rb = new SysaTra.APIRespTutorial(respbody.result);
			SyretixApiResponse.Status status = (SyretixApiResponse.Status)respbody.status;
			if (status == SyretixApiResponse.Status.OK) {
				//OK
				//player情報を更新する
				UserData user = UserData.Instance();
				/*
				 * 処理されなかったときに例外発生させたくないので、
				 * 値がある場合だけ更新処理をする
				 * update_infoが存在するけどnullのような場合はtryの故意の例外で抜けるようにして、
				 * 例外を通常処理で潰しているので、不正データだった場合の事故が気になる。
				 */
				try {
					if(respbody.result["playerUpdate"] != null){
						user.updatePlayerUpdate(respbody.result["playerUpdate"]);
					}
				} catch {}
				
				try {
					if("tutorial" != "profileGet" && "tutorial" != "battleStart" && "tutorial" != "battleEnter"){
						if(respbody.result["player"] != null){
							user.updatePlayer(respbody.result["player"]);
						}
					}
				} catch {}
				
				try {
					if(respbody.result["userUpdate"] != null){
						user.updatePlayerUpdate(respbody.result["userUpdate"]);
					}
				} catch {}
			} else {
				//NG!
				isFailedSyretixApi = true;
			}
			
			isFinishedApi = true;
			
		}, delegate(OsaError errcode) {
			isFinishedApi    = true;
			isFailedSyretixApi = true;
		});
		
		while (SystemProgram.GetCommonPanelUI().isNowLoading())	yield return null;
		if (2/*デバッグ*/ > 0)		yield return new WaitForSeconds(2/*デバッグ*/);
		
		TutorialBase.Start("gacha2");
		while (TutorialBase.IsBusy())	yield return null;
		
	}
	
	//finish tutorial
	private IEnumerator tutorialFinal()
	{
		
		// Input is blocked and loading waited out before the end is reported, so the closing
		// dialogue starts on a settled screen.
		TutorialBase.DisableUI();
		
		while (SystemProgram.GetCommonPanelUI().isNowLoading())	yield return null;
		
		if (2/*デバッグ*/ > 0)		yield return new WaitForSeconds(2/*デバッグ*/);
		
		
		//tutorial終了をapiで通知
		TutorialBase.SetTutorialEnd();
		
		// Written by the reply callback and read only after the loop below has seen isFinishedApi
		// set, so the popups never see a half-filled value.
		SysaTra.APIRespPrizeItem[] prizes = null;
		bool isFinishedApi    = false;
		bool isFailedSyretixApi = false;
		
		SyretixTutorialEndApiArgs apiArgs = new SyretixTutorialEndApiArgs();
		// The request runs while the dialogue steps below play; both callbacks set isFinishedApi,
		// so the later wait always ends.
		SyretixApi.tutorialEnd(apiArgs, delegate(SyretixApiResponse respbody) {
			SysaTra.APIRespTutorialEnd rb = new SysaTra.APIRespTutorialEnd(respbody.result);
			SyretixApiResponse.Status status = (SyretixApiResponse.Status)respbody.status;
			if (status == SyretixApiResponse.Status.OK) {
				//OK
				//player情報を更新する
				UserData user = UserData.Instance();
				/*
				 * 処理されなかったときに例外発生させたくないので、
				 * 値がある場合だけ更新処理をする
				 * update_infoが存在するけどnullのような場合はtryの故意の例外で抜けるようにして、
				 * 例外を通常処理で潰しているので、不正データだった場合の事故が気になる。
				 */
				try {
					if(respbody.result["playerUpdate"] != null){
						user.updatePlayerUpdate(respbody.result["playerUpdate"]);
					}
				} catch {}
				
				try {
					if("tutorialEnd" != "profileGet" && "tutorialEnd" != "battleStart" && "tutorialEnd" != "battleEnter"){
						if(respbody.result["player"] != null){
							user.updatePlayer(respbody.result["player"]);
						}
					}
				} catch {}
				
				try {
					if(respbody.result["userUpdate"] != null){
						user.updatePlayerUpdate(respbody.result["userUpdate"]);
					}
				} catch {}
				
				try {
				// If reading prizes throws, the error is logged and prizes stays null, which skips
				// the reward popups but still finishes the tutorial.
				prizes = rb.prizes;
				} catch (System.Exception ex) {
					string logMsg = "reqnmhspapi ok_block: " + ex.ToString();
					NetLogger.AppLog(logMsg, "ScreenMyRoom", 143);
					Debug.LogError(logMsg);
				}
			} else{
				// error
				isFailedSyretixApi = true;
				prizes = null;
			}
			isFinishedApi = true;
			
		}, delegate(OsaError errcode) {
			// Unlike the other sequences, a transport error here shows the communication error
			// popup.
			PopupBoard.CommunicationError(errcode, "my_room");
			isFinishedApi    = true;
			isFailedSyretixApi = true;
		});

		// These steps play in array order while the end request is still outstanding.
		foreach (string msg in new string[] {
			"end2",
			"end3",
			"end4",
			"mod1-end5-1",
			"mod1-end5-2",
			"end6",
			"mod2-end6-2"
		}) {
			TutorialBase.Start(msg);
			while (TutorialBase.IsBusy()) {
				yield return null;
			}
		}

		while (!isFinishedApi) yield return null;
		
		// Rewards show only for a non-empty prize list; with three prizes, "end7" plays once and
		// then three popups open one after another, each waited out.
		if(prizes!=null && 0<prizes.Length) {
			TutorialBase.Start("end7");
			while (TutorialBase.IsBusy())	yield return null;
			foreach (SysaTra.APIRespPrizeItem prize in prizes) {
				PopupBoard pop = PopupBoard.Create("UI/RewardBoardMain");
				if (pop == null) throw new Boo.Lang.Runtime.AssertionFailedException("pop != null");
				GachaMain.Pop2ndSetting setting = new GachaMain.Pop2ndSetting();
				setting.setupForRewards(prize);
				setting.topRightText = "";
				setting.initPop(pop);
				// Set by the OK button's handler; the loop below polls it so each popup is closed
				// before the next is created.
				bool isPopupCloseButtonOK = false;

				pop.SetButton(
					0, "OK",
					(vp) => { isPopupCloseButtonOK = true; }
				);

				// Blocks all input except the reward board's button, so the player can only close
				// the popup.
				TutorialBase.DisableUIWithout("GetBord/Button");
				
				pop.AddCloseHandler(0);
				while (!isPopupCloseButtonOK) yield return null;

				// A short pause between popups so one closes before the next opens.
				yield return new WaitForSeconds(0.2f);
			}
		}
		
		// Blocks all input again after the popups loosened it, before the last step plays.
		TutorialBase.DisableUI();
		
		TutorialBase.Start("mod1-end8");
		while (TutorialBase.IsBusy())	yield return null;
		
		// Input comes back only here, just before leaving for the post-tutorial load screen.
		TutorialBase.EnableUI();
		
		SystemProgram.ChangeAlmighty("s_load_after_tutorial");
		
		
	}

	/// <summary>
	/// Needs userData, so it is called only from Open's normal branch.
	/// </summary>
	public void checkLoginBonus(){
		if(userData.isLoginBonus()){
			StartCoroutine(this.processLoginBonus());
		}
	}

	/// <summary>
	/// Opens the board with a fixed day count and makes no server call.
	/// </summary>
	public IEnumerator processDebugLoginBonus(){
		yield return null;
		Debug.Log("openLoginBonus");
		this.openLoginBonus(3);
	}

	public IEnumerator processLoginBonus(){
		// Waits one frame so the request goes out after Open has returned.
		yield return null;
		SyretixLoginBonusApiArgs args = new SyretixLoginBonusApiArgs();
		SyretixApi.loginBonus(args, this.onLoginBonusSuccess, this.onLoginBonusError);
	}

	public void onLoginBonusSuccess(SyretixApiResponse response){
		Debug.Log("onLoginBonusSuccess");
		if(response.status == (int)SyretixApiResponse.Status.OK){
			JsonValueGetter value = new JsonValueGetter(response.result);
			int lb_days = value.getInt("lb_days");
			System.DateTime bonus_time = value.getDateTime("bonus_time");
			System.DateTime send_time = value.getDateTime("send_time");
			// Applies playerUpdate and stores bonus_time whether or not the board opens.
			userData.updatePlayerUpdate(response.result["playerUpdate"]);
			userData.bonus_time = bonus_time;
			// Shows the board only if the login time is not after send_time; a login at 10:00 with
			// send_time 10:05 opens it, while send_time 09:00 only logs.
			if(userData.loginTime <= send_time){
				this.openLoginBonus(lb_days);
			}
			else
			{
				Debug.Log("login bonus already got on "+send_time);
			}
		}
		else
		{
			PopupBoard.CommunicationError((SyretixApiResponse.Status)response.status, "my_room");
		}
	}

	public void onLoginBonusError(OsaError error_){
		PopupBoard.CommunicationError(error_, "my_room");
	}

	public void openLoginBonus(int lb_days){
		// Reuses a board already in the scene, so repeated calls do not stack boards; a new board
		// gets this name so the next Find locates it.
		bonusBoard = GameObject.Find("/__LoginBonus__");
		if(bonusBoard == null){
			bonusBoard = instantiateResource("UI/LoginBonus/LoginBonusBoard");
			bonusBoard.name = "__LoginBonus__";
			Vector3 localPosition = bonusBoard.transform.localPosition;
			// Moves the new board 480 units left of its prefab position; an existing board keeps
			// its position.
			localPosition.x = -480;
			bonusBoard.transform.localPosition = localPosition;
		}
		
		LoginBonusMain script = bonusBoard.GetComponent<LoginBonusMain>();
		script.setToday(lb_days);
		// The close button destroys the board, and Close also destroys it if it is still open.
		script.button.GetComponent<UIMessageSender>().SetHandler((vp) => {Destroy(bonusBoard);});
	}

	public void notificationCheck(){
		// Like the login bonus, the request goes out one frame later from a coroutine.
		if(userData.needNotificationCheck()){
			StartCoroutine(this.processNotificationCheck());
		}
	}

	public IEnumerator processNotificationCheck(){
		yield return null;
		SyretixNotificationGetApiArgs args = new SyretixNotificationGetApiArgs();

		SyretixApi.notificationGet(args, this.onNotificationGetSuccess, this.onNotificationGetError);
	}

	public void onNotificationGetSuccess(SyretixApiResponse response){
		Debug.Log("onNotificationGetSuccess");
		if(response.status == (int)SyretixApiResponse.Status.OK){
			// Stored on userData first because updateRanking reads userData.notification.rank.
			userData.notification.setWithJson(response.result);
			Notification notify = new Notification(response.result);
			this.updateNotification(notify);
			this.updateRanking(notify.bp_level);
		}
		else
		{
			PopupBoard.CommunicationError((SyretixApiResponse.Status)response.status, "my_room");
		}
		
	}

	public void onNotificationGetError(OsaError error_){
		PopupBoard.CommunicationError(error_, "my_room");
	}

	public void updateNotification(Notification notification_) {
		Notification n = notification_;

		CommonPanelUI cp = SystemProgram.GetCommonPanelUI();
		if(cp != null){
			// The new mark is set only when a common panel exists.
			cp.setSumahoMenuNewMark(n.isSumahoNew());
		}

		// The notice text uses both the level and the rank from this reply.
		this.updateYellowTape(n.bp_level, n.rank, cp);
	}

	/// <summary>
	/// Positive ranks print as numbers; 5 gives "5", while 0 or any negative rank gives "--".
	/// </summary>
	public static string WeeklyRankingStr(int wrank)
	{
		return wrank > 0 ? wrank.ToString() : "--";
	}

	public void updateRanking(int bp_level){
		// Returns early when there is no panel, which covers tutorial mode.
		if(myroomInfo == null){
			return;
		}
		myroomInfo.active = true;

		MyroomInfo script = myroomInfo.GetComponent<MyroomInfo>();

		if(script == null){
			return;
		}

		// Levels of 1 or more show the level text (element 1 of the master data entry) and the
		// weekly rank; 0 or below falls back to "?" with weekly ranking hidden.
		if(1 <= bp_level){
			script.setRankText(MasterDB.getBpLevelText((uint)bp_level)[1]);
			script.enableWeeklyRanking();
			string wrank_str = WeeklyRankingStr(userData.notification.rank);
			script.setWeeklyRankingText(wrank_str);
		} else {
			script.setRankText("?");
			script.disableWeeklyRanking();
		}
	}

	public void checkBonusPoint(){
		// Only a positive point count shows the points and makes the panel's bonus button lead to
		// the point allocation screen.
		if(0 < userData.sp_point){
			MyroomInfo script = myroomInfo.GetComponent<MyroomInfo>();
			script.setStatusPoint(userData.sp_point);
			script.onBonusPoint.SetHandler(
				(vp) => { SystemProgram.ChangeAlmighty("ste_furi"); }
			);
		}
	}

	private void updateYellowTape(int bp_level, int rank, CommonPanelUI cp)
	{
		string name = this.userData.playerName;
		string notiText;
		// The personal message needs both values positive; a level of 3 with rank 0, for example,
		// gets the message saying ranking is still being tallied.
		if (bp_level > 0 && rank > 0) {
			string rank_str = MasterDB.getBpLevelText ((uint)bp_level) [1];
			notiText = new System.Text.StringBuilder("NMH world rankerの世界にようこそ！ 現在")
				.Append(name)
				.Append("さんはランク")
				.Append(rank_str)
				.Append("で順位は")
				.Append(rank)
				.Append("位です！")
				.ToString();
		} else {
			notiText = "NMH world rankerの世界にようこそ！ 現在ランキングは集計中です。";
		}
		
		cp.EnableNotification(notiText);
	}
}
