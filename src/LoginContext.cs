/*
 * Runs the startup login flow as a persistent singleton component. login() asks the OpenSocialUtil
 * instance to authenticate, success calls the game-init API, and a successful init response fills
 * user, game and asset-bundle settings while a coroutine downloads and unzips the master data.
 * Progress is kept in three flags (loginDone, initDone, dbLoaded), and wasLogin needs all of them
 * set. Failures set isError_ and errorMessage_ for callers to poll. Each step is logged through
 * NetLogger, Debug.Log and a third logger.
 */
using UnityEngine;
using System;
using LitJson;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Boo.Lang.Runtime;
using Ionic.Zip;
using System.IO;

[Serializable]
public class LoginContext: MonoBehaviour {
	public bool tutorialFinished;
	public SyretixApiResponse response;
	
	protected OpenSocialUtil __osa_util;
	protected bool loginDone;
	protected bool initDone;
	protected bool dbLoaded;
	protected bool isError_;
	protected SyretixApiResponse.Status gameInitStatus_;
	protected OsaError osaError_;
	/// <summary>
	/// Static and true as initialised, so updateFromGameInitResponse loads master data from the zip
	/// URL in a coroutine instead of from the init result, and dbLoaded only becomes true once that
	/// download succeeds.
	/// </summary>
	[NonSerialized] protected static bool init_by_zip_url = true;
	
	protected string errorMessage_;
	
	/// <summary>
	/// Name of the GameObject that Instance finds or creates; the lookup adds a leading "/" so only
	/// a root-level object matches.
	/// </summary>
	[NonSerialized]
		private static string OBJNAME = "__WWWManager__";
	
	/// <summary>
	/// gameInitStatus_ starts as OK and changes only when an init response carries a status other
	/// than 0 or 512.
	/// </summary>
	public LoginContext() {
		this.gameInitStatus_ = SyretixApiResponse.Status.OK;
	}
	
	public OsaError osaError {
		get {
			return osaError_;
		}
	}
	
	
	/// <summary>
	/// True only once login, game init and master-data loading have all finished; clearFields
	/// resets every one of these flags, so a new login() makes this false again.
	/// </summary>
	public bool wasLogin {
		get {
			bool r = loginDone;
			if (r)
				r = initDone;
			if (r)
				r = dbLoaded;
			return r;
		}
	}
	
	public bool isError {
		get {
			return isError_;
		}
	}
	
	public SyretixApiResponse.Status gameInitStatus {
		get {
			return gameInitStatus_;
		}
	}
	
	/// <summary>
	/// Status 512 is accepted as a successful init by onInitSuccess, so this reports it only after
	/// master data has also loaded.
	/// </summary>
	public bool isNotRegistered {
		get {
			return response != null && response.status == 512 && dbLoaded;
		}
	}
	
	public string errorMessage {
		get {
			return errorMessage_;
		}
	}

	// This device's id (AssetBundleObject names bundles with it).
	public string deviceID {
		get {
			return SystemInfo.deviceUniqueIdentifier;
		}
	}
	
	/// <summary>
	/// Resets per-attempt state; gameInitStatus_ is not touched, so a status from an earlier failed
	/// init stays readable.
	/// </summary>
	private void clearFields() {
		this.tutorialFinished = false;
		this.response = null;
		this.loginDone = false;
		this.initDone = false;
		this.dbLoaded = false;
		this.isError_ = false;
		this.osaError_ = null;
		this.errorMessage_ = null;
	}
	
	public void Awake() {
		this.__osa_util = OpenSocialUtil.getInstance();
		this.loginDone = false;
		this.initDone = false;
		this.dbLoaded = false;
		this.osaError_ = null;
	}
	
	/// <summary>
	/// Earlier state is cleared first so that wasLogin and isError reflect only this attempt; the
	/// outcome arrives later through one of the three callbacks.
	/// </summary>
	public void login() {
		this.clearFields();
		this.__osa_util.login(onLoginSuccess, ((OsaError error) => onLoginError(error)), () => onLoginCancel());
	}
	
	/// <summary>
	/// Fields are cleared only when logout succeeds; on failure the state is left as it was and the
	/// error goes straight to fail.
	/// </summary>
	public void logout(System.Action<bool> succ, System.Action<object> fail) {
		OpenSocialUtil osu = OpenSocialUtil.getInstance();
		osu.logout(delegate(bool b) {
			this.clearFields();
			succ(b);
		}, delegate(OsaError p) {
			fail(p);
		});
	}
	
	/// <summary>
	/// Sets the viewer id and then skips the OpenSocialUtil login, going straight to game init as
	/// if login had succeeded for userID.
	/// </summary>
	public void debugLogin(int userID) {
		this.__osa_util.debugSetViewerID(userID.ToString());
		onLoginSuccess(userID);
	}

	public void  onLoginSuccess( int  userId ) {
		var msg = "userId="+userId;
		NetLogger.NetLog (msg);
		Debug.Log (msg);
		TestFlightSDK.Log (msg);
		this.loginDone = true;
		SyretixGameInitApiArgs param = new SyretixGameInitApiArgs();
		// Sends a game-init request with default arguments; the flow continues in onInitSuccess or
		// onInitError.
		SyretixApi.gameInit(param, onInitSuccess, onInitError );
	}

	public void  onLoginError( OsaError  error ) {
		var msg = "login error:"+error.description;
		NetLogger.NetLog (msg);
		Debug.Log (msg);
		TestFlightSDK.Log (msg);
		// loginDone stays false here, so wasLogin remains false after a login error.
		this.osaError_ = error;
		this.isError_ = true;
		this.errorMessage_ = error.ToString();
	}

	public void  onLoginCancel() {
		var msg = "login cancel";
		NetLogger.NetLog (msg);
		Debug.Log (msg);
		TestFlightSDK.Log (msg);
		this.isError_ = true;
		this.errorMessage_ = "login cancel";
		// Cancelling ends the run: an error is flagged and the application is asked to quit.
		Application.Quit ();
	}
	
	public void  onInitSuccess(SyretixApiResponse response_) {
		var msg = "onInitSuccess";
		NetLogger.NetLog (msg);
		Debug.Log (msg);
		TestFlightSDK.Log (msg);
		this.response = response_;
		// Both status 0 and status 512 go on to setup. For example, status 3 would set isError_,
		// store (Status)3 in gameInitStatus_ and set errorMessage_ to "status=3".
		if (this.response.status == 0 || this.response.status == 512) {
			updateFromGameInitResponse(this.response);
		} else {
			this.isError_ = true;
			this.gameInitStatus_ = (SyretixApiResponse.Status)this.response.status;
			this.errorMessage_ = "status="+this.response.status;
		}
	}

	public void  onInitError( OsaError  error ) {
		var msg = "init error:"+error.description;
		NetLogger.NetLog (msg);
		Debug.Log (msg);
		TestFlightSDK.Log (msg);
		this.isError_ = true;
		this.errorMessage_ = error.ToString();
	}

	/// <summary>
	/// Reads the result through JsonValueGetter and writes it into MasterDB, UserData, GameData and
	/// the Url statics. initDone is set only after every value has been copied, including the
	/// player object.
	/// </summary>
	public void updateFromGameInitResponse(SyretixApiResponse response) {
		if (!init_by_zip_url) { 
			MasterDB.updateByGameInitResult(response.result);
			this.dbLoaded = true;
		}
		UserData ud = UserData.Instance();
		JsonValueGetter jarg = new JsonValueGetter(response.result);
		var bundle_url = jarg.getString("master_zip_url");
		{
			var msg = "master_zip_url="+bundle_url;
			NetLogger.NetLog (msg);
			Debug.Log (msg);
			TestFlightSDK.Log (msg);
		}
		// The download runs as a coroutine on this component, so this method finishes before the
		// master data arrives; dbLoaded is set later by updateMasterDB.
		if( init_by_zip_url)
			StartCoroutine( updateMasterDB( bundle_url ) );

		GameData gd = GameData.instance();
		gd.session_id = jarg.getString("session_id");
		gd.client_version = jarg.getInt("client_version");
		{
			var msg = "session_id="+gd.session_id;
			NetLogger.NetLog (msg);
			Debug.Log (msg);
			TestFlightSDK.Log (msg);
		}
		{
			var msg = "binfile_url_root="+jarg.getString("binfile_url_root");
			NetLogger.NetLog (msg);
			Debug.Log (msg);
			TestFlightSDK.Log (msg);
		}
		{
			var msg = "client_version="+gd.client_version;
			NetLogger.NetLog (msg);
			Debug.Log (msg);
			TestFlightSDK.Log (msg);
		}
		{
			var msg = "cbv="+jarg.getString("cbv");
			NetLogger.NetLog (msg);
			Debug.Log (msg);
			TestFlightSDK.Log (msg);
		}
		{
			var msg = "tutorial_finished="+jarg.getBool("tutorial_finished");
			NetLogger.NetLog (msg);
			Debug.Log (msg);
			TestFlightSDK.Log (msg);
		}
		this.tutorialFinished = jarg.getBool("tutorial_finished");
		//interval関係
		{
			DateTime nowTime = jarg.getDateTime("now");
			{
				var msg = "now="+nowTime;
				NetLogger.NetLog (msg);
				Debug.Log (msg);
				TestFlightSDK.Log (msg);
			}
			ud.setLoginTime(nowTime);
			// The offset between the server's "now" and the local UTC clock is stored in UserData
			// for later time calculations.
			ud.setTimeDiffFromServer(nowTime, DateTime.UtcNow);
		}
		{
			var msg = "timeDiffFromServer="+ud.timeDiffFromServer;
			NetLogger.NetLog (msg);
			Debug.Log (msg);
			TestFlightSDK.Log (msg);
		}
		//AP回復関連
		ud.setMApRecoverTime(jarg.getInt("ap_recover_seconds"));
		ud.setFApRecoverTime(jarg.getInt("fp_recover_seconds"));
		ud.setDApRecoverTime(jarg.getInt("dp_recover_seconds"));
		{
			var msg = "ap_recover_seconds="+ud.mApRecoverTime;
			NetLogger.NetLog (msg);
			Debug.Log (msg);
			TestFlightSDK.Log (msg);
		}
		{
			var msg = "fp_recover_seconds="+ud.fApRecoverTime;
			NetLogger.NetLog (msg);
			Debug.Log (msg);
			TestFlightSDK.Log (msg);
		}
		{
			var msg = "dp_recover_seconds="+ud.dApRecoverTime;
			NetLogger.NetLog (msg);
			Debug.Log (msg);
			TestFlightSDK.Log (msg);
		}
		//FEVER关
		ud.setFeverApConsumeDownRate(jarg.getDouble("fever_ap_consume_down_rate"));
		{
			var msg = "fever_ap_consume_down_rate=" + ud.feverApConsumeDownRate;
			NetLogger.NetLog(msg);
			Debug.Log (msg);
			TestFlightSDK.Log (msg);
		}

		// Asset Bundle关连信息更新
		Url.ASSET_BUNDLE_VERSION = jarg.getInt("bundle_version");
		Url.ASSET_BUNDLE_URL_IOS = jarg.getString("bundle_url_root_ios");
		Url.ASSET_BUNDLE_URL_ANDROID = jarg.getString("bundle_url_root_android");
		{
			var msg = "ASSET_BUNDLE_VERSION=" + Url.ASSET_BUNDLE_VERSION;
			NetLogger.NetLog(msg);
			Debug.Log (msg);
			TestFlightSDK.Log (msg);
		}
		{
			var msg = "ASSET_BUNDLE_URL_IOS=" + Url.ASSET_BUNDLE_URL_IOS;
			NetLogger.NetLog(msg);
			Debug.Log (msg);
			TestFlightSDK.Log (msg);
		}
		{
			var msg = "ASSET_BUNDLE_URL_ANDROID=" + Url.ASSET_BUNDLE_URL_ANDROID;
			NetLogger.NetLog(msg);
			Debug.Log (msg);
			TestFlightSDK.Log (msg);
		}

		ud.updatePlayer(jarg.getObject("player"));
		this.initDone = true;
	}
	
	/// <summary>
	/// Tries the download up to five times, with i counting down from 5 in the log. It waits one
	/// second after each transfer and one more between attempts. A completed download is unzipped,
	/// decoded and handed to MasterDB, which ends the loop. An unreadable zip stops the coroutine
	/// at once with isError_ set and no retry. If all five attempts fail, an error popup is shown
	/// whose callback quits the application.
	/// </summary>
	public IEnumerator updateMasterDB(string url) {
		bool success=false;
		string extern_msg = null;
		for(int i=5; i>0 ; i--){
			var m = "start to load MasterDB: retry="+i;
			NetLogger.NetLog (m);
			Debug.Log (m);
			TestFlightSDK.Log (m);
			WWW www = new WWW(url);
			// Polls once per frame until the transfer finishes or reports an error.
			while(!(www.isDone)&&( www.error==null)){
				yield return null;
			}
			yield return new WaitForSeconds(1);
			m = "end to load MasterDB";
			NetLogger.NetLog (m);
			Debug.Log (m);
			TestFlightSDK.Log (m);
			if(www.error!=null){
				m = "www.error="+www.error;
				NetLogger.NetLog (m);
				Debug.Log (m);
				TestFlightSDK.Log (m);
				extern_msg = www.error;
				m = "MasterDB loading error: "+www.error;
				NetLogger.AppLog(m, "LoginContext", 195);
				Debug.LogError(m);
			}else if(www.isDone){
				m = "www.isDone";
				NetLogger.NetLog (m);
				Debug.Log (m);
				TestFlightSDK.Log (m);
				var bin = Decompress(www.bytes);
				// Null means the archive could not be read or had no data.json entry.
				if(bin == null) {
					this.isError_ = true;
					this.errorMessage_ = "マスターデータが壊れています。";
					yield break;
				}
				
				// The payload is decoded as UTF-8.
				var enc = System.Text.Encoding.UTF8;
				int count = enc.GetCharCount(bin, 0, bin.Length);
				char[] strBuf = new char[count];
				enc.GetChars(bin, 0, bin.Length, strBuf, 0 );
				string json_source = new string(strBuf);
				var reader = MyJsonMapper.ToObject(json_source);
				MasterDB.updateByGameInitResult(reader);
				success=true;
				break;
			}else{
				m = "www unknown error";
				NetLogger.NetLog (m);
				Debug.Log (m);
				TestFlightSDK.Log (m);
				extern_msg="unknown www error";
				m = "MasterDB loading error(2)";
				NetLogger.AppLog(m, "LoginContext", 224);
				Debug.LogError(m);
			}
			// Exceptions from Dispose are swallowed so they cannot end the retry loop; the success
			// path breaks out before reaching this.
			try{
				if(www!=null)www.Dispose();
			}catch(Exception){
			}
			yield return new WaitForSeconds(1);
		}
		//error handling
		if(!success){	
			var m = "MasterDB:error";
			NetLogger.NetLog (m);
			Debug.Log (m);
			TestFlightSDK.Log (m);
			PopupBoard.Error("エラー", string.Concat("電波状況やネットワーク設定等を確認してください。アプリを起動しなおします。", extern_msg), null, () => Application.Quit());
		}else{
			this.dbLoaded = true;
			var m = "MasterDB:OK";
			NetLogger.NetLog (m);
			Debug.Log (m);
			TestFlightSDK.Log (m);
		}
	}
	
	/// <summary>
	/// Fills buffer from index 0 until Read returns 0 and returns the byte total. The buffer is
	/// never grown, so once it is full the requested count becomes 0 and the loop ends.
	/// </summary>
	public static int ReadAllBytesFromStream(Stream stream, ref byte[] buffer)
	{
		// Use this method is used to read all bytes from a stream.
		int offset = 0;
		int totalCount = 0;
		while (true)
		{
			int bytesRead = stream.Read(buffer, offset, buffer.Length - offset);
			if (bytesRead == 0)
			{
				break;
			}
			offset += bytesRead;
			totalCount += bytesRead;
		}
		return totalCount;
	}
	
	/// <summary>
	/// Scans the zip for a non-directory entry named exactly data.json and returns its bytes, with
	/// the buffer sized from UncompressedSize. Returns null if no such entry exists or if any
	/// exception is thrown while reading.
	/// </summary>
	public static byte[] Decompress(byte[] buffer) {
		MemoryStream ms = null;
		byte[] out_buf = null;
		try {
			ms = new MemoryStream(buffer);
			ZipInputStream input =  new ZipInputStream(ms);
			ZipEntry entry = input.GetNextEntry();
			
			while(entry != null) {
				if(entry.IsDirectory) {
					entry = input.GetNextEntry();
					continue;
				}
				if(!string.Equals(entry.FileName, "data.json")) {
					entry = input.GetNextEntry();
					continue;
				}
				var msg = "extract data.json size="+entry.UncompressedSize+" zip_size="+entry.CompressedSize;
				NetLogger.NetLog (msg);
				Debug.Log (msg);
				TestFlightSDK.Log (msg);
				out_buf = new byte[entry.UncompressedSize];
				int totalCount = ReadAllBytesFromStream(input, ref out_buf);
				break;
			}
			input.Close();
			
		} catch(Exception e) {
			var m = "Decompress error:"+e;
			NetLogger.NetLog (m);
			Debug.Log (m);
			TestFlightSDK.Log (m);
		} finally {
			if(ms != null) ms.Dispose();
		}
		return out_buf;
	}
	
		
	/// <summary>
	/// Makes sure the WWWManager singleton exists first. It then reuses or creates a persistent
	/// GameObject named OBJNAME and caches its LoginContext component in _instance.
	/// </summary>
	public static LoginContext Instance() {
		WWWManager.Instance();
		if (_instance == null) {
			var o = GameObject.Find("/" + LoginContext.OBJNAME);
			if (o == null) {
				o = new GameObject(LoginContext.OBJNAME);
				GameObject.DontDestroyOnLoad(o);
			}
			if (o == null) throw new AssertionFailedException("o != null");
			LoginContext._instance = o.SetComponent<LoginContext>();
			if (LoginContext._instance == null) throw new AssertionFailedException("_instance != null");
		}
		return LoginContext._instance;
	}
	
	[NonSerialized] private static LoginContext _instance;
	
	/// <summary>
	/// In the editor no login is started here; on other platforms each call runs login(), which
	/// clears the previous state.
	/// </summary>
	public static void DoLogin() {
		LoginContext lc = LoginContext.Instance();
		
		if( Application.isEditor){
			var msg = "try to debug login";
			NetLogger.NetLog (msg);
			Debug.Log (msg);
			TestFlightSDK.Log (msg);
			if(lc.wasLogin)return;
		}else{
			var msg = "try to normal login";
			NetLogger.NetLog (msg);
			Debug.Log (msg);
			TestFlightSDK.Log (msg);
			lc.login ();
		}
	}
}
