/*
 * Runs equipment composition as a coroutine. It gathers the ids of the chosen base and material
 * equipment, asks the server for a composition check, optionally shows a confirmation popup, sends
 * the composition request, and then loads a result prefab whose GachaMain component is filled from
 * the response. Each network step becomes part of the coroutine through a done flag that the
 * success or error callback sets, and a loop that yields one frame until that flag is set.
 * Selection state is shared through ScreenGouseiSelect's static BaseEquipment and
 * MaterialEquipments, which are cleared once a composition succeeds. ScreenGouseiMain fills the
 * parameters from that state and starts either the server routine or a tutorial routine that shows
 * ScreenGouseiSelect.tutorialResult without any request.
 */
using System;
using System.Text;
using UnityEngine;
using System.Linq;
using System.Collections;
using System.Collections.Generic;


[Serializable]
public class ScreenGouseiMainBase : ScreenBinder
{
    
    [NonSerialized]
    public static new string DEF_PREFAB = ("UI/gacha/GouseiMain");
[Serializable]
    public class RoutineParam
	{
        public SysaTra.APIRespEquipment @base;
        public Boo.Lang.List<SysaTra.APIRespEquipment> subs;
        /// <summary>
        /// Builds the confirmation popup from the check response; when null, mainRoutine goes from
        /// the check straight to the composition request.
        /// </summary>
        public Func<RoutineParam, SysaTra.APIRespCompositionCheck, PopupBoard> confirmPopCreator;
        public Action<SysaTra.APIRespCompositionDo> postCompositionMethod;
        public string prefab;

        /// <summary>
        /// When true, the second popup is set up from the resulting equipment only; otherwise it
        /// also uses the old base and the update data.
        /// </summary>
        public bool evoCompositMode;
		public RoutineParam()
			=> prefab = DEF_PREFAB ;
		
		
		public void dump()
		{}
	
}
	
    	
    protected IEnumerator mainRoutine(RoutineParam @params)
	
	{
		@params.dump();
		var base_ = @params.@base;
		var subs = @params.subs;
		var subids = new List<int>();
		
		{
			
			// Copies each material's id into subids, which both requests send as equip_sub while
			// the base goes separately as equip_base; an empty materials list gives an empty id
			// list.
			var subsIter = @subs.GetEnumerator();
			try {
				while (subsIter.MoveNext()) {
					var e = subsIter.Current;

					subids.Add(e.id);
				}
			}
			finally {
				subsIter.Dispose();
			}
		}
		PopupBoard pop0 = null;
		
		// In the tutorial no check request is sent: the popup is built locally from the tutorial
		// result with a cost of 0.
		if (TutorialBase.IsInTutorial()) {
			pop0 = createConfirmPopSub(ScreenGouseiSelect.tutorialResult, @params.@base, Boo.Lang.Builtins.array<SysaTra.APIRespEquipment>(@params.subs), 0);
		} else {
			// 合成確認のコマンドを問い合わせ
			SysaTra.APIRespCompositionCheck checkresult = null;
			// checkflag only marks that a callback has run; success is judged later by checkresult
			// still being null.
			bool checkflag = false;
			bool checkerror = false;
			SyretixCompositionCheckApiArgs clargs = new SyretixCompositionCheckApiArgs{equip_base = base_.id, equip_sub = subids};
			var opsuc = (new System.Action<SyretixApiResponse>(delegate(SyretixApiResponse respbody) 
				
				{
					var args_1 = clargs;
					var r = new SysaTra.APIRespCompositionCheck(respbody.result);
					var statusInt = (int)respbody.status;
					var status = (SyretixApiResponse.Status) statusInt;
					// Status 0 is success, and only then is player data refreshed and checkresult
					// set.
					if (statusInt == 0) 
						{
						var ud_2 = UserData.Instance();
						{
							try {
								// Each update section has its own try, so a failure in one still
								// lets the others and the result assignment run.
								var gts = respbody.result["playerUpdate"];
								if (null != gts) {
									ud_2.updatePlayerUpdate(gts);
								}
							} catch (Exception exc) {
								// ignore errors caused by caching imcomplete instance.
							}
						}
						{
							try {
								if ("compositionCheck" != "profileGet" &&
								    "compositionCheck" != "battleStart" &&
								    "compositionCheck" != "battleEnter") {
									var data = respbody.result["player"];
									if (null != data)
										ud_2.updatePlayer(data);
								}
							} catch (Exception exc) {
								// ignore errors caused by caching imcomplete instance.
							}
						}
						{
							try {
								var gts = respbody.result["userUpdate"];
								if (null != gts) {
									ud_2.updatePlayerUpdate(gts);
								}
							} catch (Exception exc) {
								// ignore errors caused by caching imcomplete instance.
							}
						}
						try {

							checkresult = r;
						} catch (Exception e) {
        					string logmsg =  "reqnmhspapi ok_block: " + e;
            				NetLogger.AppLog(logmsg, "ScreenGousei", 533);
							Debug.LogError(logmsg);
						}
						// The loading indicator is ended on every callback path, matching the
						// startNowLoading before the request.
						SystemProgram.GetCommonPanelUI().endNowLoading();
					} 
					else 
					{
						SystemProgram.GetCommonPanelUI().endNowLoading();
						checkerror = true;
						PopupBoard.CommunicationError(status, "my_room");
					}
					// Set last, so the coroutine resumes only after checkresult has been assigned
					// or the error popup opened.
					checkflag = true;
				}));
			var operr = (new System.Action<OsaError>(delegate(OsaError errcode) 
				{
					PopupBoard.CommunicationError(errcode, "my_room"	);
					checkflag = true;
					checkerror = true;
					SystemProgram.GetCommonPanelUI().endNowLoading();
				}));
			SystemProgram.GetCommonPanelUI().startNowLoading();
			SyretixApi.compositionCheck( clargs, opsuc, operr);
			// No timeout: the loop yields frame by frame until one of the two callbacks runs.
			while (!(checkflag)) {
				yield return null;
			}
			// On failure an error popup has already been shown, so the routine stops without
			// composing.
			if (checkresult == null) {
				yield break;
			}
			if (null != @params.confirmPopCreator) {
				pop0 = @params.confirmPopCreator( @params,checkresult);
			}
			
		}
		// Only button 0 sets answerFlag and lets composition go on; button 1 navigates to "prev"
		// and leaves the loop waiting.
		if (pop0 != null) {
			// 確認ポップからの応答
			bool answerFlag = false;
			
			// 確認のポップアップを返す
			pop0.SetButton(0, "\x5408\u6210", (Action<object>)(_=> {
				Flow.closePopupBoard(pop0);
				answerFlag = true;
			}));
			pop0.SetButton(1, "\u623B\u308B", (Action<object>)(_=> {
				this.gotoSpecifiedScreen("prev");
			}));
			
			while (!(answerFlag)) {
				yield return null;
			}
		} 
		// ここから合成
		SysaTra.APIRespCompositionDo compositionResult = null;
		bool compositionFlag = false;
		bool fatalError = false;
		// Sends the same base id and material ids that the check used.
		SyretixCompositionDoApiArgs dargs = new SyretixCompositionDoApiArgs{equip_base = base_.id, equip_sub = subids};
		var dop = (new System.Action<SyretixApiResponse>(delegate(SyretixApiResponse respbody) 
			{
				var args_2 = dargs;
				var r = new SysaTra.APIRespCompositionDo(respbody.result);
				var statusInt = (int)respbody.status;
				var status = (SyretixApiResponse.Status) statusInt;
				if (statusInt == 0) 
				{
					var ud_2 = UserData.Instance();
					{
						try {
							var gts = respbody.result["playerUpdate"];
							if (null != gts) {
								ud_2.updatePlayerUpdate(gts);
							}
						} catch (Exception exc) {
							// ignore errors caused by caching imcomplete instance.
						}
					}
					{
						try {
							if ("compositionDo" != "profileGet" &&
							    "compositionDo" != "battleStart" &&
							    "compositionDo" != "battleEnter") {
								var data = respbody.result["player"];
								if (null != data)
									ud_2.updatePlayer(data);
							}
						} catch (Exception exc) {
							// ignore errors caused by caching imcomplete instance.
						}
					}
					{
						try {
							var gts = respbody.result["userUpdate"];
							if (null != gts) {
								ud_2.updatePlayerUpdate(gts);
							}
						} catch (Exception exc) {
							// ignore errors caused by caching imcomplete instance.
						}
					}
					try {
						compositionResult = r;
						
					} catch (Exception e) {
        				string logmsg =  "reqnmhspapi ok_block: " + e;
            			NetLogger.AppLog(logmsg, "ScreenGousei", 517);
						Debug.LogError(logmsg);
					}
					SystemProgram.GetCommonPanelUI().endNowLoading();
				} 
				else 
				{
					SystemProgram.GetCommonPanelUI().endNowLoading();
					fatalError = true;
					// The two shortage statuses and the equipment-limit status get their own
					// popups whose OK returns to "gousei_select"; any other status goes to the
					// common error popup, also pointing at "gousei_select", while transport errors
					// point at "my_room".
					if (status == SyretixApiResponse.Status.ERR_NO_TP || status == SyretixApiResponse.Status.ERR_NO_V_MONEY) {
						// Reuses pop0, which by this point is only a holder for the newly opened
						// popup.
						pop0 = Flow.openPopupBoard();
						pop0.Title = ("\x5408\u6210\u3067\u304D\u307E\u305B\u3093");
						pop0.Text = pop0.Text + ("LB$\x304C\u305F\u308A\u307E\u305B\u3093");
						pop0.SetButton(0, "OK", (Action<object>)(_=> {
							this.gotoScreen("gousei_select");
						}));
					}
					else if (status == SyretixApiResponse.Status.ERR_EQUIP_NUM_OVER) {
						pop0 = Flow.openPopupBoard();
						pop0.Title = ("\x6240\u6301\u6570\u30AA\u30FC\u30D0\u30FC");
						pop0.Text = ("\x88C5\x5099\u54C1\u306E\x6240\u6301\x6570\u304C\x9650\u754C\x3092\x8D85\x3048\u3066\u3044\u307E\u3059");
						pop0.SetButton(0, "OK", (Action<object>)(_=> {
							this.gotoScreen("gousei_select");
						}));
					}
					else {
						PopupBoard.CommunicationError(status, "gousei_select");
					}
				}
				compositionFlag = true;
			}));
		var doper = (new System.Action<OsaError>(delegate(OsaError errcode) 
			{
				PopupBoard.CommunicationError(errcode, "my_room"	);
				compositionFlag = true;
				fatalError = true;
				SystemProgram.GetCommonPanelUI().endNowLoading();
			}));
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.compositionDo( dargs, dop, doper);
		while (!(compositionFlag)) {
			yield return null;
		}
		// A null result means the error callback or a failed status already showed a popup, so
		// nothing more is done.
		if (compositionResult == null) {
			yield break;
		}
		// 合成呼出し後コールバック処理
		if (null != @params.postCompositionMethod) {
			@params.postCompositionMethod(compositionResult);
		}
		//合成終了時の共通クリア
		ScreenGouseiSelect.BaseEquipment = null;
		ScreenGouseiSelect.MaterialEquipments.ClearAndTrim<SysaTra.APIRespEquipment>();
		// 合成演出の初期化
		var obj = Flow.loadResource(@params.prefab);
		var c = obj.GetComponent<GachaMain>();
		// 合成の終了後
		// ポップアップはInitで表示を開始しています
		if (c == null) throw new Boo.Lang.Runtime.AssertionFailedException("c != null");
		c.NextScreen = getNextScreenName();
		var eqnum = compositionResult.equipnum.num;
		var eqnum_max = compositionResult.equipnum.num_max;
		var geteq = compositionResult.equip;
		c.PreMainText = "\x5408\u6210\x4E2D";
		c.LevelUp = compositionResult.equipUpdate.level_add;
		// Both gauge rates divide the progress value by 100; for example, 45 becomes 0.45 for the
		// old base and the new equipment.
		c.InitGaugeRate = base_.expProgressInCurrentLevel() / 100f;
		c.FinalGaugeRate = geteq.expProgressInCurrentLevel() / 100f;
		if (@params.evoCompositMode) {
			c.Pop2ndDefaultSetting.setupForEquipment(compositionResult.equip);
		} else {
			c.Pop2ndDefaultSetting.setupForEquipUpdate(base_, compositionResult.equip, compositionResult.equipUpdate);
		}
		// Shows owned against maximum equipment count, for example num 12 and num_max 100 give
		// "12/100".
		c.Pop2ndDefaultSetting.topRightText = (eqnum + "/") + eqnum_max;
		UIItemUtil.setRareIcon(c.RareIcon, (int)geteq.master.rare);
		
		
		c.NextScreen = getNextScreenName();
	}

    /// <summary>
    /// Builds the confirmation text line by line: base name, attack and defence, material count,
    /// result name from the update's master, the player's gold and the cost passed in. It differs
    /// from createConfirmPopSub only in where the result name comes from.
    /// </summary>
    protected PopupBoard createConfirmPopSubByUpdateData( SysaTra.APIRespEquipUpdate eupdate, SysaTra.APIRespEquipment @base, SysaTra.APIRespEquipment[] subs, int money)
    {
		var newPopupBoard = base.Flow.openPopupBoard();
		// 確認のポップアップを返す
		newPopupBoard.Title = "\x5408\u6210\x3092\u59CB\u3081\u307E\u3059";
		newPopupBoard.Text = 
				new StringBuilder("\x57FA\x76E4\x88C5\x5099:").Append(@base.item_name).Append("\n").ToString();
		newPopupBoard.Text = newPopupBoard.Text +
				new StringBuilder("ATK:").Append(@base.attack).Append(" DEF:").Append(@base.defence).Append("\n");
		newPopupBoard.Text = newPopupBoard.Text + 
				(new StringBuilder("\x7D20\x6750\x88C5\x5099:")).Append(subs.Length).Append("\u500B\n");
		newPopupBoard.Text = newPopupBoard.Text + "\n";
		var ud = UserData.Instance();
		var master = eupdate.master;
		newPopupBoard.Text = newPopupBoard.Text + 
				new StringBuilder("\x5408\u6210\x88C5\x5099:").Append(master.name).Append("\n");
		newPopupBoard.Text = newPopupBoard.Text + 
				(new StringBuilder("\x6240\x6301\x91D1:")).Append(ud.gold).Append("\n");
		newPopupBoard.Text = newPopupBoard.Text + 
				(new StringBuilder("\x5408\u6210\x8CBB\u7528:")).Append(money).Append("\n");
		return newPopupBoard;
    }

    /// <summary>
    /// Same layout as createConfirmPopSubByUpdateData, but takes the result name from a full
    /// equipment record; the tutorial branch passes tutorialResult and 0.
    /// </summary>
    private PopupBoard createConfirmPopSub(SysaTra.APIRespEquipment eq, SysaTra.APIRespEquipment @base, SysaTra.APIRespEquipment[] subs, int money)
	{
		var newPopupBoard = base.Flow.openPopupBoard();
		// 確認のポップアップを返す
		newPopupBoard.Title = "\x5408\u6210\x3092\u59CB\u3081\u307E\u3059";
		newPopupBoard.Text = 
			new StringBuilder("\x57FA\x76E4\x88C5\x5099:").Append(@base.item_name).Append("\n").ToString();
		newPopupBoard.Text = newPopupBoard.Text +
			new StringBuilder("ATK:").Append(@base.attack).Append(" DEF:").Append(@base.defence).Append("\n");
		newPopupBoard.Text = newPopupBoard.Text + 
			(new StringBuilder("\x7D20\x6750\x88C5\x5099:")).Append(subs.Length).Append("\u500B\n");
		newPopupBoard.Text = newPopupBoard.Text + "\n";
		var ud = UserData.Instance();
		newPopupBoard.Text = newPopupBoard.Text + 
			new StringBuilder("\x5408\u6210\x88C5\x5099:").Append(eq.master.name).Append("\n");
		newPopupBoard.Text = newPopupBoard.Text + 
			(new StringBuilder("\x6240\x6301\x91D1:")).Append(ud.gold).Append("\n");
		newPopupBoard.Text = newPopupBoard.Text + 
			(new StringBuilder("\x5408\u6210\x8CBB\u7528:")).Append(money).Append("\n");
		return newPopupBoard;
	}
}


// The class define scene "ScreenGousei"
[Serializable]
public class ScreenGouseiMain : ScreenGouseiMainBase 
{
/// <summary>
/// Fills a RoutineParam from the selection screen's static state; confirmPopCreator stays null
/// here, so mainRoutine shows no confirmation popup.
/// </summary>
public override void Open()
{
	var ss = new ScreenGouseiMainBase.RoutineParam();
	ss.@base = ScreenGouseiSelect.BaseEquipment;
	// Assigns the same list object rather than a copy, so the later ClearAndTrim empties it; the
	// ids have already been copied into subids before that.
	ss.subs = ScreenGouseiSelect.MaterialEquipments;
	// Repeats the common clear that mainRoutine also performs after calling this callback.
	ss.postCompositionMethod = delegate
	{
		//合成終了時の共通クリア
		ScreenGouseiSelect.BaseEquipment = null;
		ScreenGouseiSelect.MaterialEquipments.ClearAndTrim<SysaTra.APIRespEquipment>();
	};
	if (TutorialBase.IsInTutorial()) {
		StartCoroutine(tutorial());
	} else {
		StartCoroutine(mainRoutine(ss));
	}
}

	public override void Close()
	{
	}
	
	
	
	/// <summary>
	/// Fits createConfirmPopSubByUpdateData to the confirmPopCreator signature, taking the update
	/// data and cost from the check response.
	/// </summary>
	protected PopupBoard createConfirmPop(RoutineParam @params, SysaTra.APIRespCompositionCheck r)
    {
		return  createConfirmPopSubByUpdateData(r.equipUpdate, @params.@base, Boo.Lang.Builtins.array<SysaTra.APIRespEquipment>(@params.subs), r.money);
    }
	
	
	/// <summary>
	/// Clears the selection, loads the default prefab and shows tutorialResult, with no server
	/// request and no gauge or level values set. It yields once, only so that it can run as a
	/// coroutine.
	/// </summary>
	private IEnumerator tutorial() {
		//合成終了時の共通クリア
		ScreenGouseiSelect.BaseEquipment = null;
		ScreenGouseiSelect.MaterialEquipments.ClearAndTrim<SysaTra.APIRespEquipment>();
		// 合成演出の初期化
		var obj = Flow.loadResource(ScreenGouseiMainBase.DEF_PREFAB);
		var c = obj.GetComponent<GachaMain>();
		
		// 合成の終了後
		// ポップアップはInitで表示を開始しています
		if (c == null) throw new Boo.Lang.Runtime.AssertionFailedException("c != null");
		c.NextScreen = getNextScreenName();
		var geteq = ScreenGouseiSelect.tutorialResult;
		c.Pop2ndDefaultSetting.setupForEquipment(geteq);

		// Each popup callback leaves only the named button path enabled, so the player can take
		// just the single step the tutorial expects.
		c.UI1stPopInit = () => {
			TutorialBase.DisableUIWithout("PreBoard/ButtonSet0/ButtonLine");
		};
		c.UI2ndPopInit = () => {
			TutorialBase.DisableUIWithout("GetBoard0/Button/Button0");
		};
		yield return null;
	}
}
