/*
 * Shared sort and row-drawing logic for equipment lists. sortTypeTable pairs each label with an
 * APIEquipSort. When withoutAttack is set, the two attack entries are hidden both from the labels
 * and from the index mapping, so an index taken from sortTypes maps back to the same entry through
 * indexToSortType. setItem draws rows with UIItemUtil.setItem unless a SetItemMethod replacement
 * is set.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;

[System.Serializable]
public class EquipmentRetrieverBase : EmptyRetriever
{
	/// <summary>
	/// Subclasses set these flags around their requests; apiok marks a successfully parsed reply.
	/// </summary>
	protected bool apiend;
	
	protected bool apiok;
	
	/// <summary>
	/// When true, attack-based sorts are left out of both the labels and the index mapping.
	/// </summary>
	protected bool withoutAttack;
	
	private object[][] sortTypeTable;
	
	private Action<WindowChild, SysaTra.APIRespEquipment> _setItemMethod;

	public EquipmentRetrieverBase()
	{
		sortTypeTable = new object[][]
		{
			new object[]
			{
				"総パラメータ高い順",
				APIEquipSort.ALL_DESC
			},
			new object[]
			{
				"総パラメータ低い順",
				APIEquipSort.ALL_ASC
			},
			new object[]
			{
				"LV高い順",
				APIEquipSort.LV_DESC
			},
			new object[]
			{
				"LV低い順",
				APIEquipSort.LV_ASC
			},
			new object[]
			{
				"攻撃高い順",
				APIEquipSort.ATK_DESC
			},
			new object[]
			{
				"攻撃低い順",
				APIEquipSort.ATK_ASC
			},
			new object[]
			{
				"防御高い順",
				APIEquipSort.DEF_DESC
			},
			new object[]
			{
				"防御低い順",
				APIEquipSort.DEF_ASC
			},
			new object[]
			{
				"レア度高い順",
				APIEquipSort.RARE_DESC
			},
			new object[]
			{
				"レア度低い順",
				APIEquipSort.RARE_ASC
			},
			new object[]
			{
				"コスト高い順",
				APIEquipSort.COST_DESC
			},
			new object[]
			{
				"コスト低い順",
				APIEquipSort.COST_ASC
			},
			new object[]
			{
				"最近入手した順",
				APIEquipSort.NEW_DESC
			},
			new object[]
			{
				"昔に入手した順",
				APIEquipSort.NEW_ASC
			}
		};
	}

	/// <summary>
	/// True for every sort except ATK_DESC and ATK_ASC.
	/// </summary>
	private  bool notAttack(APIEquipSort s)
	{
		bool flag = s != APIEquipSort.ATK_DESC;
		if (flag)
		{
			flag = (s != APIEquipSort.ATK_ASC);
		}
		return flag;
	}

	public override  string[] sortTypes(int tabIndex)
	{
		List<string> names = new List<string>();
		foreach (object[] x in sortTypeTable)
		{
			if (!withoutAttack || notAttack((APIEquipSort)x[1]))
			{
				names.Add((string)x[0]);
			}
		}
		return names.ToArray();
	}

	/// <summary>
	/// With withoutAttack set, the filtered order is ALL_DESC, ALL_ASC, LV_DESC, LV_ASC, DEF_DESC
	/// and so on, so index 4 gives DEF_DESC. Without filtering, index 4 gives ATK_DESC.
	/// </summary>
	protected  APIEquipSort indexToSortType(int idx)
	{
		if (withoutAttack)
		{
			List<object> sorts = new List<object>();
			foreach (object[] x in sortTypeTable)
			{
				if (notAttack((APIEquipSort)x[1]))
				{
					sorts.Add(x[1]);
				}
			}
			object[] array = sorts.ToArray();
			return (APIEquipSort)array[RuntimeServices.NormalizeArrayIndex(array, idx)];
		}
		object[][] array2 = sortTypeTable;
		return (APIEquipSort)array2[RuntimeServices.NormalizeArrayIndex(array2, idx)][1];
	}

	public override  WindowChild.CType itemType(object data)
	{
		SysaTra.APIRespEquipment aPIRespEquipment = data as SysaTra.APIRespEquipment;
		// An item whose position is 9 (a super art) is drawn in the text item row; anything else,
		// null included, uses the equipment row.
		return (aPIRespEquipment == null || aPIRespEquipment.position != 9) ? WindowChild.CType.EQUIP : WindowChild.CType.ITEM;
	}

	/// <summary>
	/// Any data that is not an APIRespEquipment, null included, throws.
	/// </summary>
	public override  void setItem(WindowChild c, object data)
	{
		SysaTra.APIRespEquipment aPIRespEquipment = data as SysaTra.APIRespEquipment;
		if (aPIRespEquipment == null)
		{
			throw new AssertionFailedException("d != null");
		}
		Action<WindowChild, SysaTra.APIRespEquipment> setItemMethod = _setItemMethod;
		if (setItemMethod == null)
		{
			UIItemUtil.setItem(c, aPIRespEquipment);
		}
		else
		{
			setItemMethod(c, aPIRespEquipment);
		}
	}

	public override  string noDataMessage()
	{
		return "装備品がありません";
	}
	
	/// <summary>
	/// Setting null restores the default UIItemUtil.setItem drawing.
	/// </summary>
	public  Action<WindowChild, SysaTra.APIRespEquipment> SetItemMethod
	{
		get
		{
			return _setItemMethod;
		}
		set
		{
			_setItemMethod = value;
		}
	}
}
