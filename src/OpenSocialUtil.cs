/*
 * Unity component that fronts the social platform. On its first Awake it sets up process-wide
 * static state once: viewer id, token, platform object, default skin, and timeout and retry
 * settings. Each instance also gets its own request queue. Callers build ApiRequest objects
 * through the make...ApiRequest methods, which pass through to the platform, and queue them with
 * addRequest. Update then resizes the community button and runs execRequests, which keeps at most
 * three queued requests active. Login results come back through static handlers, which look up the
 * component on the callback object and fire the stored caller callbacks.
 */
using System;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class OpenSocialUtil : MonoBehaviour
{
	[Serializable]
	public enum PlatformType {
		MBGA,
		
		NUM_MAX
	}

	[NonSerialized]
	private static PlatformType PLATFORM_TYPE = PlatformType.MBGA;
	
	[NonSerialized]
	private static GUISkin __customSkin = null;

	[NonSerialized]
	private static String __token = null;
	
	[NonSerialized]
	private static String __viewer_id = null;

	[NonSerialized]
	private static PlatformBase __platform = null;

	/// <summary>
	/// Set after the first initStaticParams run, so static state is set up only once even when
	/// several components run Awake.
	/// </summary>
	[NonSerialized]
	private static bool __initialized = false;

	[NonSerialized]
	private static Action<OsaError> __error_callback = null;

	/// <summary>
	/// The timeout and retry count default to 30 and 5 when static state is first set up; values
	/// set before that are overwritten.
	/// </summary>
	[NonSerialized]
	private static float __api_timeout_period = 0F;

	[NonSerialized]
	private static int __api_number_of_retries = 0;

	/// <summary>
	/// Upper bound on how many queue entries execRequests looks at, and so can start, in each
	/// frame.
	/// </summary>
	[NonSerialized]
	private static int PARALLEL_REQUEST_NUM = 3;

	public GUISkin customSkin;
	public int communityButtonWidth;
	public int communityButtonHeight;
	/// <summary>
	/// Created by initRequests in Awake; addRequest before then has no list to add to.
	/// </summary>
	private List<object> __requests;
	private Action<int> __login_callback_success;
	private Action<OsaError> __login_callback_error;
	private Action __login_callback_cancel;
	private Action<bool> __logout_callback_success;
	private Action<string> __auth_callback_success;

	/// <summary>
	/// Prefixes the text with the class tag and writes it to the network logger, the Unity console
	/// and one more log sink; LogError differs only in using Debug.LogError.
	/// </summary>
	private static void Log(string text)
	{
		string msg = RuntimeServices.op_Addition("[OpenSocialUtil]", (object) text).ToString();
		NetLogger.NetLog(msg);
		Debug.Log(msg);
		TestFlightSDK.Log(msg);
	}
	
	private static void LogError(string text)
	{
		string msg = RuntimeServices.op_Addition("[OpenSocialUtil]", (object) text).ToString();
		NetLogger.NetLog(msg);
		Debug.LogError(msg);
		TestFlightSDK.Log(msg);
	}

	public static String auth_token
	{
		get { return __token; }
	}
	
	public static String str_viewer_id
	{
		get { return __viewer_id; }
	}

	/// <summary>
	/// Parses the stored viewer id; null, empty, non-numeric or out-of-range values give 0. For
	/// example, "12345" gives 12345 and "abc" gives 0.
	/// </summary>
	public static int viewer_id
	{
		get { 
			if(!string.IsNullOrEmpty(__viewer_id)){
				try{
					return int.Parse(__viewer_id);
				}catch(Exception){
				}
			}
			return 0;
		}
	}
	
	public static String app_id
	{
		// Empty string until a platform object exists.
		get { return (__platform == null) ? string.Empty: __platform.app_id; }
	}

	static public Action<OsaError> error_callback
	{
		get { return __error_callback; }
	}
	
	static public float api_timeout_period
	{
		get { return __api_timeout_period; }
		set { __api_timeout_period = value; }
	}
	
	static public int api_number_of_retries
	{
		get { return __api_number_of_retries; }
		set { __api_number_of_retries = value; }
	}

	static private void initStaticParams()
	{
		// Runs only once; later calls from further Awake calls keep the existing token and viewer
		// id.
		if(! __initialized){
			__token = null;
			__viewer_id = null;
			__platform = null;
			__customSkin = null;
			__error_callback = null;
			api_timeout_period = 30F;
			api_number_of_retries = 5;
			if(PLATFORM_TYPE == PlatformType.MBGA)
			{
				__platform = new Mbga();
				string DEFAULT_SKIN_PATH = "Assets/GUIs/MobageGUI.guiskin";
				__customSkin = (GUISkin) Resources.LoadAssetAtPath(DEFAULT_SKIN_PATH, typeof(GUISkin));
			}
			else
			{
				LogError("OpenSocialUtil Invalid PlatformType");
			}
			// Registers the static login handlers, so login results reach onLoginSuccess,
			// onLoginError and onLoginCancel whichever component asked for the login.
			__platform.initialize(
				new Action<string>(onLoginSuccess),
				new Action<OsaError>(onLoginError),
				new Action(onLoginCancel));
			__initialized = true;
		}
	}

	public void initialize()
	{
		Log("initialize start");

		initStaticParams();
		// Uses Unity's object truth test, so a missing or destroyed skin from the inspector is
		// replaced by the default loaded in initStaticParams.
		if (! (bool) this.customSkin) {
			this.customSkin = __customSkin;
		}
		// Sizes start at 0 and are set by updateButton on each Update.
		communityButtonWidth = 0;
		communityButtonHeight = 0;
		initRequests();
		Log("initialize end");
	}

	static public void setErrorCallback( Action<OsaError> func)
	{
		__error_callback = func;
		Log("setErrorCallback");
	}

	public void initRequests()
	{
		Log("initRequests");
		// Replaces the queue, dropping any requests that have not run.
		__requests = new List<object>();
	}
	
	public void execRequests()
	{
		int num = 0;
		// The range is fixed when the loop starts, and num counts removals, so current keeps
		// pointing at the next unvisited entry after RemoveAt shifts the list.
		foreach(int i in Builtins.range(__requests.Count))
		{
			int current = i - num;
			// Only the first PARALLEL_REQUEST_NUM entries are handled. For example, with A
			// finished, B running and C, D, E waiting: A is removed, B is left, C and D are
			// started, and the loop stops at E.
			if(PARALLEL_REQUEST_NUM <= current)
			{
				break;
			}
			ApiRequest api_request = (ApiRequest)__requests[ current ];
			if(api_request.Finished)
			{
				__requests.RemoveAt(current);
				num++;
			}
			else if(! api_request.isRunning)
			{
				// Entries that are neither finished nor running are started here; running entries
				// are left until they finish.
				api_request.request();
			}
		}
	}

	public void addRequest(ApiRequest request)
	{
		__requests.Add( request );
	}

	public void login(Action<int> onSuccess, Action<OsaError> onError, Action onCancel)
	{
		Log("call login");
		// Only the callback that later fires is cleared; the other two stay stored until the next
		// login overwrites them.
		__login_callback_success = onSuccess;
		__login_callback_error = onError;
		__login_callback_cancel = onCancel;
		__platform.login();
	}

	/// <summary>
	/// The platform passes the viewer id as a string, but the caller gets it as an int through
	/// viewer_id, so a non-numeric id arrives as 0.
	/// </summary>
	static public void onLoginSuccess( String data )
	{
		__viewer_id = data;
		OpenSocialUtil osa_util = getInstance();
		// getInstance returns null when the callback object is missing; the viewer id is still
		// stored in that case, and the callback is cleared after one call.
		if( osa_util && osa_util.__login_callback_success != null ){
			osa_util.__login_callback_success(viewer_id);
			osa_util.__login_callback_success = null;
		}
		Log("login success");
	}

	static public void onLoginError( OsaError err )
	{
		// Both login error and cancel clear the viewer id before telling the caller.
		__viewer_id = null;
		OpenSocialUtil osa_util = getInstance();
		if( osa_util && osa_util.__login_callback_error != null ){
			osa_util.__login_callback_error(err);
			osa_util.__login_callback_error = null;
		}
	}

	static public void onLoginCancel()
	{
		__viewer_id = null;
		OpenSocialUtil osa_util = getInstance();
		if( osa_util && osa_util.__login_callback_cancel != null ){
			osa_util.__login_callback_cancel();
			osa_util.__login_callback_cancel = null;
		}
		Log("login cancel");
	}

	public void logout(Action<bool> onSuccess, Action<OsaError> onError)
	{
		Log("call logout");
		__logout_callback_success = onSuccess;
		// The logout runs later through the queue; onLogoutSuccess is its success handler, and
		// errors go straight to the caller's onError.
		ApiRequest request = __platform.makeLogoutRequest(this, new Action<object>(onLogoutSuccess), onError);
        addRequest(request);
	}
	
    public void onLogoutSuccess(System.Object data)
	{
		// The result must be a boxed bool; the viewer id is cleared only when it is true, and the
		// caller receives the same value.
		bool is_logouted = RuntimeServices.UnboxBoolean( data );
		if(is_logouted){
			__viewer_id = null;
		}
		if( __logout_callback_success != null ){
			__logout_callback_success(is_logouted);
			__logout_callback_success = null;
		}
		Log("logout success");
	}

	public void authorize(Action<string> onSuccess, Action<OsaError> onError)
	{
		__auth_callback_success = onSuccess;
		ApiRequest request = __platform.makeAuthlizeRequest(this, new Action<object>(onAuthSuccess), onError);
        addRequest(request);
	}
	
    public void onAuthSuccess(System.Object data)
	{
		// Stored before the caller's callback runs, so the callback can already read auth_token.
		__token = (string)data;
		if( __auth_callback_success != null ){
			__auth_callback_success(__token);
			__auth_callback_success = null;
		}
		Log("authorize success");
	}
	
	public void openPayConfirmDialog(string paymentId, Action<string, bool> onSuccess, Action<OsaError> onError)
	{
		// The platform builds the payment dialog request, which is queued like logout and
		// authorize.
		ApiRequest request = __platform.openPayConfirmDialog(this, paymentId, onSuccess, onError);
        addRequest(request);
	}

	public void launchPortalApp(Action onPortalDismiss)
	{
		__platform.launchPortalApp(onPortalDismiss);
	}

	public void getBalance(Action<object> onSuccess, Action<object> onError)
	{
		__platform.getBalance(onSuccess, onError);
	}
	
	public void invite(int maxPerSelect, Action<System.Collections.Generic.List<string>> onInviteSent, Action onDismiss)
	{
		__platform.invite(maxPerSelect, onInviteSent, onDismiss);
	}
	
	public void buyGameCurrency(Action onDismiss)
	{
		__platform.buyGameCurrency(onDismiss);
	}
	
	public void openDocumentTypeLegal(Action onDismiss)
	{
		__platform.openDocumentTypeLegal(onDismiss);
	}

	public void openDocumentTypeAgreement(Action onDismiss)
	{
		__platform.openDocumentTypeAgreement(onDismiss);
	}

	public void openDocumentTypeContact(Action onDismiss)
	{
		__platform.openDocumentTypeContact(onDismiss);
	}
	
	public void updatePlatformMoneyBalance()
	{
		__platform.updatePlatformMoneyBalance();
	}
	
	public bool showBalanceDialog(Rect rect)
	{
		return __platform.showBalanceDialog(rect);
	}

	// The time stamp that the shop's logListGet sends as "ods": seconds since 1970-01-01 UTC.
	public string getTimeStamp()
	{
		return DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
	}

	public ApiRequest makePersonApiRequest(int userId, string[] fields,
										   Action<object> onSuccess, Action<OsaError> onError){
		return __platform.makePersonApiRequest(this, userId.ToString(), fields, onSuccess, onError);
	}
	
	public ApiRequest makePeopleApiRequest(int[] userIds, string[] fields,
											Action<object> onSuccess, Action<OsaError> onError){
		// Grows the array by one for each id, keeping order; for example, {3, 7} becomes {"3",
		// "7"}, and an empty input gives an empty array.
		string[] id_strs = new string[0];
		foreach(int userId in userIds)
		{
			id_strs = (string[])RuntimeServices.AddArrays( typeof(string), id_strs,
											new string[]{ userId.ToString() });
		}
		return __platform.makePeopleApiRequest(this, id_strs, fields, onSuccess, onError);
	}

	public ApiRequest makeFriendsApiRequest(int userId, string[] fields,
											int offset, int limit, bool filterByhasApp,
										   Action<object> onSuccess, Action<OsaError> onError){
		return __platform.makeFriendsApiRequest(this, userId.ToString(), fields, offset, limit, filterByhasApp, onSuccess, onError);
	}
	
	public ApiRequest makeBlacklistApiRequest(int ownerId, int targetId,int offset, int limit, Action<object> onSuccess, Action<OsaError> onError){
		string ownerId_str = null;
		string targetId_str = null;
		// Ids of 0 or below are passed as null; for example, ownerId 0 and targetId 15 send null
		// and "15".
		if(0 < ownerId)
		{
			ownerId_str = ownerId.ToString();
		}
		if(0 < targetId)
		{
			targetId_str = targetId.ToString();
		}
		return __platform.makeBlacklistApiRequest(this, ownerId_str, targetId_str, offset, limit, onSuccess, onError);
	}
	
	public ApiRequest makeNGWordApiRequest(string text,
								    Action<object> onSuccess,
									Action<OsaError> onError){
		return __platform.makeNGWordApiRequest(this, text, onSuccess, onError);
	}

	public ApiRequest makeTextDataGetApiRequest(string group, string[] entryIds,
							 	   Action<object> onSuccess,
								   Action<OsaError> onError){
		return __platform.makeTextDataGetApiRequest(this, group, entryIds,
													onSuccess, onError);
	}
	
	public ApiRequest makeTextDataCreateApiRequest(string group, string data, int ownerId, int parentId,
							 	   Action<object> onSuccess,
								   Action<OsaError> onError){
		TextData textdata = new TextData();
		textdata.data = data;
		// Owner and parent ids of 0 or below stay unset, so the create request later sends them as
		// empty strings.
		if(0 < ownerId)
		{
			textdata.ownerId = ownerId.ToString();
		}
		if(0 < parentId)
		{
			textdata.parentId = parentId.ToString();
		}
		// The writer is the logged-in viewer; before login this is null.
		textdata.writerId = str_viewer_id;
		return __platform.makeTextDataCreateApiRequest(this, group, textdata,
													onSuccess, onError);
	}
	
	public ApiRequest makeTextDataUpdateApiRequest(string group, string entryId, string data, int ownerId, int parentId,
							 	   Action<object> onSuccess,
								   Action<OsaError> onError){
		// Built like the create entry, but without a writer id.
		TextData textdata = new TextData();
		textdata.data = data;
		if(0 < ownerId)
		{
			textdata.ownerId = ownerId.ToString();
		}
		if(0 < parentId)
		{
			textdata.parentId = parentId.ToString();
		}
		return __platform.makeTextDataUpdateApiRequest(this, group, entryId, textdata,
													onSuccess, onError);
	}

	public ApiRequest makeTextDataDeleteApiRequest(string group, string entryId,
							 	   Action<object> onSuccess,
								   Action<OsaError> onError){
		return __platform.makeTextDataDeleteApiRequest(this, group, entryId,
													onSuccess, onError);
	}
	
	public bool makeButton(Vector2 pos){
		// Width and height come from updateButton and are 0 until the first Update.
		Rect rect = new Rect(0, 0, 0, 0);
		rect.x = pos.x;
		rect.y = pos.y;
		rect.width = (float) communityButtonWidth;
		rect.height = (float) communityButtonHeight;
		return __platform.makeButton(this, rect);
	}

	/// <summary>
	/// 画面解像度に合わせてcommunityButtonのサイズを変える.
	/// </summary>
	public void updateButton(){
		int width = Screen.width;
		int height = Screen.height;
		double size = 0F;
		// Uses the shorter side; for example, 1280x720 gives 720 * 0.11875 = 85.5, truncated to 85
		// for both width and height.
		if( height < width ){
			size = height;
		}else {
			size = width;
		}
		size *= 0.11875;
		communityButtonWidth = (int) size;
		communityButtonHeight = (int) size;
	}

	public void debugSetViewerID(string id){
		__viewer_id = id;
	}

	public void Start()
	{
		Log("start");
	}

	public void Awake()
	{
		OpenSocialUtil self = this;
        // Awake runs before Start and Update on this component, so the queue exists before
        // execRequests first runs.
        self.initialize();
		Log("Awake");
	}

	public void Update()
	{
		OpenSocialUtil self = this;
		self.updateButton();
		self.execRequests();
	}

	public void OnGUI()
	{
	}

	static public OpenSocialUtil getInstance()
	{
		if (PLATFORM_TYPE == PlatformType.MBGA)
		{
			// The component is found on the Mobage callback object, so it must be attached there
			// for the static login handlers to reach it.
			GameObject mb_callback = Mbga.getMobageCallbackObject();
			if (mb_callback)
			{
				return mb_callback.GetComponent<OpenSocialUtil>();
			}
			else {
				LogError("OpenSocialUtil MobageCallback is not found");
			}
		}else {
			LogError("OpenSocialUtil Invalid PlatformType");
		}
		return null;
	}
}
