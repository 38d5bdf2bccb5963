/*
 * Wraps LitJson objects from server responses in typed accessors for equipment, shop items,
 * prizes, players, rank data, avatars and equipment upgrade results. Each class keeps the JsonData
 * it was handed, or builds one, and reads and writes through it, so setters change that same JSON
 * object and Json hands it back out. Field getters go through getJsonField, which logs a missing
 * key to NetLogger, the Unity console and TestFlightSDK, and the getter then falls back to 0,
 * false or null. Master-backed properties look up MasterDB by master_id on each read, and
 * equipment level progress is computed from EquipLevelExp rows found through MasterDBUtil.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace SysaTra
{
	/// <summary>
	/// One owned piece of equipment: per-instance stats live in the JSON, while name, model, slot,
	/// cost, style and texts come from the EquipMaster found by master_id on each access, so
	/// nothing from the master is cached here.
	/// </summary>
	[Serializable]
	public class APIRespEquipment : APIResponseBaseClass
	{
		/// <summary>
		/// Override for power_consumption; the constructor sets -1, and any negative value means
		/// the master's own value is used.
		/// </summary>
		int mod_power_consumption;
		private LitJson.JsonData _resp;
		/// <summary>
		/// Rejects null with an AssertionFailedException, then keeps the given JsonData object
		/// itself, so setters write into the caller's JSON as well.
		/// </summary>
		public APIRespEquipment(LitJson.JsonData resp)
		{
			mod_power_consumption = -1;
			if ((resp == null))
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		public int id
		{
			get
			{
				int ret;
				// Every numeric getter in these classes has this shape: a missing key is logged by
				// getJsonField, and any failure in the lookup or the int cast, such as a string or
				// missing value, is caught and gives 0, so 0 cannot be told apart from a real
				// zero.
				try
				{
					ret = ((int)(getJsonField(_resp, "id")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				// Setters write straight into the shared JSON, adding the key if it is absent.
				_resp["id"] = value;
			}
		}

		public int attack
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "attack")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["attack"] = value;
			}
		}

		public int defence
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "defence")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["defence"] = value;
			}
		}

		public int power
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "power")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["power"] = value;
			}
		}

		public int speed
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "speed")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["speed"] = value;
			}
		}

		public int level
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "level")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["level"] = value;
			}
		}

		public int exp
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "exp")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["exp"] = value;
			}
		}

		public EquipMaster master
		{
			get
			{
				// Unlike the stat fields this read is not guarded: a missing or non-integer
				// master_id throws out of the getter, and the checked cast throws
				// OverflowException for a negative id.
				int id = ((int)(_resp["master_id"]));
				return MasterDB.getEquipMaster(checked((uint)(id)));
			}
		}

		/// <summary>
		/// Same unguarded read as master, without the MasterDB lookup; a negative id throws
		/// OverflowException.
		/// </summary>
		public uint master_id
		{
			get
			{
				int id = ((int)(_resp["master_id"]));
				return checked((uint)(id));
			}
		}

		public string item_name
		{
			get
			{
				return this.master.name;
			}
		}

		/// <summary>
		/// Every model-based name (super_arts_name, ManArmorModel, WomanArmorModel) is built from
		/// this stripped master model string.
		/// </summary>
		public string model_name
		{
			get
			{
				return ExtensionModule.StripQuote(this.master.model);
			}
		}

		/// <summary>
		/// Returns exactly model_name; super arts have no separate name field.
		/// </summary>
		public string super_arts_name
		{
			get
			{
				return this.model_name;
			}
		}

		public string thumb
		{
			get
			{
				// The master thumb is used when it is non-empty after StripQuote; otherwise the
				// slot picks a stock atlas sprite, and a slot outside the eight listed falls back
				// to "icon_atk".
				string thumb = ExtensionModule.StripQuote(this.master.thumb);
				return string.IsNullOrEmpty(thumb)
					? this.position == (int)EquipmentType.WEAPON_ASSASSIN
					  ? "Atlases/Icon/ItemIcon1_Atlas:katana_n"
					  : this.position == (int)EquipmentType.WEAPON_HITMAN
					    ? "Atlases/Icon/ItemIcon1_Atlas:gun_n"
					    : this.position == (int)EquipmentType.WEAPON_GRAPPLER
					      ? "Atlases/Icon/ItemIcon1_Atlas:grab_n"
					      : this.position == (int)EquipmentType.ARMOR_ACCESSORY
					        ? "Atlases/Icon/ItemIcon1_Atlas:accessory_n"
					        : this.position == (int)EquipmentType.ARMOR_OUTER
					          ? "Atlases/Icon/ItemIcon1_Atlas:tops_n"
					          : this.position == (int)EquipmentType.ARMOR_PANTS
					            ? "Atlases/Icon/ItemIcon1_Atlas:bottoms_n"
					            : this.position == (int)EquipmentType.ARMOR_INNER
					              ? "Atlases/Icon/ItemIcon1_Atlas:tshirt_n"
					              : this.position == (int)EquipmentType.SUPER_ARTS ? "Atlases/Icon/ItemIcon1_Atlas:SHAarts" : "icon_atk"
					    : thumb;
			}
		}

		public int power_consumption
		{
			get
			{
				// Example: after power_consumption = 5 this returns 5; after power_consumption =
				// -1 it returns the master's value again.
				return mod_power_consumption < 0 ? this.master.power_consumption : mod_power_consumption;
			}
			set
			{
				mod_power_consumption = value;
			}
		}

		/// <summary>
		/// Slot number taken from the master, not from the instance JSON; IsWeapon, IsArmor,
		/// toStyle, item_type and the thumb default all branch on it.
		/// </summary>
		public int position
		{
			get
			{
				return ((int)(this.master.position));
			}
		}

		public int cost
		{
			get
			{
				return ((int)(this.master.cost));
			}
		}

		// The equipment type (slot) as decimal text, as ScreenEquipDetail compares it with
		// ((int)EquipmentType).ToString().
		public string item_type
		{
			get
			{
				return this.position.ToString();
			}
		}

		public string txt
		{
			get
			{
				return this.masterText(this.master.txt_tmid);
			}
		}

		public string comment
		{
			get
			{
				return this.masterText(this.master.comment_tmid);
			}
		}

		/// <summary>
		/// Slot classification is delegated to EnumsModule, cast from position without range
		/// checks.
		/// </summary>
		public bool IsWeapon
		{
			get
			{
				return EnumsModule.isWeaponType((EquipmentType)(this.position));
			}
		}

		public bool IsArmor
		{
			get
			{
				return EnumsModule.isArmorType((EquipmentType)(this.position));
			}
		}

		public string ManArmorModel
		{
			get
			{
				return "PLC_" + this.model_name;
			}
		}

		public string WomanArmorModel
		{
			get
			{
				return "PLCW_" + this.model_name;
			}
		}

		public Style style
		{
			get
			{
				return ((Style)(this.master.style));
			}
		}

		/// <summary>
		/// Any gender other than MALE gets the woman's model name, e.g. model "A01" gives "PLC_A01"
		/// for MALE and "PLCW_A01" otherwise.
		/// </summary>
		public string armorModel(Gender g)
		{
			return g == Gender.MALE ? this.ManArmorModel : this.WomanArmorModel;
		}

		/// <summary>
		/// Equality is by id alone, so two wrappers for the same equipment with different levels or
		/// stats compare equal; because id falls back to 0, two entries both lacking id are also
		/// equal.
		/// </summary>
		public override bool Equals(object o)
		{
			SysaTra.APIRespEquipment e = o as SysaTra.APIRespEquipment;
			return e != null && e.id == this.id;
		}

		public override string ToString()
		{
			// Debug text, e.g. "APIRespEquipment(id=12 mst=300)".
			return new StringBuilder("APIRespEquipment(id=").Append(this.id).Append(" mst=").Append(this.master_id).Append(")").ToString();
		}

		public Style toStyle()
		{
			int p = this.position;
			// Only the three weapon slots map to a style; every other slot gives
			// the out-of-range value -1.
			return p == (int)EquipmentType.WEAPON_ASSASSIN
				? Style.ASSASSIN
				: p == (int)EquipmentType.WEAPON_HITMAN
				  ? Style.HITMAN
				  : p == (int)EquipmentType.WEAPON_GRAPPLER
				    ? Style.GRAPPLER
				    : ((Style)(-1));
		}
		/// <summary>
		/// Joins master ids with a trailing slash after each, e.g. two entries with ids 3 and 7
		/// give "3/7/"; an empty array gives an empty string and null gives "&lt;null&gt;".
		/// </summary>
		public static string toMasterIdString(SysaTra.APIRespEquipment[] eqs)
		{
			if ((eqs == null))
				return "<null>";
			string buff = string.Empty;
			foreach (SysaTra.APIRespEquipment eq in eqs)
			{
				buff += new StringBuilder().Append(eq.master_id).Append("/").ToString();
			}
			return buff;
		}

		/// <summary>
		/// Same format as the equipment overload, over raw int ids.
		/// </summary>
		public static string toMasterIdString(int[] eqs)
		{
			if ((eqs == null))
				return "<null>";
			string buff = string.Empty;
			foreach (int eq in eqs)
			{
				buff += new StringBuilder().Append(eq).Append("/").ToString();
			}
			return buff;
		}

		/// <summary>
		/// Same format again, over uint ids.
		/// </summary>
		public static string toMasterIdString(uint[] eqs)
		{
			if ((eqs == null))
				return "<null>";
			string buff = string.Empty;
			foreach (uint eq in eqs)
			{
				buff += new StringBuilder().Append(eq).Append("/").ToString();
			}
			return buff;
		}

		/// <summary>
		/// Total experience needed to reach the next level; the checked cast throws
		/// OverflowException if the table value does not fit an int.
		/// </summary>
		public int nextLevelExp
		{
			get
			{
				return checked((int)(levelExp(this.level + 1)));
			}
		}

		/// <summary>
		/// Total experience at which the current level starts, from the same table.
		/// </summary>
		public int currLevelExp
		{
			get
			{
				return checked((int)(levelExp(this.level)));
			}
		}

		/// <summary>
		/// Cumulative experience threshold for level lv; a level with no EquipLevelExp row gives 0.
		/// </summary>
		public static long levelExp(int lv)
		{
			EquipLevelExp d = MasterDBUtil.FindEquipLevelExp(lv);
			return d == null ? 0 : ((int)(d.exp));
		}

		/// <summary>
		/// Percentage 0 to 100 of progress through the current level, where e is total experience,
		/// not experience since the last level.
		/// </summary>
		public static int expProgressInCurrentLevel(EquipMaster m, int lv, int e)
		{
			long prev = levelExp(lv);
			long next = levelExp(lv + 1);
			// At the master's level_limit the result is 100; otherwise e <= 0 gives 0, e inside
			// [prev, next] with prev < next gives the integer percentage, and anything else gives
			// 100. Example: prev 100, next 300, e 150 gives (50 * 100) / 200 = 25; e 350 gives
			// 100.
			return m.level_limit != lv ? e > 0 ? prev < next && prev <= e && e <= next ? ((int)(((e - prev) * 100) / (next - prev))) : 100 : 0 : 100;
		}

		public int expProgressInCurrentLevel()
		{
			return expProgressInCurrentLevel(this.master, this.level, this.exp);
		}

		/// <summary>
		/// The same JsonData the setters modify, not a copy.
		/// </summary>
		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}

		/// <summary>
		/// Checks a key without the logging done by getJsonField, so optional fields can be probed
		/// quietly.
		/// </summary>
		public bool contains(string key)
		{
			return (_resp as global::System.Collections.IDictionary).Contains(key);
		}

		/// <summary>
		/// Shared lookup for all getters: returns the field when the key exists; otherwise logs "no
		/// key &lt;n&gt; found" to three sinks and returns null, which the calling getter turns
		/// into its fallback.
		/// </summary>
		public static LitJson.JsonData getJsonField(LitJson.JsonData d, string n)
		{
			LitJson.JsonData ret;
			if (((IDictionary)d).Contains(n))
				ret = d[n];
			else
			{
				string err = new StringBuilder("no key ").Append(n).Append(" found").ToString();
				NetLogger.NetLog(err);
				Debug.LogError(err);
				TestFlightSDK.Log(err);
				ret = null;
			}
			return ret;
		}
	}

	/// <summary>
	/// One shop entry: a stock count and an availability flag over an ItemMaster looked up by
	/// master_id.
	/// </summary>
	[Serializable]
	public class APIRespShopItemInfo : APIResponseBaseClass
	{
		private LitJson.JsonData _resp;
		public APIRespShopItemInfo(LitJson.JsonData resp)
		{
			if ((resp == null))
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		public ItemMaster master
		{
			get
			{
				// Unguarded like the equipment master read: a missing, non-integer or negative
				// master_id throws.
				int id = ((int)(_resp["master_id"]));
				return MasterDB.getItemMaster(checked((uint)(id)));
			}
		}

		public uint master_id
		{
			get
			{
				int id = ((int)(_resp["master_id"]));
				return checked((uint)(id));
			}
		}

		public int num
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "num")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["num"] = value;
			}
		}

		public bool available
		{
			get
			{
				bool ret;
				try
				{
					// A missing or non-boolean "available" reads as false, so such an entry is
					// shown as not available.
					ret = ((bool)(getJsonField(_resp, "available")));
				}
				catch (Exception exception)
				{
					ret = false;
				}
				return ret;
			}
			set
			{
				_resp["available"] = value;
			}
		}

		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}

		public bool contains(string key)
		{
			return (_resp as global::System.Collections.IDictionary).Contains(key);
		}

		/// <summary>
		/// Same lookup-and-log helper as in APIRespEquipment.
		/// </summary>
		public static LitJson.JsonData getJsonField(LitJson.JsonData d, string n)
		{
			LitJson.JsonData ret;
			if (((IDictionary)d).Contains(n))
				ret = d[n];
			else
			{
				string err = new StringBuilder("no key ").Append(n).Append(" found").ToString();
				NetLogger.NetLog(err);
				Debug.LogError(err);
				TestFlightSDK.Log(err);
				ret = null;
			}
			return ret;
		}
	}

	/// <summary>
	/// One prize entry whose type field decides whether master_id refers to an equipment master or
	/// an item master.
	/// </summary>
	[Serializable]
	public class APIRespPrizeItem : APIResponseBaseClass
	{
		private LitJson.JsonData _resp;
		public APIRespPrizeItem(LitJson.JsonData resp)
		{
			if ((resp == null))
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		public int type
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "type")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["type"] = value;
			}
		}

		public int item_id
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "item_id")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["item_id"] = value;
			}
		}

		/// <summary>
		/// Here master_id is a guarded int getter, unlike the equipment and shop classes, so a
		/// missing key gives 0 instead of throwing.
		/// </summary>
		public int master_id
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "master_id")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["master_id"] = value;
			}
		}

		public int level
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "level")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["level"] = value;
			}
		}

		public bool isEquipment
		{
			get
			{
				// True only when type is 1; any other value, including the 0 fallback, counts as
				// not equipment.
				return this.type == (int)SysaTra.APIRespPrizeItem.@ItemType.EQUIP;
			}
		}

		public EquipMaster equipMaster
		{
			get
			{
				// Null unless type is EQUIP; the checked cast throws for a negative master_id.
				return this.type == (int)SysaTra.APIRespPrizeItem.@ItemType.EQUIP ? MasterDB.getEquipMaster(checked((uint)(this.master_id))) : null;
			}
		}

		public ItemMaster itemMaster
		{
			get
			{
				// Null unless type is ITEM, so an unknown type yields neither master.
				return this.type == (int)SysaTra.APIRespPrizeItem.@ItemType.ITEM ? MasterDB.getItemMaster(checked((uint)(this.master_id))) : null;
			}
		}

		public string thumb
		{
			get
			{
				// The equipment master wins, then the item master, and an unknown type gives an
				// empty string; unlike APIRespEquipment.thumb, the master thumb is returned
				// without StripQuote or a slot default.
				EquipMaster em = this.equipMaster;
				if ((em != null))
					return em.thumb;
				ItemMaster im = this.itemMaster;
				return im == null ? string.Empty : im.thumb;
			}
		}
		/// <summary>
		/// Values match the numbers in the JSON type field.
		/// </summary>
		[Serializable]
		public enum @ItemType
		{ITEM = 0,
			EQUIP = 1}

		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}

		public bool contains(string key)
		{
			return (_resp as global::System.Collections.IDictionary).Contains(key);
		}

		/// <summary>
		/// Same lookup-and-log helper as in APIRespEquipment.
		/// </summary>
		public static LitJson.JsonData getJsonField(LitJson.JsonData d, string n)
		{
			LitJson.JsonData ret;
			if (((IDictionary)d).Contains(n))
				ret = d[n];
			else
			{
				string err = new StringBuilder("no key ").Append(n).Append(" found").ToString();
				NetLogger.NetLog(err);
				Debug.LogError(err);
				TestFlightSDK.Log(err);
				ret = null;
			}
			return ret;
		}
	}

	/// <summary>
	/// A player profile: level, gold, stats, three ap counters with maxima, battle points, job, a
	/// nested avatar and optional ranking and daily flags.
	/// </summary>
	[Serializable]
	public class APIRespPlayerObject : APIResponseBaseClass
	{
		private LitJson.JsonData _resp;
		/// <summary>
		/// Builds a placeholder profile with zeroed stats and a default avatar; the ap fields are
		/// not set, so their getters log a missing key and return 0.
		/// </summary>
		public APIRespPlayerObject()
		{
			_resp = new LitJson.JsonData();
			_resp["id"] = 0;
			_resp["name"] = "123456";
			_resp["exp"] = 0;
			_resp["gold"] = 0;
			_resp["level"] = 0;
			_resp["attack"] = 0;
			_resp["defence"] = 0;
			_resp["bp"] = 0;
			_resp["job"] = 0;
			// Stores the avatar's JsonData object, so the profile holds the nested avatar as a
			// JSON object.
			_resp["avatar"] = new APIRespAvatart().Json;
		}

		public APIRespPlayerObject(LitJson.JsonData resp)
		{
			if ((resp == null))
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		public int id
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "id")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["id"] = value;
			}
		}

		public string name
		{
			get
			{
				// For string fields the fallback is null: a missing or non-string value leaves ret
				// unset through the catch.
				string ret = null;
				try
				{
					ret = ((string)(getJsonField(_resp, "name")));
				}
				catch (Exception exception)
				{
				}
				return ret;
			}
			set
			{
				_resp["name"] = value;
			}
		}

		public int exp
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "exp")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["exp"] = value;
			}
		}

		public int level
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "level")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["level"] = value;
			}
		}

		public int gold
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "gold")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["gold"] = value;
			}
		}

		public int attack
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "attack")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["attack"] = value;
			}
		}

		public int defence
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "defence")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["defence"] = value;
			}
		}

		public int job
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "job")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["job"] = value;
			}
		}

		public SysaTra.APIRespAvatart avatar
		{
			get
			{
				// A new wrapper is made on each read around the nested JSON, so changes through it
				// land in this profile; a missing "avatar" key makes the wrapper constructor throw
				// AssertionFailedException.
				return new SysaTra.APIRespAvatart(getJsonField(_resp, "avatar"));
			}
			set
			{
				// Assignment always throws; setAvatar is the way to replace the avatar.
				throw new Exception("cannot assign to " + "avatar");
			}
		}

		public int m_ap
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "m_ap")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["m_ap"] = value;
			}
		}

		public int f_ap
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "f_ap")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["f_ap"] = value;
			}
		}

		public int d_ap
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "d_ap")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["d_ap"] = value;
			}
		}

		public int m_ap_max
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "m_ap_max")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["m_ap_max"] = value;
			}
		}

		public int f_ap_max
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "f_ap_max")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["f_ap_max"] = value;
			}
		}

		public int d_ap_max
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "d_ap_max")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["d_ap_max"] = value;
			}
		}

		public int bp
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "bp")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["bp"] = value;
			}
		}

		public int bp_level
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "bp_level")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["bp_level"] = value;
			}
		}

		public void setAvatar(SysaTra.APIRespAvatart r)
		{
			// Stores r's JSON object itself, so later changes made through r also show in this
			// profile.
			_resp["avatar"] = r.Json;
		}

		public Style style
		{
			get
			{
				// The job number is cast to Style with no range check.
				return ((Style)(this.job));
			}
		}

		public bool alreadyGots
		{
			get
			{
				// The contains check keeps a missing key from being logged; absence means false.
				return this.contains("today_gots") && ((bool)(this.Json["today_gots"]));
			}
		}

		public APIRespRankData rankdata
		{
			get
			{
				// Null when the key is absent; otherwise a wrapper over the nested JSON, so its
				// setters write into this profile.
				return !this.contains("rankdata") ? null : new APIRespRankData(this.Json["rankdata"]);
			}
		}

		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}

		public bool contains(string key)
		{
			return (_resp as global::System.Collections.IDictionary).Contains(key);
		}

		/// <summary>
		/// Same lookup-and-log helper as in APIRespEquipment.
		/// </summary>
		public static LitJson.JsonData getJsonField(LitJson.JsonData d, string n)
		{
			LitJson.JsonData ret;
			if (((IDictionary)d).Contains(n))
				ret = d[n];
			else
			{
				string err = new StringBuilder("no key ").Append(n).Append(" found").ToString();
				NetLogger.NetLog(err);
				Debug.LogError(err);
				TestFlightSDK.Log(err);
				ret = null;
			}
			return ret;
		}
	}

	/// <summary>
	/// Ranking numbers nested in a player profile under "rankdata".
	/// </summary>
	[Serializable]
	public class APIRespRankData : APIResponseBaseClass
	{
		private LitJson.JsonData _resp;
		public APIRespRankData(LitJson.JsonData resp)
		{
			if ((resp == null))
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		public int rank
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "rank")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["rank"] = value;
			}
		}

		public int bp_level
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "bp_level")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["bp_level"] = value;
			}
		}

		public int bp_weekly
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "bp_weekly")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["bp_weekly"] = value;
			}
		}

		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}

		public bool contains(string key)
		{
			return (_resp as global::System.Collections.IDictionary).Contains(key);
		}

		/// <summary>
		/// Same lookup-and-log helper as in APIRespEquipment.
		/// </summary>
		public static LitJson.JsonData getJsonField(LitJson.JsonData d, string n)
		{
			LitJson.JsonData ret;
			if (((IDictionary)d).Contains(n))
				ret = d[n];
			else
			{
				string err = new StringBuilder("no key ").Append(n).Append(" found").ToString();
				NetLogger.NetLog(err);
				Debug.LogError(err);
				TestFlightSDK.Log(err);
				ret = null;
			}
			return ret;
		}
	}

	/// <summary>
	/// Avatar appearance stored as packed integers: face, hair, body and eye each hold several
	/// byte-sized parts, read and written by the accessor properties below.
	/// </summary>
	[Serializable]
	public class APIRespAvatart : APIResponseBaseClass
	{
		private LitJson.JsonData _resp;
		/// <summary>
		/// Default avatar: sex 1, every packed part 0 and an empty id.
		/// </summary>
		public APIRespAvatart()
		{
			_resp = new LitJson.JsonData();
			_resp["id"] = string.Empty;
			_resp["sex"] = 1;
			_resp["face"] = 0;
			_resp["hair"] = 0;
			_resp["body"] = 0;
			_resp["eye"] = 0;
			_resp["job"] = 0;
		}

		public APIRespAvatart(LitJson.JsonData resp)
		{
			if ((resp == null))
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		public string id
		{
			get
			{
				string ret = null;
				try
				{
					// Missing or non-string id gives null through the catch.
					ret = ((string)(getJsonField(_resp, "id")));
				}
				catch (Exception exception)
				{
				}
				return ret;
			}
			set
			{
				_resp["id"] = value;
			}
		}

		public int sex
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "sex")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["sex"] = value;
			}
		}

		public int face
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "face")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["face"] = value;
			}
		}

		public int hair
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "hair")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["hair"] = value;
			}
		}

		public int body
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "body")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["body"] = value;
			}
		}

		public int eye
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "eye")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["eye"] = value;
			}
		}

		public int job
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "job")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["job"] = value;
			}
		}

		public string imageUrl
		{
			get
			{
				string ret = null;
				try
				{
					ret = ((string)(getJsonField(_resp, "imageUrl")));
				}
				catch (Exception exception)
				{
				}
				return ret;
			}
			set
			{
				_resp["imageUrl"] = value;
			}
		}

		public SyretixApiAvatarParam toSyretixApiAvatar()
		{
			// Copies only the six numeric fields; id and imageUrl are not carried over.
			return new SyretixApiAvatarParam {sex = this.sex,
			face = this.face,
			hair = this.hair,
			body = this.body,
			eye = this.eye,
			job = this.job}

			;
		}

		public Style style
		{
			get
			{
				// The job number cast to Style, as in the player profile.
				return ((Style)(this.job));
			}
		}

		public int FaceModel
		{
			get
			{
				// The face model is the top byte of face; the & 0xff removes sign bits left by the
				// arithmetic shift, so model values from 128 to 255 read back correctly.
				return (this.face >> 24) & ((byte)(0xff));
			}
			set
			{
				// Keeps the low 24 bits and replaces the top byte, e.g. face 0x00001234 with value
				// 2 becomes 0x02001234; the write goes through face, so it lands in the JSON at
				// once.
				this.face = (((int)(this.face)) & ((int)(0xffffff))) | ((value & 0xff) << 24);
			}
		}

		public int HairModel
		{
			get
			{
				// Hair packs the model in the top byte and the color in the low byte, e.g. hair
				// 0x03000005 gives HairModel 3 and HairColor 5.
				return (this.hair >> 24) & ((byte)(0xff));
			}
			set
			{
				this.hair = (((int)(this.hair)) & ((int)(0xffffff))) | ((value & 255) << 24);
			}
		}

		public int HairColor
		{
			get
			{
				return this.hair & ((byte)(0xff));
			}
			set
			{
				// The mask -256 clears only the low byte and keeps the rest, including the model
				// byte, e.g. 0x03000005 with value 9 becomes 0x03000009.
				this.hair = ((int)((((long)(this.hair)) & (-256)) | (value & 255)));
			}
		}

		public int SkinColor
		{
			get
			{
				// Skin color is the low byte of body; other bits of body are kept by the setter.
				return this.body & ((byte)(0xff));
			}
			set
			{
				this.body = ((int)((((long)(this.body)) & (-256)) | (value & 255)));
			}
		}

		public int EyeColor
		{
			get
			{
				// Eye color is the low byte of eye, packed the same way as skin color.
				return this.eye & ((byte)(0xff));
			}
			set
			{
				this.eye = ((int)((((long)(this.eye)) & (-256)) | (value & 255)));
			}
		}

		public void dump()
		{
			// do nothing
		}

		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}

		public bool contains(string key)
		{
			return (_resp as global::System.Collections.IDictionary).Contains(key);
		}

		/// <summary>
		/// Same lookup-and-log helper as in APIRespEquipment.
		/// </summary>
		public static LitJson.JsonData getJsonField(LitJson.JsonData d, string n)
		{
			LitJson.JsonData ret;
			if (((IDictionary)d).Contains(n))
				ret = d[n];
			else
			{
				string err = new StringBuilder("no key ").Append(n).Append(" found").ToString();
				NetLogger.NetLog(err);
				Debug.LogError(err);
				TestFlightSDK.Log(err);
				ret = null;
			}
			return ret;
		}
	}

	/// <summary>
	/// Result of an equipment upgrade: the new absolute stats alongside the amount each one rose
	/// by, for one equipment entry identified by master_id.
	/// </summary>
	[Serializable]
	public class APIRespEquipUpdate : APIResponseBaseClass
	{
		private LitJson.JsonData _resp;
		public APIRespEquipUpdate(LitJson.JsonData resp)
		{
			if ((resp == null))
				throw new Boo.Lang.Runtime.AssertionFailedException("resp != null");
			_resp = resp;
		}

		public int level_add
		{
			get
			{
				int ret;
				try
				{
					// Each *_add field reads as 0 when absent, so a missing increase looks like no
					// change.
					ret = ((int)(getJsonField(_resp, "level_add")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["level_add"] = value;
			}
		}

		public int exp
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "exp")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["exp"] = value;
			}
		}

		public int defence_add
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "defence_add")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["defence_add"] = value;
			}
		}

		public int luck_add
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "luck_add")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["luck_add"] = value;
			}
		}

		public int speed
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "speed")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["speed"] = value;
			}
		}

		public int defence
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "defence")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["defence"] = value;
			}
		}

		public int level
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "level")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["level"] = value;
			}
		}

		public int attack
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "attack")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["attack"] = value;
			}
		}

		public int speed_add
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "speed_add")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["speed_add"] = value;
			}
		}

		public int exp_add
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "exp_add")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["exp_add"] = value;
			}
		}

		public int attack_add
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "attack_add")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["attack_add"] = value;
			}
		}

		public EquipMaster master
		{
			get
			{
				// Unguarded like the other master reads: a missing, non-integer or negative
				// master_id throws instead of falling back to 0.
				int id = ((int)(_resp["master_id"]));
				return MasterDB.getEquipMaster(checked((uint)(id)));
			}
		}

		public uint master_id
		{
			get
			{
				int id = ((int)(_resp["master_id"]));
				return checked((uint)(id));
			}
		}

		public int luck
		{
			get
			{
				int ret;
				try
				{
					ret = ((int)(getJsonField(_resp, "luck")));
				}
				catch (Exception exception)
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				_resp["luck"] = value;
			}
		}

		public LitJson.JsonData Json
		{
			get
			{
				return _resp;
			}
		}

		public bool contains(string key)
		{
			return (_resp as global::System.Collections.IDictionary).Contains(key);
		}

		/// <summary>
		/// Same lookup-and-log helper as in APIRespEquipment.
		/// </summary>
		public static LitJson.JsonData getJsonField(LitJson.JsonData d, string n)
		{
			LitJson.JsonData ret;
			if (((IDictionary)d).Contains(n))
				ret = d[n];
			else
			{
				string err = new StringBuilder("no key ").Append(n).Append(" found").ToString();
				NetLogger.NetLog(err);
				Debug.LogError(err);
				TestFlightSDK.Log(err);
				ret = null;
			}
			return ret;
		}
	}
}
