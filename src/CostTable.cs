/*
 * Colors rows of sprite slots, one row per equipment type, by each equipment's rate. coloring runs
 * init for seven types, each with its matching row. init takes that type's equipment from the full
 * list in order and paints slot i by the rate of the i-th item, or with the empty color where the
 * row has more slots than items. eqRate reads each rate from a table keyed by equipment id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using LitJson;
using UnityEngine;

[Serializable]
public partial class CostTable : NMHBehaviour
{
	public UISprite[] アサシン列;
	public UISprite[] ヒットマン列;
	public UISprite[] グラップラー列;
	public UISprite[] アクセサリー列;
	public UISprite[] アウター列;
	public UISprite[] ボトムズ列;
	public UISprite[] インナー列;
	/// <summary>
	/// Colors for a rate of 100 or more, 1 to 99, 0 or below, and an empty slot.
	/// </summary>
	public UnityEngine.Color 色100パーセント;
	public UnityEngine.Color 色1_99;
	public UnityEngine.Color 色0;
	public UnityEngine.Color 色無装備;
	public UnityEngine.Color C100
	{
		get
		{
			return this.色100パーセント;
		}
	}
	public UnityEngine.Color C1_99
	{
		get
		{
			return this.色1_99;
		}
	}
	public UnityEngine.Color C0
	{
		get
		{
			return this.色0;
		}
	}
	public UnityEngine.Color CNO
	{
		get
		{
			return this.色無装備;
		}
	}
	public UISprite[] Assassin
	{
		get
		{
			return this.アサシン列;
		}
	}
	public UISprite[] Hitman
	{
		get
		{
			return this.ヒットマン列;
		}
	}
	public UISprite[] Grappler
	{
		get
		{
			return this.グラップラー列;
		}
	}
	public UISprite[] Accessory
	{
		get
		{
			return this.アクセサリー列;
		}
	}
	public UISprite[] Outer
	{
		get
		{
			return this.アウター列;
		}
	}
	public UISprite[] Bottoms
	{
		get
		{
			return this.ボトムズ列;
		}
	}
	public UISprite[] Inner
	{
		get
		{
			return this.インナー列;
		}
	}
	public CostTable()
	{
	}
	public void Awake()
	{
	}
	/// <summary>
	/// Each call recolors every slot in all seven rows. If rateTable is null, every filled slot
	/// gets the 100 color.
	/// </summary>
	public void coloring(SysaTra.APIRespEquipment[] equipList, JsonData rateTable)
	{
		this.init(EquipmentType.WEAPON_ASSASSIN, this.Assassin, equipList, rateTable);
		this.init(EquipmentType.WEAPON_HITMAN, this.Hitman, equipList, rateTable);
		this.init(EquipmentType.WEAPON_GRAPPLER, this.Grappler, equipList, rateTable);
		this.init(EquipmentType.ARMOR_ACCESSORY, this.Accessory, equipList, rateTable);
		this.init(EquipmentType.ARMOR_OUTER, this.Outer, equipList, rateTable);
		this.init(EquipmentType.ARMOR_PANTS, this.Bottoms, equipList, rateTable);
		this.init(EquipmentType.ARMOR_INNER, this.Inner, equipList, rateTable);
	}
	private void init(EquipmentType type, UISprite[] sprites, SysaTra.APIRespEquipment[] alleqs, JsonData rtbl)
	{
		// Collects, in order, the entries that EquipmentsOfType yields for this type from the
		// whole list.
		SysaTra.APIRespEquipment[] array = (SysaTra.APIRespEquipment[])Builtins.array(typeof(SysaTra.APIRespEquipment), new CostTable.EquipmentsOfType(new CostTable.EquipmentQuery
		{
			type = type,
			alleqs = alleqs
		}));
		IEnumerator enumerator = Builtins.range(sprites.Length).GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				if (!(current is int))
				{
					current = RuntimeServices.Coerce(current, typeof(int));
				}
				int num = (int)current;
				// Slots past the item count are empty. For example, five slots with two items
				// leave slots 2 to 4 in the empty color.
				if (num >= array.Length)
				{
					sprites[RuntimeServices.NormalizeArrayIndex(sprites, num)].color = this.CNO;
				}
				else
				{
					// Thresholds are 0 or below, 1 to 99, and 100 or above; a rate of 50 picks
					// C1_99.
					int num2 = this.eqRate(rtbl, array[RuntimeServices.NormalizeArrayIndex(array, num)].id);
					if (num2 <= 0)
					{
						sprites[RuntimeServices.NormalizeArrayIndex(sprites, num)].color = this.C0;
					}
					else
					{
						if (0 < num2 && num2 < 100)
						{
							sprites[RuntimeServices.NormalizeArrayIndex(sprites, num)].color = this.C1_99;
						}
						else
						{
							sprites[RuntimeServices.NormalizeArrayIndex(sprites, num)].color = this.C100;
						}
					}
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
	}
	/// <summary>
	/// Looks up the equipment id as a decimal string key, so id 12 reads rtbl["12"]. A null table
	/// or a missing key counts as 100. Returns 1 when Unity reports this component as destroyed.
	/// </summary>
	private int eqRate(JsonData rtbl, int eqid)
	{
		if (this == null)
		{
			return 1;
		}
		string text = eqid.ToString();
		if (!(rtbl != null) || !((rtbl as IDictionary).Contains(text)))
		{
			return 100;
		}
		return (int)rtbl[text];
	}
	/// <summary>
	/// Bundles the equipment type and the full list for the generator.
	/// </summary>
	[Serializable]
	internal class EquipmentQuery
	{
		internal EquipmentType type;
		internal SysaTra.APIRespEquipment[] alleqs;
		public EquipmentQuery()
		{
		}
	}
	[Serializable]
	internal sealed partial class EquipmentsOfType : GenericGenerator<SysaTra.APIRespEquipment>
	{
		internal CostTable.EquipmentQuery query;
		public EquipmentsOfType(CostTable.EquipmentQuery query)
		{
			this.query = query;
		}
		/// <summary>
		/// Each call builds a new enumerator over the query, so the result can be enumerated more
		/// than once.
		/// </summary>
		public override IEnumerator<SysaTra.APIRespEquipment> GetEnumerator()
		{
			return new CostTable.EquipmentsOfType.Enumerator(this.query);
		}
	}
}
