using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class ResourceLoader : NMHBehaviour
{
	/// instance
	[NonSerialized]
	protected static ResourceLoader _instance = null;

	/// <summary>
	/// Bundles held in memory, keyed by bundle name. Each entry counts the normal loads not yet
	/// matched by an unload, and unloadBundle frees it only when that count reaches 0.
	/// </summary>
	private Dictionary<string, Bundle> loadedBundles = new Dictionary<string, Bundle>();
	/// <summary>
	/// Names whose download is in flight. Every loadOneAssetBundle coroutine shares this list, so a
	/// second request for the same name waits for the first instead of starting a parallel
	/// download.
	/// </summary>
	private Boo.Lang.List<string> loadingNames = new Boo.Lang.List<string>();
	/// <summary>
	/// Every directory name listed by the builder prefab. initialize fills it, and it serves as the
	/// full bundle set for caching everything, for the BGM name list and as the denominator of
	/// cachingRate.
	/// </summary>
	private Boo.Lang.List<string> buildedNames = new Boo.Lang.List<string>();
	/// <summary>
	/// Names that finished downloading, or that GameData already marked as cached for the current
	/// version. addToCachedBundleList keeps it free of duplicates.
	/// </summary>
	private Boo.Lang.List<string> cachedBundleNames = new Boo.Lang.List<string>();
	/// <summary>
	/// Array copies of the dictionary keys and lists above. Each is rebuilt from its source after
	/// every change to it.
	/// </summary>
	public string[] loadedBundleNames;
	public string[] loadingNamesArray;
	public string[] cachedBundleNamesArray;
	/// <summary>
	/// Component on the AssetBundleBuilder prefab. It supplies revisionPrefix for file names and
	/// the directory names copied into buildedNames.
	/// </summary>
	private AssetBundleObject assetBundleBuilder;
	/// <summary>
	/// Prepended to every bundle file name by bundlePath. dispose resets it and initialize reads it
	/// again.
	/// </summary>
	private string bundlePrefix = string.Empty;
	/// <summary>
	/// Text of the last download error. Each loadOneAssetBundle run clears it at its start, and it
	/// is appended to the failure popup's message.
	/// </summary>
	private string errorCode;
	/// <summary>
	/// URL of the most recent download attempt. Each attempt in the retry loop overwrites it.
	/// </summary>
	private string loadedURL;

	/// jusdge whether assetbundle is used or not
	[NonSerialized]
	public static bool USE_ASSET_BUNDLE = true;

	/// enable local file system support for cache boost at EditorMode
	[NonSerialized]
	protected static bool USE_LOCAL_FILESYS_ASSETBUNDLE = true;

	/// Limit of concurrent connections on cache preloading for non-us 
	[NonSerialized]
	protected static int CONCURRENT_CONNECTION_MAX = 1;

	/// BGM separation mode (When this is true, we can skip to load bgm bundles)
	[NonSerialized]
	protected static bool BGM_SEPARATION_MODE = true;

	/// disable all caching on editor
	[NonSerialized]
	protected static bool DISABLE_ALL_CACHE_FOR_EDITOR = true;


	/// Prefab has asset bundle builder at assets/resources
	[NonSerialized]
	protected static string ASSET_BUNDLE_BUILDER_PREFAB = "AssetBundleBuilder";


	/// bundle names
	[NonSerialized]
	private static string[] COMMON_BUNDLES = new string[] {
		"Atlases",
	};

	[NonSerialized]
	private static string[] CHARMOT_BUNDLES = new string[] {
		"Motions",
	};

	[NonSerialized]
	private static string[] CHARWEAPON_BUNDLES = new string[] {
		"Weapons",
	};

	/// <summary>
	/// Motions followed by Weapons. Bundles are keyed by name, so loading through this combined
	/// table and unloading through the two separate tables changes the same reference counts.
	/// </summary>
	[NonSerialized]
	private static string[] CHARWPNMOT_BUNDLES = CHARMOT_BUNDLES.Concat(CHARWEAPON_BUNDLES).ToArray();

	[NonSerialized]
	private static string[] MISSION_CHAR_BUNDLES = new string[] {
		"MissionChars",
		"MissionSounds",
	};

	/// <summary>
	/// Indexed by area ID from 0 to 5. The three Mission BGM methods check the ID against Length
	/// first: an out-of-range ID loads and unloads nothing and reports ready.
	/// </summary>
	[NonSerialized]
	private static string[] MISSION_BGM_BUNDLES = new string[] {
		"MissionBGM1",
		"MissionBGM2",
		"MissionBGM3",
		"MissionBGM4",
		"MissionBGM5",
		"MissionBGM6",
	};

	/// <summary>
	/// Mission stage bundle names grouped by area, with four stages in each of the six inner
	/// arrays.
	/// </summary>
	[NonSerialized]
	private static string[][] MISSION_STAGE_BUNDLES_BY_AREA = new string[][] {
		new string[] {	// AREA1
			"MissionStage11",
			"MissionStage13",
			"MissionStage17",
			"MissionStage21",
		},
		new string[] {	// AREA2
			"MissionStage1",
			"MissionStage6",
			"MissionStage14",
			"MissionStage23",
		},
		new string[] {	// AREA3
			"MissionStage2",
			"MissionStage5",
			"MissionStage15",
			"MissionStage22",
		},
		new string[] {	// AREA4
			"MissionStage3",
			"MissionStage7",
			"MissionStage18",
			"MissionStage20",
		},
		new string[] {	// AREA5
			"MissionStage8",
			"MissionStage10",
			"MissionStage12",
			"MissionStage24",
		},
		new string[] {	// AREA6
			"MissionStage4",
			"MissionStage9",
			"MissionStage16",
			"MissionStage19",
		},
	};

	[NonSerialized]
	private static string[] PVP_BUNDLES = new string[] {
		"PVPSounds",
	};

	[NonSerialized]
	private static string[] PVP_BGM_BUNDLES = new string[] {
		"PVPBGMs",
	};

	[NonSerialized]
	private static string[] BOSS_BUNDLES = new string[] {
		"BossSounds",
	};

	/// <summary>
	/// Indexed by area ID from 0 to 5, with the same range check and the same
	/// ready-when-out-of-range rule as the mission BGM table.
	/// </summary>
	[NonSerialized]
	private static string[] BOSS_MODEL_BUNDLES = new string[] {
		"BossModel1",
		"BossModel2",
		"BossModel3",
		"BossModel4",
		"BossModel5",
		"BossModel6",
	};

	[NonSerialized]
	private static string[] BOSS_BGM_BUNDLES = new string[] {
		"BossBGMs",
	};

	[NonSerialized]
	private static string[] BOSS_MAIN_BGM_BUNDLES = new string[] {
		"BossBGM1",
		"BossBGM2",
		"BossBGM3",
		"BossBGM4",
		"BossBGM5",
		"BossBGM6",
	};

	/// <summary>
	/// Indexed directly by stage ID. No range check is made before indexing, so callers must pass 0
	/// to 5; any other value raises IndexOutOfRangeException.
	/// </summary>
	[NonSerialized]
	private static string[] STAGE_BUNDLES = new string[] {
		"Stage0",
		"Stage1",
		"Stage2",
		"Stage3",
		"Stage4",
		"Stage5",
	};

	/// <summary>
	/// Indexed by area ID from 0 to 5. An out-of-range ID loads nothing and reports ready.
	/// </summary>
	[NonSerialized]
	private static string[] SEPARATED_AREA_SELECT_BUNDLES = new string[] {
		"AreaSelect1",
		"AreaSelect2",
		"AreaSelect3",
		"AreaSelect4",
		"AreaSelect5",
		"AreaSelect6",
	};

	[NonSerialized]
	private static string[] MYROOM_CHARMAKE_BUNDLES = new string[] {
		"MyRoomCharMake",
	};

	[NonSerialized]
	private static string[] MYROOM_MAIN_BUNDLES = new string[] {
		"MyRoomMain",
	};

	[NonSerialized]
	private static string[] MYROOM_BGM_BUNDLES = new string[] {
		"MyRoomBGM",
	};

	[NonSerialized]
	private static string[] CHARMAKE_BUNDLES = new string[] {
		"CharMakeBGM",
	};

	[NonSerialized]
	private static string[] TITLE_BUNDLES = new string[] {
		"Title",
	};


	/// <summary>
	/// Life cycle of one Req: PREPARED on creation, LOADING once a WWW is attached, then OK or
	/// ERROR. A retry after ERROR goes back to LOADING.
	/// </summary>
	[Serializable]
	public enum ReqMode
	{
		PREPARED,
		LOADING,
		OK,
		ERROR
	}

	/// It is possible for each screen to cache individually.
	[Serializable]
	public class Request
	{
		/// <summary>
		/// Reqs in insertion order. add skips null and any Req object that is already present.
		/// </summary>
		private Boo.Lang.List<Req> reqs;

		public Request()
		{
			reqs = new Boo.Lang.List<Req>();
		}

		/// <summary>
		/// Mean of the Req progress values, each in the range 0 to 1. An empty request reports 1,
		/// so anything polling it finishes at once. Example: three reqs at 1, 0.5 and 0 give 1.5 /
		/// 3 = 0.5.
		/// </summary>
		public float progress
		{
			get
			{
				if (reqs.Count <= 0) return 1;
				float sum = 0;
				foreach (Req req in reqs)
				{
					sum += req.progress;
				}
				return sum / reqs.Count;
			}
		}

		public void add(Req req)
		{
			if (req != null && !reqs.Contains(req)) reqs.Add(req);
		}

		public Boo.Lang.List<Req> ReqList
		{
			get { return reqs; }
		}
	}

	[Serializable]
	public class Req
	{
		public string bname;
		public string path;
		/// <summary>
		/// When true, the download only fills the cache and the bundle is unloaded at once. It
		/// never enters loadedBundles and takes no reference.
		/// </summary>
		public bool cacheOnly;
		/// <summary>
		/// Copied to the Bundle, where it makes unloadAtScreenChange keep the bundle.
		/// unloadAtSceneChange ignores it.
		/// </summary>
		public bool notUnloadAtScreenChange;
		public WWW www;

		/// <summary>
		/// When true, a BGM bundle is downloaded even while BGM is disabled. Only CacheAllBGM sets
		/// it, through its includeBgm flag.
		/// </summary>
		public bool ignoreBgmMode;
		public ReqMode mode;

		public Req(string bname, string path, bool cacheOnly, bool notUnloadAtScreenChange)
		{
			this.mode = ReqMode.PREPARED;
			this.bname = bname;
			this.path = path;
			this.cacheOnly = cacheOnly;
			this.notUnloadAtScreenChange = notUnloadAtScreenChange;
			this.www = null;
		}

		public void startDownloading(WWW _www)
		{
			// progress reads www while the mode is LOADING, so a null WWW is rejected before the
			// mode changes.
			if (_www == null) throw new Boo.Lang.Runtime.AssertionFailedException("_www != null");
			this.mode = ReqMode.LOADING;
			this.www = _www;
		}

		public void endDownloading()
		{
			this.mode = ReqMode.OK;
		}

		public void setError()
		{
			this.mode = ReqMode.ERROR;
		}

		public float progress
		{
			get
			{
				// PREPARED and ERROR give 0, OK gives 1, and LOADING passes on the WWW download
				// fraction. A request with one failed Req therefore never reaches 1.
				if (this.mode == ReqMode.PREPARED)
					return 0;
				else if (this.mode == ReqMode.LOADING)
					return this.www.progress;
				else if (this.mode == ReqMode.OK)
					return 1;
				else
					return 0;
			}
		}
	}

	[Serializable]
	public class Bundle
	{
		public string name;
		public AssetBundle bundle;
		public bool notUnloadAtScreenChange;
		/// <summary>
		/// The AssetPack found on the AssetsInThisBundle object, if the bundle has one. load
		/// searches it before the bundle itself, and it stays null otherwise.
		/// </summary>
		public AssetPack assetPack;
		/// <summary>
		/// Outstanding normal loads. The constructor starts it at 1 for the load that created the
		/// Bundle.
		/// </summary>
		public int refCount;

		public Bundle(string _name, AssetBundle _bundle, bool _notUnloadAutomatic)
		{
			// Rejects an empty name or a null bundle before any field is set.
			if (string.IsNullOrEmpty(_name) || _bundle == null) throw new Boo.Lang.Runtime.AssertionFailedException("(not string.IsNullOrEmpty(_name)) and (_bundle != null)");
			this.name = _name;
			this.bundle = _bundle;
			this.notUnloadAtScreenChange = _notUnloadAutomatic;
			this.refCount += 1;

			// get asset pack
			if (bundle.Contains("AssetsInThisBundle"))
			{
				// The lookup is by the fixed name AssetsInThisBundle and type GameObject. A
				// missing component leaves assetPack null.
				GameObject go = bundle.Load("AssetsInThisBundle", typeof(GameObject)) as GameObject;
				if (go != null) this.assetPack = go.GetComponent<AssetPack>();
			}
		}

		public Object mainAsset
		{
			get { return bundle.mainAsset; }
		}

		public void refer()
		{
			this.refCount += 1;
		}

		public void unref()
		{
			this.refCount -= 1;
		}

		public bool isNoRef()
		{
			return this.refCount <= 0;
		}

		/// <summary>
		/// Unload(false) frees the bundle's own data but leaves objects already loaded from it
		/// alive.
		/// </summary>
		public void unloadAll()
		{
			bundle.Unload(false); // Unload bundle
			Object.Destroy(bundle); // Unload bundle itself
		}

		/// <summary>
		/// Unload(true) also destroys every object already loaded from the bundle, so any scene
		/// object still using them loses them.
		/// </summary>
		public void dispose()
		{
			bundle.Unload(true); // Unload bundle completely
			Object.Destroy(bundle); // Unload bundle itself
		}
	}

	public static ResourceLoader Instance()
	{
		// The first call creates the object, keeps it across scene loads and runs initialize. Any
		// static entry point therefore triggers the prefab read and, in the editor, a cache wipe.
		if (_instance == null)
		{
			GameObject go = new GameObject("__ResourceLoader__");
			Object.DontDestroyOnLoad(go);
			_instance = go.SetComponent<ResourceLoader>();
			_instance.initialize();
		}
		return _instance;
	}

	/// Dumping detailed information about asset bundles to stop here.
	public static void DumpBundleInfo()
	{
		string str = "StartupBundles: " + StartupBundles.ToReadableString();
		NetLogger.AppLog(str, "ResourceLoader", 39);
		Debug.LogError(str);
		str = "AfterTutorial: " + AfterTutorialBundles().ToReadableString();
		NetLogger.AppLog(str, "ResourceLoader", 40);
		Debug.LogError(str);
		// Logs the lists at error level as well as to the network log. The loop asks world 0 for
		// areas 0 through 5.
		for (int i = 0; i < 6; i++)
		{
			str = "NextAreaBundles" + i + ": " + NextAreaBundles(0, i).ToReadableString();
			NetLogger.AppLog(str, "ResourceLoader", 42);
			Debug.LogError(str);
		}
	}

	//---------------------------------------------------------------------------	
	// intervals
	//---------------------------------------------------------------------------	
	/// startup bundles
	public static string[] StartupBundles
	{
		// These names come from the master database, not from the builder prefab, so they can
		// include names outside buildedNames.
		get { return MasterDBUtil.GetInitAssetBundleList(); }
	}

	/// Start caching the startup bundles
	public static Request StartupCache()
	{
		// Returns at once with a Request whose progress can be polled while the downloads run.
		return StartToCacheAllBundle(StartupBundles);
	}

	/// confirm end of startup cache
	public static bool IsStartupCacheFinished()
	{
		ResourceLoader loader = Instance();
		// Counts as cached any BGM bundle that is skipped while BGM is off; see isCached.
		return loader.isCached(StartupBundles);
	}

	/// after tutorial bundle
	public static string[] AfterTutorialBundles()
	{
		return MasterDBUtil.GetAfterTutorialAssetBundleList();
	}

	/// Cahce after tutorial
	public static Request AfterTutorialCache()
	{
		return StartToCacheAllBundle(AfterTutorialBundles());
	}

	/// confirm end of after tutorial cache
	public static bool IsAfterTutotirialCacheReady()
	{
		ResourceLoader loader = Instance();
		return loader.isCached(AfterTutorialBundles());
	}


	/// Specifies the number of consecutive areas from the area.
	private static string[] NextAreaBundles(int worldNo, int areaNo)
	{
		return MasterDBUtil.GetAreaAssetBundleList(worldNo, areaNo);
	}

	/// For a specified area, call pre-cached until the back of consecutive areas
	public static Request NextAreaCache(int worldNo, int areaNo)
	{
		return StartToCacheAllBundle(NextAreaBundles(worldNo, areaNo));
	}

	/// confirm end of next area cache
	public static bool IsNextAreaCacheReady(int worldNo, int areaNo)
	{
		ResourceLoader loader = Instance();
		return loader.isCached(NextAreaBundles(worldNo, areaNo));
	}

	/// Cache all BGM
	public static Request CacheAllBGM()
	{
		ResourceLoader loader = Instance();
		// includeBgm set to true makes every Req ignore the BGM-off skip, so these bundles are
		// really downloaded.
		return StartToCacheAllBundle(loader.allBgmBundleNames(), true);
	}

	/// Confirm the completion of the BGM cache
	public static bool IsAllBGMCached()
	{
		ResourceLoader loader = Instance();
		// Uses isReallyCached, so BGM bundles that were skipped do not count here, unlike the
		// checks above.
		return loader.isReallyCached(loader.allBgmBundleNames());
	}

	/// Dispose resources
	public static void Dispose()
	{
		ResourceLoader loader = Instance();
		// Unloads every bundle, clears all lists and then runs initialize again.
		loader.dispose();
	}

	//---------------------------------------------------------------------------	
	// BGM bundles over the entire area of the My Room
	//---------------------------------------------------------------------------	
	public static void LoadMyRoomBGMBundles()
	{
		LoadBundle(MYROOM_BGM_BUNDLES);
	}
	public static bool IsMyRoomBGMBundlesReady()
	{
		return IsReady(MYROOM_BGM_BUNDLES);
	}
	public static void UnloadMyRoomBGMBundles()
	{
		UnloadBundle(MYROOM_BGM_BUNDLES);
	}

	//---------------------------------------------------------------------------	
	// Character creation screen bundles
	//---------------------------------------------------------------------------	
	public static void LoadCharMakeBundles()
	{
		LoadBundle(CHARMAKE_BUNDLES);
	}
	public static bool IsCharMakeBundlesReady()
	{
		return IsReady(CHARMAKE_BUNDLES);
	}
	public static void UnloadCharMakeBundles()
	{
		UnloadBundle(CHARMAKE_BUNDLES);
	}

	//---------------------------------------------------------------------------	
	// AreaSelect bundles
	//---------------------------------------------------------------------------	
	public static void LoadAreaSelectBundles(int areaID)
	{
		// An out-of-range ID loads nothing, and the matching ready check below returns true, so a
		// caller waiting on it moves on.
		if (areaID < 0 || areaID >= SEPARATED_AREA_SELECT_BUNDLES.Length) return;
		LoadBundle(SEPARATED_AREA_SELECT_BUNDLES[areaID]);
	}
	public static bool IsAreaSelectBundlesReady(int areaID)
	{
		if (areaID < 0 || areaID >= SEPARATED_AREA_SELECT_BUNDLES.Length) return true;
		return IsReady(SEPARATED_AREA_SELECT_BUNDLES[areaID]);
	}

	//---------------------------------------------------------------------------	
	// Title bundles
	//---------------------------------------------------------------------------
	public static void LoadTitleBundles()
	{
		LoadBundle(TITLE_BUNDLES);
	}

	public static bool IsTitleBundlesReady()
	{
		return IsReady(TITLE_BUNDLES);
	}

	//---------------------------------------------------------------------------	
	// Character & Weapon Motion bundles
	//---------------------------------------------------------------------------	
	public static void LoadCharWpnMotBundles()
	{
		// true marks these bundles to survive unloadAtScreenChange; only unloadAtSceneChange or an
		// explicit unload removes them.
		LoadBundle(CHARWPNMOT_BUNDLES, true);
	}

	public static bool IsCharWpnMotBundlesReady()
	{
		return IsReady(CHARWPNMOT_BUNDLES);
	}

	public static void UnloadCharWpnMotBundles()
	{
		UnloadBundle(CHARWPNMOT_BUNDLES);
	}

	//---------------------------------------------------------------------------	
	// Character & Weapon Motion separation bundles
	//---------------------------------------------------------------------------	
	public static void LoadCharMotionBundles()
	{
		LoadBundle(CHARMOT_BUNDLES, true);
	}

	public static bool IsCharMotionBundlesReady()
	{
		return IsReady(CHARMOT_BUNDLES);
	}

	public static void UnloadCharMotionBundles()
	{
		UnloadBundle(CHARMOT_BUNDLES);
	}

	public static void LoadCharWeaponBundles()
	{
		LoadBundle(CHARWEAPON_BUNDLES, true);
	}

	public static bool IsCharWeaponBundlesReady()
	{
		return IsReady(CHARWEAPON_BUNDLES);
	}

	public static void UnloadCharWeaponBundles()
	{
		UnloadBundle(CHARWEAPON_BUNDLES);
	}

	//---------------------------------------------------------------------------	
	// Normal Stage bundles
	//---------------------------------------------------------------------------	
	public static void LoadStageBundles(int stageid)
	{
		// No range check: stageid must be 0 to 5.
		LoadBundle(STAGE_BUNDLES[stageid]);
	}

	public static bool IsStageBundlesReady(int stageid)
	{
		return IsReady(STAGE_BUNDLES[stageid]);
	}

	public static Object InstantiateStageMainAsset(int stageid)
	{
		return InstantiateMainAsset(STAGE_BUNDLES[stageid]);
	}

	public static void UnloadStageBundles(int stageid)
	{
		UnloadBundle(STAGE_BUNDLES[stageid]);
	}

	//---------------------------------------------------------------------------	
	// Mission Stage bundles
	//---------------------------------------------------------------------------	
	public static void LoadMissionStageBundle(int missionStageID)
	{
		LoadBundle(missionStageBundleName(missionStageID));
	}

	public static bool IsMissionStageBundleReady(int missionStageID)
	{
		return IsReady(missionStageBundleName(missionStageID));
	}

	public static Object InstantiateMissionStageMainAsset(int missionStageID)
	{
		return InstantiateMainAsset(missionStageBundleName(missionStageID));
	}

	public static void UnloadMissionStageBundle(int missionStageID)
	{
		UnloadBundle(missionStageBundleName(missionStageID));
	}

	private static string missionStageBundleName(int missionStageID)
	{
		// Any int is turned into a name, for example 14 gives MissionStage14, whether or not such
		// a bundle was built.
		return "MissionStage" + missionStageID;
	}

	//---------------------------------------------------------------------------	
	// Mission Common bundle
	//
	// Mission Character
	//---------------------------------------------------------------------------	
	public static void LoadMissionCharBundles()
	{
		LoadBundle(MISSION_CHAR_BUNDLES);
	}

	public static bool IsMissionCharBundlesReady()
	{
		return IsReady(MISSION_CHAR_BUNDLES);
	}

	//---------------------------------------------------------------------------	
	// Mission BGM bundles
	//---------------------------------------------------------------------------	
	public static void LoadMissionBGMBundles(int areaID)
	{
		if (areaID < 0 || areaID >= MISSION_BGM_BUNDLES.Length) return;
		LoadBundle(MISSION_BGM_BUNDLES[areaID]);
	}

	public static bool IsMissionBGMBundlesReady(int areaID)
	{
		if (areaID < 0 || areaID >= MISSION_BGM_BUNDLES.Length) return true;
		return IsReady(MISSION_BGM_BUNDLES[areaID]);
	}

	public static void UnloadMissionBGMBundles(int areaID)
	{
		if (areaID < 0 || areaID >= MISSION_BGM_BUNDLES.Length) return;
		UnloadBundle(MISSION_BGM_BUNDLES[areaID]);
	}

	//---------------------------------------------------------------------------	
	// MyRoomCharMake bundles
	//---------------------------------------------------------------------------	
	public static void LoadMyRoomCharMakeBundles()
	{
		LoadBundle(MYROOM_CHARMAKE_BUNDLES, true);
	}

	public static bool IsMyRoomCharMakeBundlesReady()
	{
		return IsReady(MYROOM_CHARMAKE_BUNDLES);
	}

	public static void UnloadMyRoomCharMakeBundles()
	{
		UnloadBundle(MYROOM_CHARMAKE_BUNDLES);
	}

	//---------------------------------------------------------------------------	
	// MyRoomMain bundles
	//---------------------------------------------------------------------------	
	public static void LoadMyRoomMainBundles()
	{
		LoadBundle(MYROOM_MAIN_BUNDLES, true);
	}

	public static bool IsMyRoomMainBundlesReady()
	{
		return IsReady(MYROOM_MAIN_BUNDLES);
	}

	public static void UnloadMyRoomMainBundles()
	{
		UnloadBundle(MYROOM_MAIN_BUNDLES);
	}

	//---------------------------------------------------------------------------	
	// PVP BGM bundles
	//---------------------------------------------------------------------------	
	public static void LoadPVPBGMBundles()
	{
		LoadBundle(PVP_BGM_BUNDLES);
	}
	public static bool IsPVPBGMBundlesReady()
	{
		return IsReady(PVP_BGM_BUNDLES);
	}
	public static void UnloadPVPBGMBundles()
	{
		UnloadBundle(PVP_BGM_BUNDLES);
	}

	//---------------------------------------------------------------------------	
	// PVP bundles
	//---------------------------------------------------------------------------	
	public static void LoadPvPBundles()
	{
		LoadBundle(PVP_BUNDLES);
	}

	public static bool IsPvPBundlesReady()
	{
		return IsReady(PVP_BUNDLES);
	}

	//---------------------------------------------------------------------------	
	// Boss bundles
	//---------------------------------------------------------------------------	
	public static void LoadBossBundles()
	{
		LoadBundle(BOSS_BUNDLES);
	}

	public static bool IsBossBundlesReady()
	{
		return IsReady(BOSS_BUNDLES);
	}

	//---------------------------------------------------------------------------	
	// Boss BGM bundles
	//---------------------------------------------------------------------------	
	public static void LoadBossBGMBundles()
	{
		LoadBundle(BOSS_BGM_BUNDLES);
	}
	public static bool IsBossBGMBundlesReady()
	{
		return IsReady(BOSS_BGM_BUNDLES);
	}
	public static void UnloadBossBGMBundles()
	{
		UnloadBundle(BOSS_BGM_BUNDLES);
	}

	//---------------------------------------------------------------------------	
	// Boss Model bundles
	//---------------------------------------------------------------------------	
	public static void LoadBossModelBundles(int areaID)
	{
		if (areaID < 0 || areaID >= BOSS_MODEL_BUNDLES.Length) return;
		LoadBundle(BOSS_MODEL_BUNDLES[areaID]);
	}

	public static bool IsBossModelBundlesReady(int areaID)
	{
		if (areaID < 0 || areaID >= BOSS_MODEL_BUNDLES.Length) return true;
		return IsReady(BOSS_MODEL_BUNDLES[areaID]);
	}

	public static void UnloadBossModelBundles(int areaID)
	{
		if (areaID < 0 || areaID >= BOSS_MODEL_BUNDLES.Length) return;
		UnloadBundle(BOSS_MODEL_BUNDLES[areaID]);
	}

	//---------------------------------------------------------------------------	
	// Boss Main BGM bundles
	//---------------------------------------------------------------------------	
	public static void LoadBossMainBGMBundles(int areaID)
	{
		if (areaID < 0 || areaID >= BOSS_MAIN_BGM_BUNDLES.Length) return;
		LoadBundle(BOSS_MAIN_BGM_BUNDLES[areaID]);
	}

	public static bool IsBossMainBGMBundlesReady(int areaID)
	{
		if (areaID < 0 || areaID >= BOSS_MAIN_BGM_BUNDLES.Length) return true;
		return IsReady(BOSS_MAIN_BGM_BUNDLES[areaID]);
	}

	public static void UnloadBossMainBGMBundles(int areaID)
	{
		if (areaID < 0 || areaID >= BOSS_MAIN_BGM_BUNDLES.Length) return;
		UnloadBundle(BOSS_MAIN_BGM_BUNDLES[areaID]);
	}

	//---------------------------------------------------------------------------	
	// Common bundles
	//---------------------------------------------------------------------------	
	public static void LoadCommonBundles()
	{
		LoadBundle(COMMON_BUNDLES);
	}

	public static bool IsCommonBundlesReady()
	{
		return IsReady(COMMON_BUNDLES);
	}

	public static void UnloadCommonBundles()
	{
		UnloadBundle(COMMON_BUNDLES);
	}

	/// dispose commond bundles.
	public static void DisposeCommonBundles()
	{
		ResourceLoader loader = Instance();
		foreach (string name in COMMON_BUNDLES)
		{
			// disposeBundle ignores the reference count and uses Unload(true), so objects taken
			// from these bundles are destroyed as well.
			loader.disposeBundle(name);
		}
	}

	// Enable asset bundle cache for debugging.
	// GC.Collect at Resource.UnloadUnusedAssets() destroys asset bundle cache on memory, 
	// but at editor the GC.Collect is disalbed when the editor's play mode. So we need
	// this method to activate the cache mode always allowing it for debugging.
	public static void ForceToEnable()
	{
		ResourceLoader loader = Instance();
		loader.enableSelf();
	}


	//---------- Cache all bundles
	public static Request StartToCacheAllBundle()
	{
		// While this flag is set, it returns an empty Request, whose progress is 1 at once. The
		// flag is checked here without looking at Application.isEditor.
		if (DISABLE_ALL_CACHE_FOR_EDITOR)
		{
			return new Request();
		}
		else
		{
			ResourceLoader loader = Instance();
			return StartToCacheAllBundle(loader.buildedNames.ToArray());
		}
	}

	private static Request StartToCacheAllBundle(string[] bundleNames)
	{
		return StartToCacheAllBundle(bundleNames, false);
	}

	private static Request StartToCacheAllBundle(string[] bundleNames, bool includeBgm)
	{
		string str = "ResourceLoader: AssetBundle (bgm=" + includeBgm + ") caching=" + bundleNames.ToReadableString();
		NetLogger.NetLog(str);
		Debug.Log(str);
		TestFlightSDK.Log(str);
		ResourceLoader loader = Instance();
		Request request = new Request();
		// StartCoroutine runs the coroutine up to its first yield before returning, so the Reqs
		// are already in the Request when it is handed back.
		loader.StartCoroutine(loader.startToCacheBundles(request, bundleNames, includeBgm));
		return request;
	}

	public static bool IsAllCached()
	{
		// While the flag is set, it reports everything cached without looking at any list.
		if (DISABLE_ALL_CACHE_FOR_EDITOR) return true;

		ResourceLoader loader = Instance();
		return loader.isAllCached();
	}

	public static bool IsReady(string bname)
	{
		ResourceLoader loader = Instance();
		return loader.isReady(bname);
	}

	public static bool IsReady(string[] bnames)
	{
		ResourceLoader loader = Instance();
		return loader.isReady(bnames);
	}

	//---------- Loading and unloading bundles
	public static void LoadBundle(string bname)
	{
		LoadBundle(bname, false);
	}

	public static void LoadBundle(string[] bnames)
	{
		LoadBundle(bnames, false);
	}

	public static void LoadBundle(string bname, bool notUnloadAtScreenChange)
	{
		ResourceLoader loader = Instance();
		loader.loadBundle(bname, notUnloadAtScreenChange);
	}

	/// <summary>
	/// Each name starts its own coroutine and nothing waits here. Callers poll IsReady to learn
	/// when the bundles are loaded.
	/// </summary>
	public static void LoadBundle(string[] bnames, bool notUnloadAtScreenChange)
	{
		ResourceLoader loader = Instance();
		foreach (string name in bnames)
		{
			loader.loadBundle(name, notUnloadAtScreenChange);
		}
	}

	public static void UnloadBundle(string bname)
	{
		ResourceLoader loader = Instance();
		// Drops one reference only. The bundle is freed when its count reaches 0, so every
		// LoadBundle needs one matching call here.
		loader.unloadBundle(bname);
	}

	public static void UnloadBundle(string[] bnames)
	{
		ResourceLoader loader = Instance();
		foreach (string name in bnames)
		{
			loader.unloadBundle(name);
		}
	}

	public static void UnloadAtScreenChange()
	{
		ResourceLoader loader = Instance();
		// COMMON_BUNDLES are the names to keep. Every other loaded bundle without
		// notUnloadAtScreenChange is disposed whatever its reference count.
		loader.unloadAtScreenChange(COMMON_BUNDLES);
	}

	public static void UnloadAtSceneChange()
	{
		ResourceLoader loader = Instance();
		// Like UnloadAtScreenChange, but it also disposes bundles marked notUnloadAtScreenChange;
		// only COMMON_BUNDLES survive.
		loader.unloadAtSceneChange(COMMON_BUNDLES);
	}

	//---------------------------------------------------------- Load/unload
	/// Loading the specified asset from the loaded asset bundles.
	/// 	The asset bundle has to be loaded beforehand.
	/// 	Returns null when the asset is not found.
	public static Object Load(string n)
	{
		ResourceLoader loader = Instance();
		return loader.load(n);
	}

	public static Object Load(string n, System.Type type)
	{
		ResourceLoader loader = Instance();
		return loader.load(n, type);
	}

	public static void UnloadAll()
	{
		ResourceLoader loader = Instance();
		// Frees every loaded bundle with Unload(false), whatever its reference count.
		loader.unloadAll();
	}

	public static Object InstantiateMainAsset(string n)
	{
		ResourceLoader loader = Instance();
		// Returns null if the bundle is not loaded or asset bundles are off; otherwise a new
		// instance of the bundle's main asset.
		return loader.instantiateMainAsset(n);
	}

	public static int CachingRate
	{
		get
		{
			ResourceLoader loader = Instance();
			return loader.cachingRate;
		}
	}

	//---------- working 
	// disposing function
	private void dispose()
	{
		// unloadAll frees and clears loadedBundles. The lists are then emptied and initialize
		// refills buildedNames and restores the prefix from the prefab.
		unloadAll();
		loadedBundles.Clear();
		loadingNames.ClearAndTrim();
		buildedNames.ClearAndTrim();
		cachedBundleNames.ClearAndTrim();
		loadedBundleNames = new string[0];
		loadingNamesArray = new string[0];
		cachedBundleNamesArray = new string[0];
		bundlePrefix = string.Empty;
		initialize();
	}

	// bundle management
	private void addNewBundle(string bname, AssetBundle bundle, bool notUnloadAtScreenChange)
	{
		// Callers must check isLoaded first: adding a name that is already present throws instead
		// of replacing the Bundle and its count.
		if (string.IsNullOrEmpty(bname) || bundle == null) throw new Boo.Lang.Runtime.AssertionFailedException("(not string.IsNullOrEmpty(bname)) and (bundle != null)");
		if (loadedBundles.ContainsKey(bname)) throw new Boo.Lang.Runtime.AssertionFailedException("not loadedBundles.ContainsKey(bname)");

		loadedBundles[bname] = new Bundle(bname, bundle, notUnloadAtScreenChange);
		updateLoadedBundleNames();
	}

	private bool isLoaded(string bname)
	{
		// Throws on a null or empty name, so every path that reaches isLoaded needs a real name.
		if (string.IsNullOrEmpty(bname)) throw new Boo.Lang.Runtime.AssertionFailedException("not string.IsNullOrEmpty(bname)");
		return loadedBundles.ContainsKey(bname);
	}

	private void refBundle(string bname)
	{
		if (loadedBundles.ContainsKey(bname)) loadedBundles[bname].refer();
	}

	/// <summary>
	/// Returns true only when the decrement leaves the count at 0 or below. An unknown name gives
	/// false, so unloading a bundle that is not loaded does nothing.
	/// </summary>
	private bool unrefBundle(string bname)
	{
		if (loadedBundles.ContainsKey(bname))
		{
			Bundle bundle = loadedBundles[bname];
			bundle.unref();
			return bundle.isNoRef();
		}
		else
		{
			return false;
		}
	}

	private void updateLoadedBundleNames()
	{
		loadedBundleNames = loadedBundles.Keys.ToArray();
	}

	/// <summary>
	/// With separation on, this is true only when GameData exists and bgm_enabled is false. With
	/// separation off it is always true, but isBgmBundle then returns false for every name, so no
	/// BGM skip ever applies.
	/// </summary>
	private bool IsNotBgmEnabled
	{
		get
		{
			if (BGM_SEPARATION_MODE)
			{
				GameData gdata = GameData.instance();
				return gdata != null && !gdata.bgm_enabled;
			}
			else
			{
				return true;
			}
		}
	}

	private bool isBgmBundle(string bname)
	{
		// Matches any name containing BGM, case-sensitive: MissionBGM3, BossBGMs and CharMakeBGM
		// all match, MyRoomMain does not.
		return bname.IndexOf("BGM") >= 0 && BGM_SEPARATION_MODE;
	}

	private string[] allBgmBundleNames()
	{
		List<string> names = new List<string>();
		foreach (string bname in buildedNames)
		{
			if (isBgmBundle(bname)) names.Add(bname);
		}
		return names.ToArray();
	}

	//---------- cache operation
	public int buildedBundleNum
	{
		get { return buildedNames.Count; }
	}
	public int cachedBundleNum
	{
		get { return cachedBundleNames.Count; }
	}
	public int cachingRate
	{
		get
		{
			if (buildedBundleNum <= 0) return 0;
			// Integer percent rounded down: 7 cached of 20 built gives 700 / 20 = 35, and 1 of 3
			// gives 33. With no built names it reports 0, not 100.
			return cachedBundleNum * 100 / buildedBundleNum;
		}
	}

	/// initialize this
	private void initialize()
	{
		string str;

		// clear cache
		if (Application.isEditor)
		{
			str = "ResourceLoader: cleared (asset bundle) caches";
			NetLogger.NetLog(str);
			Debug.Log(str);
			TestFlightSDK.Log(str);
			// In the editor, Unity's download cache is emptied on every initialize, so bundles are
			// downloaded again in each session.
			Caching.CleanCache();
		}

		// read builder from prefab
		GameObject go = Resources.Load(ASSET_BUNDLE_BUILDER_PREFAB, typeof(GameObject)) as GameObject;
		// The prefab must exist under a Resources folder with a builder component on it. Without
		// it, initialize, and so Instance(), throws.
		if (go == null) throw new Boo.Lang.Runtime.AssertionFailedException("go != null");
		assetBundleBuilder = go.GetComponent<AssetBundleObject>();
		if (assetBundleBuilder == null) throw new Boo.Lang.Runtime.AssertionFailedException("assetBundleBuilder != null");
		bundlePrefix = assetBundleBuilder.revisionPrefix;

		// Cleared first so that the second initialize called from dispose does not double the
		// names.
		buildedNames.Clear();
		foreach (string dname in assetBundleBuilder.directories)
		{
			buildedNames.Add(dname);
		}

		str = "ResourceLoader: bundles(" + buildedNames.Count + ")=" + assetBundleBuilder.bundleNames.ToReadableString() +
			" dirs=" + assetBundleBuilder.directories.ToReadableString();
		NetLogger.NetLog(str);
		Debug.Log(str);
		TestFlightSDK.Log(str);
	}

	/// return bundle path (local file in the editor mode, server URL otherwise)
	private string bundlePath(string bname)
	{
		if (string.IsNullOrEmpty(bname)) throw new Boo.Lang.Runtime.AssertionFailedException("not string.IsNullOrEmpty(bname)");

		// File name is the prefix, the bundle name and .unity3d: with prefix P, the name Title
		// becomes PTitle.unity3d.
		bname = bundlePrefix + bname + ".unity3d";

		if (Application.isEditor && USE_LOCAL_FILESYS_ASSETBUNDLE)
		{
			string pwd = Directory.GetCurrentDirectory();
			pwd = pwd.Replace("\\", "/");

			string bumnle_path = Url.AssetBundleLocalPath();

			string path = pwd + "/" + bumnle_path + bname;
			return "file://" + path;
		}
		else
		{
			// Everywhere else, the server base URL is joined directly to the file name, so the
			// base URL must end with its separator.
			string path = Url.AssetBundleBaseURL();
			path += bname;
			return path;
		}
	}



	/// Activate the ResourceLoader object and its child objects
	private void enableSelf()
	{
		// Unity runs coroutines only on an active GameObject, so every load and cache path calls
		// this before StartCoroutine.
		gameObject.SetActiveRecursively(true);
	}

	/// Start loading the specified bundle
	private void loadBundle(string bname)
	{
		loadBundle(bname, false);
	}

	private void loadBundle(string bname, bool notUnloadAtScreenChange)
	{
		// With asset bundles off, nothing is loaded and isReady reports true for every name.
		if (!USE_ASSET_BUNDLE) return;

		string path = bundlePath(bname);

		enableSelf();
		Req req = new Req(bname, path, false, notUnloadAtScreenChange);
		StartCoroutine(loadOneAssetBundle(req));
	}

	private IEnumerator startToCacheBundles(Request request, string[] bundleNames)
	{
		return startToCacheBundles(request, bundleNames, false);
	}

	private IEnumerator startToCacheBundles(Request request, string[] bundleNames, bool includeBgm)
	{
		enableSelf();

		if (request == null) throw new Boo.Lang.Runtime.AssertionFailedException("request != null");
		if (bundleNames == null) throw new Boo.Lang.Runtime.AssertionFailedException("bundleNames != null");

		// Adds no Reqs and ends after one frame, so the Request stays empty and reports progress
		// 1.
		if (!USE_ASSET_BUNDLE)
		{
			yield return null;
			yield break;
		}

		// All Reqs are added before any download starts, so progress counts the whole batch from
		// the first frame.
		for (int i = 0; i < bundleNames.Length; i++)
		{
			string name = bundleNames[i];
			string ipath = bundlePath(name);
			Req req = new Req(name, ipath, true, false);
			req.ignoreBgmMode = includeBgm;
			request.add(req);
		}

		// This local list hides the field of the same name. It only counts the downloads this
		// batch has started since the last wait.
		Boo.Lang.List<string> loadingNames = new Boo.Lang.List<string>();
		foreach (Req req in request.ReqList)
		{
			StartCoroutine(loadOneAssetBundle(req));
			loadingNames.Add(req.bname);
			// Control the number of connections to NON-US
			if (loadingNames.Count < CONCURRENT_CONNECTION_MAX) continue;
			// The wait below is on the last Req started, which isCached treats as done once it is
			// in cachedBundleNames or is a skipped BGM bundle.
			string[] currentNames = loadingNames.ToArray();
			// Wait until more room becomes available
			while (!isCached(req.bname))
			{
				yield return null;
			}
			loadingNames.Clear();
		}

		// Complete!
		GameData dataStore = GameData.instance();
		// Saves GameData, which holds the cached marks that loadOneAssetBundle wrote during this
		// batch.
		dataStore.save();
		yield return null;
	}

	/// <summary>
	/// Loads or caches one bundle with up to 5 attempts. Already-loaded bundles only get a
	/// reference added. A bundle already in loadingNames is waited for and then requested again,
	/// so a normal load that finds it loaded then adds its reference. When BGM is off, BGM bundles are marked OK
	/// without downloading unless req.ignoreBgmMode is set.
	/// </summary>
	private IEnumerator loadOneAssetBundle(Req req)
	{
		errorCode = null;
		if (USE_ASSET_BUNDLE)
		{
			string bname = req.bname;
			string path = req.path;
			bool cacheOnly = req.cacheOnly;
			bool notUnloadAtScreenChange = req.notUnloadAtScreenChange;
			// The same version is passed to the download and stored with the GameData cached mark,
			// so the two stay keyed together.
			int version = Url.ASSET_BUNDLE_VERSION;
			string str;

			if (!req.ignoreBgmMode && IsNotBgmEnabled && isBgmBundle(bname))
			{
				// A skipped BGM bundle is marked OK without touching loadedBundles or
				// cachedBundleNames. It counts as ready only through the BGM exemptions in isReady
				// and isCached.
				req.endDownloading();
				string s = "skipped BGM bundle: " + bname + " ignoreBgmMode:" + req.ignoreBgmMode + " IsNotBgmEnabled:" + IsNotBgmEnabled + " isBgmBundle:" + isBgmBundle(bname);
				NetLogger.NetLog(s);
				Debug.Log(s);
				TestFlightSDK.Log(s);
			}
			else
			{
				if (string.IsNullOrEmpty(bname)) throw new Boo.Lang.Runtime.AssertionFailedException("not string.IsNullOrEmpty(bname)");
				if (string.IsNullOrEmpty(path)) throw new Boo.Lang.Runtime.AssertionFailedException("not string.IsNullOrEmpty(path)");

				bool isSucceeded = false;

				// A second normal load of a loaded bundle only raises refCount. Every LoadBundle call
				// therefore needs a matching UnloadBundle before the bundle is freed.
				if (isLoaded(bname))
				{
					// A cacheOnly request holds no reference, so it leaves the count unchanged.
					if (!cacheOnly) refBundle(bname);
					req.endDownloading();
					str = "ResourceLoader: " + bname + " is already loaded.";
					NetLogger.NetLog(str);
					Debug.Log(str);
					TestFlightSDK.Log(str);
				}
				else if (loadingNames.Contains(bname))
				{
					str = "ResourceLoader: " + bname + " is loading now.";
					NetLogger.NetLog(str);
					Debug.Log(str);
					TestFlightSDK.Log(str);
					// Polls every frame until the other coroutine removes the name, then runs this
					// same Req again from the start. That rerun also clears errorCode.
					while (loadingNames.Contains(bname))
					{
						yield return null;
					}
					yield return StartCoroutine(loadOneAssetBundle(req));
				}
				else
				{
					GameData dataStore = GameData.instance();
					// A caching request skips the download when GameData already marks this name
					// and version as cached. Normal loads always go through WWW, which can still
					// read from Unity's cache.
					if (cacheOnly && dataStore.isMarkedAsCachedAssetBundle(bname, version))
					{
						str = "ResourceLoader: " + bname + " is already cached.";
						NetLogger.NetLog(str);
						Debug.Log(str);
						TestFlightSDK.Log(str);
						addToCachedBundleList(bname);
						req.endDownloading();
					}
					else
					{
						// The name is registered before the first yield, so concurrent requests
						// for it take the waiting branch above.
						loadingNames.Add(bname);
						loadingNamesArray = loadingNames.ToArray();

						// Up to 5 attempts. Each waits for the WWW, then about one more second; a
						// failed attempt adds another second before the next one.
						int retryCount = 5;
						while (!isSucceeded && retryCount > 0)
						{
							str = "start to load assetbundle: " + path + "/retry=" + retryCount;
							NetLogger.NetLog(str);
							Debug.Log(str);
							TestFlightSDK.Log(str);

							WWW www = WWW.LoadFromCacheOrDownload(path, version);
							req.startDownloading(www);
							loadedURL = path;

							// Leaves as soon as an error appears, even before isDone becomes true.
							while (!www.isDone && www.error == null)
							{
								yield return null;
							}

							int waitTime = 1;
							if (waitTime > 0)
							{
								yield return new WaitForSeconds(waitTime);
							}


							str = ("end to load assetbundle: " + path).ToString();
							NetLogger.NetLog(str);
							Debug.Log(str);
							TestFlightSDK.Log(str);
							// The name is removed after every attempt, including one that will be
							// retried.
							loadingNames.Remove(bname);
							loadingNamesArray = loadingNames.ToArray();

							if (www.error != null) // error
							{
								str = "www.error=" + www.error;
								NetLogger.NetLog(str);
								Debug.Log(str);
								TestFlightSDK.Log(str);
								req.setError();
								errorCode = www.error;
								string s = "asset bundle loading error: " + www.error;
								NetLogger.AppLog(s, "ResourceLoader", 781);
								Debug.LogError(s);
							}
							else if (www.isDone) // complete to download
							{
								str = "www.isDone: bundle=" + www.assetBundle;
								NetLogger.NetLog(str);
								Debug.Log(str);
								TestFlightSDK.Log(str);


								// A finished download with no bundle records no error. It falls
								// through to the dispose and the next attempt.
								if (www.assetBundle != null)
								{
									addToCachedBundleList(bname);
									if (cacheOnly)
									{
										// Unload(true) drops the bundle from memory. The data
										// stays in Unity's download cache, which later loads of
										// the same path and version use.
										www.assetBundle.Unload(true);
									}
									else
									{
										// Only normal loads enter loadedBundles, starting with one
										// reference.
										addNewBundle(bname, www.assetBundle, notUnloadAtScreenChange);
									}

									req.endDownloading();

									// The mark lets later caching requests for this version skip
									// the download. It persists once GameData is saved.
									dataStore.markAsCachedAssetBundle(bname, version);
									isSucceeded = true;

									str = ("finished to load assetbundle " + bname).ToString();
									NetLogger.NetLog(str);
									Debug.Log(str);
									TestFlightSDK.Log(str);

									// breaks retry loop
									break;
								}
							}
							else
							{
								str = "www unknown error".ToString();
								NetLogger.NetLog(str);
								Debug.Log(str);
								TestFlightSDK.Log(str);
								req.setError();
								errorCode = "unknown www error";
								string s = "asset bundle loading error(2): " + www.error;
								NetLogger.AppLog(s, "ResourceLoader", 805);
								Debug.LogError(s);
							}

							// dispose cached data if loading was failed.
							try
							{
								// Reached only after a failed attempt, because success breaks out
								// above. Exceptions from Dispose are swallowed so the retry loop
								// goes on.
								if (www != null)
								{
									www.Dispose();
								}
							}
							catch (Exception)
							{
							}

							retryCount -= 1;

							int waitTime2 = 1;
							if (waitTime2 > 0)
							{
								yield return new WaitForSeconds(waitTime2);
							}
						}

						// After 5 failed attempts the Req is left in ERROR and the bundle is not
						// cached.
						if (!isSucceeded)
						{
							str = ("ResourceLoader:error pop " + bname).ToString();
							NetLogger.NetLog(str);
							Debug.Log(str);
							TestFlightSDK.Log(str);
							// The popup shows the last recorded errorCode, and its close action
							// quits the application.
							PopupBoard.Error("データロードエラー", "電波状況やネットワーク設定等を確認してください。アプリを起動しなおします。" + errorCode, null, () => Application.Quit());
						}
						else
						{
							str = ("ResourceLoader:OK " + bname).ToString();
							NetLogger.NetLog(str);
							Debug.Log(str);
							TestFlightSDK.Log(str);
						}
					}
				}
			}

			yield return null; // Skip a frame.
		}
	}

	private void addToCachedBundleList(string bname)
	{
		// The array copy is rebuilt even when the name was already present.
		if (!cachedBundleNames.Contains(bname)) cachedBundleNames.Add(bname);
		cachedBundleNamesArray = cachedBundleNames.ToArray();
	}

	private bool isAllCached()
	{
		if (!USE_ASSET_BUNDLE)
		{
			return true;
		}

		foreach (string bname in buildedNames)
		{
			if (!isCached(bname)) return false;
		}

		return true;
	}

	private bool isCached(string[] bnames)
	{
		if (!USE_ASSET_BUNDLE || bnames == null)
		{
			return true;
		}

		foreach (string bname in bnames)
		{
			if (!isCached(bname)) return false;
		}

		return true;
	}

	private bool isCached(string bname)
	{
		// Also true for BGM bundles skipped while BGM is off, so the caching wait and the cache
		// checks do not block on bundles that are never fetched.
		return !USE_ASSET_BUNDLE || (IsNotBgmEnabled && isBgmBundle(bname)) || cachedBundleNames.Contains(bname);
	}

	private bool isReallyCached(string bname)
	{
		// No BGM exemption: only a name recorded in cachedBundleNames counts.
		return !USE_ASSET_BUNDLE || cachedBundleNames.Contains(bname);
	}

	private bool isReallyCached(string[] bnames)
	{
		if (!USE_ASSET_BUNDLE)
		{
			return true;
		}

		foreach (string bname in bnames)
		{
			if (!isReallyCached(bname)) return false;
		}

		return true;
	}

	//---------- 遅延リソース接続

	/// Load the specified asset's assets
	private Object load(string n)
	{
		return load(n, typeof(Object));
	}

	private Object load(string n, System.Type type)
	{
		if (!USE_ASSET_BUNDLE)
		{
			return null;
		}

		// Searches loaded bundles in the dictionary's enumeration order, and the first match wins.
		// If two bundles hold the same name, the result depends on that order.
		foreach (string bname in loadedBundles.Keys)
		{
			Bundle bundle = loadedBundles[bname];
			if (bundle.assetPack != null)
			{
				// The AssetPack match compares names only and ignores the requested type.
				foreach (Object obj in bundle.assetPack.data)
				{
					if (obj != null && obj.name == n)
					{
						return obj;
					}
				}
			}

			AssetBundle assetBundle = bundle.bundle;
			if (assetBundle.Contains(n))
			{
				// Checked against null because Load returns null when the name exists but not as
				// the requested type. The search then moves on to the next bundle.
				Object res = assetBundle.Load(n, type);
				if (res != null) return res;
			}
		}

		// Refreshed only for the log message below.
		updateLoadedBundleNames();

		string str = ("ResourceLoader: " + n + "/" + type + " is not contained in " + loadedBundleNames.ToReadableString()).ToString();
		NetLogger.NetLog(str);
		Debug.Log(str);
		TestFlightSDK.Log(str);
		return null;
	}

	private Object instantiateMainAsset(string bname)
	{
		if (!USE_ASSET_BUNDLE)
		{
			return null;
		}

		if (!isLoaded(bname))
		{
			return null;
		}

		Bundle bundle = loadedBundles[bname];
		if (bundle == null) throw new Boo.Lang.Runtime.AssertionFailedException("b != null");
		return Object.Instantiate(bundle.mainAsset);
	}

	/// unload all asset bundles
	private void unloadAll()
	{
		if (!USE_ASSET_BUNDLE) return;
		// Reference counts are ignored. Unload(false) keeps objects already taken from the bundles
		// alive.
		foreach (string bname in loadedBundles.Keys)
		{
			Bundle bundle = loadedBundles[bname];
			bundle.unloadAll();
		}
		loadedBundles.Clear();
		updateLoadedBundleNames();
	}

	/// unload a specified bundle when it is no longer referenced.
	private void unloadBundle(string bname)
	{
		if (!USE_ASSET_BUNDLE) return;
		if (!unrefBundle(bname)) return;
		// Reached only once the count is 0 or below. The Bundle is unloaded with Unload(false) and
		// its entry removed.
		loadedBundles[bname].unloadAll();
		loadedBundles.Remove(bname);
		updateLoadedBundleNames();
	}

	/// unload a specified bundle compleletely.
	private void disposeBundle(string bname)
	{
		if (!USE_ASSET_BUNDLE) return;
		// The Remove runs even when the name is absent, in which case Dictionary.Remove just
		// returns false.
		if (loadedBundles.ContainsKey(bname)) loadedBundles[bname].dispose();
		loadedBundles.Remove(bname);
		updateLoadedBundleNames();
	}

	/// unload bundles after screen change
	private void unloadAtScreenChange(string[] names)
	{
		if (!USE_ASSET_BUNDLE) return;
		Boo.Lang.List<string> list = new Boo.Lang.List<string>();
		foreach (string name in names)
		{
			list.Add(name);
		}

		// Iterates over a copy of the keys because disposeBundle removes entries during the loop.
		// The ContainsKey check skips entries already gone.
		foreach (string bname in loadedBundles.Keys.ToArray())
		{
			if (list.Contains(bname) || !loadedBundles.ContainsKey(bname)) continue;
			Bundle bundle = loadedBundles[bname];
			if (!bundle.notUnloadAtScreenChange) disposeBundle(bname);
		}
	}

	/// unload bundles after scene change
	private void unloadAtSceneChange(string[] names)
	{
		if (!USE_ASSET_BUNDLE) return;
		Boo.Lang.List<string> list = new Boo.Lang.List<string>();
		foreach (string name in names)
		{
			list.Add(name);
		}

		foreach (string bname in loadedBundles.Keys.ToArray())
		{
			if (list.Contains(bname) || !loadedBundles.ContainsKey(bname)) continue;
			disposeBundle(bname);
		}
	}

	/// check whether bundle is ready
	private bool isReady(string bname)
	{
		if (!USE_ASSET_BUNDLE)
		{
			return true;
		}

		// A BGM bundle skipped while BGM is off counts as ready even though it never enters
		// loadedBundles.
		if (IsNotBgmEnabled && isBgmBundle(bname))
		{
			return true;
		}

		return isLoaded(bname);
	}

	/// check whether bundles are ready
	private bool isReady(string[] bnames)
	{
		if (!USE_ASSET_BUNDLE)
		{
			return true;
		}

		foreach (string bname in bnames)
		{
			if (!isReady(bname)) return false;
		}

		return true;
	}

	/// dump debug
	private void dumpAll()
	{
		foreach (string name in loadedBundles.Keys.ToArray())
		{
			Bundle bundle = loadedBundles[name];
			// LoadAll loads every asset of each loaded bundle into memory, only so their names can
			// be logged.
			Object[] aaa = bundle.bundle.LoadAll();

			string str = "bundle loadAll: ok".ToString();
			NetLogger.NetLog(str);
			Debug.Log(str);
			TestFlightSDK.Log(str);
			List<string> objnames = new List<string>();
			foreach (Object o in aaa)
			{
				objnames.Add(o.name);
			}
			str = ("al objnames: " + objnames.ToArray().ToReadableString()).ToString();
			NetLogger.NetLog(str);
			Debug.Log(str);
			TestFlightSDK.Log(str);
		}
	}
}
