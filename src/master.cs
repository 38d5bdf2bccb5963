/*
 * Defines master-data record types, each a NamedMasterData or MasterData subclass whose typed
 * properties read and write a per-record attribute store through __getattr and __setattr. Each
 * getter passes a per-field default and converts the stored object to the property's type. Each
 * load override first runs base.load and then copies every field from a JsonValueGetter row. Some
 * types override pkey to choose which field keys the record. Nested IComparer classes order
 * records by one numeric field for non-generic sorts, and CollectionMaster.series resolves its
 * parent record through MasterDB.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A row keyed by bp_level that carries bp and rank_tmid. A getter on a record whose field was
/// never set returns 0, because __getattr receives the default 0 and Convert.ToUInt32 turns it into
/// a uint.
/// </summary>
[System.Serializable]public class BpLevel : NamedMasterData
{
	public uint bp_level
	{
		get { return Convert.ToUInt32(__getattr("bp_level", 0)); }
		set { __setattr("bp_level", value); }
	}
	public uint bp
	{
		get { return Convert.ToUInt32(__getattr("bp", 0)); }
		set { __setattr("bp", value); }
	}
	public uint rank_tmid
	{
		get { return Convert.ToUInt32(__getattr("rank_tmid", 0)); }
		set { __setattr("rank_tmid", value); }
	}
	/// <summary>
	/// Reports bp_level as this record's key, rather than any id field.
	/// </summary>
	public override uint pkey()
	{
		return bp_level;
	}
	public override void load(JsonValueGetter jData)
	{
		// Runs base.load before reading this type's own fields, then reads each of them with
		// getUint.
		base.load(jData);
		bp_level = jData.getUint("bp_level");
		bp = jData.getUint("bp");
		rank_tmid = jData.getUint("rank_tmid");
	}
}

/// <summary>
/// A collection entry that points at its parent series by series_master_id and carries its own text
/// id and thumbnail name.
/// </summary>
[System.Serializable]public class CollectionMaster : NamedMasterData
{
	public uint series_master_id
	{
		get { return Convert.ToUInt32(__getattr("series_master_id", 0)); }
		set { __setattr("series_master_id", value); }
	}
	public uint txt_tmid
	{
		get { return Convert.ToUInt32(__getattr("txt_tmid", 0)); }
		set { __setattr("txt_tmid", value); }
	}
	public string thumb
	{
		get { return (string)__getattr("thumb", string.Empty); }
		set { __setattr("thumb", value); }
	}
	public override void load(JsonValueGetter jData) {
		base.load(jData);
 		series_master_id = jData.getUint("series_master_id");
 		thumb = jData.getString("thumb");
 		// The checked cast makes a negative value from getInt throw OverflowException instead of
 		// wrapping. For example, 7 becomes 7u, but -1 throws. series_master_id, by contrast, is
 		// read directly with getUint.
 		txt_tmid = checked((uint)jData.getInt("txt_tmid"));
	}
	/// <summary>
	/// Returns null without calling MasterDB when series_master_id is 0, and otherwise looks the
	/// series up by that id. For example, an id of 3 fetches series 3. Because of the int cast, an
	/// id above int.MaxValue is negative here and also yields null.
	/// </summary>
	public CollectionSeriesMaster series {
		get {
			return ((int)series_master_id <= 0) ? null : MasterDB.getCollectionSeriesMaster(series_master_id);
		}
	}
	/// <summary>
	/// Orders CollectionMaster objects by series_master_id, ascending. The result is x's id minus
	/// y's id after both are cast to int; for example, ids 2 and 5 give -3, so x sorts first.
	/// </summary>
	[System.Serializable]
	public class SeriesComparer : IComparer
	{
		public virtual int Compare(object x,object y)
		{
			CollectionMaster a = x as CollectionMaster;
			CollectionMaster b = y as CollectionMaster;
			return (int)a.series_master_id - (int)b.series_master_id;
		}
	}
}

/// <summary>
/// A collection series with a text id, a thumbnail and three equip master ids, one for each of the
/// hero1, hero2 and hero3 fields.
/// </summary>
[System.Serializable]public class CollectionSeriesMaster : NamedMasterData
{
	public uint txt_tmid
	{
		get { return Convert.ToUInt32(__getattr("txt_tmid", 0)); }
		set { __setattr("txt_tmid", value); }
	}
	public string thumb
	{
		get { return (string)__getattr("thumb", string.Empty); }
		set { __setattr("thumb", value); }
	}
	public uint equip_master_id_hero1
	{
		get { return Convert.ToUInt32(__getattr("equip_master_id_hero1", 0)); }
		set { __setattr("equip_master_id_hero1", value); }
	}
	public uint equip_master_id_hero2
	{
		get { return Convert.ToUInt32(__getattr("equip_master_id_hero2", 0)); }
		set { __setattr("equip_master_id_hero2", value); }
	}
	public uint equip_master_id_hero3
	{
		get { return Convert.ToUInt32(__getattr("equip_master_id_hero3", 0)); }
		set { __setattr("equip_master_id_hero3", value); }
	}

	public override void load(JsonValueGetter jData) {
		base.load(jData);
 		// Every uint field here is read through getInt under a checked cast, so any negative value
 		// in the row throws OverflowException and stops this load partway through.
 		txt_tmid = checked((uint)jData.getInt("txt_tmid"));
 		thumb = jData.getString("thumb");
 		equip_master_id_hero1 = checked((uint)jData.getInt("equip_master_id_hero1"));
 		equip_master_id_hero2 = checked((uint)jData.getInt("equip_master_id_hero2"));
 		equip_master_id_hero3 = checked((uint)jData.getInt("equip_master_id_hero3"));
	}
	/// <summary>
	/// Orders series by the base record's id, ascending, computed as the difference of the two ids
	/// cast to int.
	/// </summary>
	[System.Serializable]
	public class SeriesComparer : IComparer
	{
		public virtual int Compare(object x,object y)
		{
			CollectionSeriesMaster a = x as CollectionSeriesMaster;
			CollectionSeriesMaster b = y as CollectionSeriesMaster;
			return (int)a.id - (int)b.id;
		}
	}
}

/// <summary>
/// An enemy's battle stats, its bgm, bg and model asset names, and three serif text ids. The int
/// getters default to 0 and the string getters to an empty string.
/// </summary>
[System.Serializable]public class EnemyMaster : NamedMasterData
{
	public int attack
	{
		get { return Convert.ToInt32(__getattr("attack", 0)); }
		set { __setattr("attack", value); }
	}
	public int defence
	{
		get { return Convert.ToInt32(__getattr("defence", 0)); }
		set { __setattr("defence", value); }
	}
	public int speed
	{
		get { return Convert.ToInt32(__getattr("speed", 0)); }
		set { __setattr("speed", value); }
	}
	public int level
	{
		get { return Convert.ToInt32(__getattr("level", 0)); }
		set { __setattr("level", value); }
	}
	public int luck
	{
		get { return Convert.ToInt32(__getattr("luck", 0)); }
		set { __setattr("luck", value); }
	}
	public string bgm
	{
		get { return (string)__getattr("bgm", string.Empty); }
		set { __setattr("bgm", value); }
	}
	public string bg
	{
		get { return (string)__getattr("bg", string.Empty); }
		set { __setattr("bg", value); }
	}
	public string model
	{
		get { return (string)__getattr("model", string.Empty); }
		set { __setattr("model", value); }
	}
	public int serif_tmid
	{
		get { return Convert.ToInt32(__getattr("serif_tmid", 0)); }
		set { __setattr("serif_tmid", value); }
	}
	public int serif_win_tmid
	{
		get { return Convert.ToInt32(__getattr("serif_win_tmid", 0)); }
		set { __setattr("serif_win_tmid", value); }
	}
	public int serif_lose_tmid
	{
		get { return Convert.ToInt32(__getattr("serif_lose_tmid", 0)); }
		set { __setattr("serif_lose_tmid", value); }
	}
	/// <summary>
	/// Copies every field straight from the row with getInt or getString, with no range checks or
	/// conversion.
	/// </summary>
	public override void load(JsonValueGetter jData)
	{
		base.load(jData);
		attack = jData.getInt("attack");
		defence = jData.getInt("defence");
		speed = jData.getInt("speed");
		level = jData.getInt("level");
		luck = jData.getInt("luck");
		bgm = jData.getString("bgm");
		bg = jData.getString("bg");
		model = jData.getString("model");
		serif_tmid = jData.getInt("serif_tmid");
		serif_win_tmid = jData.getInt("serif_win_tmid");
		serif_lose_tmid = jData.getInt("serif_lose_tmid");
	}
}

/// <summary>
/// Derives from MasterData rather than NamedMasterData, and maps an equipment level to an exp
/// value.
/// </summary>
[System.Serializable]public class EquipLevelExp : MasterData
{
	public uint level
	{
		get { return Convert.ToUInt32(__getattr("level", 0)); }
		set { __setattr("level", value); }
	}
	public uint exp
	{
		get { return Convert.ToUInt32(__getattr("exp", 0)); }
		set { __setattr("exp", value); }
	}
	/// <summary>
	/// Uses level as the record's key, so lookups by key are lookups by level.
	/// </summary>
	public override uint pkey()
	{
		return level;
	}
	public override void load (JsonValueGetter jData)
	{
		base.load (jData);
		level = jData.getUint("level");
		// exp is read as an int and cast under checked, so a negative exp throws OverflowException
		// while level is read directly as a uint.
		exp = checked((uint)jData.getInt("exp"));
	}
}

/// <summary>
/// An equipment definition holding stats, rarity, cost, evolution family and step, a slot position,
/// asset names, text ids, a sell price, a send flag, a level limit and a style.
/// </summary>
[System.Serializable]public class EquipMaster : NamedMasterData
{
	public uint levelup_type
	{
		get { return Convert.ToUInt32(__getattr("levelup_type", 0)); }
		set { __setattr("levelup_type", value); }
	}
	public int attack
	{
		get { return Convert.ToInt32(__getattr("attack", 0)); }
		set { __setattr("attack", value); }
	}
	public int defence
	{
		get { return Convert.ToInt32(__getattr("defence", 0)); }
		set { __setattr("defence", value); }
	}
	public int power
	{
		get { return Convert.ToInt32(__getattr("power", 0)); }
		set { __setattr("power", value); }
	}
	public int speed
	{
		get { return Convert.ToInt32(__getattr("speed", 0)); }
		set { __setattr("speed", value); }
	}
	public int luck
	{
		get { return Convert.ToInt32(__getattr("luck", 0)); }
		set { __setattr("luck", value); }
	}
	public uint rare
	{
		get { return Convert.ToUInt32(__getattr("rare", 0)); }
		set { __setattr("rare", value); }
	}
	public uint cost
	{
		get { return Convert.ToUInt32(__getattr("cost", 0)); }
		set { __setattr("cost", value); }
	}
	public uint hp_max
	{
		get { return Convert.ToUInt32(__getattr("hp_max", 0)); }
		set { __setattr("hp_max", value); }
	}
	public uint skill_master_id
	{
		get { return Convert.ToUInt32(__getattr("skill_master_id", 0)); }
		set { __setattr("skill_master_id", value); }
	}
	public uint evo_family
	{
		get { return Convert.ToUInt32(__getattr("evo_family", 0)); }
		set { __setattr("evo_family", value); }
	}
	public uint evo_num
	{
		get { return Convert.ToUInt32(__getattr("evo_num", 0)); }
		set { __setattr("evo_num", value); }
	}
	public uint position
	{
		get { return Convert.ToUInt32(__getattr("position", 0)); }
		set { __setattr("position", value); }
	}
	public string thumb
	{
		get { return (string)__getattr("thumb", string.Empty); }
		set { __setattr("thumb", value); }
	}
	public int txt_tmid
	{
		get { return Convert.ToInt32(__getattr("txt_tmid", string.Empty)); }
		set { __setattr("txt_tmid", value); }
	}
	public string model
	{
		get { return (string)__getattr("model", string.Empty); }
		set { __setattr("model", value); }
	}
	public int power_consumption
	{
		get { return Convert.ToInt32(__getattr("power_consumption", string.Empty)); }
		set { __setattr("power_consumption", value); }
	}
	public int comment_tmid
	{
		get { return Convert.ToInt32(__getattr("comment_tmid", string.Empty)); }
		set { __setattr("comment_tmid", value); }
	}
	public int sell_price
	{
		get { return Convert.ToInt32(__getattr("sell_price", 0)); }
		set { __setattr("sell_price", value); }
	}
	/// <summary>
	/// Unlike the other fields, can_send defaults to true when it is unset; load always overwrites
	/// it with getBool.
	/// </summary>
	public bool can_send
	{
		get { return Convert.ToBoolean(__getattr("can_send", true)); }
		set { __setattr("can_send", value); }
	}
	public int level_limit
	{
		get { return Convert.ToInt32(__getattr("level_limit", 0)); }
		set { __setattr("level_limit", value); }
	}
	public int style
	{
		get { return Convert.ToInt32(__getattr("style", 0)); }
		set { __setattr("style", value); }
	}

	/// <summary>
	/// Reads the fields in an order that differs from their declarations; power and style come
	/// last. Each assignment is independent of the others, so the order has no effect on the
	/// result.
	/// </summary>
	public override void load(JsonValueGetter jData)
	{
		base.load(jData);
		levelup_type = jData.getUint("levelup_type");
		attack = jData.getInt("attack");
		defence = jData.getInt("defence");
		speed = jData.getInt("speed");
		luck = jData.getInt("luck");
		rare = jData.getUint("rare");
		cost = jData.getUint("cost");
		hp_max = jData.getUint("hp_max");
		skill_master_id = jData.getUint("skill_master_id");
		evo_family = jData.getUint("evo_family");
		evo_num = jData.getUint("evo_num");
		position = jData.getUint("position");
		model = jData.getString("model");
		txt_tmid = jData.getInt("txt_tmid");
		power_consumption = jData.getInt("power_consumption");
		comment_tmid = jData.getInt("comment_tmid");
		thumb = jData.getString("thumb");
		sell_price = jData.getInt("sell_price");
		can_send = jData.getBool("can_send");
		level_limit = jData.getInt("level_limit");
		power = jData.getInt("power");
		style = jData.getInt("style");
	}
	
	/// <summary>
	/// Builds the male armor model name by putting PLC_ before the model string as returned by
	/// StripQuote.
	/// </summary>
	public string ManArmorModel
	{
		get {
			return "PLC_" + model.StripQuote();
		}
	}
	/// <summary>
	/// Builds the female armor model name with the PLCW_ prefix and the same StripQuote model
	/// string, so one model field supplies both variants.
	/// </summary>
	public string WomanArmorModel
	{
		get {
			return "PLCW_" + model.StripQuote();
		}
	}
	/// <summary>
	/// Gender.MALE selects the PLC_ name, and every other Gender value selects the PLCW_ name.
	/// </summary>
	public string armor_model(Gender g)
	{
		return (g == Gender.MALE) ? ManArmorModel : WomanArmorModel;
	}
	/// <summary>
	/// Orders equipment by rare, ascending, using the difference of the two values cast to int.
	/// </summary>
	[System.Serializable]
	public class RareComparer : IComparer
	{
		public virtual int Compare(object x,object y)
		{
			EquipMaster a = x as EquipMaster;
			EquipMaster b = y as EquipMaster;
			return (int)a.rare - (int)b.rare;
		}
	}
}

/// <summary>
/// A gatya definition holding its type, group and priority within the group, consumption settings,
/// normal and event rate tables with an event period, display text ids and asset names. It also
/// carries shop-supplied fields that load does not touch.
/// </summary>
[System.Serializable]public class GatyaMaster : NamedMasterData
{
	public uint type
	{
		get { return Convert.ToUInt32(__getattr("type", 0)); }
		set { __setattr("type", value); }
	}
	public uint group_id
	{
		get { return Convert.ToUInt32(__getattr("group_id", 0)); }
		set { __setattr("group_id", value); }
	}
	public uint group_priority
	{
		get { return Convert.ToUInt32(__getattr("group_priority", 0)); }
		set { __setattr("group_priority", value); }
	}
	public uint consume_type
	{
		get { return Convert.ToUInt32(__getattr("consume_type", 0)); }
		set { __setattr("consume_type", value); }
	}
	/// <summary>
	/// True only when consume_type equals 2; every other value, including an unset 0, gives false.
	/// </summary>
	public bool isTicketGatya
	{
		get { return consume_type == 2u;}
	}
	public uint consume_value
	{
		get { return Convert.ToUInt32(__getattr("consume_value", 0)); }
		set { __setattr("consume_value", value); }
	}
	public uint consume_num
	{
		get { return Convert.ToUInt32(__getattr("consume_num", 0)); }
		set { __setattr("consume_num", value); }
	}
	public JsonValueGetter rate_table
	{
		get { return (JsonValueGetter)__getattr("rate_table", null); }
		set { __setattr("rate_table", value); }
	}
	/// <summary>
	/// event_start and event_end default to DateTime.MaxValue, not to a zero date, when they have
	/// not been set.
	/// </summary>
	public DateTime event_start
	{
		get { return (DateTime)__getattr("event_start", DateTime.MaxValue); }
		set { __setattr("event_start", value); }
	}
	public DateTime event_end
	{
		get { return (DateTime)__getattr("event_end", DateTime.MaxValue); }
		set { __setattr("event_end", value); }
	}
	public JsonValueGetter event_rate_table
	{
		get { return (JsonValueGetter)__getattr("event_rate_table", null); }
		set { __setattr("event_rate_table", value); }
	}
	/// <summary>
	/// Passes null as the default, and Convert.ToUInt32 of a null object returns 0, so an unset
	/// b_num also reads as 0.
	/// </summary>
	public uint b_num
	{
		get { return Convert.ToUInt32(__getattr("b_num", null)); }
		set { __setattr("b_num", value); }
	}
	public int txt_tmid
	{
		get { return Convert.ToInt32(__getattr("txt_tmid", 0)); }
		set { __setattr("txt_tmid", value); }
	}
	public int txt_and_tmid
	{
		get { return Convert.ToInt32(__getattr("txt_and_tmid", 0)); }
		set { __setattr("txt_and_tmid", value); }
	}
	public string thumb
	{
		get { return (string)__getattr("thumb", string.Empty); }
		set { __setattr("thumb", value); }
	}
	public string production
	{
		get { return (string)__getattr("production", string.Empty); }
		set { __setattr("production", value); }
	}
	public string popup
	{
		get { return (string)__getattr("popup", string.Empty); }
		set { __setattr("popup", value); }
	}
	// Set from the shop's reply (APIRespShopEnter.gatyas), not from the master data: the sale
	// period as text, the server's time as text in the same form, and the order in the shop.
	public string start_at
	{
		get { return (string)__getattr("start_at", string.Empty); }
		set { __setattr("start_at", value); }
	}
	public string close_at
	{
		get { return (string)__getattr("close_at", string.Empty); }
		set { __setattr("close_at", value); }
	}
	public string server_time
	{
		get { return (string)__getattr("server_time", string.Empty); }
		set { __setattr("server_time", value); }
	}
	public int position
	{
		get { return Convert.ToInt32(__getattr("position", 0)); }
		set { __setattr("position", value); }
	}
	
	/// <summary>
	/// Fills every field that comes from the master row. start_at, close_at, server_time and
	/// position are left for the shop reply to set.
	/// </summary>
	public override void load(JsonValueGetter jData)
	{
		base.load(jData);
		type = jData.getUint("type");
		group_id = jData.getUint("group_id");
		group_priority = jData.getUint("group_priority");
		consume_type = jData.getUint("consume_type");
		consume_value = jData.getUint("consume_value");
		consume_num = jData.getUint("consume_num");
		// The raw object from getObject is wrapped in a new JsonValueGetter, so rate_table and
		// event_rate_table hold getters that callers can query directly.
		rate_table = new JsonValueGetter(jData.getObject("rate_table"));
		event_start = jData.getDateTime("event_start");
		event_end = jData.getDateTime("event_end");
		event_rate_table = new JsonValueGetter(jData.getObject("event_rate_table"));
		b_num = jData.getUint("b_num");
		// Both text ids are read as uint and then cast to the int properties.
		txt_tmid = (int)jData.getUint("txt_tmid");
		txt_and_tmid = (int)jData.getUint("txt_and_tmid");
		thumb = jData.getString("thumb");
		production = jData.getString("production");
		popup = jData.getString("popup");
	}
}

/// <summary>
/// A default time window of start and end hours and minutes with a text id. This type declares its
/// own id property, which pkey returns.
/// </summary>
[System.Serializable]public class GotsDefaultMaster : MasterData
{
	public uint id
	{
		get { return Convert.ToUInt32(__getattr("id", 0)); }
		set { __setattr("id", value); }
	}
	public uint start_hour
	{
		get { return Convert.ToUInt32(__getattr("start_hour", 0)); }
		set { __setattr("start_hour", value); }
	}
	public uint start_minute
	{
		get { return Convert.ToUInt32(__getattr("start_minute", 0)); }
		set { __setattr("start_minute", value); }
	}
	public uint end_hour
	{
		get { return Convert.ToUInt32(__getattr("end_hour", 0)); }
		set { __setattr("end_hour", value); }
	}
	public uint end_minute
	{
		get { return Convert.ToUInt32(__getattr("end_minute", 0)); }
		set { __setattr("end_minute", value); }
	}
	public int txt_tmid
	{
		get { return Convert.ToInt32(__getattr("txt_tmid", 0)); }
		set { __setattr("txt_tmid", value); }
	}
	public override uint pkey()
	{
		return id;
	}
	/// <summary>
	/// Hours and minutes are taken as getUint returns them, with no check against clock ranges such
	/// as 0 to 23 or 0 to 59.
	/// </summary>
	public override void load(JsonValueGetter jData)
	{
		base.load(jData);
		id = jData.getUint("id");
		start_hour = jData.getUint("start_hour");
		start_minute = jData.getUint("start_minute");
		end_hour = jData.getUint("end_hour");
		end_minute = jData.getUint("end_minute");
		txt_tmid = jData.getInt("txt_tmid");
	}
}
