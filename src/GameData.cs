/*
 * Keeps settings and session values on one persistent "__GameData__" object returned by
 * instance(). The BGM and SE flags are stored as ints (0 off, nonzero on), exposed as bools,
 * loaded from PlayerPrefs by load during Awake and written by save. Cached asset-bundle versions
 * are kept per bundle in PlayerPrefs under "AB" plus the bundle name.
 */
using UnityEngine;
using System;

/// <summary>
/// ゲームデータクラス
/// </summary>
[Serializable]
public class GameData : NMHBehaviour {
	#region パラメーター定義
	protected	string	_opensocial_viewier_id;// opensocialというだけで、mixiと決めつけてはいけない
	protected	string	_session_id;
	protected	int		_client_version;
	protected	int		_data_version;
	public	int		_bgm_enabled;			// bgmがoffならzero, そうでなければ非ゼロで
	public int		_se_enabled;
	#endregion
	
	/// <summary>
	/// Defaults set before Awake; Awake's load then replaces both sound flags with the PlayerPrefs
	/// values.
	/// </summary>
	public GameData() {
		_opensocial_viewier_id 	= "TestOpensocialViewerID";
		_session_id 				= string.Empty;
		_bgm_enabled				= 1;
		_se_enabled				= 1;
	}

	#region パラメーターアクセス
	// アクセス用boolプロパティ以下:
	public bool bgm_enabled {
		// Any nonzero stored value reads as on; the setter always writes 1 or 0.
		get {return (!(_bgm_enabled == 0));}
		set {_bgm_enabled = !value?0:1;}
	}
	public bool se_enabled {
		get {return (!(_se_enabled == 0));}
		set {_se_enabled = !value ? 0:1;}
	}
	#endregion //パラメーターアクセス
	
	/// <summary>
	/// インスタンス生成
	/// </summary>
	public void Awake() {
		GameData d = this;

		if (PlayerPrefs.HasKey("client_version"))
			_client_version = PlayerPrefs.GetInt("client_version");
		
		_client_version = 0;
		d.load();
	}
	
	public void Start() {
	
	}
	
	public void Update() {
		
	}
	
	/// <summary>
	/// 本体を返す
	/// </summary>
	[NonSerialized()]
	static private GameData __instance;
	/// <summary>
	/// Lazily finds or creates the root object, keeps it across scene loads, and caches the
	/// component in __instance.
	/// </summary>
	static public GameData instance() {
		if(__instance == null) {
			string name				= "__GameData__"; 
			GameObject	go				= GameObject.Find("/"+name);
			if(go == null){
				go					= new GameObject(name);
				GameObject.DontDestroyOnLoad(go);
			};
			__instance				= ExtensionModule.SetComponent<GameData>(go);
		}
		
		if(__instance == null) throw new Boo.Lang.Runtime.AssertionFailedException("__instance != null");
		return __instance;
	}
	
	public void load() {
		// Missing keys default to 1, so sound starts enabled on a first run.
		_bgm_enabled = PlayerPrefs.GetInt("bgm_enabled", 1);
		_se_enabled = PlayerPrefs.GetInt("se_enabled", 1);
	}
	
	/// <summary>
	/// Changes to the flags persist only once this runs; it also flushes everything written so far.
	/// </summary>
	public void save() {
		PlayerPrefs.SetInt("client_version", _client_version);
		PlayerPrefs.SetInt("bgm_enabled", _bgm_enabled);
		PlayerPrefs.SetInt("se_enabled", _se_enabled);
		PlayerPrefs.Save();
	}
	
	public void markAsCachedAssetBundle(string bundleName, int ver) {
		// Does not call PlayerPrefs.Save, so the mark reaches disk on a later save() or when the
		// application exits.
		PlayerPrefs.SetInt("AB"+bundleName, ver);
	}
	
	public bool isMarkedAsCachedAssetBundle(string bundleName, int ver) {
		int r = PlayerPrefs.GetInt("AB"+bundleName, 0);
		// Counts as cached when the stored version is at least the one asked for. Example: marked
		// 3, asking 2 gives true and asking 4 gives false. An unmarked bundle reads 0, which
		// passes only for version 0.
		return r>=ver;
	}

	#region パラメーターアクセス
	// アクセス用プロパティ以下:
	public string opensocial_viewier_id
	{
		get {return (this._opensocial_viewier_id);}
		set {this._opensocial_viewier_id = value;}
	}
	public string session_id
	{
		get {return (this._session_id);}
		set {this._session_id = value;}
	}
	public int client_version
	{
		get {return (this._client_version);}
		set {this._client_version = value;}
	}
	public int data_version
	{
		get {return (this._data_version);}
		set {this._data_version = value;}
	}
	#endregion
}
