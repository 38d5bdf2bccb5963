/*
 * Keeps game master data in one lazily created instance. It holds a hashtable of tables keyed by
 * the type's string, and each table maps a primary key, written as a decimal string, to a
 * MasterData record. load rebuilds the tables from a JSON cache file. save writes them back to
 * that file. updateByGameInitResult applies a server response as upserts, then deletions. Typed
 * getters and the fetch methods read the tables, and getData throws MasterDataNotFound on a
 * missing key. Only the types listed in __workForAllTables are loaded, saved or updated.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Boo.Lang;
using LitJson;
using Boo.Lang.Runtime;
using System;

[Serializable]
public class MasterDataNotFound : Exception
{
	string __tablename;
	uint __pkey;
	/// <summary>
	/// Only the table and key are stored; the base message stays at its default, and ToString
	/// reports both values.
	/// </summary>
	public MasterDataNotFound(string table, uint primary_key)
	{
        __tablename = table;
		__pkey = primary_key;
	}

	public string tablename {
		get { return __tablename; }
	}
	
	public uint pkey {
		get { return __pkey; }
	}

	public override string ToString ()
	{
		return "MasterData NotFound:" + "table=" + __tablename + ",primary_key=" + __pkey;
	}
}


/// <summary>
/// Returning true keeps the record in a fetch result.
/// </summary>
public delegate bool MasterDataFilter(MasterData data);

[Serializable]
public class MasterDB
{
	/// <summary>
	/// cls is always a Type from the list in __workForAllTables; arg carries per-operation state
	/// such as a JSON reader or writer.
	/// </summary>
	delegate void TableWork(object cls, object arg);

	[NonSerialized]
	static bool LOGGING;
	[NonSerialized]
	static MasterDB __instance;


	/// <summary>
	/// Maps table name to a Hashtable keyed by primary-key string.
	/// </summary>
	Hashtable __db;
	
	MasterDB()
	{
		__db = new Hash();
	}
	
	[NonSerialized]
	static public string SAVEDATA_PATH = "mdata3.data";
	[NonSerialized]
	static string PASSWARD = "PASSWORD_PLACEHOLDER";
	
	static MasterDB getInstance()
	{
		if (__instance == null) {
			__instance = new MasterDB();
		}
		return __instance;
	}

	/// <summary>
	/// Creates an empty table on a miss, so reading an unknown table returns an empty table instead
	/// of failing, and leaves that empty entry behind.
	/// </summary>
	Hashtable __getTable(string tablename)
	{
		if (! __db.ContainsKey(tablename)) {
			__db[tablename] = new Hash();
		}
		return (Hashtable)__db[tablename];
	}

	static void __workForAllTables(TableWork work, object arg)
	{
		// The array order sets the order of tables written by save and the order updates and
		// deletes are applied. A MasterData type left out here is never loaded from the cache,
		// saved or updated.
		Type[] tables = new Type[] {
			typeof(CollectionSeriesMaster),
			typeof(CollectionMaster),
			typeof(EnemyMaster),
			typeof(EquipMaster),
			typeof(GatyaMaster),
			typeof(ItemMaster),
			typeof(LevelExp),
			typeof(BpLevel),
			typeof(MaterialMaster),
			typeof(WorldMaster),
			typeof(AreaMaster),
			typeof(RoundMaster),
			typeof(MissionMaster),
			typeof(SkillMaster),
			typeof(ScheduleMaster),
			typeof(TextMaster),
			typeof(TitleMaster),
			typeof(LoginBonusMaster),
			typeof(TitleEffectMaster),
			typeof(EquipLevelExp),
			typeof(GotsDefaultMaster),
			typeof(AssetBundleMaster),
		};
		foreach (Type cls in tables) {
			work(cls, arg);
		}
	}

	/// <summary>
	/// The table name is the Type's string form. The table is reset before the key check, so a
	/// table absent from the file ends up empty.
	/// </summary>
	void __load(object cls, JsonValueGetter jDatas)
	{
		string tablename = string.Empty + cls;
		__db[tablename] = new Hash();
		
		if (!jDatas.hasKey(tablename)) {
			return;
		}
		JsonData jTable = jDatas.getObject(tablename) as JsonData;
		for (int i = 0; i < jTable.Count; i++) {
			JsonData jData = jTable[i] as JsonData;
            // Each array element is a JSON string holding a record, as written by __save, so it is
            // cast to string and parsed a second time.
            var jData_json = (string)jData;
			// The record lands in the table named by data.classname, which getData finds only when
			// it equals the Type's string.
			__updateMasterData((Type)cls, MyJsonMapper.ToObject(jData_json));
		}
	}

	static public void load()
	{
		// A missing or unreadable cache file yields null, and then the current tables are left as
		// they are.
		string json = (string)GameFile.LoadCache (SAVEDATA_PATH);
		if (!string.IsNullOrEmpty(json)) {
			Log("Load Data="+json);
			JsonData jos = MyJsonMapper.ToObject(json);

			MasterDB mdb = getInstance();
			__workForAllTables((cls, arg) => mdb.__load(cls, (JsonValueGetter)arg), new JsonValueGetter(jos));
		}
	}

	/// <summary>
	/// Produces "TypeName": ["{...}", ...], where each record is a JSON string. The order of
	/// records follows Hashtable.Values and is not defined.
	/// </summary>
	void __save(object cls, JsonWriter writer)
	{
		string tablename = string.Empty + cls;
		Hashtable table = __getTable(tablename);
		writer.WritePropertyName(tablename);
		writer.WriteArrayStart();
		foreach (MasterData data in table.Values) {
			string json = data.ToJson();
			writer.Write(json);
		}
		writer.WriteArrayEnd();
	}

	/// <summary>
	/// Writes one JSON object with one array per listed table. Tables never filled are written as
	/// empty arrays, and the previous cache file is overwritten.
	/// </summary>
	static public void save()
	{
		StringBuilder builder = new StringBuilder();
		JsonWriter writer = new JsonWriter(builder);
		
		MasterDB mdb = getInstance();
		writer.WriteObjectStart();
		__workForAllTables((cls, arg) => mdb.__save(cls, (JsonWriter)arg), writer);
		writer.WriteObjectEnd();
		
		string json = builder.ToString();
		GameFile.SaveCache(SAVEDATA_PATH, json);
	}



	MasterData __getData(object cls, uint pkey)
	{
		string tablename = string.Empty + cls;
        
        // For example, pkey 42 becomes the key "42", matching how __updateMasterData stores
        // data.pkey().
        string key = string.Empty + pkey;
        
        Hashtable table = __getTable(tablename);
        
        if (table.ContainsKey(key)) {
            return (MasterData)table[key];
        }

        // A miss is sent to NetLogger and to Unity's error log before the throw, so this method
        // never returns null.
        MasterDataNotFound e1 = new MasterDataNotFound(tablename, pkey);
        string str = "MasterDB:" + e1.ToString();
        NetLogger.AppLog(str, "MasterDB", 148);
        UnityEngine.Debug.LogError(str);
        throw e1;
	}

	static public MasterData getData(object cls, uint pkey)
	{
		return getInstance().__getData(cls, pkey);
	}

	static public CollectionSeriesMaster getCollectionSeriesMaster(uint pkey)
	{
		return (CollectionSeriesMaster)getData(typeof(CollectionSeriesMaster), pkey);
	}

	static public CollectionMaster getCollectionMaster(uint pkey)
	{
		return (CollectionMaster)getData(typeof(CollectionMaster), pkey);
	}

	static public EnemyMaster getEnemyMaster(uint pkey)
	{
		return (EnemyMaster)getData(typeof(EnemyMaster), pkey);
	}

	static public EquipMaster getEquipMaster(uint pkey)
	{
		return (EquipMaster)getData(typeof(EquipMaster), pkey);
	}
	
	static public GatyaMaster getGatyaMaster(uint pkey)
	{
		return (GatyaMaster)getData(typeof(GatyaMaster), pkey);
	}
	
	static public ItemMaster getItemMaster(uint pkey)
	{
		return (ItemMaster)getData(typeof(ItemMaster), pkey);
	}
	
	static public LevelExp getLevelExp(uint pkey)
	{
		return (LevelExp)getData(typeof(LevelExp), pkey);
	}
	
	static public BpLevel getBpLevel(uint pkey)
	{
		return (BpLevel)getData(typeof(BpLevel), pkey);
	}
	
	static public string[] getBpLevelText(uint pkey)
	{
		
		string[] rankInfos = new string[] {
			"集計中",
			"集計中"
		};
		// getBpLevel throws when the key is missing, so both default strings are returned only for
		// pkey 0. A missing rank text also throws, from getTextMaster.
		if (pkey > 0) {
			BpLevel bpLevel = getBpLevel(pkey);
			
			if (bpLevel != null) {
				rankInfos[0] = bpLevel.name;
				rankInfos[1] = getTextMaster(bpLevel.rank_tmid).text_ja;
			}
		}
		return rankInfos;
	}
	
	static public MaterialMaster getMaterialMaster(uint pkey)
	{
		return (MaterialMaster)getData(typeof(MaterialMaster), pkey);
	}
	
	static public WorldMaster getWorldMaster(uint pkey)
	{
		return (WorldMaster)getData(typeof(WorldMaster), pkey);
	}
	
	static public AreaMaster getAreaMaster(uint pkey)
	{
		return (AreaMaster)getData(typeof(AreaMaster), pkey);
	}
	
	static public RoundMaster getRoundMaster(uint pkey)
	{
		return (RoundMaster)getData(typeof(RoundMaster), pkey);
	}
	
	static public MissionMaster getMissionMaster(uint pkey)
	{
		return (MissionMaster)getData(typeof(MissionMaster), pkey);
	}
	
	static public SkillMaster getSkillMaster(uint pkey)
	{
		return (SkillMaster)getData(typeof(SkillMaster), pkey);
	}
	
	static public ScheduleMaster getScheduleMaster(uint pkey)
	{
		return (ScheduleMaster)getData(typeof(ScheduleMaster), pkey);
	}
	
	static public TextMaster getTextMaster(uint pkey)
	{
		return (TextMaster)getData(typeof(TextMaster), pkey);
	}
	
	static public TitleMaster getTitleMaster(uint pkey)
	{
		return (TitleMaster)getData(typeof(TitleMaster), pkey);
	}
	
	static public LoginBonusMaster getLoginBonusMaster(uint pkey)
	{
		return (LoginBonusMaster)getData(typeof(LoginBonusMaster), pkey);
	}
	
	static public GotsDefaultMaster getGotsDefaultMaster(uint pkey)
	{
		return (GotsDefaultMaster)getData(typeof(GotsDefaultMaster), pkey);
	}
	
	static public AssetBundleMaster getAssetBundleMaster(uint pkey)
	{
		return (AssetBundleMaster)getData(typeof(AssetBundleMaster), pkey);
	}

	/// <summary>
	/// A null filter keeps every record. A null comparer leaves Hashtable order, which is not
	/// defined. Each call builds a new list.
	/// </summary>
	Boo.Lang.List __fetch(object cls, MasterDataFilter fFilter, System.Collections.IComparer comparer)
	{
		string tablename = string.Empty + cls;
		Hashtable table = __getTable(tablename);

		Boo.Lang.List retList = new Boo.Lang.List();
		foreach (MasterData data in table.Values) {
			if (fFilter == null || fFilter(data)) {
				retList.Add(data);
			}
		}
		if (comparer != null) {
			retList.Sort(comparer);
		}
		return retList;
	}

	static public Boo.Lang.List fetchAll(object cls)
	{
		return fetchData(cls, null, null);
	}

	static public Boo.Lang.List fetchAll(object cls, System.Collections.IComparer comparer)
	{
		return fetchData(cls, null, comparer);
	}


	static public Boo.Lang.List fetchData(object cls, MasterDataFilter fFilter)
	{
		return fetchData(cls, fFilter, null);
	}
	
	static public Boo.Lang.List fetchData(object cls, MasterDataFilter fFilter, System.Collections.IComparer comparer)
	{
		return getInstance().__fetch(cls, fFilter, comparer);
	}



	//---------更新systems--------
	MasterData __updateMasterData(Type cls, JsonData JData)
	{
		// The type needs a public parameterless constructor. data.load fills the fields from JSON.
		MasterData data = (MasterData)Activator.CreateInstance(cls, new object[0]);
		data.load(new JsonValueGetter(JData));
		

		string tablename = data.classname;
		string key = string.Empty + data.pkey();
		Log("tablename="+tablename+",key="+key);
		Hashtable table = __getTable(tablename);
		// Overwrites any record with the same key, so each update acts as an insert or a replace.
		table[key] = data;

		Log("Update table="+tablename+",pkey="+key);
		return data;
	}

	/// <summary>
	/// Unlike __load, the table is not reset, so records the update does not mention are kept.
	/// Elements here are JSON objects, not strings.
	/// </summary>
	void __update(object cls, JsonValueGetter jUpdates)
	{
		var sss = new StringBuilder("MasterDB.__update("); 
		sss.Append(cls.ToString());
		sss.Append(")");
		Log(sss.ToString());
		
		string CLS = string.Empty + cls;
		
		if (!jUpdates.hasKey(CLS)) {
			return;
		}
		JsonData table = jUpdates.getObject(CLS) as JsonData;
		for (int i = 0; i < table.Count; i++) {
			JsonData jData = table[i] as JsonData;
			__updateMasterData((Type)cls, jData);
		}
	
	}

	static public void updateByGameInitResult(JsonData jData)
	{
		JsonValueGetter wrapped = new JsonValueGetter(jData);
		MasterDB mdb = getInstance();

		// Upserts run before deletes, so a key listed in both "master_datas" and "deletes" ends up
		// removed.
		if (wrapped.hasKey("master_datas")) {
			Log("master_datas");
			JsonValueGetter updates = new JsonValueGetter(wrapped.getObject("master_datas"));
			__workForAllTables((cls, arg) => mdb.__update(cls, (JsonValueGetter)arg), updates);
		}

		if (wrapped.hasKey("deletes")) {
			JsonValueGetter updates = new JsonValueGetter(wrapped.getObject("deletes"));
			__workForAllTables((cls, arg) => mdb.__delete(cls, (JsonValueGetter)arg), updates);
		}
	}

	//---------削除systems--------
	void __delete(object cls, JsonValueGetter jDeletes)
	{
		
		// Each element is a primary key. Its string form must match the stored key, for example a
		// JSON number 42 gives "42". Removing a key that is absent does nothing.
		string CLS = string.Empty + cls;
		if (!jDeletes.hasKey(CLS)) {
			return;
		}
		Hashtable table = __getTable(CLS);
		JsonData deletes = jDeletes.getObject(CLS) as JsonData;
		for (int i = 0; i < deletes.Count; i++) {
			JsonData jData = deletes[i] as JsonData;
			string key = string.Empty + jData;
			table.Remove(key);
			
			Log("Delete table="+CLS+",pkey="+key);
		}
	}
	

	/// <summary>
	/// The body is empty, so every Log call produces no output.
	/// </summary>
	static void Log(string logstr)
	{
	}

}
