/*
 * Runs the shop screen. On open it either builds the real shop from a chain of server requests or,
 * during the tutorial, shows one gacha tab and plays scripted tutorial steps. main fetches the log
 * list, the shop contents and the player's item list in turn, waiting each time on a flag that the
 * request's callbacks set. It then groups gachas and items into tabs by title and adds a sell tab.
 * Selecting an entry starts communicationMain for a gacha or buyItem for an item; both can run a
 * platform payment: start, confirm dialog, then a server step. Static fields carry the selection,
 * the last shop reply and the sell list across screen changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

[Serializable]
public partial class ScreenShop : ScreenItemSelectBase {
	/// <summary>
	/// Set by onSelect when a gacha is picked, and cleared by Open and onTutorialSelect. After
	/// onSelect, at most one of this and LastSelectedItem is non-null.
	/// </summary>
	[NonSerialized]
	public static GatyaMaster LastSelectedGacha = null;
	/// <summary>
	/// Set by onSelect for an item and read back by buyItem, which falls back to goHome when it is
	/// null.
	/// </summary>
	[NonSerialized]
	public static ItemMaster LastSelectedItem = null;
	/// <summary>
	/// Assigned by main only after shopEnter has succeeded. The tab-building loop reads gatyas,
	/// items, logo and price_offset from it, so it must be non-null by then.
	/// </summary>
	[NonSerialized]
	public static SysaTra.APIRespShopEnter LastShopEnterResp = null;

	/// <summary>
	/// Equipment queued for sale. It is static, so it outlives this screen; Open empties it unless
	/// keepSellEquips was called first, and onSell empties it just before the sell request.
	/// </summary>
	[NonSerialized]
	public static SellEquipmentContainer SellEquips = new SellEquipmentContainer();
	/// <summary>
	/// One-shot flag. Open reads it once and resets it, so it protects the sell list across exactly
	/// one Open.
	/// </summary>
	[NonSerialized]
	static bool keepSellEquipsFlag = false;

	/// <summary>
	/// Call before the next Open to keep the current sell list instead of having it cleared; the
	/// effect lasts for that single Open only.
	/// </summary>
	public static void keepSellEquips()
	{
		keepSellEquipsFlag = true;
	}

	/// <summary>
	/// The sell tab's control row, built by createSellControl. onSelectSellEquipment uses it to
	/// disable the sell button when the list empties; onTabChanged drops it so that a row from
	/// another tab is never touched.
	/// </summary>
	WindowChild sellControlItem = null;
	/// <summary>
	/// Takes gatya_pt from a successful logListGet reply, and 0 when that request fails in either
	/// callback.
	/// </summary>
	int gotsPoint = 0;
	/// <summary>
	/// Which scripted tutorial the tutorial shop plays. tutorialInit picks FIRST, SECOND or FINALE
	/// from the passed steps; NONE is only the starting value, and the switch's default plays the
	/// FIRST script.
	/// </summary>
	public enum TutoMode {
		NONE,
		FIRST,
		SECOND,
		FINALE
	}
	/// <summary>
	/// Left at NONE on the normal shop path, since only tutorialInit assigns it.
	/// </summary>
	TutoMode tutorialMode = TutoMode.NONE;

	/// <summary>
	/// The equipment granted for the tutorial gacha. Open nulls it outside the tutorial; in FINALE
	/// tutorialInit does not assign it, so it keeps whatever value it had before.
	/// </summary>
	[NonSerialized]
	public static SysaTra.APIRespEquipment TutorialItem = null;

	/// <summary>
	/// Becomes true only at the end of main or in tutorialInit. If main stops after a failed
	/// shopEnter, it stays false and IsReady keeps returning false.
	/// </summary>
	bool isShopReady = false;

	public override bool IsReady()
	{
		return isShopReady;
	}

	/// <summary>
	/// Resets the shared selection state, then branches: the tutorial path builds its tab
	/// synchronously, while the normal path starts the main coroutine and becomes ready later.
	/// </summary>
	public override void Open() {
		NO_FOOTER_WINDOW_HEIGHT = 480;
		LastSelectedGacha = null;
		LastSelectedItem = null;
		LastShopEnterResp = null;
		clearTabWindow();
		disableTabWindowFooter();
		// Keeping the flag until this point lets the selection screen's additions survive one
		// return to the shop; any other Open starts with an empty sell list.
		if(keepSellEquipsFlag) {
			keepSellEquipsFlag = false;
		} else {
			SellEquips.clear();
		}
		// The tutorial path makes none of main's server requests; its tab data comes from a
		// bundled resource.
		if(TutorialBase.IsInTutorial()) {
			tutorialInit();
		} else {
			TutorialItem = null;
			StartCoroutine(main());
		}
	}
	
	/// <summary>
	/// Each request follows the same pattern: fin is cleared, the request is sent, both the success
	/// and error callbacks set fin, and the coroutine yields one frame at a time until fin is true.
	/// The three requests reuse fin and failedflg in sequence, so each is reset before the next
	/// send.
	/// </summary>
	public IEnumerator main() {
		// The timestamp and the log id from LogListInit are passed as the request's ods and
		// log_id_from.
		string ts = OpenSocialUtil.getInstance().getTimeStamp();
		LogListInitInfo info = LogListInit.GetInitInfo();

		bool fin = false;
		UserData download_userdata = null;
		bool failedflg = false;
		bool failedAddLogflg = false;
		SysaTra.APIRespShopEnter shopEnterResp = null;
		SysaTra.APIRespItemListGetElement[] itemList = null;

		SyretixLogListGetApiArgs reqargs = new SyretixLogListGetApiArgs();
		reqargs.ods = ts;
		reqargs.log_id_from = info.log_id_from;
		reqargs.language = SyretixApi.LOGLIST_JP;
		// Only gatya_pt is taken from this reply. A failure here zeroes gotsPoint and lets the
		// coroutine go on to shopEnter.
		SyretixApi.logListGet(reqargs, delegate(SyretixApiResponse respbody) {
			SyretixLogListGetApiArgs reqargs_ = reqargs; // for backup;
			SysaTra.APIRespLogListGet apirespbody = new SysaTra.APIRespLogListGet(respbody.result);
			Int32 respstatus = respbody.status;
			SyretixApiResponse.Status respstatus_enum = (SyretixApiResponse.Status)respstatus;
			var strmap_er = respbody.status;
			// Status 0 means success. The reply's playerUpdate, player and userUpdate sections are
			// then merged into the shared UserData, each in its own try block, so a missing or
			// malformed section does not stop the others. Exceptions from those updates are
			// dropped.
			if (strmap_er == 0){
				download_userdata = UserData.Instance();
				try {
					var __strmap = respbody.result["playerUpdate"];
					if(__strmap != null) {
						download_userdata.updatePlayerUpdate(__strmap);
					}
				} catch(Exception e) {
				}
				try {
					// Both sides of each comparison are differing literals, so this condition
					// always holds and the player section is always applied.
					if("logListGet" != "profileGet" &&
						"logListGet" != "battleStart" &&
						"logListGet" != "battleEnter") {
						var __strmap = respbody.result["player"];
						if(__strmap != null) {
							download_userdata.updatePlayer(__strmap);
						}
					}
				} catch(Exception e) {
				}
				try {
					var __strmap = respbody.result["userUpdate"];
					if(__strmap != null) {
						download_userdata.updatePlayerUpdate(__strmap);
					}
				} catch(Exception e) {
				}
				
				// Only exceptions from reading the reply field are logged, to NetLogger and to the
				// Unity console.
				try {
					gotsPoint = apirespbody.gatya_pt;
				} catch(Exception e) {
					var errmsg = Boo.Lang.Runtime.RuntimeServices.op_Addition("reqnmhspapi ok_block: ", e.ToString()).ToString();
					NetLogger.AppLog(errmsg, "ScreenShop",76);
					Debug.LogError(errmsg);
				}
				// The loading indicator is ended on every callback path, whether success, failed
				// status or transport error.
				SystemProgram.GetCommonPanelUI().endNowLoading();//DownloadEnd();
			}else {
				SystemProgram.GetCommonPanelUI().endNowLoading();//DownloadEnd();
				failedAddLogflg = true;
				this.gotsPoint = 0;
			}
			fin = true;
		},
		delegate(OsaError errcode) {
			this.gotsPoint = 0;
			fin = true;
			failedAddLogflg = true;
			SystemProgram.GetCommonPanelUI().endNowLoading();//DownloadEnd();
		});

		while (fin == false) {
			yield return null;
		}

		// The previous wait left fin true, so it must be cleared before the next request;
		// otherwise the wait loop below would exit at once.
		fin = false;
		SyretixShopEnterApiArgs reqargs1 = new SyretixShopEnterApiArgs();
		// shopEnter is the one request whose failure ends main. Its error callbacks show a
		// communication error popup pointing at "my_room" and set failedflg.
		SyretixApi.shopEnter(reqargs1, delegate(SyretixApiResponse respbody) {
			SyretixShopEnterApiArgs reqargs_ = reqargs1; // for backup;
			SysaTra.APIRespShopEnter apirespbody = new SysaTra.APIRespShopEnter(respbody.result);
			Int32 respstatus = respbody.status;
			SyretixApiResponse.Status respstatus_enum = (SyretixApiResponse.Status)respstatus;
			var strmap_er = respbody.status;
			if (strmap_er == 0){
				download_userdata = UserData.Instance();
				try {
					var __strmap = respbody.result["playerUpdate"];
					if(__strmap != null) {
						download_userdata.updatePlayerUpdate(__strmap);
					}
				} catch(Exception e) {
				}
				try {
					if("shopEnter" != "profileGet" &&
						"shopEnter" != "battleStart" &&
						"shopEnter" != "battleEnter") {
						var __strmap = respbody.result["player"];
						if(__strmap != null) {
							download_userdata.updatePlayer(__strmap);
						}
					}
				} catch(Exception e) {
				}
				try {
					var __strmap = respbody.result["userUpdate"];
					if(__strmap != null) {
						download_userdata.updatePlayerUpdate(__strmap);
					}
				} catch(Exception e) {
				}
				
				try {
					shopEnterResp = apirespbody;
				} catch(Exception e) {
					var errmsg = Boo.Lang.Runtime.RuntimeServices.op_Addition("reqnmhspapi ok_block: ", e.ToString()).ToString();
					NetLogger.AppLog(errmsg, "ScreenShop",76);
					Debug.LogError(errmsg);
				}
				SystemProgram.GetCommonPanelUI().endNowLoading();//DownloadEnd();
			}else {
				SystemProgram.GetCommonPanelUI().endNowLoading();//DownloadEnd();
				failedflg = true;
				PopupBoard.CommunicationError(respstatus_enum, "my_room");
			}
			fin = true;
		},
		delegate(OsaError errcode) {
			PopupBoard.CommunicationError(errcode, "my_room");
			fin = true;
			failedflg = true;
			SystemProgram.GetCommonPanelUI().endNowLoading();//DownloadEnd();
		});

		while (fin == false) {
			yield return null;
		}
		// Stops when shopEnter reported failure. A failure of logListGet alone lets the coroutine
		// continue past this point.
		if (failedflg == true) {
			// 初期処理でエラー判定されたらここで処理中止
			yield break;
		}
		// Stored in the static field before tab building, which reads only this copy.
		LastShopEnterResp = shopEnterResp;



		/* load shop items */
		fin = false;
		// failedflg is reset but is not checked after itemListGet. A failed item list leaves
		// itemList null, and main carries on without it.
		failedflg = false;
		SyretixItemListGetApiArgs reqargs2 = new SyretixItemListGetApiArgs();
		SyretixApi.itemListGet(reqargs2, delegate(SyretixApiResponse respbody) {
			SyretixItemListGetApiArgs reqargs_ = reqargs2; // for backup;
			SysaTra.APIRespItemListGet apirespbody = new SysaTra.APIRespItemListGet(respbody.result);
			Int32 respstatus = respbody.status;
			SyretixApiResponse.Status respstatus_enum = (SyretixApiResponse.Status)respstatus;
			var strmap_er = respbody.status;
			if (strmap_er == 0){
				download_userdata = UserData.Instance();
				try {
					var __strmap = respbody.result["playerUpdate"];
					if(__strmap != null) {
						download_userdata.updatePlayerUpdate(__strmap);
					}
				} catch(Exception e) {
				}
				try {
					if("itemListGet" != "profileGet" &&
						"itemListGet" != "battleStart" &&
						"itemListGet" != "battleEnter") {
						var __strmap = respbody.result["player"];
						if(__strmap != null) {
							download_userdata.updatePlayer(__strmap);
						}
					}
				} catch(Exception e) {
				}
				try {
					var __strmap = respbody.result["userUpdate"];
					if(__strmap != null) {
						download_userdata.updatePlayerUpdate(__strmap);
					}
				} catch(Exception e) {
				}
				try {
					itemList = apirespbody.itemList;
				} catch(Exception e) {
					var errmsg = Boo.Lang.Runtime.RuntimeServices.op_Addition("reqnmhspapi ok_block: ", e.ToString()).ToString();
					NetLogger.AppLog(errmsg, "ScreenShop",76);
					Debug.LogError(errmsg);
				}
				SystemProgram.GetCommonPanelUI().endNowLoading();//DownloadEnd();
			}else {
				SystemProgram.GetCommonPanelUI().endNowLoading();//DownloadEnd();
				failedflg = true;
			}
			fin = true;
		},
		delegate(OsaError errcode) {
			fin = true;
			failedflg = true;
			SystemProgram.GetCommonPanelUI().endNowLoading();//DownloadEnd();
		});

		while (fin == false) {
			yield return null;
		}
		// うまくとれなくても次へ進む
		if (null != itemList) {
			PlayerItemInfo.possess(itemList);
		}



		Tab t;
		// Gachas are checked against their time window. The times are compared as strings with
		// string.Compare, so the result follows text ordering: the gacha is skipped when
		// server_time sorts before start_at or after close_at. A server_time equal to either bound
		// gives 0, so that gacha is still shown.
		GatyaMaster [] gatya = LastShopEnterResp.gatyas;
		for (int i = 0; i < gatya.Length; ++i) {
			GatyaMaster item0 = gatya[i];
			// With both bounds empty, the gacha is always shown.
			if(string.IsNullOrEmpty(item0.start_at) &&
			    string.IsNullOrEmpty(item0.close_at)) {
				// position is the index in the server array, so skipped entries leave gaps. For
				// example, if index 0 is hidden, the first gacha shown gets position 1.
				item0.position = i; // Setting order
				t = addTab(item0, LastShopEnterResp.logo, LastShopEnterResp.price_offset);
				tab_restore(t);
			} else {
				// With only one bound set, only that side is checked; for example, an empty
				// close_at with server_time after start_at is shown.
				if(!string.IsNullOrEmpty(item0.start_at)) {
					if(0 > string.Compare(gatya[i].server_time, gatya[i].start_at)) {
						continue;
					}
				}
				if(!string.IsNullOrEmpty(item0.close_at)) {
					// after 
					if(0 < string.Compare(gatya[i].server_time, gatya[i].close_at)) {
						continue;
					}
				}
				item0.position = i; // Setting order
				t = addTab(item0, LastShopEnterResp.logo, LastShopEnterResp.price_offset);
				tab_restore(t);
			}
		}
		// Items are sorted by effect: 0 goes to the ITEMS tab, 2 or 4 to the EQUIPS tab, and any
		// other value, such as 3, gets no tab and is not listed.
		ItemMaster [] items = LastShopEnterResp.items;
		foreach(ItemMaster item in items) {
			if(0 == item.effect) {
				t = addTab(item, LastShopEnterResp.logo, LastShopEnterResp.price_offset, "ITEMS");
				tab_restore(t);
			} else if((2 == item.effect) || (4 == item.effect)) {
				t = addTab(item, LastShopEnterResp.logo, LastShopEnterResp.price_offset, "EQUIPS");
				tab_restore(t);
			}
		}
		// The sell tab is always shown: its control row adds equipment to an empty list ("0 <" left
		// the tab, and so the way to sell_select, unreachable).
		if(0 <= SellEquips.Count) {
			// The sell tab's retriever is the static SellEquips itself, so the tab shows whatever
			// the list holds when it is read.
			t = addTab("売却", SellEquips);
			tab_restore(t);
		}
		// The string matches this class's onSelect method name.
		initAtOpen("onSelect");

		// Set only after all tabs have been added, so IsReady is false while main is still waiting
		// on the server.
		isShopReady = true;
	}

	// The shop's tabs by title, so that the entries of one kind share a tab.
	[NonSerialized]
	Dictionary<string, Tab> shopTabs = new Dictionary<string, Tab>();

	// A shop tab's list: the gachas or items put on it, in the order added.
	[Serializable]
	class ShopListRetriever : ShopRetriever {
		/// <summary>
		/// Filled by addShopEntry, one element per gacha or item, in the order main adds them.
		/// </summary>
		public List<object> entries = new List<object>();
		/// <summary>
		/// ToArray returns a new array, so later additions do not change an array already handed
		/// out.
		/// </summary>
		public override object[] getData() {
			return entries.ToArray();
		}
		/// <summary>
		/// The branch is chosen by runtime type. Anything that is not a GatyaMaster is cast to
		/// ItemMaster, so an entry of another type would throw InvalidCastException here.
		/// </summary>
		public override void setItem(WindowChild item, object data) {
			GatyaMaster gacha = data as GatyaMaster;
			if(gacha != null) {
				UIItemUtil.setGatyaItem(item, gacha);
			} else {
				UIItemUtil.setConsumptionItem(item, (ItemMaster)data);
			}
		}
	}

	// Each gacha goes on the one gacha tab, titled as in the tutorial; each item on the tab named
	// tabName. Both return that tab. Nothing on this client shows what the reply's logo and
	// price_offset change, so they are not used.
	Tab addTab(GatyaMaster gacha, string logo, int price_offset) {
		return addShopEntry("ガチャ", gacha);
	}

	Tab addTab(ItemMaster item, string logo, int price_offset, string tabName) {
		return addShopEntry(tabName, item);
	}

	/// <summary>
	/// The first entry with a given title creates that tab and caches it in shopTabs; later entries
	/// are appended to the same tab. For example, three items with effect 0 give one ITEMS tab
	/// holding three entries.
	/// </summary>
	Tab addShopEntry(string title, object entry) {
		Tab t;
		if(!shopTabs.TryGetValue(title, out t)) {
			t = addTab(title, new ShopListRetriever());
			shopTabs[title] = t;
		}
		((ShopListRetriever)t.retriever).entries.Add(entry);
		return t;
	}

	// Sets up each tab as it is added: a shop list is built up front and shown whole; the sell tab
	// gets its control row (add, sell) and a button that takes an equipment off the sell list.
	void tab_restore(Tab t) {
		t.noPagination = true;
		if(t.retriever is SellEquipmentContainer) {
			// The sell tab's control row comes from createSellControl, and its "削除" button is
			// bound by name to onSelectSellEquipment.
			t.handler = delegate(IDataRetriever r) { createSellControl(); };
			setButton(t, ButtonType.NORMAL, "削除", "onSelectSellEquipment");
		}
	}

	/// <summary>
	/// Loads the bundled tutorial_gacha_items JSON and throws an AssertionFailedException when the
	/// resource is missing or not a TextAsset. The later step is checked first, so a player who has
	/// passed "gacha5" gets FINALE whatever the state of "gacha3".
	/// </summary>
	void tutorialInit() {
		Tab t;
		UnityEngine.Object jsonObj = Resources.Load("tutorial_gacha_items");
		TextAsset txt = jsonObj as TextAsset;
		if(txt == null) {
			throw new Boo.Lang.Runtime.AssertionFailedException("txt != null");
		}
		JsonData json_items = MyJsonMapper.ToObject(txt.text);
		if(TutorialBase.IsPassed("gacha5")) {
			tutorialMode = TutoMode.FINALE;
		} else if(TutorialBase.IsPassed("gacha3")) {
			tutorialMode = TutoMode.SECOND;
			// SECOND grants the assassin entry at index 1 and FIRST the one at index 0;
			// TutorialEquipments.Own receives the same object that TutorialItem holds.
			TutorialItem = new SysaTra.APIRespEquipment(json_items["assassin"][1]);
			TutorialEquipments.Own(TutorialItem);
		} else {
			tutorialMode = TutoMode.FIRST;
			TutorialItem = new SysaTra.APIRespEquipment(json_items["assassin"][0]);
			TutorialEquipments.Own(TutorialItem);
		}

		// The tutorial shows a single gacha tab from TutorialGatyaRetriever, and no item or sell
		// tab.
		t = addTab("ガチャ", new TutorialGatyaRetriever());
		switch(tutorialMode) {
		case TutoMode.FIRST:
			StartCoroutine(tutorial1st());
			break;
		case TutoMode.SECOND:
			StartCoroutine(tutorial2nd());
			break;
		case TutoMode.FINALE:
			StartCoroutine(tutorialFinale());
			break;
		default:
			StartCoroutine(tutorial1st());
			break;
		}
		// Unlike main, ready is set before initAtOpen; selection here is routed to
		// onTutorialSelect by name.
		isShopReady = true;
		initAtOpen("onTutorialSelect");
	}

	/// <summary>
	/// Disables the UI, waits one second, then starts "gacha3" and "gacha3-1" in turn, starting
	/// each only once TutorialBase is no longer busy.
	/// </summary>
	IEnumerator tutorial1st() {
		TutorialBase.DisableUI();
		// The counter starts at 1, so the loop body runs once and gives a single one-second wait.
		for (int i = 1; i > 0; --i) {
			yield return new WaitForSeconds(1.0f);
		}
		TutorialBase.Start("gacha3");
		while (TutorialBase.IsBusy()) yield return null;
		TutorialBase.Start("gacha3-1");
		while (TutorialBase.IsBusy()) yield return null;
	}

	/// <summary>
	/// Same pattern as tutorial1st, with the single step "gacha5".
	/// </summary>
	IEnumerator tutorial2nd() {
		TutorialBase.DisableUI();
		for (int i = 1; i > 0; --i) {
			yield return new WaitForSeconds(1.0f);
		}
		TutorialBase.Start("gacha5");
		while (TutorialBase.IsBusy()) yield return null;
	}

	/// <summary>
	/// Plays four steps in fixed order, starting each only after the previous one has finished.
	/// </summary>
	IEnumerator tutorialFinale() {
		TutorialBase.DisableUI();
		for (int i = 1; i > 0; --i) {
			yield return new WaitForSeconds(1.0f);
		}
		TutorialBase.Start("gousei1");
		while (TutorialBase.IsBusy()) yield return null;

		TutorialBase.Start("mod1-gousei1-2-pre");
		while (TutorialBase.IsBusy()) yield return null;
		TutorialBase.Start("mod1-gousei1-2");
		while (TutorialBase.IsBusy()) yield return null;

		TutorialBase.Start("gousei2");
		while (TutorialBase.IsBusy()) yield return null;
	}
	
	/// <summary>
	/// Clears both selections so that no earlier real-shop choice is carried to the gacha screen.
	/// </summary>
	public void onTutorialSelect() {
		LastSelectedGacha = null;
		LastSelectedItem = null;
		gotoSpecifiedScreen("gacha");
	}

	protected override void onTabChanged() {
		// The control row belongs to the sell tab only, so the reference is dropped whenever the
		// tab changes.
		sellControlItem = null;
	}

	/// <summary>
	/// Dispatches on the runtime type of SelectedData: a gacha goes to communicationMain, an item
	/// to buyItem, and anything else goes home. The work runs in a separately started coroutine,
	/// and this method itself returns null.
	/// </summary>
	public IEnumerator onSelect() {
		GatyaMaster gacha = SelectedData as GatyaMaster;
		ItemMaster item = SelectedData as ItemMaster;
		if(null != gacha) {
			LastSelectedGacha = gacha;
			LastSelectedItem = null;
			StartCoroutine(communicationMain(gacha));
		} else if(null != item) {
			LastSelectedGacha = null;
			LastSelectedItem = item;
			StartCoroutine(buyItem());
		} else {
			goHome();
		}
		return null;
	}
	
	/// <summary>
	/// For consume_type 1 it first gets a transaction id from paymentStart and has the platform
	/// confirm the payment; other types skip payment, leave transactionId null and call gatyaDo
	/// with only the gacha id. On success it moves to the gacha screen.
	/// </summary>
	IEnumerator communicationMain(GatyaMaster gacha) {
		var cmnui = SystemProgram.GetCommonPanelUI();
		cmnui.startNowLoading();

		string transactionId = null;
		// The loop repeats only when paymentStart reports an OAuth error and a new authorize then
		// succeeds; every other outcome reaches the break or a yield break.
		while (true) {
			bool oauthFailed = false;
			if (gacha.consume_type == 1){
				List<SyretixApiBillingItem> payargs_item = new List<SyretixApiBillingItem> {
					new SyretixApiBillingItem {
						item_id = (Int32)gacha.id,
						quantity = 1,
					},
				};
				bool fin = false;
				bool failflg = false;
				SyretixPaymentStartApiArgs reqargs = new SyretixPaymentStartApiArgs {
					payment_type = (Int32)APIPaymentType.GATYA,
					items = payargs_item,
				};
				SyretixApi.paymentStart(reqargs, delegate(SyretixApiResponse respbody) {
					SyretixPaymentStartApiArgs reqargs_ = reqargs; // for backup;
					SysaTra.APIRespPaymentStart apirespbody = new SysaTra.APIRespPaymentStart(respbody.result);
					Int32 respstatus = respbody.status;
					SyretixApiResponse.Status respstatus_enum = (SyretixApiResponse.Status)respstatus;
					var strmap_er = respbody.status;
					if (strmap_er == 0){
						UserData ut = UserData.Instance();
						try {
							var __strmap = respbody.result["playerUpdate"];
							if(__strmap != null) {
								ut.updatePlayerUpdate(__strmap);
							}
						} catch(Exception e) {
						}
						try {
							if("paymentStart" != "profileGet" &&
								"paymentStart" != "battleStart" &&
								"paymentStart" != "battleEnter") {
								var __strmap = respbody.result["player"];
								if(__strmap != null) {
									ut.updatePlayer(__strmap);
								}
							}
						} catch(Exception e) {
						}
						try {
							var __strmap = respbody.result["userUpdate"];
							if(__strmap != null) {
								ut.updatePlayerUpdate(__strmap);
							}
						} catch(Exception e) {
						}
						
						try {
							transactionId = apirespbody.transaction_id;
						} catch(Exception e) {
							var errmsg = Boo.Lang.Runtime.RuntimeServices.op_Addition("reqnmhspapi ok_block: ", e.ToString()).ToString();
							NetLogger.AppLog(errmsg, "ScreenShop",359);
							Debug.LogError(errmsg);
						}
						
					}
					else
					{
						// An OAuth error only sets a flag, with no popup, so the caller can
						// re-authorize and retry; every other failed status shows a communication
						// error popup.
						failflg = true;
						if( respstatus_enum == SyretixApiResponse.Status.ERR_ILLEGAL_ARGS){
							// アイテムが足りない(パラメータが不正)
							PopupBoard.CommunicationError(respstatus_enum, "my_room");
						}
						else if(respstatus_enum == SyretixApiResponse.Status.ERR_OAUTH_ERROR)
						{
							oauthFailed = true;
						}
						else
						{
							PopupBoard.CommunicationError(respstatus_enum, "my_room");
						}
					}
					fin = true;
				},
				delegate(OsaError errcode) {
					PopupBoard.CommunicationError(errcode, "my_room");
					fin = true;
					failflg = true;
				});
				
				while (fin == false) {
					yield return null;
				}
				// authorize is polled the same way as the requests: result stays 0 until one of
				// its callbacks sets 1 for success or 2 for failure.
				if (oauthFailed == true) {
					/* 暗黙の認証(たまにサーバ側でも認証切れに気づかない場合がある) */
					int result = 0;
					var osu = OpenSocialUtil.getInstance();
					osu.authorize(delegate {
						result = 1;
					},
					delegate(OsaError p) {
						result = 2;
					});
					while (result == 0) {
						yield return null;
					}
					if(result == 2) {
						PopupBoard.Error("認証エラー", "認証に失敗しました。", "shop_gacha");
						yield break;
					}
					continue;
				}
				// A null id here means paymentStart failed without an OAuth error, or succeeded
				// without an id; loading is ended and the shop screen reloaded.
				if (transactionId == null) {
					cmnui.endNowLoading();
					gotoScreen("shop_gacha@");
					yield break;
				}
			}
			break;
		}
		// Ends the indicator started at the top, both for unpaid gachas and after a successful
		// paymentStart.
		cmnui.endNowLoading();

		if (gacha.consume_type == 1){
			OsaError payConfirmErr = null;
			bool payCanceled = false;
			bool payFin = false;
			// On a confirmed payment the platform money balance is refreshed. A cancel returns to
			// the shop, and an error shows a popup and stops before gatyaDo.
			OpenSocialUtil.getInstance().openPayConfirmDialog(transactionId, delegate(string transactionId2, bool success) {
				if (!success) {
					payCanceled = true;
				} else {
					OpenSocialUtil.getInstance().updatePlatformMoneyBalance();
				}
				payFin = true;
			}, delegate(OsaError err) {
				payConfirmErr = err;
				payFin = true;
			});
			while (payFin == false) {
				yield return null;
			}
			if (payCanceled == true) {
				gotoScreen("shop_gacha@");
				yield break;
			}
			if (payConfirmErr != null) {
				PopupBoard.CommunicationError(payConfirmErr, "my_room");
				yield break;
			}
		}

		// Cleared first, so the check at the end sees only this request's result.
		ScreenGachaEnsyutu.LastGachaDoResponse = null;
		// The two branches differ only in their argument type: the plain one sends just the gacha
		// id, while the Ex one also carries the paid transaction id.
		if (transactionId == null){
			
			bool fin = false;
			bool failflg = false;

			SyretixGatyaDoApiArgs reqargs = new SyretixGatyaDoApiArgs {
				gatya_id = (Int32)gacha.id,
			};

			SyretixApi.gatyaDo(reqargs, delegate(SyretixApiResponse respbody) {
				SyretixGatyaDoApiArgs reqargs_ = reqargs; // for backup;
				SysaTra.APIRespGatyaDo apirespbody = new SysaTra.APIRespGatyaDo(respbody.result);
				Int32 respstatus = respbody.status;
				SyretixApiResponse.Status respstatus_enum = (SyretixApiResponse.Status)respstatus;
				var strmap_er = respbody.status;
				if (strmap_er == 0){
					UserData ut = UserData.Instance();
					try {
						var __strmap = respbody.result["playerUpdate"];
						if(__strmap != null) {
							ut.updatePlayerUpdate(__strmap);
						}
					} catch(Exception e) {
					}
					try {
						if("gatyaDo" != "profileGet" &&
							"gatyaDo" != "battleStart" &&
							"gatyaDo" != "battleEnter") {
							var __strmap = respbody.result["player"];
							if(__strmap != null) {
								ut.updatePlayer(__strmap);
							}
						}
					} catch(Exception e) {
					}
					try {
						var __strmap = respbody.result["userUpdate"];
						if(__strmap != null) {
							ut.updatePlayerUpdate(__strmap);
						}
					} catch(Exception e) {
					}
					
					try {
						ScreenGachaEnsyutu.LastGachaDoResponse = apirespbody;
					} catch(Exception e) {
						var errmsg = Boo.Lang.Runtime.RuntimeServices.op_Addition("reqnmhspapi ok_block: ", e.ToString()).ToString();
						NetLogger.AppLog(errmsg, "ScreenShop",445);
						Debug.LogError(errmsg);
					}
					
				}
				else
				{
					failflg = true;
					// A failed status is turned into a specific popup by gatyaDoStatError;
					// transport errors go through gatyaDoError.
					gatyaDoStatError(respstatus_enum);
				}
				fin = true;
			},
			delegate(OsaError errcode) {
				gatyaDoError(errcode);
				fin = true;
				failflg = true;
			});
			
			while (fin == false) {
				yield return null;
			}
			if (failflg == true) {
				// アイテムが足りない(パラメータが不正)
				yield break;
			}
		}else {
			
			bool fin = false;
			bool failflg = false;
			
			
			SyretixGatyaDoApiArgsEx reqargs = new SyretixGatyaDoApiArgsEx {
				gatya_id = (Int32)gacha.id,
				transaction_id = transactionId,
			};
			
			SyretixApi.gatyaDo(reqargs, delegate(SyretixApiResponse respbody) {
				SyretixGatyaDoApiArgsEx reqargs_ = reqargs; // for backup;
				SysaTra.APIRespGatyaDo apirespbody = new SysaTra.APIRespGatyaDo(respbody.result);
				Int32 respstatus = respbody.status;
				SyretixApiResponse.Status respstatus_enum = (SyretixApiResponse.Status)respstatus;
				var strmap_er = respbody.status;
				if (strmap_er == 0){
					UserData ut = UserData.Instance();
					try {
						var __strmap = respbody.result["playerUpdate"];
						if(__strmap != null) {
							ut.updatePlayerUpdate(__strmap);
						}
					} catch(Exception e) {
					}
					try {
						if("gatyaDo" != "profileGet" &&
							"gatyaDo" != "battleStart" &&
							"gatyaDo" != "battleEnter") {
							var __strmap = respbody.result["player"];
							if(__strmap != null) {
								ut.updatePlayer(__strmap);
							}
						}
					} catch(Exception e) {
					}
					try {
						var __strmap = respbody.result["userUpdate"];
						if(__strmap != null) {
							ut.updatePlayerUpdate(__strmap);
						}
					} catch(Exception e) {
					}
					
					try {
						ScreenGachaEnsyutu.LastGachaDoResponse = apirespbody;
					} catch(Exception e) {
						var errmsg = Boo.Lang.Runtime.RuntimeServices.op_Addition("reqnmhspapi ok_block: ", e.ToString()).ToString();
						NetLogger.AppLog(errmsg, "ScreenShop",454);
						Debug.LogError(errmsg);
					}
					
				}
				else
				{
					failflg = true;
					gatyaDoStatError(respstatus_enum);
				}
				fin = true;
			},
			delegate(OsaError errcode) {
				gatyaDoError(errcode);
				fin = true;
				failflg = true;
			});
			
			while (fin == false) {
				yield return null;
			}
			if (failflg == true) {
				// アイテムが足りない(パラメータが不正)
				yield break;
			}
		}

		// Navigation happens only when a gatyaDo reply was actually stored.
		if(ScreenGachaEnsyutu.LastGachaDoResponse == null) {
			yield break;
		}
		gotoSpecifiedScreen("gacha");

	}
	
	/// <summary>
	/// ERR_ILLEGAL_ARGS, ERR_NO_ITEM and ERR_EQUIP_NUM_OVER each get their own popup, which returns
	/// to "shop_gacha@"; any other status gets the generic communication error popup pointing at
	/// "my_room".
	/// </summary>
	void gatyaDoStatError(SyretixApiResponse.Status estatus)
	{
		if(estatus == SyretixApiResponse.Status.ERR_ILLEGAL_ARGS){
			// アイテムが足りない、、(パラメータが不正)
			noMoreGachaError("shop_gacha@");
		}else if (estatus == SyretixApiResponse.Status.ERR_NO_ITEM){
			noItemForGachaError("shop_gacha@"); 
		}else if (estatus == SyretixApiResponse.Status.ERR_EQUIP_NUM_OVER){
			equipNumOverError("shop_gacha@"); 
		}else{
			PopupBoard.CommunicationError(estatus, "my_room");
		}
	}
	
	void gatyaDoError(OsaError err)
	{
		PopupBoard.CommunicationError(err, "my_room");
	}
	
	/// <summary>
	/// Asks for a quantity, starts the payment with up to three attempts, runs the platform confirm
	/// dialog, asks paymentResult for the outcome, and finally shows a result popup whose OK button
	/// returns to the shop.
	/// </summary>
	IEnumerator buyItem() {
		ItemMaster item = LastSelectedItem;
		if(null == item) {
			goHome();
			yield break;
		}

		CommonPanelUI cmnui = SystemProgram.GetCommonPanelUI();
		
		// Defaults to 1 and is changed only by the picker handlers added below.
		int buyCount = 1;
		cmnui.EnableNotification(item.name + "の購入数を選択してください。");
		PopupBoard board = Flow.openPopupBoard("UI/PopupShopItemMain");
		board.Title = item.name + "の購入";
		// The popup text shows the unit price buy_price_r, not the total for the chosen quantity.
		board.Text = "1個" + item.buy_price_r.ToString() + UIItemUtil.CURRENCY_UNIT +"\n" + "購入数を選んでください";
		board._icon.SetSpriteImage(item.thumb);
		board._icon.ShiftZ(-10);
		int modalResult = 0;
		board.SetButton(0, "購入", delegate(object p) {
			modalResult = 1;
		});
		board.SetButton(1, "戻る", delegate(object p) {
			modalResult = 2;
		});
		// delta is fixed at 0.5, so the half-second wait before the picker loads always happens.
		double delta = 0.5;
		if (delta > 0.0) {
			yield return new WaitForSeconds(0.5f);
		}
		// 数を選択する。
		GameObject numselObj = Flow.loadResource("UI/PickerRoot");
		if (numselObj == null) {
			throw new Boo.Lang.Runtime.AssertionFailedException("numselobj != null");
		}
		UIPicker numsel = numselObj.GetComponent<UIPicker>();
		if (numsel == null) {
			throw new Boo.Lang.Runtime.AssertionFailedException("numsel != null");
		}
		int num_offset_y = 0;
		Vector3 vv = numselObj.transform.localPosition;
		vv.y = num_offset_y;
		numselObj.transform.localPosition = vv;
		// The picker offers 1, 2, 3, 4, 5 and 10; for items whose effect is not 3 it also offers
		// 20, 50 and 100.
		numsel.addItem("1個", null, delegate(object param) {
			buyCount = 1;
		});
		numsel.addItem("2個", null, delegate(object param) {
			buyCount = 2;
		});
		numsel.addItem("3個", null, delegate(object param) {
			buyCount = 3;
		});
		numsel.addItem("4個", null, delegate(object param) {
			buyCount = 4;
		});
		numsel.addItem("5個", null, delegate(object param) {
			buyCount = 5;
		});
		numsel.addItem("10個", null, delegate(object param) {
			buyCount = 10;
		});
		if(3 != item.effect)
		{
			numsel.addItem("20個", null, delegate(object param) {
				buyCount = 20;
			});
			numsel.addItem("50個", null, delegate(object param) {
				buyCount = 50;
			});
			numsel.addItem("100個", null, delegate(object param) {
				buyCount = 100;
			});
		}
		numsel.activateSelection(true);
		// Polls until one of the two buttons sets modalResult: 1 for buy, 2 for back.
		while(modalResult <= 0) {
			yield return null;
		}
		
		if (modalResult == 2) {
			gotoScreen("shop_gacha@");
			yield break;
		}
		// The picker handlers are the only writers of buyCount, so this call must run before
		// BuyNum is copied. With the picker resting on "10個", buyCount becomes 10.
		numsel.invokeCurrentItemHandler();
		
		Flow.closePopupBoard(board);
		UnityEngine.Object.Destroy(numselObj);
		
		
		int BuyNum = buyCount;
		
		cmnui.EnableNotification(item.name + "の購入処理中");
		
		
		SystemProgram.GetCommonPanelUI().startNowLoading();
		
		string transactionId = null;
		int loopcntmax = 3;
		// Allows at most three paymentStart attempts. An OAuth error on attempts 0 and 1 leads to
		// authorize and a retry; after the same error and a successful authorize on attempt 2, the
		// check below sees 2 <= 2, shows an error and stops.
		for(int loopidx = 0; loopidx < loopcntmax; ++loopidx) {

			bool oauthFailed = false;

			List<SyretixApiBillingItem> payargs_item = new List<SyretixApiBillingItem> {
				new SyretixApiBillingItem {
					item_id = (Int32)item.id,
					quantity = BuyNum,
				},
			};
			bool errorShown = false;
			bool fin = false;
			bool failflg = false;
			SyretixPaymentStartApiArgs reqargs = new SyretixPaymentStartApiArgs {
				payment_type = (Int32)APIPaymentType.ITEM,
				items = payargs_item,
			};
		
			SystemProgram.GetCommonPanelUI().startNowLoading();
			SyretixApi.paymentStart(reqargs, delegate(SyretixApiResponse respbody) {
				SyretixPaymentStartApiArgs reqargs_ = reqargs; // for backup;
				SysaTra.APIRespPaymentStart apirespbody = new SysaTra.APIRespPaymentStart(respbody.result);
				Int32 respstatus = respbody.status;
				SyretixApiResponse.Status respstatus_enum = (SyretixApiResponse.Status)respstatus;
				var strmap_er = respbody.status;
				if (strmap_er == 0){
					UserData ut = UserData.Instance();
					try {
						var __strmap = respbody.result["playerUpdate"];
						if(__strmap != null) {
							ut.updatePlayerUpdate(__strmap);
						}
					} catch(Exception e) {
					}
					try {
						if("paymentStart" != "profileGet" &&
							"paymentStart" != "battleStart" &&
							"paymentStart" != "battleEnter") {
							var __strmap = respbody.result["player"];
							if(__strmap != null) {
								ut.updatePlayer(__strmap);
							}
						}
					} catch(Exception e) {
					}
					try {
						var __strmap = respbody.result["userUpdate"];
						if(__strmap != null) {
							ut.updatePlayerUpdate(__strmap);
						}
					} catch(Exception e) {
					}
					
					try {
						transactionId = apirespbody.transaction_id;
					} catch(Exception e) {
						var errmsg = Boo.Lang.Runtime.RuntimeServices.op_Addition("reqnmhspapi ok_block: ", e.ToString()).ToString();
						NetLogger.AppLog(errmsg, "ScreenShop",599);
						Debug.LogError(errmsg);
					}
					SystemProgram.GetCommonPanelUI().endNowLoading();//DownloadEnd();
				}
				else
				{
					SystemProgram.GetCommonPanelUI().endNowLoading();//DownloadEnd();
					failflg = true;
					if( respstatus_enum == SyretixApiResponse.Status.ERR_ILLEGAL_ARGS){
						// アイテムが足りない、、(パラメータが不正)
						errorShown = true;
						PopupBoard.CommunicationError(respstatus_enum, "my_room");
					}else if(respstatus_enum == SyretixApiResponse.Status.ERR_OAUTH_ERROR){
						oauthFailed = true;
					}else{
						errorShown = true;
						PopupBoard.CommunicationError(respstatus_enum, "my_room");
					}
				}
				fin = true;
			},
			delegate(OsaError errcode) {
				errorShown = true;
				PopupBoard.CommunicationError(errcode, "my_room");
				fin = true;
				failflg = true;
				SystemProgram.GetCommonPanelUI().endNowLoading();//DownloadEnd();
			});
			
			while (fin == false) {
				yield return null;
			}
			// Any failure that already showed a popup ends the purchase here, before any retry.
			if (errorShown == true) {
				yield break;
			}
			
			// Without an OAuth error the loop ends: a null id stops silently, while a valid id
			// breaks out toward the confirm dialog.
			if (oauthFailed == false) {
				if (transactionId == null) {
					SystemProgram.GetCommonPanelUI().endNowLoading();
					yield break;
				}
				break;
			}

			int authResult = 0;
			OpenSocialUtil.getInstance().authorize(delegate {
				authResult = 1;
			},
			delegate(OsaError p) {
				authResult = 2;
			});
			while (authResult == 0) {
				yield return null;
			}
			
			if(authResult == 2) {
				PopupBoard.Error("通信エラー", "認証に失敗しました。", "s_main");
				yield break;
			}
			// Stops after the final allowed attempt, even when authorize itself succeeded.
			if (loopcntmax - 1 <= loopidx) {
				PopupBoard.Error("通信エラー", "認証に失敗しました。", "s_main");
				yield break;
			}
		}
		
		SystemProgram.GetCommonPanelUI().endNowLoading();

		OsaError payConfirmErr = null;
		bool payCanceled = false;
		bool fin1 = false;
		// A cancel goes back to the shop, and a dialog error shows a popup; either way
		// paymentResult is not called.
		OpenSocialUtil.getInstance().openPayConfirmDialog(transactionId, delegate(string transactionId2, bool success2) {
			if(!success2) {
				payCanceled = true;
			}
			fin1 = true;
		}, delegate(OsaError err) {
			payConfirmErr = err;
			fin1 = true; 
		});
		
		while (fin1 == false) {
			yield return null;
		}
		
		if (payCanceled == true) {
			gotoScreen("shop_gacha@");
			yield break;
		}
		if (payConfirmErr != null) {
			PopupBoard.CommunicationError(payConfirmErr, "my_room");
			yield break;
		}
	
		// Stays OK unless paymentResult returns a non-zero status. After a transport error it also
		// stays OK with result null, so the last branch of the result popup is taken.
		SyretixApiResponse.Status respstatusfin = SyretixApiResponse.Status.OK;
		int[] result = null;
		if (transactionId != null) {
			bool fin = false;
			bool failflg = false;
			SyretixPaymentResultApiArgs reqargs = new SyretixPaymentResultApiArgs {
				transaction_id = transactionId,
			};
	
			SystemProgram.GetCommonPanelUI().startNowLoading();
			SyretixApi.paymentResult(reqargs, delegate(SyretixApiResponse respbody) {
				SyretixPaymentResultApiArgs reqargs_ = reqargs; // for backup;
				SysaTra.APIRespPaymentResult apirespbody = new SysaTra.APIRespPaymentResult(respbody.result);
				Int32 respstatus = respbody.status;
				SyretixApiResponse.Status respstatus_enum = (SyretixApiResponse.Status)respstatus;
				var strmap_er = respbody.status;
				if (strmap_er == 0){
					UserData ut = UserData.Instance();
					try {
						var __strmap = respbody.result["playerUpdate"];
						if(__strmap != null) {
							ut.updatePlayerUpdate(__strmap);
						}
					} catch(Exception e) {
					}
					try {
						if("paymentResult" != "profileGet" &&
							"paymentResult" != "battleStart" &&
							"paymentResult" != "battleEnter") {
							var __strmap = respbody.result["player"];
							if(__strmap != null) {
								ut.updatePlayer(__strmap);
							}
						}
					} catch(Exception e) {
					}
					try {
						var __strmap = respbody.result["userUpdate"];
						if(__strmap != null) {
							ut.updatePlayerUpdate(__strmap);
						}
					} catch(Exception e) {
					}
					
					try {
						result = apirespbody.items;
					} catch(Exception e) {
						var errmsg = Boo.Lang.Runtime.RuntimeServices.op_Addition("reqnmhspapi ok_block: ", e.ToString()).ToString();
						NetLogger.AppLog(errmsg, "ScreenShop",687);
						Debug.LogError(errmsg);
					}
					SystemProgram.GetCommonPanelUI().endNowLoading();//DownloadEnd();
				}
				else
				{
					SystemProgram.GetCommonPanelUI().endNowLoading();//DownloadEnd();
					failflg = true;
					respstatusfin = respstatus_enum;
				}
				fin = true;
			},
			delegate(OsaError errcode) {
				PopupBoard.CommunicationError(errcode, "my_room");
				fin = true;
				failflg = true;
				SystemProgram.GetCommonPanelUI().endNowLoading();//DownloadEnd();
			});
			
			while (fin == false) {
				yield return null;
			}
		}
		SystemProgram.GetCommonPanelUI().endNowLoading();
		
		// A non-null result is the reply's items array and selects the item result layout; every
		// failure uses the default popup board.
		if(result != null) {
			board = Flow.openPopupBoard("UI/PopupItemResultMain");
		} else {
			board = Flow.openPopupBoard();
		}
		if(result != null) {
			// The success text shows BuyNum, the quantity the picker reported when the purchase
			// was confirmed.
			board.Title = item.name;
			board.Text = "を" + BuyNum + "個購入しました!";
			board._icon.SetSpriteImage(item.thumb);
			board._icon.ShiftZ(-10);
		} else if (respstatusfin == SyretixApiResponse.Status.ERR_ILLEGAL_ARGS) {
			board.Title = "購入できません";
			board.Text += item.name + "は\n購入できません。";
		} else if (respstatusfin == SyretixApiResponse.Status.ERR_NO_V_MONEY) {
			board.Title = "購入できません";
			board.Text += "お金がたりません";
		} else if (respstatusfin == SyretixApiResponse.Status.ERR_NO_R_MONEY) {
			board.Title = "購入できません";
			board.Text += "お金がたりません";
		} else if (respstatusfin == SyretixApiResponse.Status.ERR_EQUIP_NUM_OVER) {
			board.Title = "購入できません";
			board.Text += "これ以上持てません。";
		} else if (respstatusfin != SyretixApiResponse.Status.OK) {
			board.Title = "通信エラー";
			board.Text += respstatusfin.ToString();
		} else {
			board.Title = "通信エラー";
			board.Text = "処理を中断します";
		}
		// OK leads to onBuyFinished, which reloads the shop screen.
		board.SetButton(0, "OK", delegate(object p) {
			onBuyFinished();
		});
	}
	
	#region 装備品売却
	/// <summary>
	/// Builds a blank row for the sell tab. "追加" goes to the "sellsel" screen, and the "売却" button,
	/// added only when the list is non-empty, starts onSell by name. The row is kept so the sell
	/// button can be disabled later.
	/// </summary>
	internal void createSellControl() {
		WindowRoot root = Flow.tabWindow().Window;
		WindowChild child = root.newChild(WindowChild.CType.BLANK);
		child.setTitle("指定されていません");
		child.setBodyText("売却する装備を追加してください");
		child.setButton(0, "追加", null, delegate {
			gotoSpecifiedScreen("sellsel");
		});
		if(0 < SellEquips.Count) {
			child.setButton(1, "売却", null, delegate {
				gotoRoutine("onSell");
			});
		}
		sellControlItem = child;
	}

	// One sell entry (one piece) for each equipment on the sell list, in order.
	IEnumerable<SyretixShopSellApiArgs.SellItem> sellItemsToSend() {
		// The iterator is lazy and reads SellEquips only when enumerated, so onSell turns it into
		// an array before clearing the list.
		foreach(SysaTra.APIRespEquipment e in SellEquips.all()) {
			yield return new SyretixShopSellApiArgs.SellItem(e.id);
		}
	}

	/// <summary>
	/// Reloads the tab after a sale so that the emptied sell list is shown.
	/// </summary>
	internal void onSellFinished() {
		this.reload();
	}

	internal void onBuyFinished() {
		gotoScreen("shop_gacha@");
	}

	/// <summary>
	/// Removes the selected equipment from the sell list, disables the sell button (index 1) on the
	/// control row once the list is empty, and reloads the tab.
	/// </summary>
	public IEnumerator onSelectSellEquipment() {
		SysaTra.APIRespEquipment foo = SelectedData as SysaTra.APIRespEquipment;
		if(null != foo) {
			SellEquips.remove(foo);
		}
		if((null != sellControlItem) && (0 >= SellEquips.Count)) {
			sellControlItem.disableButton(1);
		}
		this.reload();
		yield return null;
	}

	/// <summary>
	/// With an empty list it only reloads. Otherwise it asks for confirmation with the count, sends
	/// every queued equipment in one shopSell request with type 1, and on success shows the number
	/// sold.
	/// </summary>
	public IEnumerator onSell() {
		if(0 >= SellEquips.Count) {
			this.reload();
			yield break;
		}
		// The count is captured before the list is cleared, so both popups show the number queued
		// at this point.
		int SellCount = SellEquips.Count;
		SyretixShopSellApiArgs.SellItem [] sell_args;

		int answer = 0; // 0: cont. wait. 1: yes, 2: no,
		bool sold = false;
		bool fin = false;
		bool failed = false;
		string title = "売却確認";
		string text = "" + SellCount + "個の\n装備品を売却しますか？";
		PopupBoard pboard = Flow.openYesNoBoard(title, text,
			delegate() {
				answer = 1;
			},
			delegate() {
				answer = 2;
			});
		while(0 == answer) {
			yield return null;
		}
		if(2 == answer) {
			this.reload();
			yield break;
		}

		sold = false;
		// The array must be built before the clear on the next line; enumerating the lazy iterator
		// afterwards would yield no entries.
		sell_args = (SyretixShopSellApiArgs.SellItem[])Boo.Lang.Builtins.array(typeof(SyretixShopSellApiArgs.SellItem), (System.Collections.IEnumerable)sellItemsToSend());
		// The list is emptied before the request is sent, so it is also empty after a failed sale.
		SellEquips.clear();

		fin = false;
		failed = false;
		SyretixShopSellApiArgs reqargs = new SyretixShopSellApiArgs {
			type = 1,
			items = sell_args
		};
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.shopSell(reqargs, delegate(SyretixApiResponse respbody) {
			SyretixShopSellApiArgs reqargs_ = reqargs; // for backup;
			SysaTra.APIRespShopSell apirespbody = new SysaTra.APIRespShopSell(respbody.result);
			Int32 respstatus = respbody.status;
			SyretixApiResponse.Status respstatus_enum = (SyretixApiResponse.Status)respstatus;
			var strmap_er = respbody.status;
			if (strmap_er == 0){
				UserData ut = UserData.Instance();
				try {
					var __strmap = respbody.result["playerUpdate"];
					if(__strmap != null) {
						ut.updatePlayerUpdate(__strmap);
					}
				} catch(Exception e) {
				}
				try {
					if("shopSell" != "profileGet" &&
						"shopSell" != "battleStart" &&
						"shopSell" != "battleEnter") {
						var __strmap = respbody.result["player"];
						if(__strmap != null) {
							ut.updatePlayer(__strmap);
						}
					}
				} catch(Exception e) {
				}
				try {
					var __strmap = respbody.result["userUpdate"];
					if(__strmap != null) {
						ut.updatePlayerUpdate(__strmap);
					}
				} catch(Exception e) {
				}
				
				try {
					sold = true;
				} catch(Exception e) {
					var errmsg = Boo.Lang.Runtime.RuntimeServices.op_Addition("reqnmhspapi ok_block: ", e.ToString()).ToString();
					NetLogger.AppLog(errmsg, "ScreenShop",216);
					Debug.LogError(errmsg);
				}
				SystemProgram.GetCommonPanelUI().endNowLoading();//DownloadEnd();
			}
			else
			{
				SystemProgram.GetCommonPanelUI().endNowLoading();//DownloadEnd();
				failed = true;
				// Errors from this request return to "shop_gacha" rather than "my_room".
				PopupBoard.CommunicationError(respstatus_enum, "shop_gacha");
			}
			fin = true;
		},
		delegate(OsaError errcode) {
			PopupBoard.CommunicationError(errcode, "shop_gacha");
			fin = true;
			failed = true;
			SystemProgram.GetCommonPanelUI().endNowLoading();//DownloadEnd();
		});

		while (false == fin) {
			yield return null;
		}
		// sold becomes true only on a status-0 reply, so after any failure the coroutine ends with
		// just the error popup.
		if(false == sold) {
			yield break;
		}
		pboard = Flow.openPopupBoard();
		pboard.Title = "売却完了";
		pboard.Text = "" + SellCount + "個の\n装備を売却しました。";
		pboard.SetButton(0, "OK", delegate(object p) {
			onSellFinished();
		});
	}
	#endregion

	
	/// <summary>
	/// Records the tab index to show for ScreenShop, then switches to the shop screen.
	/// </summary>
	public static void goTab(Int32 tabIndex)
	{
		ScreenItemSelectBase.SetLastViewedTabIndex(typeof(ScreenShop), tabIndex);
		SystemProgram.ChangeAlmighty("shop_gacha");
	}

	public static void goItemTab()
	{
		// main creates tabs in this order: the gacha tab on the first gacha shown, then ITEMS or
		// EQUIPS on the first item of each kind, then the sell tab. With a gacha shown and an
		// effect-0 item listed before any effect 2 or 4 item, ITEMS is the second tab.
		goTab(1);
	}
}
