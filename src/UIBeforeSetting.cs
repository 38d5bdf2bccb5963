/*
 * Drives the screen shown before a player-versus-player battle. It asks the server to prepare a
 * match against the opponent chosen earlier, then shows both players, the target collection and
 * the cost-rate tables, and waits for the player to confirm or go back to opponent selection.
 * Confirming sends the session id from the preparation response to start the battle. Success opens
 * the battle intro, and a lack of attack or defense cost opens a popup that offers the recovery
 * item or the shop. Using the item runs the whole sequence again. Server calls are asynchronous,
 * so coroutines poll flags that their callbacks set.
 */
using UnityEngine;

using System.Collections;

using LitJson;

public partial class UIBeforeSetting : NMHBehaviour
{
	/// <summary>
	/// These references are set on the object, and each has an English-named read-only property
	/// below; the code reads them only through those properties.
	/// </summary>
	public WindowChild 自分;
	public WindowChild 相手;
	
	public WindowChild Me
	{
		get {
			return 自分;
		}
	}

	public WindowChild Opponent
	{
		get {
			return 相手;
		}
	}

	public GameObject ターゲットコレクションルート;

	public GameObject TargetCollectionRoot
	{
		get {
			return ターゲットコレクションルート;
		}
	}

	public UISprite ターゲットコレクションアイコン;

	public UISprite TargetCollectionIcon
	{
		get {
			return ターゲットコレクションアイコン;
		}
	}

	public NMHLabel ターゲットシリーズ名;

	public NMHLabel TargetSeriesName
	{
		get {
			return ターゲットシリーズ名;
		}
	}

	public NMHLabel ターゲットコレクション名;

	public NMHLabel TargetCollectionName
	{
		get {
			return ターゲットコレクション名;
		}
	}

	public WindowChild.Button 決定ボタン;

	public WindowChild.Button DetermButton
	{
		get {
			return 決定ボタン;
		}
	}

	public WindowChild.Button 変更ボタン;

	public WindowChild.Button ChangeButton
	{
		get {
			return 変更ボタン;
		}
	}

	public CostTable 性能発揮率テーブル;

	public CostTable CostMatrix
	{
		get {
			return 性能発揮率テーブル;
		}
	}

	/// <summary>
	/// This is the opponent's table; it is colored from the opponent's equipment with the same rate
	/// table as the viewer's.
	/// </summary>
	public CostTable 性能発揮率テーブル相手;

	public CostTable EnemyCostMatrix
	{
		get {
			return 性能発揮率テーブル相手;
		}
	}

	/// <summary>
	/// Item id of the full-recovery item; onNotEnoughCost counts the owned items of this id
	/// (GetHealItems).
	/// </summary>
	[System.NonSerialized]
	static private int HEAL_ITEM_ID = 2;

	public void Awake()
	{
		// Starting from Awake means the preparation request goes out before any Start method runs.
		StartCoroutine(main());
	}

	private IEnumerator main()
	{
		// The panel and both buttons stay off until the preparation response arrives, so confirm
		// cannot be pressed before a session id exists.
		TargetCollectionRoot.SetActiveRecursively(false);

		DetermButton.activate(false);
		ChangeButton.activate(false);

		CurrentUIData cui = CurrentUIData.Instance();

		// pre

		SysaTra.APIRespCollection col = cui.PvpTargetCollection;
        // With no target collection, 0 is sent as the target id.
        long colid = (col == null) ? 0 : (int) col.master_id;
		bool nocost = false;
        int oppoid = cui.PvpSelectedOpponent.id;
		// flag[0] marks that a callback has run and flag[1] that the request failed.
		bool[] flag = new bool[2];
		flag[0] = false;
		flag[1] = false;
		var _req0 = new SyretixPvpPreApiArgs();	{
			// checked casts throw OverflowException instead of wrapping. For example, an opponent
			// id of -1 cannot become a uint, so it throws here and ends the coroutine before any
			// request is sent.
			_req0.to_id = checked((uint)oppoid);
			_req0.target_cmid = checked((int)colid);
		};
		SyretixPvpPreApiArgs req = _req0;
		// Every callback path ends this loading indicator: success, error status and transport
		// error.
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.pvpPre(req
		 , delegate (SyretixApiResponse respbody) {
			SyretixPvpPreApiArgs nmhsppvppreapiargs__1 = req;
			SysaTra.APIRespPvpPre respBody = new SysaTra.APIRespPvpPre(respbody.result);
			int _intStatus = respbody.status;
			SyretixApiResponse.Status status = (SyretixApiResponse.Status) _intStatus;
			// Status 0 is success, and every other status goes to the error branch.
			switch (_intStatus)
			{
			case 0:
				UserData userData = UserData.Instance();
				// Each optional part of the result is applied to UserData on its own; a part that
				// throws is ignored so the others still apply.
				try {
	        		JsonData playerUpdateJson = respbody.result["playerUpdate"];
	        		if (playerUpdateJson != null) userData.updatePlayerUpdate(playerUpdateJson);
	        	} catch (System.Exception) { }
	           	try {
			        // These literal comparisons always hold, so the player part is applied for
			        // this call.
			        if ("pvpPre" != "profileGet"
			         && "pvpPre" != "battleStart"
			         && "pvpPre" != "battleEnter") {
				        JsonData playerJson = respbody.result["player"];
				        if (playerJson != null) userData.updatePlayer(playerJson);
				    }
	        	} catch (System.Exception) { }
	        	try {
	        		JsonData subPlayerUpdateJson = respbody.result["userUpdate"];
	        		if (subPlayerUpdateJson != null) userData.updatePlayerUpdate(subPlayerUpdateJson);
	        	} catch (System.Exception) { }
				try
                {
                    // main reads PvpPreResp after the wait to decide whether to go on.
                    cui.PvpPreResp = respBody;
				}
                catch (System.Exception ex__0)
                {
                	string msg2 = ("reqnmhspapi ok_block: " + ex__0).ToString();
                	NetLogger.AppLog(msg2, "UIBeforeSetting", 35);
                	UnityEngine.Debug.LogError(msg2);
                }
                SystemProgram.GetCommonPanelUI().endNowLoading();
				break;
			default:
				SystemProgram.GetCommonPanelUI().endNowLoading();
				flag[1] = true;
				// Duplicate-battle and friend-battle statuses get their own popup from
				// PvpErrorPop; any other status shows the general communication error pointing to
				// my_room.
				if (!PvpErrorPop(status)) PopupBoard.CommunicationError(status, "my_room");
				break;
			};
			// This is set after the switch, so the wait loop resumes only once the response has
			// been handled.
			flag[0] = true;
		  }
		 , delegate (OsaError errcode) {
			// A transport failure shows the error and marks the call as both finished and failed.
			PopupBoard.CommunicationError(errcode, "my_room");
		  	flag[0] = true;
		    flag[1] = true;
		    SystemProgram.GetCommonPanelUI().endNowLoading();
		  });

		while (!flag[0]) yield return null; // wait..

		// Without a stored preparation response the flow ends here, after the callbacks have shown
		// their error popup.
		if (cui.PvpPreResp == null) yield break;

		displayMeAndTarget();

		SysaTra.APIRespPlayerObject target = cui.PvpSelectedOpponent;
		if (Opponent != null) UIItemUtil.setFriendItem(Opponent, target, true);

		bool enter_detected = false;

		DetermButton.activate(true);
		// Confirm only sets a flag; this coroutine sends the start request once the loop below
		// sees it.
		DetermButton.set(delegate {enter_detected = true;});
			
		ChangeButton.activate(true);
		// Change sets ScreenPvpOpponentSelect.UseLastByCollectionRtrv before switching back to
		// opponent selection.
		ChangeButton.set(delegate {
			ScreenPvpOpponentSelect.UseLastByCollectionRtrv = true;
			SystemProgram.ChangeAlmighty(SyretixScreenName.SyretixPvpSelect);
		});

		LitJson.JsonData rateTable = cui.PvpPreResp.rateTable;
		SysaTra.APIRespEquipment[] equipList;
		// Both tables use the preparation response's rate table. The viewer's table takes
		// viewerEquipList and the opponent's takes ownerEquipList, and a null table is skipped.
		if (CostMatrix != null)
		{
			equipList = cui.PvpPreResp.viewerEquipList;
			CostMatrix.coloring(equipList, rateTable);
		}
		if (EnemyCostMatrix != null)
		{
			equipList = cui.PvpPreResp.ownerEquipList;
			EnemyCostMatrix.coloring(equipList, rateTable);
		}

		while (!enter_detected) yield return null; // wait for enter button

		// The start request is tied to the match by this session id from the preparation response.
		string session_id = cui.PvpPreResp.pvp_session_id;

		// starting
		
		bool started = false;
		bool startFailed = false;
		var _req = new SyretixPvpStartApiArgs();	{
			_req.pvp_session_id = session_id;
		}
		SyretixPvpStartApiArgs _req1 = _req;

		SyretixApi.pvpStart(_req1
		 , delegate (SyretixApiResponse respbody) {
			SyretixPvpStartApiArgs nmhsppvpstartapiargs_1 = _req1;
			SysaTra.APIRespPvpStart respBody = new SysaTra.APIRespPvpStart(respbody.result);
			int _intStatus = respbody.status;
			SyretixApiResponse.Status status = (SyretixApiResponse.Status) _intStatus;
			switch (_intStatus)
			{
			case 0:
				UserData userData = UserData.Instance();
				try {
	        		JsonData playerUpdateJson = respbody.result["playerUpdate"];
	        		if (playerUpdateJson != null) userData.updatePlayerUpdate(playerUpdateJson);
	        	} catch (System.Exception) { }
	           	try {
			        if ("pvpStart" != "profileGet"
			         && "pvpStart" != "battleStart"
			         && "pvpStart" != "battleEnter") {
				        JsonData playerJson = respbody.result["player"];
				        if (playerJson != null) userData.updatePlayer(playerJson);
				    }
	        	} catch (System.Exception) { }
	        	try {
	        		JsonData subPlayerUpdateJson = respbody.result["userUpdate"];
	        		if (subPlayerUpdateJson != null) userData.updatePlayerUpdate(subPlayerUpdateJson);
	        	} catch (System.Exception) { }
		        try
                {
                    // On success the screen changes to the battle intro; an exception during the
                    // change is only logged.
                    SystemProgram.ChangeAlmighty("s_pvp_intro");
                }
                catch (System.Exception ex__1)
                {
                	string msg2 = ("reqnmhspapi ok_block: " + ex__1).ToString();
                	NetLogger.AppLog(msg2, "UIBeforeSetting", 35);
                	UnityEngine.Debug.LogError(msg2);
                }
				break;
			default:
				// ERR_NO_FP passes the attack label and ERR_NO_DP the defense label to
				// onNotEnoughCost, which runs as its own coroutine. Other statuses show the
				// general communication error.
				startFailed = true;
				if (status == SyretixApiResponse.Status.ERR_NO_FP)
					StartCoroutine(onNotEnoughCost("攻撃"));
				else if (status == SyretixApiResponse.Status.ERR_NO_DP)
					StartCoroutine(onNotEnoughCost("防御"));
				else
					PopupBoard.CommunicationError(status, "my_room");
				break;
			};
		  	started = true;
		  }
		 , delegate (OsaError errcode) {
			PopupBoard.CommunicationError(errcode, "my_room");
			started = true;
		    startFailed = true;
		  });

		while (!flag[0]) yield return null; // wait..
	}

	/// <summary>
	/// Fills the player's card and the target collection panel from CurrentUIData. It reads
	/// PvpPreResp.rankdata, so main calls it only after the null check on the preparation response.
	/// </summary>
	private void displayMeAndTarget()
	{
		CurrentUIData cui = CurrentUIData.Instance();

		if (Me != null)
		{
			var rankdata = cui.PvpPreResp.rankdata;
			SysaTra.APIRespAvatart playerJson = UserData.Instance().avatar;
			// The player's own card uses the local avatar together with the rank from the
			// preparation response.
			UIItemUtil.setPlayerItem(Me, playerJson, false, rankdata.rank);
		}
		SysaTra.APIRespCollection target = cui.PvpTargetCollection;
		// The collection panel appears only when a target collection exists and the icon is
		// assigned. Otherwise the root is hidden, so a target without an icon is not shown either.
		if (target != null && TargetCollectionIcon != null)
		{
			TargetCollectionRoot.SetActiveRecursively(true);

			ExtensionModule.SetSpriteImage(TargetCollectionIcon, target.master.thumb);
			ExtensionModule.ShiftZ(TargetCollectionIcon, -10);
			TargetCollectionName.text = target.master.name;
			TargetSeriesName.text = target.master.series.name;
		}
		else if (TargetCollectionRoot != null) TargetCollectionRoot.SetActiveRecursively(false);
	}

	/// <summary>
	/// Fetches the item list, counts the owned recovery items and opens a popup with three buttons:
	/// back to opponent selection, use a recovery item (disabled when none are owned), and open the
	/// shop.
	/// </summary>
	private IEnumerator onNotEnoughCost(string whatParam)
	{
		var _req0 = new SyretixItemListGetApiArgs();
		SysaTra.APIRespItemListGet itemlist = null;
		bool flag = false;
		bool failed = false;
		SysaTra.APIRespItemListGetElement[] items;

		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.itemListGet(_req0
		 , delegate (SyretixApiResponse respbody) {
			SyretixItemListGetApiArgs nmhspitemlistgetapiargs_1 = _req0;
			SysaTra.APIRespItemListGet respBody = new SysaTra.APIRespItemListGet(respbody.result);
			int _intStatus = respbody.status;
			SyretixApiResponse.Status status = (SyretixApiResponse.Status) _intStatus;
			switch (_intStatus)
			{
			case 0:
				UserData userData = UserData.Instance();
				try {
	        		JsonData playerUpdateJson = respbody.result["playerUpdate"];
	        		if (playerUpdateJson != null) userData.updatePlayerUpdate(playerUpdateJson);
	        	} catch (System.Exception) { }
	           	try {
			        if ("itemListGet" != "profileGet"
			         && "itemListGet" != "battleStart"
			         && "itemListGet" != "battleEnter") {
				        JsonData playerJson = respbody.result["player"];
				        if (playerJson != null) userData.updatePlayer(playerJson);
				    }
	        	} catch (System.Exception) { }
	        	try {
	        		JsonData subPlayerUpdateJson = respbody.result["userUpdate"];
	        		if (subPlayerUpdateJson != null) userData.updatePlayerUpdate(subPlayerUpdateJson);
	        	} catch (System.Exception) { }
				try
                {
                    itemlist = respBody;
				}
                catch (System.Exception ex__2)
                {
                	string msg2 = ("reqnmhspapi ok_block: " + ex__2).ToString();
                	NetLogger.AppLog(msg2, "UIBeforeSetting", 131);
                	UnityEngine.Debug.LogError(msg2);
                }
                SystemProgram.GetCommonPanelUI().endNowLoading();
				break;
			default:
				SystemProgram.GetCommonPanelUI().endNowLoading();
				failed = true;
				PopupBoard.CommunicationError(status, "my_room");
				break;
			};
			flag = true;
		  }
		 , delegate (OsaError errcode) {
			PopupBoard.CommunicationError(errcode, "my_room");
		  	flag = true;
		    failed = true;
		    SystemProgram.GetCommonPanelUI().endNowLoading();
		  });

		while (!flag) yield return null; // wait..

		// If the item list failed or is missing, the flow returns to my_room instead of showing
		// the popup.
		if (itemlist == null)
		{
			SystemProgram.ChangeAlmighty("my_room");
			yield break;
		}

		itemList = itemlist;
		// itemList is assigned before GetHealItems is called, and the result is converted to a
		// typed element array.
		items = (SysaTra.APIRespItemListGetElement[]) Boo.Lang.Builtins.array(typeof(SysaTra.APIRespItemListGetElement), GetHealItems());
		// Only the first recovery-item entry is counted. None owned gives a count of 0.
		int proper_heal_item_num = ((System.Array)items).Length > 0 ? items[0].num : 0;


		PopupBoard pop = PopupBoard.Create("UI/pvp_battle_2DUI/BattleEmptyBoard");

		pop.Text = "攻撃・防御コストが不足しています。\n\n"
				 + "ドラゴンビールを使用すれば、攻撃・\n"
				 + "防御コストが全回復します。";

		// The count is appended to the board's existing sub text; for example, owning 3 adds "3"
		// after whatever that label already holds.
		pop._subText[0].text += proper_heal_item_num;

		pop.SetButton(0, "戻る",
			(object p) => SystemProgram.ChangeAlmighty(SyretixScreenName.SyretixPvpSelect)
		);
		
		pop.AddCloseHandler(0);
		
		// Item use is offered only when at least one is owned, and it uses items[0], the same
		// entry whose count was shown. With 0 owned, button 1 is deactivated.
		if (proper_heal_item_num > 0)
		{
			pop.SetButton(1, (object p) => StartCoroutine(itemUse(items[0])));
			
			pop.AddCloseHandler(1);
		}else{
			pop.ActivateButton(1, false);
		}

		// The third button sets the shop's remembered tab before changing to the shop screen.
		pop.SetButton(2,
			(object p) => {
				ScreenItemSelectBase.SetLastViewedTabIndex(typeof(ScreenShop), 1);//ドラゴンビールタブへ飛ぶ
				SystemProgram.ChangeAlmighty("shop_gacha");
			});

		pop.AddCloseHandler(2);
	}

	/// <summary>
	/// Sends an item-use request with the entry's master id. After any callback has run, it
	/// restarts main from the beginning, so the preparation request, display and buttons are all
	/// set up again, whether the use succeeded or failed.
	/// </summary>
	private IEnumerator itemUse(SysaTra.APIRespItemListGetElement item)
	{
		var _req = new SyretixItemUseApiArgs();	{
			uint _tmp = item.master_id;
			_req.item_id = (int)_tmp;
		}
		SyretixItemUseApiArgs req = _req;

		bool succeeded = false;
		bool failed = false;
		bool exit = false;
		
		// Like the other calls, every callback path ends this loading indicator.
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.itemUse(req
		 , delegate (SyretixApiResponse respbody) {
			SyretixItemUseApiArgs nmhspitemuseapiargs__2 = req;
			SysaTra.APIRespItemUse respBody = new SysaTra.APIRespItemUse(respbody.result);
			int _intStatus = respbody.status;
			SyretixApiResponse.Status status = (SyretixApiResponse.Status) _intStatus;
			switch (_intStatus)
			{
			case 0:
				UserData userData = UserData.Instance();
				try {
	        		JsonData playerUpdateJson = respbody.result["playerUpdate"];
	        		if (playerUpdateJson != null) userData.updatePlayerUpdate(playerUpdateJson);
	        	} catch (System.Exception) { }
	           	try {
			        if ("itemUse" != "profileGet"
			         && "itemUse" != "battleStart"
			         && "itemUse" != "battleEnter") {
				        JsonData playerJson = respbody.result["player"];
				        if (playerJson != null) userData.updatePlayer(playerJson);
				    }
	        	} catch (System.Exception) { }
	        	try {
	        		JsonData subPlayerUpdateJson = respbody.result["userUpdate"];
	        		if (subPlayerUpdateJson != null) userData.updatePlayerUpdate(subPlayerUpdateJson);
	        	} catch (System.Exception) { }
				try
                {
                    succeeded = true;
				}
                catch (System.Exception ex__4)
                {
                	string msg2 = ("reqnmhspapi ok_block: " + ex__4).ToString();
                	NetLogger.AppLog(msg2, "UIBeforeSetting", 169);
                	UnityEngine.Debug.LogError(msg2);
                }
                SystemProgram.GetCommonPanelUI().endNowLoading();
				break;
			default:
				SystemProgram.GetCommonPanelUI().endNowLoading();
				failed = true;
				PopupBoard.CommunicationError(status, "my_room");
				break;
			};
			exit = true;
		  }
		 , delegate (OsaError errcode) {
			PopupBoard.CommunicationError(errcode, "my_room");
		  	exit = true;
		    failed = true;
		    SystemProgram.GetCommonPanelUI().endNowLoading();
		  });

		while (!exit) yield return null;
		
		StartCoroutine(main());
	}

	/// <summary>
	/// Shows a dedicated battle-error popup for two statuses that forbid this pairing: a repeat
	/// battle against the same player, and a battle with a friend or someone with a pending friend
	/// request. Both popups lead to pvp_select. Returns true when it handled the status, so the
	/// caller falls back to the generic communication error only on false.
	/// </summary>
	public static bool PvpErrorPop(SyretixApiResponse.Status s)
	{
		if (s == SyretixApiResponse.Status.ERR_NO_DUPLICATE_BATTLE)
		{
			PopupBoard.Error("バトルエラー", "同じ人と何度も対戦する事はできません。", "pvp_select");
			return true;
		}
		
		if (s == SyretixApiResponse.Status.ERR_FRIEND_BATTLE)
		{
			PopupBoard.Error("バトルエラー", "仲間や仲間申請をしている人と対戦する事はできません。", "pvp_select");
			return true;
		}

		return false;
	}
}
