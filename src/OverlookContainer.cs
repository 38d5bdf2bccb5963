/*
 * Supplies equipment lists to a paged list UI through retrievers derived from
 * EquipmentRetrieverBase. The network retrievers clear their cached response and show the shared
 * loading indicator. They then call SyretixApi.equipListAll with offset, limit, filter and sort,
 * and on an OK status apply any player update sections to the UserData singleton before storing
 * the parsed response. isDone turns true only once that response is stored and getData reads its
 * equipList, so callers must poll isDone before calling getData. The tutorial retriever serves
 * local lists without a request, and the toggle retriever colours each row by a predicate and
 * redraws it after its button callback runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using LitJson;

[Serializable]
public class WeaponAllUndistinguishRetriever : EquipmentRetrieverBase
{
	/// <summary>
	/// Sent unchanged as user_id, so this retriever lists the equipment of the user given at
	/// construction rather than the current UserData user.
	/// </summary>
	private int _userId;

	/// <summary>
	/// Supplies the tab labels and maps a title index to the EquipmentType sent as filter_of.
	/// </summary>
	private WeaponTitle _title;

	/// <summary>
	/// Null while a request is pending or after a failed one; isDone and getData both depend on it.
	/// </summary>
	private SysaTra.APIRespEquipListAll _response;

	public WeaponAllUndistinguishRetriever(int userId)
	{
		_title = new WeaponTitle();
		_userId = userId;
	}

	/// <summary>
	/// tabIndex is ignored, so every tab shows the same weapon title list.
	/// </summary>
	public override string[] titles(int tabIndex)
	{
		return _title.NameList;
	}

	public override bool isDone()
	{
		return _response != null;
	}

	/// <summary>
	/// top becomes the offset and num the limit; for example top 20 and num 10 asks for up to 10
	/// entries starting at offset 20.
	/// </summary>
	public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num)
	{
		bool success = false;
		bool isError = false;
		EquipmentType filter = _title.toFilter(titleIndex);
		APIEquipSort sort = this.indexToSortType(sortIndex);
		// Clearing first makes isDone report false until this call's own response arrives, so a
		// previous page is not read as the answer to the new query.
		this._response = null;
		SyretixEquipListAllApiArgs args = new SyretixEquipListAllApiArgs();
		args.limit = num;
		args.offset = top;
		args.filter_of = (int)filter;
		args.sort = (int)sort;
		args.user_id = _userId;
		// Each of the callback paths below calls endNowLoading, so the indicator is closed on
		// success, error status and transport failure.
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.equipListAll(args, delegate(SyretixApiResponse respbody)
		{
			// Parsed before the status check but only stored when the status is OK.
			SysaTra.APIRespEquipListAll res = new SysaTra.APIRespEquipListAll(respbody.result);
			SyretixApiResponse.Status status = (SyretixApiResponse.Status)respbody.status;
			if (status == SyretixApiResponse.Status.OK)
			{
				UserData d = UserData.Instance();
				// Each update section is applied in its own try block, so a missing or malformed
				// key does not stop the other sections or the storing of the response.
				try
				{
					JsonData upd = respbody.result["playerUpdate"];
					if (upd != null)
					{
						d.updatePlayerUpdate(upd);
					}
				}
				catch (Exception)
				{
				}
				try
				{
					if ("equipListAll" != "profileGet" && "equipListAll" != "battleStart" && "equipListAll" != "battleEnter")
					{
						JsonData upd2 = respbody.result["player"];
						if (upd2 != null)
						{
							d.updatePlayer(upd2);
						}
					}
				}
				catch (Exception)
				{
				}
				try
				{
					// Fed to the same updatePlayerUpdate as playerUpdate; when both keys are
					// present both are applied, playerUpdate first.
					JsonData upd3 = respbody.result["userUpdate"];
					if (upd3 != null)
					{
						d.updatePlayerUpdate(upd3);
					}
				}
				catch (Exception)
				{
				}
				try
				{
					// From here isDone returns true and getData can be called.
					this._response = res;
				}
				catch (Exception e)
				{
					string msg = "reqnmhspapi ok_block: " + e.ToString();
					NetLogger.AppLog(msg, "EquipmentRetriever", 337);
					UnityEngine.Debug.LogError(msg);
				}
				SystemProgram.GetCommonPanelUI().endNowLoading();
			}
			else
			{
				// On a non-OK status _response stays null, so isDone stays false and the caller
				// must not call getData; a communication error popup is shown instead.
				SystemProgram.GetCommonPanelUI().endNowLoading();
				isError = true;
				PopupBoard.CommunicationError(status, "my_room");
			}
			success = true;
		}, delegate(OsaError errcode)
		{
			// Transport failures take this path, which also leaves _response null.
			PopupBoard.CommunicationError(errcode, "my_room");
			success = true;
			isError = true;
			SystemProgram.GetCommonPanelUI().endNowLoading();
		});
	}

	public override object[] getData()
	{
		// Dereferences _response, so calling this before isDone is true throws; the result is an
		// object array built from equipList.
		return Builtins.array((IEnumerable)_response.equipList);
	}
}

[Serializable]
public class ArmorAllUndistinguishRetriever : EquipmentRetrieverBase
{
	private int _userId;

	/// <summary>
	/// Maps the title index to the armor EquipmentType filter and supplies the armor tab labels.
	/// </summary>
	private ArmorTitle _title;

	private SysaTra.APIRespEquipListAll _response;

	public ArmorAllUndistinguishRetriever(int userId)
	{
		_title = new ArmorTitle();
		_userId = userId;
		// Unlike the weapon retriever, this one sets withoutAttack.
		withoutAttack = true;
	}

	public override string[] titles(int tabIndex)
	{
		return _title.NameList;
	}

	public override bool isDone()
	{
		return _response != null;
	}

	/// <summary>
	/// Same request and callback flow as the weapon retriever; only the title mapping and
	/// withoutAttack differ.
	/// </summary>
	public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num)
	{
		bool success = false;
		bool isError = false;
		EquipmentType filter = _title.toFilter(titleIndex);
		APIEquipSort sort = this.indexToSortType(sortIndex);
		this._response = null;
		SyretixEquipListAllApiArgs args = new SyretixEquipListAllApiArgs();
		args.limit = num;
		args.offset = top;
		args.filter_of = (int)filter;
		args.sort = (int)sort;
		args.user_id = _userId;
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.equipListAll(args, delegate(SyretixApiResponse respbody)
		{
			SysaTra.APIRespEquipListAll res = new SysaTra.APIRespEquipListAll(respbody.result);
			SyretixApiResponse.Status status = (SyretixApiResponse.Status)respbody.status;
			if (status == SyretixApiResponse.Status.OK)
			{
				UserData d = UserData.Instance();
				try
				{
					JsonData upd = respbody.result["playerUpdate"];
					if (upd != null)
					{
						d.updatePlayerUpdate(upd);
					}
				}
				catch (Exception)
				{
				}
				try
				{
					if ("equipListAll" != "profileGet" && "equipListAll" != "battleStart" && "equipListAll" != "battleEnter")
					{
						JsonData upd2 = respbody.result["player"];
						if (upd2 != null)
						{
							d.updatePlayer(upd2);
						}
					}
				}
				catch (Exception)
				{
				}
				try
				{
					JsonData upd3 = respbody.result["userUpdate"];
					if (upd3 != null)
					{
						d.updatePlayerUpdate(upd3);
					}
				}
				catch (Exception)
				{
				}
				try
				{
					this._response = res;
				}
				catch (Exception e)
				{
					string msg = "reqnmhspapi ok_block: " + e.ToString();
					NetLogger.AppLog(msg, "EquipmentRetriever", 374);
					UnityEngine.Debug.LogError(msg);
				}
				SystemProgram.GetCommonPanelUI().endNowLoading();
			}
			else
			{
				SystemProgram.GetCommonPanelUI().endNowLoading();
				isError = true;
				PopupBoard.CommunicationError(status, "my_room");
			}
			success = true;
		}, delegate(OsaError errcode)
		{
			PopupBoard.CommunicationError(errcode, "my_room");
			success = true;
			isError = true;
			SystemProgram.GetCommonPanelUI().endNowLoading();
		});
	}

	public override object[] getData()
	{
		return Builtins.array((IEnumerable)_response.equipList);
	}
}

[Serializable]
public class TutorialEqRetriever : EquipmentRetrieverBase
{
	/// <summary>
	/// When true, getData reads TutorialEquipments.GetOthers instead of GetEquips.
	/// </summary>
	private bool isOtherMode;

	private WeaponTitle title;

	private EquipmentType filter;

	public TutorialEqRetriever(EquipmentType filter, bool is_other_mode)
	{
		if (title == null)
		{
			title = new WeaponTitle();
		}
		isOtherMode = is_other_mode;
		this.filter = filter;
	}

	public TutorialEqRetriever(EquipmentType filter)
	{
		if (title == null)
		{
			title = new WeaponTitle();
		}
		isOtherMode = false;
		this.filter = filter;
	}

	public override string[] titles(int tabIndex)
	{
		return title.NameList;
	}

	/// <summary>
	/// Nothing is fetched, because getData builds its result from local tutorial lists.
	/// </summary>
	public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num)
	{
	}

	public override bool isDone()
	{
		// Always done, so callers can go straight to getData.
		return true;
	}

	public override object[] getData()
	{
		System.Collections.Generic.List<SysaTra.APIRespEquipment> l = ((!isOtherMode) ? TutorialEquipments.GetEquips() : TutorialEquipments.GetOthers());
		// NONE returns every entry as a typed APIRespEquipment array with no filtering.
		if (filter == EquipmentType.NONE)
		{
			return (SysaTra.APIRespEquipment[])Builtins.array(typeof(SysaTra.APIRespEquipment), l);
		}
		System.Collections.Generic.List<object> filtered = new System.Collections.Generic.List<object>();
		foreach (SysaTra.APIRespEquipment eq in l)
		{
			// Keeps only entries whose master.position equals the numeric value of the filter.
			if (eq.master.position == (uint)filter)
			{
				filtered.Add(eq);
			}
		}
		// The filtered result is a plain object array, unlike the typed array returned for NONE.
		return filtered.ToArray();
	}
}

[Serializable]
public class EquipmentAllRetriever : EquipmentRetrieverBase
{
	/// <summary>
	/// Sent as filter_of; also decides withoutAttack through EnumsModule.isArmorType.
	/// </summary>
	private EquipmentType _type;

	private SysaTra.APIRespEquipListAll _response;

	/// <summary>
	/// Starts as NONE unless a constructor supplies another value; sent as lvmax_filter.
	/// </summary>
	private APILvMaxFilter _lvMaxFilter;

	/// <summary>
	/// Equipment IDs sent as excludes; may be null until the first request replaces it with an
	/// empty array.
	/// </summary>
	private int[] _excludes;

	public EquipmentAllRetriever(EquipmentType type)
	{
		_lvMaxFilter = APILvMaxFilter.NONE;
		_type = type;
		withoutAttack = EnumsModule.isArmorType(type);
	}

	public EquipmentAllRetriever(EquipmentType type, APILvMaxFilter lvMaxFilter)
	{
		_lvMaxFilter = APILvMaxFilter.NONE;
		_type = type;
		_lvMaxFilter = lvMaxFilter;
		withoutAttack = EnumsModule.isArmorType(type);
	}

	public EquipmentAllRetriever(EquipmentType type, APILvMaxFilter lvMaxFilter, Action<WindowChild, SysaTra.APIRespEquipment> setItemMethod)
	{
		_lvMaxFilter = APILvMaxFilter.NONE;
		_type = type;
		_lvMaxFilter = lvMaxFilter;
		// Stored on the base class for it to use when drawing rows.
		base.SetItemMethod = setItemMethod;
		withoutAttack = EnumsModule.isArmorType(type);
	}

	public EquipmentAllRetriever(EquipmentType type, APILvMaxFilter lvMaxFilter, int[] excludes)
	{
		_lvMaxFilter = APILvMaxFilter.NONE;
		_type = type;
		_lvMaxFilter = lvMaxFilter;
		_excludes = excludes;
		withoutAttack = EnumsModule.isArmorType(type);
	}

	public override string[] titles(int tabIndex)
	{
		// A single fixed title, because the filter comes from _type and titleIndex is not used in
		// request.
		return new string[1] { "なし" };
	}

	public override bool isDone()
	{
		return _response != null;
	}

	public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num)
	{
		bool success = false;
		bool isError = false;
		// Read from the UserData instance at request time, so each request follows the current
		// user.
		int userId = UserData.Instance().mId;
		if (_excludes == null)
		{
			// Guarantees excludes is sent as an array even when no constructor supplied one.
			_excludes = new int[0];
		}
		APIEquipSort sort = this.indexToSortType(sortIndex);
		this._response = null;
		SyretixEquipListAllApiArgs args = new SyretixEquipListAllApiArgs();
		args.limit = num;
		args.offset = top;
		args.sort = (int)sort;
		args.filter_of = (int)_type;
		args.user_id = userId;
		args.lvmax_filter = (int)_lvMaxFilter;
		args.excludes = _excludes;
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.equipListAll(args, delegate(SyretixApiResponse respbody)
		{
			SysaTra.APIRespEquipListAll res = new SysaTra.APIRespEquipListAll(respbody.result);
			SyretixApiResponse.Status status = (SyretixApiResponse.Status)respbody.status;
			if (status == SyretixApiResponse.Status.OK)
			{
				UserData d = UserData.Instance();
				try
				{
					JsonData upd = respbody.result["playerUpdate"];
					if (upd != null)
					{
						d.updatePlayerUpdate(upd);
					}
				}
				catch (Exception)
				{
				}
				try
				{
					if ("equipListAll" != "profileGet" && "equipListAll" != "battleStart" && "equipListAll" != "battleEnter")
					{
						JsonData upd2 = respbody.result["player"];
						if (upd2 != null)
						{
							d.updatePlayer(upd2);
						}
					}
				}
				catch (Exception)
				{
				}
				try
				{
					JsonData upd3 = respbody.result["userUpdate"];
					if (upd3 != null)
					{
						d.updatePlayerUpdate(upd3);
					}
				}
				catch (Exception)
				{
				}
				try
				{
					this._response = res;
				}
				catch (Exception e)
				{
					string msg = "reqnmhspapi ok_block: " + e.ToString();
					NetLogger.AppLog(msg, "EquipmentRetriever", 474);
					UnityEngine.Debug.LogError(msg);
				}
				SystemProgram.GetCommonPanelUI().endNowLoading();
			}
			else
			{
				SystemProgram.GetCommonPanelUI().endNowLoading();
				isError = true;
				PopupBoard.CommunicationError(status, "my_room");
			}
			success = true;
		}, delegate(OsaError errcode)
		{
			PopupBoard.CommunicationError(errcode, "my_room");
			success = true;
			isError = true;
			SystemProgram.GetCommonPanelUI().endNowLoading();
		});
	}

	public override object[] getData()
	{
		return Builtins.array((IEnumerable)_response.equipList);
	}
}

[Serializable]
public class EquipmentRetrieverToggle : EquipmentRetriever
{
	[Serializable]
	public class CallbackSetting
	{
		public Func<SysaTra.APIRespEquipment, bool> predicator;

		public Action<SysaTra.APIRespEquipment> buttonCallback;

		public string enabledLabel;

		public string disabledLabel;

		public UnityEngine.Color enabledColorTitleBack;

		public UnityEngine.Color enabledColorFrame;

		public UnityEngine.Color disabledColorTitleBack;

		public UnityEngine.Color disabledColorFrame;

		/// <summary>
		/// Colours are given as 0 to 255 components; predicator and buttonCallback are left null
		/// and must be assigned before rows are drawn, since setItem and toggleCallback invoke them
		/// directly.
		/// </summary>
		public CallbackSetting()
		{
			setEnabledColor(210, 240, 50, 105, 120, 25);
			setDisabledColor(125, 240, 50, 125, 240, 50);
			enabledLabel = "非選択";
			disabledLabel = "選択";
		}

		public void setEnabledColor(int r, int g, int b, int r0, int g0, int b0)
		{
			// Each component is divided by 255 with alpha fixed at 1; for example 210 becomes
			// about 0.824.
			enabledColorTitleBack = new UnityEngine.Color((float)r / 255f, (float)g / 255f, (float)b / 255f, 1f);
			enabledColorFrame = new UnityEngine.Color((float)r0 / 255f, (float)g0 / 255f, (float)b0 / 255f, 1f);
		}

		public void setDisabledColor(int r, int g, int b, int r0, int g0, int b0)
		{
			disabledColorTitleBack = new UnityEngine.Color((float)r / 255f, (float)g / 255f, (float)b / 255f, 1f);
			disabledColorFrame = new UnityEngine.Color((float)r0 / 255f, (float)g0 / 255f, (float)b0 / 255f, 1f);
		}

		/// <summary>
		/// Fills the row with UIItemUtil.setItem, then overrides its title back, frame and button
		/// colours and the button label by the predicator's answer.
		/// </summary>
		public void setItem(WindowChild c, SysaTra.APIRespEquipment eq)
		{
			UIItemUtil.setItem(c, eq);
			string text = string.Empty;
			if (predicator(eq))
			{
				c.setTitleBackColor(enabledColorTitleBack);
				c.setFrameColor(enabledColorFrame);
				c.setButtonColor(0, enabledColorTitleBack);
				text = enabledLabel;
			}
			else
			{
				c.setTitleBackColor(disabledColorTitleBack);
				c.setFrameColor(disabledColorFrame);
				c.setButtonColor(0, disabledColorTitleBack);
				text = disabledLabel;
			}
			// Button 0 carries the row and the equipment as a two element array so toggleCallback
			// can redraw the same row.
			c.setButton(0, text, new object[2] { c, eq }, toggleCallback);
		}

		public void toggleCallback(object p)
		{
			// Throws AssertionFailedException unless the parameter is exactly the two element
			// array built in setItem.
			object[] pary = p as object[];
			if (pary == null || pary.Length != 2)
			{
				throw new AssertionFailedException("(pary != null) and (pary.Length == 2)");
			}
			WindowChild child = pary[0] as WindowChild;
			SysaTra.APIRespEquipment equipment = pary[1] as SysaTra.APIRespEquipment;
			if ((UnityEngine.Object)child == (UnityEngine.Object)null || equipment == null)
			{
				throw new AssertionFailedException("(c != null) and (eq != null)");
			}
			// The callback runs before the redraw, so the predicator sees any state the callback
			// changed and the row flips its colour and label.
			buttonCallback(equipment);
			setItem(child, equipment);
		}
	}

	private CallbackSetting _callbackSetting;

	/// <summary>
	/// excludeIDs go to the EquipmentRetriever base; a null setting throws at once rather than on
	/// the first row.
	/// </summary>
	public EquipmentRetrieverToggle(EquipmentType type, int[] excludeIDs, CallbackSetting setting)
		: base(type, excludeIDs)
	{
		if (setting == null)
		{
			throw new AssertionFailedException("setting != null");
		}
		_callbackSetting = setting;
		withoutAttack = EnumsModule.isArmorType(type);
	}

	public EquipmentRetrieverToggle(EquipmentType type, int[] excludeIDs, CallbackSetting setting, Action<WindowChild, SysaTra.APIRespEquipment> setItemMethod)
		: base(type, excludeIDs)
	{
		if (setting == null)
		{
			throw new AssertionFailedException("setting != null");
		}
		_callbackSetting = setting;
		base.SetItemMethod = setItemMethod;
		withoutAttack = EnumsModule.isArmorType(type);
	}

	public override void setItem(WindowChild c, object data)
	{
		// A null row, null data or data that is not an APIRespEquipment is skipped without drawing
		// anything.
		if (!((UnityEngine.Object)c == (UnityEngine.Object)null) && data != null)
		{
			SysaTra.APIRespEquipment equipment = data as SysaTra.APIRespEquipment;
			if (equipment != null)
			{
				_callbackSetting.setItem(c, equipment);
			}
		}
	}
}
