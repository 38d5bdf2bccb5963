/*
 * Pages the player's equipment of one EquipmentType through the equipList API for a list window.
 * The sort comes from the base class table, and the request can carry excluded ids and a level-max
 * filter. request clears apiok, sends the offset and limit, and the OK callback parses the reply
 * into equipListResponse and sets apiok, which isDone reports. getData then lists the response's
 * equipOthers entries.
 */
using System;
using System.Collections.Generic;

[System.Serializable]
public class EquipmentRetriever : EquipmentRetrieverBase
{
	private SysaTra.APIRespEquipList equipListResponse;
	
	private  EquipmentType _type;
	
	/// <summary>
	/// NONE is sent unless the three-argument constructor supplies another filter.
	/// </summary>
	private  APILvMaxFilter _lvMaxFilter = APILvMaxFilter.NONE;
	
	/// <summary>
	/// An empty default means the request always sends a non-null excludes array.
	/// </summary>
	private  int[] _excludeIDs = new int[0];
	
	/// <summary>
	/// Only this constructor sets withoutAttack, from isArmorType. The other two leave it false, so
	/// they offer every sort entry, attack sorts included.
	/// </summary>
	public EquipmentRetriever(EquipmentType type)
	{
		_type = type;
		withoutAttack = EnumsModule.isArmorType(type);
	}

	public EquipmentRetriever(EquipmentType type, int[] excludeIDs)
	{
		_type = type;
		if (excludeIDs != null)
		{
			_excludeIDs = excludeIDs;
		}
	}

	public EquipmentRetriever(EquipmentType type, APILvMaxFilter lvMaxFilter, int[] excludeIDs)
	{
		_type = type;
		if (excludeIDs != null)
		{
			_excludeIDs = excludeIDs;
		}
		_lvMaxFilter = lvMaxFilter;
	}

	/// <summary>
	/// Super arts get no sort choices at all.
	/// </summary>
	public override  string[] sortTypes(int tabIndex)
	{
		return (_type == EquipmentType.SUPER_ARTS) ? new string[0] : base.sortTypes(tabIndex);
	}

	public override  void request(int tabIndex, int titleIndex, int sortIndex, int top, int num)
	{
		// The index is resolved against the same filtered table that sortTypes shows, so it picks
		// the entry the user chose.
		APIEquipSort aPIEquipSort = indexToSortType(sortIndex);
		apiok = false;
		apiend = false;
		bool responded = false;
		bool apiend2 = false;
		SyretixEquipListApiArgs syretixEquipListApiArgs = new SyretixEquipListApiArgs();
		// top is the offset and num the limit: top 20 with num 10 skips 20 items and asks for up
		// to 10.
		syretixEquipListApiArgs.limit = num;
		syretixEquipListApiArgs.offset = top;
		syretixEquipListApiArgs.filter_of = (int)_type;
		syretixEquipListApiArgs.sort = (int)aPIEquipSort;
		syretixEquipListApiArgs.excludes = _excludeIDs;
		syretixEquipListApiArgs.lvmax_filter = (int)_lvMaxFilter;
		System.Action<SyretixApiResponse> onOK = delegate(SyretixApiResponse respbody)
		{
			SyretixApiResponse.Status status = (SyretixApiResponse.Status)respbody.status;
			if (status == SyretixApiResponse.Status.OK)
			{
				UserData userData = UserData.Instance();
				try
				{
					LitJson.JsonData jsonData = respbody.result["playerUpdate"];
					if (jsonData != null)
					{
						userData.updatePlayerUpdate(jsonData);
					}
				}
				catch (Exception)
				{
				}
				try
				{
					string text = "equipList";
					if (text != "profileGet" && text != "battleStart" && text != "battleEnter")
					{
						LitJson.JsonData jsonData = respbody.result["player"];
						if (jsonData != null)
						{
							userData.updatePlayer(jsonData);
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
						userData.updatePlayerUpdate(jsonData);
					}
				}
				catch (Exception)
				{
				}
				// apiok is set only if parsing succeeds; a parse exception is logged and leaves
				// isDone false, so the window keeps waiting.
				try
				{
					equipListResponse = new SysaTra.APIRespEquipList(respbody.result);
					apiok = true;
					apiend = true;
				}
				catch (Exception ex)
				{
					string l = ("reqnmhspapi ok_block: " + ex).ToString();
					NetLogger.AppLog(l, "EquipmentRetriever", 100);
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
			responded = true;
		};
		System.Action<OsaError> onNG = delegate(OsaError errcode)
		{
			PopupBoard.CommunicationError(errcode, "my_room");
			responded = true;
			apiend2 = true;
			SystemProgram.GetCommonPanelUI().endNowLoading();
		};
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.equipList(syretixEquipListApiArgs, onOK, onNG);
	}

	public override  bool isDone()
	{
		return apiok;
	}

	/// <summary>
	/// Reads the last parsed response, so it belongs after isDone has reported true.
	/// </summary>
	public override  object[] getData()
	{
		List<object> list = new List<object>();
		foreach (SysaTra.APIRespEquipment ud in equipListResponse.equipOthers)
		{
			list.Add(ud);
		}
		return list.ToArray();
	}

	public override  string[] titles(int tabIndex)
	{
		return new string[1]
		{
			"指定無し"
		};
	}

	/// <summary>
	/// The empty-list message depends on whether super arts or ordinary equipment are being listed.
	/// </summary>
	public override  string noDataMessage()
	{
		return (_type != EquipmentType.SUPER_ARTS) ? "選択できる装備品がありません" : "装備できる必殺技がありません";
	}
}
