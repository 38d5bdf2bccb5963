/*
 * Holds the current adventure's progress as a tree of dictionaries, world to area to mission,
 * together with the selected world, area and mission numbers. All of it lives on one persistent
 * GameObject that Instance() finds or creates. Awake resets the selection to 0 and seeds world 0
 * with six areas (keys 0–5). Each seeded area has round progress 2 and nine default missions (keys
 * 0–8). The get/set methods index the tree by these numbers, and the ...ID properties turn the
 * current numbers into master IDs through MasterDBUtil. missionID also reads the current area's
 * progress through getRoundNo, so the selected world and area must exist in the tree.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using System;

/// <summary>
/// 今回の冒険情報
/// </summary>
[Serializable]
public class CurrentMissionData : NMHBehaviour {
	/// <summary>
	/// 本オブジェクトの名前
	/// </summary>
	[NonSerialized()]
	protected static string OBJNAME	= "__CurrentMissionData__";

	public int						worldProgress = 0;

	/// <summary>
	/// 世界の情報
	/// </summary>
	[Serializable]
	public class WorldData {
		/// <summary>
		/// ＩＤ
		/// </summary>
		public	int	id;

		/// <summary>
		/// 世界の進捗度(＝世界にあるエリア数)を返す
		/// </summary>
		/// <returns></returns>
		public int progress{
			// Counts the areas currently registered instead of storing a counter, so it changes
			// whenever areaList gains or loses entries; a world seeded by Awake reports 6.
			get {return areaList.Count;}
		}
		
		/// <summary>
		/// エリアリスト
		/// </summary>
		public	Dictionary<int, AreaData>	areaList;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public WorldData() {
			// Created here so that progress and Awake's Add calls work on a new instance without
			// further setup.
			this.areaList 	= new Dictionary<int, AreaData>();
		}

		/// <summary>
		/// JSON パース
		/// </summary>
		/// <param name="jData"></param>
		public void updateWithJson(JsonValueGetter jData) {
			// Reads only the id, so the areas already in areaList, and with them progress, survive
			// a JSON update.
			id 			= jData.getInt		("id");
		}

		/// <summary>
		/// デバッグメッセージを返す
		/// </summary>
		/// <returns></returns>
		override public string ToString() {
			WorldData a = this;
			
			return new StringBuilder()
				.Append("{id="		).Append(id				)
				.Append(",progress="	).Append(a.progress	)
				.Append("}"			).ToString();
		}
	};
	/// <summary>
	/// ワールドリスト
	/// </summary>
	private Dictionary<int, WorldData> _worldList = new Dictionary<int, WorldData>();


	/// <summary>
	/// エリアの情報
	/// </summary>
	[Serializable]
	public class AreaData {
		/// <summary>
		/// エリアＩＤ
		/// </summary>
		public int						id;

		/// <summary>
		/// ラウンドId(マスタｉｄ)
		/// </summary>
		public int						round_id;

		/// <summary>
		/// エリアの進捗度(avtivityの現在番号)
		/// </summary>
		public int						progress;

		/// <summary>
		/// ボスエリアかどうか
		/// </summary>
		public bool						is_boss;

		/// <summary>
		/// ミッションリスト
		/// </summary>
		public	Dictionary<int, MissionData>	missionList;
	
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AreaData() {
			// Created up front so that Awake can add missions straight after construction.
			missionList = new Dictionary<int, MissionData>();
		}

		/// <summary>
		/// JSON パス
		/// </summary>
		/// <param name="jData"></param>
		public void updateWithJson(JsonValueGetter jData) {
			id 			= jData.getInt		("id");
			// The area's progress is taken from the "round_number" key, which is why getRoundNo
			// returns this field as the round number.
			progress 	= jData.getInt		("round_number");
			is_boss		= jData.getBool		("is_boss");

			// Must come after id and progress are assigned, because the master lookup is keyed on
			// both.
			round_id = MasterDBUtil.FindRoundMasterIDWithID(id, progress);
		}

		override public string ToString() {
			return new StringBuilder()
				.Append("{id="		).Append(id				)
				.Append(",round_id="	).Append(round_id	)
				.Append(",progress="	).Append(progress	)
				.Append(",is_boss="	).Append(is_boss	)
				.Append("}"			).ToString();
		}
	};

	/// <summary>
	/// ミッションの情報
	/// </summary>
	[Serializable]
	public class MissionData {
		/// <summary>
		/// These fields are filled from JSON keys of the same names in updateWithJson; a
		/// MissionData made by Awake keeps the defaults (0 and false).
		/// </summary>
		public int		id;
		public int		progress;
		public bool		complete;
		public bool		item1_get;
		public bool		item2_get;
		public bool		item3_get;
		public bool		treasure_get;
		public bool		item_complete;
		
		// 一定数の行動を記録するための値
		public int		actionCount = 0;

		/// <summary>
		/// Judged only by progress being exactly 100, independent of the complete flag read from
		/// JSON; progress 99 with complete true returns false.
		/// </summary>
		public bool isComplete() {
			return progress == 100;
		}
		
		/// <summary>
		/// Overwrites every field that comes from JSON but not actionCount, so a count kept on the
		/// client survives a server update.
		/// </summary>
		public void updateWithJson(JsonValueGetter jData) {
			id 			= jData.getInt 		("id");
			progress	= jData.getInt		("progress");
			complete	= jData.getBool		("complete");
			item1_get	= jData.getBool		("item1_get");
			item2_get	= jData.getBool		("item2_get");
			item3_get	= jData.getBool		("item3_get");
			treasure_get	= jData.getBool		("treasure_get");
			item_complete	= jData.getBool		("item_complete");
		}
		
		/// <summary>
		/// Logs only id, progress and complete; the item and treasure flags are left out of debug
		/// output.
		/// </summary>
		override public string ToString() {
			return new StringBuilder()
				.Append("{id="			).Append(id			)
				.Append(",progress="		).Append(progress	)
				.Append(",complete="		).Append(complete	)
				.Append("}"				).ToString();
		}
	};
	
	/// <summary>
	/// Keys into _worldList and its nested dictionaries, not master IDs; the ...ID properties
	/// derive master IDs from them.
	/// </summary>
	protected int	_worldNo;
	protected int	_areaNo;
	protected int	_missionNo;

	public int worldNo{
		get { return _worldNo;}
		set { _worldNo = value;}
	}
	
	public int worldID{
		get {
			CurrentMissionData d = this;
			// Looked up on every read and never cached, so it follows later changes to worldNo.
			return MasterDBUtil.FindWorldMasterID(d.worldNo);
		}
	}
	
	public int areaNo{
		get { return _areaNo;}
		set { _areaNo = value;}
	}
	
	public int areaID{
		get {
			CurrentMissionData d = this;
			return MasterDBUtil.FindAreaMasterID(d.worldNo, d.areaNo);
		}
	}
	
	public int missionNo{
		get { return _missionNo;}
		set { _missionNo = value;}
	}
	
	public int missionID{
		get {
			CurrentMissionData d = this;
			// The round number comes from the current area's progress (2 after Awake). A missing
			// world or area key therefore throws here before MasterDBUtil is called.
			return MasterDBUtil.FindMissionMasterID(d.worldNo, d.areaNo, d.getRoundNo(), d.missionNo);
		}
	}
	
	/// <summary>
	/// Cache for Instance(); excluded from serialization so it is rebuilt at runtime.
	/// </summary>
	[NonSerialized()]
	static private CurrentMissionData	__instance;
	
	/// <summary>
	/// インスタンス生成
	/// </summary>
	public void Awake() {
		// The selection starts at world 0, area 0, mission 0, which matches the keys seeded below.
		// That way getRoundNo and getMissionData() work right after Awake.
		worldNo = 0;
		areaNo	= 0;
		missionNo = 0;
		worldProgress = 0;

		// Runs once, so only world key 0 exists afterwards. Dictionary.Add throws on duplicate
		// keys, so seeding again on the same instance would fail.
		for (int i=0; i<1; ++i) {
			WorldData worldData = new WorldData();
			worldData.id = 0;
			
			for(int j=0; j<6; ++j) {
				AreaData areaData = new AreaData();
				areaData.id = 0;
				areaData.round_id = 0;
				// Every seeded area gets the same fixed values (id 0, round_id 0, progress 2,
				// boss) until setAreaData or a JSON update replaces it.
				areaData.progress = 2;
				areaData.is_boss = true;
				
				// Nine missions keyed 0–8 per area; each has progress 0, so isComplete() is false
				// for all of them.
				for(int k=0; k<9; ++k) {
					MissionData missionData = new MissionData();
					areaData.missionList.Add(k, missionData);
				}
				worldData.areaList.Add(j, areaData);
			}
			
			_worldList.Add(i, worldData);
		}
	}
	
	/// <summary>
	/// Update
	/// </summary>
	public void Update() {
	}

	/// <summary>
	/// 今回の仮面世界を返す
	/// </summary>
	/// <returns>The world no.</returns>		
	public int getWorldNo() {
		CurrentMissionData d = this;
		return d.worldNo;
	}
		
	/// <summary>
	/// 今回の仮面に対応するエリアを返す
	/// </summary>
	/// <returns>The area no.</returns>		
	public int getAreaNo() {
		CurrentMissionData d = this;
		return d.areaNo;
	}
		
	public int getRoundNo() {
		CurrentMissionData d = this;
		// Throws if the current world or area key is absent, because getAreaData indexes the
		// dictionaries directly.
		AreaData areaData = d.getAreaData(d.worldNo, d.areaNo);
		return areaData.progress;
	}
	
	/// <summary>
	/// 今回の冒険に対するミッションNo.を返す
	/// </summary>
	/// <returns>The mission no.</returns>		
	public int getMissionNo() {
		CurrentMissionData d = this;
		return d.missionNo;
	}
		
	/// <summary>
	/// 世界データを返す
	/// </summary>
	/// <returns>The world data.</returns>
	/// <param name='worldNo_'>World no_.</param>
	public WorldData getWorldData(int worldNo_) {
		// An absent worldNo_ throws KeyNotFoundException from the indexer; the explicit null check
		// applies to a key mapped to null.
		if(_worldList == null) throw new Exception("null");
		if(_worldList[worldNo_] == null) throw new Exception("null");
		return _worldList[worldNo_];
	}
	
	/// <summary>
	/// 世界データを設定する
	/// </summary>
	/// <param name='worldNo_'>World no_.</param>
	/// <param name='worldData_'>World data_.</param>
	public void setWorldData(int worldNo_, WorldData worldData_) {
		CurrentMissionData d = this;
		if(_worldList == null) throw new Exception("null");
		if(worldData_ == null) throw new Exception("null");
		
		// Indexer assignment adds or replaces, so this can register a world number that Awake did
		// not seed.
		_worldList[worldNo_] = worldData_;
		d.debugReport(new StringBuilder()
			.Append("setWorldData(no=")	.Append(worldNo_	)
			.Append(",data=")				.Append(worldData_	)
			.Append(")")					.ToString());
	}
	
	/// <summary>
	/// エリアデータを返す
	/// </summary>
	/// <returns>The area data.</returns>
	/// <param name='worldNo_'>World no_.</param>
	/// <param name='areaNo_'>Area no_.</param>
	public AreaData getAreaData(int worldNo_, int areaNo_) {
		if(_worldList == null) throw new Exception("null");
		if(_worldList[worldNo_].areaList == null) throw new Exception("null");
		if(_worldList[worldNo_].areaList[areaNo_] == null) throw new Exception("null");
		return _worldList[worldNo_].areaList[areaNo_];
	}
	
	/// <summary>
	/// エリアデータを設定する
	/// </summary>
	/// <param name='worldNo_'>World no_.</param>
	/// <param name='areaNo_'>Area no_.</param>
	/// <param name='areaData_'>Area data_.</param>
	public void setAreaData(int worldNo_, int areaNo_, AreaData areaData_) {
		CurrentMissionData d = this;
		if(_worldList == null) throw new Exception("null");
		if(_worldList[worldNo_].areaList == null) throw new Exception("null");
		if(areaData_ == null) throw new Exception("null");
		
		// The world must already exist, but the area key may be new; an existing AreaData at that
		// key is replaced, not merged.
		_worldList[worldNo_].areaList[areaNo_] = areaData_;
		d.debugReport(new StringBuilder()
			.Append("setAreaData(worldNo=")	.Append(worldNo_	)
			.Append(",areaNo=")				.Append(areaNo_			)
			.Append(",data=")				.Append(areaData_	)
			.Append(")")					.ToString());
	}
	
	/// <summary>
	/// 最新データを返す
	/// </summary>
	/// <returns>The mission data.</returns>
	/// <param name='worldNo_'>World no_.</param>
	/// <param name='areaNo_'>Area no_.</param>
	/// <param name='missionNo_'>Mission no_.</param>
	public MissionData getMissionData(int worldNo_, int areaNo_, int missionNo_) {
		// No checks: any missing world, area or mission key throws KeyNotFoundException from the
		// indexer.
		return _worldList[worldNo_].areaList[areaNo_].missionList[missionNo_];
	}
		
	/// <summary>
	/// ミッションデータを設定する
	/// </summary>
	/// <param name='worldNo_'>World no_.</param>
	/// <param name='areaNo_'>Area no_.</param>
	/// <param name='missionNo_'>Mission no_.</param>
	/// <param name='missionData_'>Mission data_.</param>
	public void setMissionData(int worldNo_, int areaNo_, int missionNo_, MissionData missionData_) {
		CurrentMissionData d = this;
		if(_worldList == null) throw new Exception("null");
		if(_worldList[worldNo_].areaList == null) throw new Exception("null");
		if(_worldList[worldNo_].areaList[areaNo_].missionList == null) throw new Exception("null");
		if(missionData_ == null) throw new Exception("null");
		
		// Adds or replaces the mission entry; the world and area above it must already exist.
		_worldList[worldNo_].areaList[areaNo_].missionList[missionNo_] = missionData_;
		d.debugReport(new StringBuilder()
		.Append("setMissionData(worldNo=")	.Append(worldNo_	)
		.Append(",areaNo=")				.Append(areaNo_			)
		.Append(",missionNo=")				.Append(missionNo_		)
		.Append(",data=")					.Append(missionData_)
		.Append(")")						.ToString());
	}
	
	/// <summary>
	/// 最新データを返す
	/// </summary>
	/// <returns>The mission data.</returns>
	public MissionData getMissionData() {
		CurrentMissionData d = this;
		// Resolves through the current selection, so changing worldNo, areaNo or missionNo changes
		// which object this returns.
		return _worldList[d.worldNo].areaList[d.areaNo].missionList[d.missionNo];
	}

	public void debugReport(System.Object msg) {
	}
	
	// ===
	// Instance
	// ===
	static public bool Exist() {
		// The leading "/" limits GameObject.Find to root-level objects; nothing is created here.
		return (GameObject.Find("/" + OBJNAME) != null);
	}

	/// <summary>
	/// Lazily finds or creates the root object and keeps it across scene loads with
	/// DontDestroyOnLoad. The found reference is then cached in __instance.
	/// </summary>
	static public CurrentMissionData Instance() {
		if(__instance == null) {
			GameObject go = GameObject.Find("/" + OBJNAME);
			if(go == null) {
				go = new GameObject(OBJNAME);
				GameObject.DontDestroyOnLoad(go);
			}
			__instance = ExtensionModule.SetComponent<CurrentMissionData>(go);
		}
		if(__instance == null) throw new Boo.Lang.Runtime.AssertionFailedException("__instance != null");
		return __instance;
	}
	
}
