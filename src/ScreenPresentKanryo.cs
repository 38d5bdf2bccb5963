/*
 * Lists pending presents in one tab and lets the player receive either the selected present or all
 * of them. The retriever made in the constructor feeds the tab and is read again by onLoad and
 * getAll, so all three see the same loaded entries. Each receive is a coroutine that sends
 * presentReceive and then waits a frame at a time on a ticket integer that the callbacks set: 0
 * means waiting, 1 success, -1 communication error, -2 equipment count over. After at least one
 * successful receive, notificationGet refreshes the notification state before a result popup whose
 * OK button reloads the screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

[Serializable]
public class ScreenPresentKanryo : ScreenItemSelectBase
{
	/// <summary>
	/// Shared by the tab, onLoad and getAll. It is created once in the constructor, so every Open
	/// reuses the same instance.
	/// </summary>
	private PresentRetriever rtrv;

	public ScreenPresentKanryo() : base()
	{
		rtrv = new PresentRetriever();
	}

	public override void Open()
	{
		ScreenPresentKanryo self = this;
		self.ButtonLabel = "受け取る";
		self.addTab("受け取り", (IDataRetriever)rtrv);
		// Passes the name of the getPresent coroutine, which acts on whatever SelectedData holds.
		self.initAtOpen(@"getPresent");
	}

	protected override void onLoad()
	{
		ScreenPresentKanryo self = this;
		object[] presents = rtrv.getData();
		// The bulk-receive footer appears only when the retriever holds at least one present. With
		// zero entries it is disabled, so a footer from an earlier load does not remain.
		if (((Array)presents).Length > 0)
		{
			self.Flow.tabWindow().enableCompositionFooter("一覧全て受け取る", delegate()
			{
				ScreenPresentKanryo screen = this;
				// Started by name through gotoRoutine, so renaming getAll would break this footer
				// action.
				screen.gotoRoutine(@"getAll");
			});
		}
		else
		{
			self.Flow.tabWindow().disableCompositionFooter();
		}
	}

	/// <summary>
	/// Receives every loaded present one request at a time and stops at the first failure. Presents
	/// accepted before a failure are still summarised.
	/// </summary>
	private IEnumerator getAll()
	{
		CommonPanelUI cmnui = SystemProgram.GetCommonPanelUI();
		// The loading indicator stays up across the whole loop. It is lowered only before the
		// equipment popup or after the loop ends.
		cmnui.startNowLoading();
		object[] presents = rtrv.getData();

		// Casts every entry up front, so an entry that is not present data throws here, before any
		// request is sent.
		SysaTra.APIRespPresentData[] presents_array = new SysaTra.APIRespPresentData[presents.Length];
		for (int k = 0; k < presents.Length; k++)
		{
			presents_array[k] = (SysaTra.APIRespPresentData)presents[k];
		}
		List<SysaTra.APIRespPresentData> recvList = new List<SysaTra.APIRespPresentData>();
		foreach (SysaTra.APIRespPresentData present in presents_array)
		{
			// Declared inside the loop, so each request's callbacks write their own ticket and
			// flags, and the wait below reads only this request's outcome.
			int ticket = 0;
			bool f_recvError = false;
			bool f_errOccur = false;
			SyretixPresentReceiveApiArgs arg = new SyretixPresentReceiveApiArgs();
			arg.present_id = present.id;
			System.Action<SyretixApiResponse> cbSuccess = delegate(SyretixApiResponse respbody)
			{
				SyretixPresentReceiveApiArgs reqArg = arg;
				SysaTra.APIRespPresentReceive res = new SysaTra.APIRespPresentReceive(respbody.result);
				SyretixApiResponse.Status status = (SyretixApiResponse.Status)(respbody.status);

				if (respbody.status == 0)
				{
					UserData Udata = UserData.Instance();
					// Each optional key is read in its own try block, so a missing or malformed
					// key skips only that update and the later ones still run.
					try
					{
						var playerUpdate2 = respbody.result["playerUpdate"];
						if (playerUpdate2 != null) Udata.updatePlayerUpdate(playerUpdate2);
					}
					catch (Exception)		{}
					// player is not required. but if it is exist, update it
					try
					{
						// Both sides of every comparison are fixed literals that differ, so this
						// condition is always true and the player key is read whenever it is
						// present.
						if (/*isPlayerRequiredAPI*/"presentReceive" != "profileGet" && /*isPlayerRequiredAPI*/"presentReceive" != "battleStart" && /*isPlayerRequiredAPI*/"presentReceive" != "battleEnter")
						{
							var player = respbody.result["player"];
							if (player != null) Udata.updatePlayer(player);
						}
					}
					catch (Exception)	{}
					try
					{
						var userUpdate = respbody.result["userUpdate"];
						if (userUpdate != null) Udata.updatePlayerUpdate(userUpdate);
					}
					catch (Exception)	{}

					try
					{
						// Added only on a zero status, so recvList holds exactly the presents the
						// server accepted.
						recvList.Add(present);
						ticket = 1;
					}
					catch (Exception ex)
					{
						string msg = ("reqnmhspapi ok_block: " + ex.ToString()).ToString();
						NetLogger.AppLog(msg, "ScreenPresent", 30);
						Debug.LogError(msg);
					}
				}
				else
				{
					f_errOccur = true;
					// An equipment-count overflow gets its own ticket, so the loop shows the
					// dedicated popup instead of the generic communication error.
					if (status == SyretixApiResponse.Status.ERR_EQUIP_NUM_OVER)
					{
						ticket = -2;
					}
					else
					{
						PopupBoard.CommunicationError(status, @"my_room");
						ticket = -1;
					}
				}
				f_recvError = true;
			}
			;
			System.Action<OsaError> cbFail = delegate(OsaError errcode)
			{
				PopupBoard.CommunicationError(errcode, @"my_room");
				ticket = -1;
				f_recvError = true;
				f_errOccur = true;
			}
			;
			SyretixApi.presentReceive(arg, cbSuccess, cbFail);
			// Yields one frame at a time until a callback sets ticket to a non-zero value.
			while (ticket == 0)
			{
				yield return null;
			}
			// Example: a receive that would exceed the equipment limit returns ERR_EQUIP_NUM_OVER,
			// so ticket becomes -2. The loader is hidden and the loop waits for the popup's OK,
			// then the ticket < 0 check below ends the loop.
			if (ticket == -2)
			{
				cmnui.endNowLoading();
				bool f_closed = false;
				PopupBoard pop = equipNumOverErr(delegate()
				{
					f_closed = true;
				}
				);
				pop.AddCloseHandler(0);
				while (!f_closed)
				{
					yield return null;
				}
			}
			if (ticket < 0)
			{
				break;
			}
		}
		cmnui.endNowLoading();
		// The notification refresh and summary run only if at least one present was accepted. If
		// the list was empty or the first request failed, the screen just reloads.
		if (recvList.Count > 0)
		{
			bool f_notifyUpdate = false;
			bool f_notifyError = false;
			SyretixNotificationGetApiArgs notifyArg = new SyretixNotificationGetApiArgs();
			System.Action<SyretixApiResponse> cbSuccess = delegate(SyretixApiResponse respbody)
			{
				SyretixNotificationGetApiArgs arg = notifyArg;
				SysaTra.APIRespNotificationGet res = new SysaTra.APIRespNotificationGet(respbody.result);
				SyretixApiResponse.Status status = (SyretixApiResponse.Status)(respbody.status);

				if (respbody.status == 0)
				{
					UserData Udata = UserData.Instance();
					try
					{
						var playerUpdate2 = respbody.result["playerUpdate"];
						if (playerUpdate2 != null) Udata.updatePlayerUpdate(playerUpdate2);
					}
					catch (Exception)		{}
					// player is not required. but if it is exist, update it
					try
					{
						if (/*isPlayerRequiredAPI*/"notificationGet" != "profileGet" && /*isPlayerRequiredAPI*/"notificationGet" != "battleStart" && /*isPlayerRequiredAPI*/"notificationGet" != "battleEnter")
						{
							var player = respbody.result["player"];
							if (player != null) Udata.updatePlayer(player);
						}
					}
					catch (Exception)	{}
					try
					{
						var userUpdate = respbody.result["userUpdate"];
						if (userUpdate != null) Udata.updatePlayerUpdate(userUpdate);
					}
					catch (Exception)	{}

					try
					{
						notificationUpdate(respbody.result);
					}
					catch (Exception ex)
					{
						string msg = ("reqnmhspapi ok_block: " + ex.ToString()).ToString();
						NetLogger.AppLog(msg, "ScreenPresent", 62);
						Debug.LogError(msg);
					}
				}
				else
				{
					// A failed notification fetch only sets f_notifyError, and the summary popup
					// below is still shown.
					f_notifyError = true;
				}
				f_notifyUpdate = true;
			}
			;
			System.Action<OsaError> cbFail = delegate(OsaError errcode)
			{
				f_notifyUpdate = true;
				f_notifyError = true;
			}
			;
			SyretixApi.notificationGet(notifyArg, cbSuccess, cbFail);
			while (!f_notifyUpdate)
			{
				yield return null;
			}
			// Adds one line per accepted present, in the order they were received, under a fixed
			// heading.
			string gtext = "以下のものを受け取りました。\n\n";
			foreach (SysaTra.APIRespPresentData get in recvList)
			{
				gtext += UIItemUtil.giftDescription(get) + "\n";
			}
			PopupBoard pop = Flow.openPopupBoard();
			pop.Title = "プレゼントを受け取りました";
			pop.Text = gtext;
			// The reload is deferred to the OK button, so the list refreshes only after the player
			// dismisses the summary.
			pop.SetButton(0, "OK", CompilerGenerated.ObjectActionFromAction.Adapt(new System.Action(() =>reload())));
		}
		else
		{
			reload();
		}
	}

	/// <summary>
	/// Opens the equipment-count popup with a single OK button that calls handler. The popup is
	/// returned so getAll can attach a close handler to it.
	/// </summary>
	private PopupBoard equipNumOverErr(System.Action handler)
	{
		ScreenPresentKanryo self = this;
		PopupBoard pop = self.Flow.openPopupBoard();
		pop.Title = "所持数オーバー";
		pop.Text = "装備品の所持数が限界を超えています";
		pop.SetButton(0, "OK", CompilerGenerated.ObjectActionFromAction.Adapt(handler));
		return pop;
	}

	/// <summary>
	/// Receives the single selected present after a yes/no prompt. It does nothing if SelectedData
	/// is not present data. decide stays 0 until the prompt answers: 1 for yes, 2 for no.
	/// </summary>
	public IEnumerator getPresent()
	{
		SysaTra.APIRespPresentData present = SelectedData as SysaTra.APIRespPresentData;
		if (present != null)
		{
			string title = "プレゼント受取";
			string text = present.player.name + "さんからの\n";
			text += "プレゼント\n";
			text += UIItemUtil.giftDescription(present) + "\n";
			text += "を受け取りますか？";

			int decide = 0;
			System.Action yes = delegate()
			{
				decide = 1;
			}
			;
			System.Action no = delegate()
			{
				decide = 2;
			}
			;
			Flow.openYesNoBoard(title, text, yes, no);
			while (decide == 0)
			{
				yield return null;
			}
			if (decide == 1)
			{
				int ticket = 0;
				bool f_recvError = false;
				bool f_errOccur = false;
				SyretixPresentReceiveApiArgs arg = new SyretixPresentReceiveApiArgs();
				arg.present_id = present.id;
				// Unlike getAll, every callback path here hides the loader itself, because the
				// loader is raised just for this one request.
				System.Action<SyretixApiResponse> cbSuccess = delegate(SyretixApiResponse respbody)
				{
					SyretixPresentReceiveApiArgs reqArg = arg;
					SysaTra.APIRespPresentReceive res = new SysaTra.APIRespPresentReceive(respbody.result);
					SyretixApiResponse.Status status = (SyretixApiResponse.Status)(respbody.status);
				
					if (respbody.status == 0)
					{
						UserData Udata = UserData.Instance();
						try
						{
							var playerUpdate2 = respbody.result["playerUpdate"];
							if (playerUpdate2 != null) Udata.updatePlayerUpdate(playerUpdate2);
						}
						catch (Exception)		{}
						// player is not required. but if it is exist, update it
						try
						{
							if (/*isPlayerRequiredAPI*/"presentReceive" != "profileGet" && /*isPlayerRequiredAPI*/"presentReceive" != "battleStart" && /*isPlayerRequiredAPI*/"presentReceive" != "battleEnter")
							{
								var player = respbody.result["player"];
								if (player != null) Udata.updatePlayer(player);
							}
						}
						catch (Exception)	{}
						try
						{
							var userUpdate = respbody.result["userUpdate"];
							if (userUpdate != null) Udata.updatePlayerUpdate(userUpdate);
						}
						catch (Exception)	{}

						try
						{
							ticket = 1;
						}
						catch (Exception ex)
						{
							string msg = ("reqnmhspapi ok_block: " + ex.ToString()).ToString();
							NetLogger.AppLog(msg, "ScreenPresent", 107);
							Debug.LogError(msg);
						}
						SystemProgram.GetCommonPanelUI().endNowLoading();
					}
					else
					{
						SystemProgram.GetCommonPanelUI().endNowLoading();
						f_errOccur = true;
						if (status == SyretixApiResponse.Status.ERR_EQUIP_NUM_OVER)
						{
							ticket = -2;
						}
						else
						{
							PopupBoard.CommunicationError(status, @"my_room");
							ticket = -1;
						}
					}
					f_recvError = true;
				}
				;
				System.Action<OsaError> cbFail = delegate(OsaError errcode)
				{
					PopupBoard.CommunicationError(errcode, @"my_room");
					ticket = -1;
					f_recvError = true;
					f_errOccur = true;
					SystemProgram.GetCommonPanelUI().endNowLoading();
				}
				;
				// Raised immediately before the request; the success and failure callbacks lower
				// it on every path.
				SystemProgram.GetCommonPanelUI().startNowLoading();
				SyretixApi.presentReceive(arg, cbSuccess, cbFail);
				while (ticket == 0)
				{
					yield return null;
				}
				// Any failure reloads the list and ends the coroutine without refreshing
				// notifications. For -2 the reload waits until the equipment popup has been
				// closed.
				if (ticket < 0)
				{
					if (ticket == -2)
					{
						bool f_closed = false;
						equipNumOverErr(delegate()
						{
							f_closed = true;
						}
						);
						while (!f_closed)
						{
							yield return null;
						}
					}
					reload();
					yield break;
				}
				// Runs only after a ticket of 1. A failed notification fetch does not stop the
				// success popup.
				bool f_notifyUpdate = false;
				bool f_notifyError = false;
				SyretixNotificationGetApiArgs notifyArg = new SyretixNotificationGetApiArgs();
				System.Action<SyretixApiResponse> cbSuccess2 = delegate(SyretixApiResponse respbody)
				{
					SyretixNotificationGetApiArgs reqArg = notifyArg;
					SysaTra.APIRespNotificationGet res = new SysaTra.APIRespNotificationGet(respbody.result);
					SyretixApiResponse.Status status = (SyretixApiResponse.Status)(respbody.status);


					if (respbody.status == 0)
					{
						UserData Udata = UserData.Instance();
						try
						{
							var playerUpdate2 = respbody.result["playerUpdate"];
							if (playerUpdate2 != null) Udata.updatePlayerUpdate(playerUpdate2);
						}
						catch (Exception)		{}
						// player is not required. but if it is exist, update it
						try 
						{
							if (/*isPlayerRequiredAPI*/"notificationGet" != "profileGet" && /*isPlayerRequiredAPI*/"notificationGet" != "battleStart" && /*isPlayerRequiredAPI*/"notificationGet" != "battleEnter") 
							{
								var player = respbody.result["player"];
								if (player != null) Udata.updatePlayer(player);
							}
						} 
						catch (Exception) 	{}
						try
						{
							var userUpdate = respbody.result["userUpdate"];
							if (userUpdate != null) Udata.updatePlayerUpdate(userUpdate);
						}
						catch (Exception)	{}

						try
						{
							notificationUpdate(respbody.result);
						}
						catch (Exception ex)
						{
							string msg = ("reqnmhspapi ok_block: " + ex.ToString()).ToString();
							NetLogger.AppLog(msg, "ScreenPresent", 107);
							Debug.LogError(msg);
						}
					}
					else
					{
						f_notifyError = true;
					}
					f_notifyUpdate = true;
				}
				;
				System.Action<OsaError> cbFail2 = delegate(OsaError errcode)
				{
					f_notifyUpdate = true;
					f_notifyError = true;
				}
				;
				SyretixApi.notificationGet(notifyArg, cbSuccess2, cbFail2);
				while (!f_notifyUpdate)
				{
					yield return null;
				}
				// MessageBoard
				PopupBoard pop = Flow.openPopupBoard();
				pop.Title = "プレゼントを受け取りました";
				pop.Text = present.player.name + "さんからの\n";
				pop.Text += "プレゼントを受け取りました";
				// Reloads once the player confirms, so the received present leaves the list.
				pop.SetButton(0, "OK", CompilerGenerated.ObjectActionFromAction.Adapt(new System.Action(() =>reload())));
			}
			else
			{
				// Choosing no also reloads the list.
				reload();
			}
		}
	}

	/// <summary>
	/// Stores the notification JSON in the user data and sets the menu's new mark from it. If the
	/// common panel is null, only the stored data is updated.
	/// </summary>
	private void notificationUpdate(JsonData json)
	{
		UserData Udata = UserData.Instance();
		Udata.notification.setWithJson(json);
		CommonPanelUI cmnui = SystemProgram.GetCommonPanelUI();
		if (cmnui != null)
			cmnui.setSumahoMenuNewMark(Udata.notification.isSumahoNew());
	}
}
