/*
 * Supplies a list window with a user's collection, shown either as series or as the collection
 * entries of one chosen series. In series mode, request calls collectionListGet, merges any player
 * data in the reply into UserData and stores the parsed response; isDone reports true once that
 * response is set. getData then returns the series list from the response, or, after setItemMode,
 * the entries of the series passed in. Item mode sends no request of its own and relies on a
 * series taken from an earlier response.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;

[System.Serializable]
public class CollectionRetriever : EmptyRetriever
{
	private SysaTra.APIRespCollectionListGet response;
	
	private SysaTra.APIRespSeries currentSeries;
	
	private  int personID;
	
	private  Mode mode;
	
	private  bool _initialized_CollectionRetriever;
	
	public  SysaTra.APIRespCollectionListGet Response
	{
		get
		{
			return response;
		}
	}
	
	public  Mode CurrentMode
	{
		get
		{
			return mode;
		}
	}

	/// <summary>
	/// A person id of -1 makes request fall back to the signed-in user's id.
	/// </summary>
	public CollectionRetriever() : this(-1)
	{
	}

	/// <summary>
	/// The guarded block sets the defaults, series mode and no person, before the given id
	/// overwrites personID.
	/// </summary>
	public CollectionRetriever(int _personID)
	{
		if (!_initialized_CollectionRetriever)
		{
			_initialized_CollectionRetriever = true;
			personID = -1;
			mode = Mode.series;
		}
		personID = _personID;
	}

	public  void setSeriesMode()
	{
		mode = Mode.series;
	}

	/// <summary>
	/// Switching to item mode needs no new request, since getData reads currentSeries directly.
	/// </summary>
	public  void setItemMode(SysaTra.APIRespSeries series)
	{
		if (series == null)
		{
			throw new AssertionFailedException("series != null");
		}
		mode = Mode.item;
		currentSeries = series;
	}

	public override  void request(int tabIndex, int titleIndex, int sortIndex, int top, int num)
	{
		if (mode == Mode.series)
		{
			// Any id of zero or below, including the default -1, is replaced by UserData's own id.
			int user_id = personID;
			if (user_id <= 0)
			{
				UserData userData = UserData.Instance();
				user_id = userData.mId;
			}
			// Clearing the response first keeps isDone false until this reply arrives.
			response = null;
			bool apiend = false;
			bool apiend2 = false;
			SyretixCollectionListGetApiArgs syretixCollectionListGetApiArgs = new SyretixCollectionListGetApiArgs();
			syretixCollectionListGetApiArgs.user_id = user_id;
			// On an OK status, playerUpdate, player and userUpdate are each merged into UserData
			// in their own try block, so a missing key skips only that step. The response is
			// stored last. Any other status shows a communication error and leaves response null.
			// The loading indicator is ended on both paths.
			System.Action<SyretixApiResponse> onOK = delegate(SyretixApiResponse respbody)
			{
				SysaTra.APIRespCollectionListGet aPIRespCollectionListGet = new SysaTra.APIRespCollectionListGet(respbody.result);
				SyretixApiResponse.Status status = (SyretixApiResponse.Status)respbody.status;
				if (status == SyretixApiResponse.Status.OK)
				{
					UserData userData2 = UserData.Instance();
					try
					{
						LitJson.JsonData jsonData = respbody.result["playerUpdate"];
						if (jsonData != null)
						{
							userData2.updatePlayerUpdate(jsonData);
						}
					}
					catch (Exception)
					{
					}
					try
					{
						string text = "collectionListGet";
						// text is the fixed "collectionListGet", so this check passes and the
						// player object is applied.
						if (text != "profileGet" && text != "battleStart" && text != "battleEnter")
						{
							LitJson.JsonData jsonData = respbody.result["player"];
							if (jsonData != null)
							{
								userData2.updatePlayer(jsonData);
							}
						}
					}
					catch (Exception)
					{
					}
					try
					{
						LitJson.JsonData jsonData = respbody.result["userUpdate"];
						if (jsonData != null)
						{
							userData2.updatePlayerUpdate(jsonData);
						}
					}
					catch (Exception)
					{
					}
					try
					{
						response = aPIRespCollectionListGet;
					}
					catch (Exception ex)
					{
						string l = ("reqnmhspapi ok_block: " + ex).ToString();
						NetLogger.AppLog(l, "CollectionRetriever", 41);
						UnityEngine.Debug.LogError(l);
					}
					SystemProgram.GetCommonPanelUI().endNowLoading();
				}
				else
				{
					SystemProgram.GetCommonPanelUI().endNowLoading();
					apiend2 = true;
					PopupBoard.CommunicationError(status, "my_room");
				}
				apiend = true;
			};
			// A transport error shows a popup and ends loading; response stays null, so isDone
			// stays false.
			System.Action<OsaError> onNG = delegate(OsaError errcode)
			{
				PopupBoard.CommunicationError(errcode, "my_room");
				apiend = true;
				apiend2 = true;
				SystemProgram.GetCommonPanelUI().endNowLoading();
			};
			SystemProgram.GetCommonPanelUI().startNowLoading();
			SyretixApi.collectionListGet(syretixCollectionListGetApiArgs, onOK, onNG);
		}
	}

	public override  bool isDone()
	{
		return response != null;
	}

	/// <summary>
	/// Before any response this returns an empty array. In item mode the entries come from
	/// currentSeries, which only setItemMode assigns.
	/// </summary>
	public override  object[] getData()
	{
		if (response == null)
		{
			return new object[0];
		}
		List<object> list = new List<object>();
		if (mode == Mode.series)
		{
			foreach (SysaTra.APIRespSeries ud in response.seriesList)
			{
				list.Add(ud);
			}
			return list.ToArray();
		}
		foreach (SysaTra.APIRespCollection ui in currentSeries.collectionList)
		{
			list.Add(ui);
		}
		return list.ToArray();
	}

	public override  string[] titles(int tabIndex)
	{
		return new string[1]
		{
			"なし"
		};
	}

	public override  string[] sortTypes(int tabIndex)
	{
		return new string[1]
		{
			"なし"
		};
	}

	/// <summary>
	/// The row type follows the current mode, not the data passed in.
	/// </summary>
	public override  WindowChild.CType itemType(object data)
	{
		return (mode != Mode.series) ? WindowChild.CType.ITEM : WindowChild.CType.SERIES;
	}

	/// <summary>
	/// Dispatches on runtime type; data of neither type leaves the row unchanged, while null
	/// throws.
	/// </summary>
	public override  void setItem(WindowChild item, object data)
	{
		if (data == null)
		{
			throw new AssertionFailedException("data != null");
		}
		SysaTra.APIRespSeries aPIRespSeries = data as SysaTra.APIRespSeries;
		if (aPIRespSeries != null)
		{
			UIItemUtil.setCollectionSeriesItem(item, aPIRespSeries);
		}
		SysaTra.APIRespCollection aPIRespCollection = data as SysaTra.APIRespCollection;
		if (aPIRespCollection != null)
		{
			UIItemUtil.setCollectionItem(item, aPIRespCollection);
		}
	}

	public override  string noDataMessage()
	{
		return "コレクションがありません";
	}
	
	[System.Serializable]
	public enum Mode
	{
		series,
		item
	}
}
