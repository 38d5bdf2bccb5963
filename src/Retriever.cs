/*
 * Fills list windows with data fetched from the server. Each retriever's request shows the shared
 * loading indicator and sends one list call. On status 0 it applies any playerUpdate, player and
 * userUpdate sections to UserData and then stores the parsed reply in response. isDone reports
 * whether response is set, getData turns the stored reply into an object array, and setItem draws
 * each entry into a window child of the kind itemType returns. Subclasses reuse a base class's
 * reply handling and change only the arguments sent, the row filter or the empty-list message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using SysaTra;

[Serializable]
public class ItemRetriever : EmptyRetriever
{
	/// <summary>
	/// Null until a status-0 reply arrives; isDone tests it, and getData and both filters
	/// dereference it, so they must not run before isDone returns true.
	/// </summary>
	protected APIRespItemListGet response;
	
	/// <summary>
	/// Once set, nothing in this class clears it, and getData then uses the can_send filter instead
	/// of the ticket filter.
	/// </summary>
	private bool canSendOnly;
	
	/// <summary>
	/// A bool field starts as false, so by default listedItems leaves out every element whose
	/// isTicket is true.
	/// </summary>
	private bool withTicket;
	
	public ItemRetriever()
	{
	}
	
	/// <summary>
	/// Switches getData to return only items whose master allows sending; the ticket filter is then
	/// skipped entirely.
	/// </summary>
	public void setCanSendOnly()
	{
		canSendOnly = true;
	}
	
	// Returns the retriever so that it can be passed on in the same expression (ScreenItemUse).
	public ItemRetriever setNoTicket()
	{
		// listedItems keeps an element only when this flag is true or the element is not a ticket.
		withTicket = false;
		return this;
	}
	
	/// <summary>
	/// Only one sort entry is offered, so sortIndex 0 is the only meaningful choice; request
	/// ignores the index anyway.
	/// </summary>
	public override string[] sortTypes(int tabIndex)
	{
		return new string[]
		{
			"なし"
		};
	}
	
	public override string[] titles(int tabIndex)
	{
		return new string[]
		{
			"なし"
		};
	}
	
	/// <summary>
	/// All arguments are ignored and the whole list comes back in one call. Unlike the present and
	/// opponent requests, response is not cleared first, so after one successful load isDone stays
	/// true until the new reply replaces it.
	/// </summary>
	public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num)
	{
		SyretixItemListGetApiArgs syretixItemListGetApiArgs = new SyretixItemListGetApiArgs();
		System.Action<SyretixApiResponse> finishBlock2 = delegate(SyretixApiResponse respbody)
		{
			// The reply is parsed before the status is checked, but it is stored only on status 0.
			APIRespItemListGet aPIRespItemListGet = new APIRespItemListGet(respbody.result);
			int num3;
			switch (num3 = respbody.status)
			{
			case 0:
			{
				UserData userData = UserData.Instance();
				// Each UserData update has its own empty catch, so a missing or malformed section
				// is skipped without stopping the sections after it or the storing of the list.
				try
				{
					JsonData jsonData = respbody.result["playerUpdate"];
					if (null != jsonData)
					{
						userData.updatePlayerUpdate(jsonData);
					}
				}
				catch
				{
				}
				try
				{
					// The three comparisons are between different constant strings, so the
					// condition is always true and the player section is applied whenever it is
					// present.
					if ("itemListGet" != "profileGet" && "itemListGet" != "battleStart" && "itemListGet" != "battleEnter")
					{
						JsonData jsonData = respbody.result["player"];
						if (null != jsonData)
						{
							userData.updatePlayer(jsonData);
						}
					}
				}
				catch
				{
				}
				try
				{
					// userUpdate goes to the same updatePlayerUpdate method as playerUpdate; if
					// both are present, userUpdate is applied second.
					JsonData jsonData = respbody.result["userUpdate"];
					if (null != jsonData)
					{
						userData.updatePlayerUpdate(jsonData);
					}
				}
				catch
				{
				}
				try
				{
					// Assigning response is what makes isDone return true. It happens after the
					// UserData updates, so anything polling isDone sees the player data already
					// applied.
					response = aPIRespItemListGet;
				}
				catch (Exception ex)
				{
					string text = "reqnmhspapi ok_block: " + ex;
					NetLogger.AppLog(text, "ItemRetriever", 28);
					UnityEngine.Debug.LogError(text);
				}
				SystemProgram.GetCommonPanelUI().endNowLoading();
				break;
			}
			// For any non-zero status the indicator is hidden and the status is cast to
			// SyretixApiResponse.Status for the error popup. response keeps its previous value, so
			// a fresh retriever stays not-done.
			default:
			{
				SystemProgram.GetCommonPanelUI().endNowLoading();
				PopupBoard.CommunicationError((SyretixApiResponse.Status)num3, "my_room");
				break;
			}
			}
		};
		// Called when the request fails without a status reply. It shows the error popup and hides
		// the indicator, so every outcome of request ends the loading state.
		System.Action<OsaError> failBlock2 = delegate(OsaError errcode)
		{
			PopupBoard.CommunicationError(errcode, "my_room");
			SystemProgram.GetCommonPanelUI().endNowLoading();
		};
		// The indicator is started before the call because each callback path above ends it.
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.itemListGet(syretixItemListGetApiArgs, finishBlock2, failBlock2);
	}
	
	/// <summary>
	/// This is the poll the caller uses before getData; it says nothing about whether the stored
	/// list is empty.
	/// </summary>
	public override bool isDone()
	{
		return response != null;
	}
	
	public override object[] getData()
	{
		// Copies the filtered elements into a new array, keeping server order. Example: with A
		// (can_send, ticket) and B (not can_send, not ticket), canSendOnly yields [A]; otherwise,
		// with withTicket false, the result is [B].
		return canSendOnly ? new List<object>(sendableItems()).ToArray() : new List<object>(listedItems()).ToArray();
	}
	
	/// <summary>
	/// Lazily yields only elements whose master.can_send is true; it runs only when getData
	/// enumerates it.
	/// </summary>
	private IEnumerable<object> sendableItems()
	{
		foreach (APIRespItemListGetElement item in response.itemList)
		{
			if (item.master.can_send)
			{
				yield return item;
			}
		}
	}
	
	private IEnumerable<object> listedItems()
	{
		foreach (APIRespItemListGetElement item in response.itemList)
		{
			if (withTicket || !item.isTicket)
			{
				yield return item;
			}
		}
	}
	
	public override WindowChild.CType itemType(object data)
	{
		return WindowChild.CType.ITEM;
	}
	
	public override void setItem(WindowChild c, object data)
	{
		// Entries must be APIRespItemListGetElement; a null or other type throws an assertion
		// failure instead of drawing an empty row.
		APIRespItemListGetElement aPIRespItemListGetElement = data as APIRespItemListGetElement;
		if (aPIRespItemListGetElement == null)
		{
			throw new Boo.Lang.Runtime.AssertionFailedException("d != null");
		}
		UIItemUtil.setConsumptionItem(c, aPIRespItemListGetElement);
	}
	
	public override string noDataMessage()
	{
		return "アイテムを持っていません";
	}
}

[Serializable]
public class ItemOthersRetriever : ItemRetriever
{
	/// <summary>
	/// The user whose items are requested. It is sent as user_id and is fixed for the retriever's
	/// lifetime.
	/// </summary>
	private int _userID;
	
	public ItemOthersRetriever(int userID)
	{
		_userID = userID;
	}
	
	/// <summary>
	/// Same reply handling and field as the base request; only the argument type differs, and it
	/// carries the stored user id. The inherited getData filters and setItem apply unchanged.
	/// </summary>
	public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num)
	{
		SyretixItemListGetApiArgsEx syretixItemListGetApiArgsEx = new SyretixItemListGetApiArgsEx();
		syretixItemListGetApiArgsEx.user_id = _userID;
		System.Action<SyretixApiResponse> finishBlock2 = delegate(SyretixApiResponse respbody)
		{
			APIRespItemListGet aPIRespItemListGet = new APIRespItemListGet(respbody.result);
			int num3;
			switch (num3 = respbody.status)
			{
			case 0:
			{
				UserData userData = UserData.Instance();
				try
				{
					JsonData jsonData = respbody.result["playerUpdate"];
					if (null != jsonData)
					{
						userData.updatePlayerUpdate(jsonData);
					}
				}
				catch
				{
				}
				try
				{
					if ("itemListGet" != "profileGet" && "itemListGet" != "battleStart" && "itemListGet" != "battleEnter")
					{
						JsonData jsonData = respbody.result["player"];
						if (null != jsonData)
						{
							userData.updatePlayer(jsonData);
						}
					}
				}
				catch
				{
				}
				try
				{
					JsonData jsonData = respbody.result["userUpdate"];
					if (null != jsonData)
					{
						userData.updatePlayerUpdate(jsonData);
					}
				}
				catch
				{
				}
				try
				{
					this.response = aPIRespItemListGet;
				}
				catch (Exception e)
				{
					string str = "reqnmhspapi ok_block: " + e;
					NetLogger.AppLog(str, "ItemRetriever", 71);
					UnityEngine.Debug.LogError(str);
				}
				SystemProgram.GetCommonPanelUI().endNowLoading();
				break;
			}
			default:
			{
				SystemProgram.GetCommonPanelUI().endNowLoading();
				PopupBoard.CommunicationError((SyretixApiResponse.Status)num3, "my_room");
				break;
			}
			}
		};
		System.Action<OsaError> failBlock2 = delegate(OsaError errcode)
		{
			PopupBoard.CommunicationError(errcode, "my_room");
			SystemProgram.GetCommonPanelUI().endNowLoading();
		};
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.itemListGet(syretixItemListGetApiArgsEx, finishBlock2, failBlock2);
	}
	
	public override string noDataMessage()
	{
		return "アイテムを持っていません";
	}
}

[Serializable]
public class PresentRetriever : EmptyRetriever
{
	protected APIRespPresentListGet response;
	
	public PresentRetriever()
	{
	}
	
	public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num)
	{
		SyretixPresentListGetApiArgs syretixPresentListGetApiArgs = new SyretixPresentListGetApiArgs();
		// Clearing response makes isDone false until this page arrives. If the request fails, it
		// stays false because no branch assigns response.
		response = null;
		// Paging maps directly, so top 20 with num 10 sends offset 20 and limit 10.
		syretixPresentListGetApiArgs.offset = top;
		syretixPresentListGetApiArgs.limit = num;
		System.Action<SyretixApiResponse> finishBlock2 = delegate(SyretixApiResponse respbody)
		{
			APIRespPresentListGet aPIRespPresentListGet = new APIRespPresentListGet(respbody.result);
			int num3;
			switch (num3 = respbody.status)
			{
			case 0:
			{
				UserData userData = UserData.Instance();
				try
				{
					JsonData jsonData = respbody.result["playerUpdate"];
					if (null != jsonData)
					{
						userData.updatePlayerUpdate(jsonData);
					}
				}
				catch
				{
				}
				try
				{
					if ("presentListGet" != "profileGet" && "presentListGet" != "battleStart" && "presentListGet" != "battleEnter")
					{
						JsonData jsonData = respbody.result["player"];
						if (null != jsonData)
						{
							userData.updatePlayer(jsonData);
						}
					}
				}
				catch
				{
				}
				try
				{
					JsonData jsonData = respbody.result["userUpdate"];
					if (null != jsonData)
					{
						userData.updatePlayerUpdate(jsonData);
					}
				}
				catch
				{
				}
				try
				{
					response = aPIRespPresentListGet;
				}
				catch (Exception ex)
				{
					string text = "reqnmhspapi ok_block: " + ex;
					NetLogger.AppLog(text, "PresentRetriever", 11);
					UnityEngine.Debug.LogError(text);
				}
				SystemProgram.GetCommonPanelUI().endNowLoading();
				break;
			}
			default:
			{
				SystemProgram.GetCommonPanelUI().endNowLoading();
				PopupBoard.CommunicationError((SyretixApiResponse.Status)num3, "my_room");
				break;
			}
			}
		};
		System.Action<OsaError> failBlock2 = delegate(OsaError errcode)
		{
			PopupBoard.CommunicationError(errcode, "my_room");
			SystemProgram.GetCommonPanelUI().endNowLoading();
		};
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.presentListGet(syretixPresentListGetApiArgs, finishBlock2, failBlock2);
	}
	
	public override bool isDone()
	{
		return response != null;
	}
	
	/// <summary>
	/// Must run only after isDone; it copies present_list as is, with no filtering.
	/// </summary>
	public override object[] getData()
	{
		return new List<object>(presents()).ToArray();
	}
	
	private IEnumerable<object> presents()
	{
		foreach (APIRespPresentData item in response.present_list)
		{
			yield return item;
		}
	}
	
	public override string[] titles(int tabIndex)
	{
		return new string[]
		{
			"なし"
		};
	}
	
	public override string[] sortTypes(int tabIndex)
	{
		return new string[]
		{
			"なし"
		};
	}
	
	public override WindowChild.CType itemType(object data)
	{
		return WindowChild.CType.GIFT;
	}
	
	public override void setItem(WindowChild item, object data)
	{
		// There is no type check here. If data is not an APIRespPresentData, setGift receives
		// null.
		APIRespPresentData a = data as APIRespPresentData;
		UIItemUtil.setGift(item, a);
	}
	
	public override string noDataMessage()
	{
		return "プレゼントはありません";
	}
}

[Serializable]
public class PvpOpponentRetrieverBase : EmptyRetriever
{
	/// <summary>
	/// Shared by every opponent subclass. Each subclass's request clears and refills it, while
	/// isDone, getData and setItem here read it.
	/// </summary>
	protected APIRespBattleListGet response;
	
	public PvpOpponentRetrieverBase()
	{
	}
	
	public override bool isDone()
	{
		return response != null;
	}
	
	public override object[] getData()
	{
		return new List<object>(opponents()).ToArray();
	}
	
	/// <summary>
	/// Yields PlayerList in server order; enumerating before a reply arrives fails on the null
	/// response.
	/// </summary>
	private IEnumerable<object> opponents()
	{
		foreach (APIRespPlayerObject item in response.PlayerList)
		{
			yield return item;
		}
	}
	
	public override string[] titles(int tabIndex)
	{
		return new string[]
		{
			"指定無し"
		};
	}
	
	public override string[] sortTypes(int tabIndex)
	{
		return new string[]
		{
			"指定無し"
		};
	}
	
	public override WindowChild.CType itemType(object data)
	{
		// Opponents are drawn with the FRIEND row kind, and setItem fills that row through
		// setFriendItem.
		return WindowChild.CType.FRIEND;
	}
	
	/// <summary>
	/// A null or non-APIRespPlayerObject entry throws an assertion failure.
	/// </summary>
	public override void setItem(WindowChild item, object data)
	{
		APIRespPlayerObject aPIRespPlayerObject = data as APIRespPlayerObject;
		if (aPIRespPlayerObject == null)
		{
			throw new Boo.Lang.Runtime.AssertionFailedException("d != null");
		}
		UIItemUtil.setFriendItem(item, aPIRespPlayerObject);
	}
	
	public override string noDataMessage()
	{
		return "対戦相手がみつかりません";
	}
}

[Serializable]
public class PvpOpponentRetrieverByLevel : PvpOpponentRetrieverBase
{
	public PvpOpponentRetrieverByLevel()
	{
	}
	
	public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num)
	{
		// The three opponent requests differ only in the type and collection values they set.
		// Paging maps top to offset and num to limit, as in the present request.
		SyretixBattleListGetApiArgsEx syretixBattleListGetApiArgsEx = new SyretixBattleListGetApiArgsEx();
		response = null;
		syretixBattleListGetApiArgsEx.type = 0;
		syretixBattleListGetApiArgsEx.collection = 0;
		syretixBattleListGetApiArgsEx.limit = num;
		syretixBattleListGetApiArgsEx.offset = top;
		System.Action<SyretixApiResponse> finishBlock2 = delegate(SyretixApiResponse respbody)
		{
			APIRespBattleListGet aPIRespBattleListGet = new APIRespBattleListGet(respbody.result);
			int num3;
			switch (num3 = respbody.status)
			{
			case 0:
			{
				UserData userData = UserData.Instance();
				try
				{
					JsonData jsonData = respbody.result["playerUpdate"];
					if (null != jsonData)
					{
						userData.updatePlayerUpdate(jsonData);
					}
				}
				catch
				{
				}
				try
				{
					if ("battleListGet" != "profileGet" && "battleListGet" != "battleStart" && "battleListGet" != "battleEnter")
					{
						JsonData jsonData = respbody.result["player"];
						if (null != jsonData)
						{
							userData.updatePlayer(jsonData);
						}
					}
				}
				catch
				{
				}
				try
				{
					JsonData jsonData = respbody.result["userUpdate"];
					if (null != jsonData)
					{
						userData.updatePlayerUpdate(jsonData);
					}
				}
				catch
				{
				}
				try
				{
					response = aPIRespBattleListGet;
				}
				catch (Exception ex)
				{
					string text = "reqnmhspapi ok_block: " + ex;
					NetLogger.AppLog(text, "PvpOpponentRetriever", 61);
					UnityEngine.Debug.LogError(text);
				}
				SystemProgram.GetCommonPanelUI().endNowLoading();
				break;
			}
			default:
			{
				SystemProgram.GetCommonPanelUI().endNowLoading();
				PopupBoard.CommunicationError((SyretixApiResponse.Status)num3, "my_room");
				break;
			}
			}
		};
		System.Action<OsaError> failBlock2 = delegate(OsaError errcode)
		{
			PopupBoard.CommunicationError(errcode, "my_room");
			SystemProgram.GetCommonPanelUI().endNowLoading();
		};
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.battleListGet(syretixBattleListGetApiArgsEx, finishBlock2, failBlock2);
	}
	
	/// <summary>
	/// Returns true here and in the collection subclass, but false in the fateful subclass.
	/// </summary>
	public override bool isRefreshTypeData()
	{
		return true;
	}
}

[Serializable]
public class PvpOpponentRetrieverByFateful : PvpOpponentRetrieverBase
{
	public PvpOpponentRetrieverByFateful()
	{
	}
	
	public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num)
	{
		SyretixBattleListGetApiArgsEx syretixBattleListGetApiArgsEx = new SyretixBattleListGetApiArgsEx();
		response = null;
		// collection is not assigned here, so it keeps whatever default
		// SyretixBattleListGetApiArgsEx gives it.
		syretixBattleListGetApiArgsEx.type = 2;
		syretixBattleListGetApiArgsEx.limit = num;
		syretixBattleListGetApiArgsEx.offset = top;
		System.Action<SyretixApiResponse> finishBlock2 = delegate(SyretixApiResponse respbody)
		{
			APIRespBattleListGet aPIRespBattleListGet = new APIRespBattleListGet(respbody.result);
			int num3;
			switch (num3 = respbody.status)
			{
			case 0:
			{
				UserData userData = UserData.Instance();
				try
				{
					JsonData jsonData = respbody.result["playerUpdate"];
					if (null != jsonData)
					{
						userData.updatePlayerUpdate(jsonData);
					}
				}
				catch
				{
				}
				try
				{
					if ("battleListGet" != "profileGet" && "battleListGet" != "battleStart" && "battleListGet" != "battleEnter")
					{
						JsonData jsonData = respbody.result["player"];
						if (null != jsonData)
						{
							userData.updatePlayer(jsonData);
						}
					}
				}
				catch
				{
				}
				try
				{
					JsonData jsonData = respbody.result["userUpdate"];
					if (null != jsonData)
					{
						userData.updatePlayerUpdate(jsonData);
					}
				}
				catch
				{
				}
				try
				{
					response = aPIRespBattleListGet;
				}
				catch (Exception ex)
				{
					string text = "reqnmhspapi ok_block: " + ex;
					NetLogger.AppLog(text, "PvpOpponentRetriever", 85);
					UnityEngine.Debug.LogError(text);
				}
				SystemProgram.GetCommonPanelUI().endNowLoading();
				break;
			}
			default:
			{
				SystemProgram.GetCommonPanelUI().endNowLoading();
				PopupBoard.CommunicationError((SyretixApiResponse.Status)num3, "my_room");
				break;
			}
			}
		};
		System.Action<OsaError> failBlock2 = delegate(OsaError errcode)
		{
			PopupBoard.CommunicationError(errcode, "my_room");
			SystemProgram.GetCommonPanelUI().endNowLoading();
		};
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.battleListGet(syretixBattleListGetApiArgsEx, finishBlock2, failBlock2);
	}
	
	public override bool isRefreshTypeData()
	{
		return false;
	}
	
	public override string noDataMessage()
	{
		return "因縁の相手が見つかりません";
	}
}

[Serializable]
public class PvpOpponentRetrieverByCollection : PvpOpponentRetrieverBase
{
	/// <summary>
	/// Sent as the collection argument on every request; it is fixed at construction.
	/// </summary>
	protected int _collectionID;
	
	public PvpOpponentRetrieverByCollection(int collectionID)
	{
		_collectionID = collectionID;
	}
	
	public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num)
	{
		SyretixBattleListGetApiArgsEx syretixBattleListGetApiArgsEx = new SyretixBattleListGetApiArgsEx();
		response = null;
		syretixBattleListGetApiArgsEx.type = 1;
		syretixBattleListGetApiArgsEx.collection = _collectionID;
		syretixBattleListGetApiArgsEx.limit = num;
		syretixBattleListGetApiArgsEx.offset = top;
		System.Action<SyretixApiResponse> finishBlock2 = delegate(SyretixApiResponse respbody)
		{
			APIRespBattleListGet aPIRespBattleListGet = new APIRespBattleListGet(respbody.result);
			int num3;
			switch (num3 = respbody.status)
			{
			case 0:
			{
				UserData userData = UserData.Instance();
				try
				{
					JsonData jsonData = respbody.result["playerUpdate"];
					if (null != jsonData)
					{
						userData.updatePlayerUpdate(jsonData);
					}
				}
				catch
				{
				}
				try
				{
					if ("battleListGet" != "profileGet" && "battleListGet" != "battleStart" && "battleListGet" != "battleEnter")
					{
						JsonData jsonData = respbody.result["player"];
						if (null != jsonData)
						{
							userData.updatePlayer(jsonData);
						}
					}
				}
				catch
				{
				}
				try
				{
					JsonData jsonData = respbody.result["userUpdate"];
					if (null != jsonData)
					{
						userData.updatePlayerUpdate(jsonData);
					}
				}
				catch
				{
				}
				try
				{
					response = aPIRespBattleListGet;
				}
				catch (Exception ex)
				{
					string text = "reqnmhspapi ok_block: " + ex;
					NetLogger.AppLog(text, "PvpOpponentRetriever", 119);
					UnityEngine.Debug.LogError(text);
				}
				SystemProgram.GetCommonPanelUI().endNowLoading();
				break;
			}
			default:
			{
				SystemProgram.GetCommonPanelUI().endNowLoading();
				PopupBoard.CommunicationError((SyretixApiResponse.Status)num3, "my_room");
				break;
			}
			}
		};
		System.Action<OsaError> failBlock2 = delegate(OsaError errcode)
		{
			PopupBoard.CommunicationError(errcode, "my_room");
			SystemProgram.GetCommonPanelUI().endNowLoading();
		};
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.battleListGet(syretixBattleListGetApiArgsEx, finishBlock2, failBlock2);
	}
	
	public override bool isRefreshTypeData()
	{
		return true;
	}
}

/// <summary>
/// Supplies only row drawing, the single sort label and the empty message for ranking lists; it
/// overrides none of request, isDone or getData.
/// </summary>
[Serializable]
public class RankingRetrieverBase : EmptyRetriever
{
	public RankingRetrieverBase()
	{
	}
	
	public override WindowChild.CType itemType(object data)
	{
		return WindowChild.CType.FRIEND;
	}
	
	/// <summary>
	/// Unlike the other retrievers, an entry that is not an APIRespRanker is skipped silently and
	/// leaves the row untouched.
	/// </summary>
	public override void setItem(WindowChild item, object data)
	{
		APIRespRanker aPIRespRanker = data as APIRespRanker;
		if (aPIRespRanker != null)
		{
			UIItemUtil.setRankerItem(item, aPIRespRanker);
		}
	}
	
	public override string[] sortTypes(int tabIndex)
	{
		return new string[]
		{
			"なし"
		};
	}
	
	public override string noDataMessage()
	{
		return "ランキングデータが準備されていません";
	}
}
