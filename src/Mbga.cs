/*
 * Connects a generic platform layer to the Mobage SDK: the Mbga class overrides PlatformBase
 * members to run login, open SDK screens and build the ApiRequest subclasses defined below. Each
 * request is constructed idle and later given an ApiWork in Start, which passes the work's
 * callbacks (or its own handlers) to an SDK call. Results are turned from SDK types into _data or
 * _error, and Check keeps returning true while the request is still waiting. Authorization is the
 * odd one out: MbgaAuthCommunicator runs two HTTP coroutines on the OpenSocialUtil host with an
 * SDK authorize step between them. Every class logs through the same three sinks: net logger,
 * Unity console and TestFlight.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;
using LitJson;

[Serializable]
public class Mbga : PlatformBase {

    [NonSerialized]
    internal static Regex idSeparator = new Regex(@":");

    /// <summary>
    /// Set by login and cleared by initializePlatform and the complete, cancel and error handlers;
    /// it only decides whether onLoginRequired writes a log line.
    /// </summary>
    private bool __from_login;

    /// <summary>
    /// The three log helpers add the "[Mbga]" prefix and write the same text to the network log,
    /// the Unity console and the TestFlight log; they differ only in the Unity severity level.
    /// </summary>
    private static void Log(string text) {
        text = ("[Mbga]" + text);
        NetLogger.NetLog(text);
        Debug.Log(text);
        TestFlightSDK.Log(text);
    }

    private static void LogWarning(string text) {
        text = ("[Mbga]" + text);
        NetLogger.NetLog(text);
        Debug.LogWarning(text);
        TestFlightSDK.Log(text);
    }

    private static void LogError(string text) {
        text = ("[Mbga]" + text);
        NetLogger.NetLog(text);
        Debug.LogError(text);
        TestFlightSDK.Log(text);
    }

    [Serializable]
    public enum MBG_REGION {
        MBG_REGION_US = 0,
        MBG_REGION_JP = 1,
        MBG_REGION_CN = 2
    }

    [Serializable]
    public enum MBG_SERVER_TYPE {
        MBG_SANDBOX = 0,
        MBG_PRODUCTION = 1
    }

    /// <summary>
    /// These values are cast to int and passed straight to MobageJPService.openDocument, so their
    /// numbers are what the SDK receives.
    /// </summary>
    [Serializable]
    public enum MBG_DOCUMENT_TYPE {
        MBG_LEGAL = 0,
        MBG_AGREEMENT = 1,
        MBG_CONTACT = 2
    }

    /// <summary>
    /// Reuses the callback object if one is found at MOBAGE_CALLBACK_PATH; otherwise it loads the
    /// prefab, instantiates it, renames it and marks it DontDestroyOnLoad so scene changes don't
    /// destroy it. Returns null when the prefab can't be loaded or instantiated, so callers must
    /// handle a null result.
    /// </summary>
    public static GameObject getMobageCallbackObject() {
        string path = MbgaSettings.MOBAGE_CALLBACK_PATH;
        GameObject obj = GameObject.Find(path);
        if (obj == null) {
            UnityEngine.Object res = Resources.Load(MbgaSettings.MOBAGE_CALLBACK_PREFAB_PATH);
            if (res == null) {
                LogError("Mbga:cannot load resource:'" + path + "'");
            } else {
                obj = (GameObject)UnityEngine.Object.Instantiate(res);
                if (obj == null) {
                    LogError("Mbga:cannot instantiate: " + path);
                } else {
                    Log("MobageCallback is created..");
                    obj.name = MbgaSettings.MOBAGE_CALLBACK_NAME;
                    UnityEngine.Object.DontDestroyOnLoad(obj);
                }
            }
        }
        return obj;
    }

    public override string app_id {
        get {
            return MbgaSettings.APP_ID;
        }
    }

    /// <summary>
    /// Only resets the login flag; no SDK call is made here.
    /// </summary>
    public override void initializePlatform() {
        Log("initializePlatform");
        __from_login = false;
    }

    /// <summary>
    /// Only registers the four listeners with MobagePlatform; the SDK then reports the outcome
    /// through onLoginComplete, onLoginRequired, onLoginCancel or onLoginError, each of which also
    /// clears __from_login except onLoginRequired.
    /// </summary>
    public override void login() {
        Log("call login");
        __from_login = true;
        Log("MobagePlatform.addLoginListener");
        MobagePlatform.addLoginListener(onLoginComplete, onLoginRequired, onLoginCancel, onLoginError);
        Log("login Start");
    }

    /// <summary>
    /// Passes the SDK user ID unchanged to the inherited success callback, if one is set.
    /// </summary>
    public void onLoginComplete(string userID) {
        Log("login success");
        if (_login_callback_success != null) _login_callback_success(userID);
        __from_login = false;
    }

    /// <summary>
    /// Raises no callback. It only logs, and only when login() started the flow, so a login prompt
    /// the SDK shows on its own is ignored here.
    /// </summary>
    public void onLoginRequired() {
        if (__from_login) Log("login show dialog");
    }

    public void onLoginCancel() {
        LogWarning("login cancel");
        if (_login_callback_cancel != null) _login_callback_cancel();
        __from_login = false;
    }

    /// <summary>
    /// Converts the SDK error into an HTTP-style OsaError that carries the SDK code and
    /// description.
    /// </summary>
    public void onLoginError(MobageError error) {
        LogWarning("login error");
        if (_login_callback_error != null) _login_callback_error(OsaError.makeHttpError(error.code, error.description));
        __from_login = false;
    }

    /// <summary>
    /// Each make* factory below returns a new request object that has not been started; work begins
    /// only when Start(ApiWork) is called on it.
    /// </summary>
    public override ApiRequest makeLogoutRequest(OpenSocialUtil osa_util,
                                                 Action<object> onSuccess,
                                                 Action<OsaError> onError) {
        return new MbgaLogoutRequest(osa_util,
                                     onSuccess,
                                     onError);
    }

    /// <summary>
    /// The auth request receives two endpoints from settings: one to get a temporary credential and
    /// one to exchange the verifier after the SDK authorizes the token.
    /// </summary>
    public override ApiRequest makeAuthlizeRequest(OpenSocialUtil osa_util,
                                                   Action<object> onSuccess,
                                                   Action<OsaError> onError) {
        return new MbgaAuthRequest(osa_util
                                   , MbgaSettings.URL_REQ_TEMP
                                   , MbgaSettings.URL_REQ_TOKEN
                                   , onSuccess
                                   , onError);
    }

    public override ApiRequest makePersonApiRequest(OpenSocialUtil osa_util,
                                                    string userId,
                                                    string[] fields,
                                                    Action<object> onSuccess,
                                                    Action<OsaError> onError) {
        return new MbgaPersonRequest(osa_util,
                                     userId,
                                     fields,
                                     onSuccess,
                                     onError);
    }

    public override ApiRequest makePeopleApiRequest(OpenSocialUtil osa_util,
                                                    string[] userIds,
                                                    string[] fields,
                                                    Action<object> onSuccess,
                                                    Action<OsaError> onError) {
        return new MbgaPeopleRequest(osa_util,
                                     userIds,
                                     fields,
                                     onSuccess,
                                     onError);
    }

    public override ApiRequest makeFriendsApiRequest(OpenSocialUtil osa_util,
                                                     string userId,
                                                     string[] fields,
                                                     int offset,
                                                     int limit,
                                                     bool filterByhasApp,
                                                     Action<object> onSuccess,
                                                     Action<OsaError> onError) {
        return new MbgaFriendsRequest(osa_util,
                                      userId,
                                      fields,
                                      offset,
                                      limit,
                                      filterByhasApp,
                                      onSuccess,
                                      onError);
    }

    /// <summary>
    /// The constructor of the blacklist request raises offset and limit to 1 when they are 0 or
    /// negative.
    /// </summary>
    public override ApiRequest makeBlacklistApiRequest(OpenSocialUtil osa_util,
                                                       string ownerId,
                                                       string targetId,
                                                       int offset,
                                                       int limit,
                                                       Action<object> onSuccess,
                                                       Action<OsaError> onError) {
        return new MbgaBlacklistRequest(osa_util,
                                        ownerId,
                                        targetId,
                                        offset,
                                        limit,
                                        onSuccess,
                                        onError);
    }

    public override ApiRequest makeNGWordApiRequest(OpenSocialUtil osa_util,
                                                    string text,
                                                    Action<object> onSuccess,
                                                    Action<OsaError> onError) {
        return new MbgaProfanityRequest(osa_util,
                                        text,
                                        onSuccess,
                                        onError);
    }

    public override ApiRequest makeTextDataGetApiRequest(OpenSocialUtil osa_util,
                                                         string group,
                                                         string[] entryIds,
                                                         Action<object> onSuccess,
                                                         Action<OsaError> onError) {
        return new MbgaTextDataGetRequest(osa_util,
                                          group,
                                          entryIds,
                                          onSuccess,
                                          onError);
    }

    public override ApiRequest makeTextDataCreateApiRequest(OpenSocialUtil osa_util,
                                                            string group,
                                                            TextData textdata,
                                                            Action<object> onSuccess,
                                                            Action<OsaError> onError) {
        return new MbgaTextDataCreateRequest(osa_util,
                                             group,
                                             textdata,
                                             onSuccess,
                                             onError);
    }

    public override ApiRequest makeTextDataUpdateApiRequest(OpenSocialUtil osa_util,
                                                            string group,
                                                            string entryId,
                                                            TextData textdata,
                                                            Action<object> onSuccess,
                                                            Action<OsaError> onError) {
        return new MbgaTextDataUpdateRequest(osa_util,
                                             group,
                                             entryId,
                                             textdata,
                                             onSuccess,
                                             onError);
    }

    public override ApiRequest makeTextDataDeleteApiRequest(OpenSocialUtil osa_util,
                                                            string group,
                                                            string entryId,
                                                            Action<object> onSuccess,
                                                            Action<OsaError> onError) {
        return new MbgaTextDataDeleteRequest(osa_util,
                                             group,
                                             entryId,
                                             onSuccess,
                                             onError);
    }

    /// <summary>
    /// Unlike the other factories, the success callback takes the transaction ID and a flag saying
    /// whether the user confirmed the payment.
    /// </summary>
    public override ApiRequest openPayConfirmDialog(OpenSocialUtil osa_util, string paymentId,
                                                    Action<string, bool> onSuccess,
                                                    Action<OsaError> onError) {
        return new MbgaPaymentContinue(osa_util,
                                       paymentId,
                                       onSuccess,
                                       onError);
    }

    public override void launchPortalApp(Action onPortalDismiss) {
        MobageService.launchPortalApp(onPortalDismiss);
    }

    public override void getBalance(Action<object> onSuccess, Action<object> onError) {
        MobageService.getBalance(onSuccess, onError);
    }

    /// <summary>
    /// onOpen only logs the picked list; the caller learns of sent invites only through
    /// onInviteSent.
    /// </summary>
    public override void invite(int maxPerSelect, Action<List<string>> onInviteSent, Action onDismiss) {
        Action<List<string>> onOpen = delegate(List<string> data) {
            Log("picked:" + data);
        };
        MobageService.openFriendPicker(maxPerSelect, onOpen, onInviteSent, onDismiss);
    }

    public override void buyGameCurrency(Action onDismiss) {
        MobageService.showBankUI(onDismiss);
    }

    public override void openDocumentTypeLegal(Action onDismiss) {
        int docType = (int)MBG_DOCUMENT_TYPE.MBG_LEGAL;
        MobageJPService.openDocument(docType, onDismiss);
    }

    public override void openDocumentTypeAgreement(Action onDismiss) {
        int docType = (int)MBG_DOCUMENT_TYPE.MBG_AGREEMENT;
        MobageJPService.openDocument(docType, onDismiss);
    }

    public override void openDocumentTypeContact(Action onDismiss) {
        int docType = (int)MBG_DOCUMENT_TYPE.MBG_CONTACT;
        MobageJPService.openDocument(docType, onDismiss);
    }

    /// <summary>
    /// Parses the last colon-separated part as an unsigned integer, for example "abc:42" gives 42
    /// and "42" gives 42. uint.Parse throws FormatException for non-digits and OverflowException
    /// above 4294967295, and Regex.Split throws on a null argument.
    /// </summary>
    public static uint mbgaIdToUint(string mbga_user_id) {
        string[] ary = idSeparator.Split(mbga_user_id);
        return uint.Parse(ary[ary.Length - 1]);
    }

    public override void updatePlatformMoneyBalance() {
        MobageBalanceButton.update();
    }

    /// <summary>
    /// Toggles the balance button: if it is showing, it is dismissed and false is returned;
    /// otherwise it is created in rect and true is returned.
    /// </summary>
    public override bool showBalanceDialog(Rect rect) {
        if (MobageBalanceButton.BalanceButtonStatus) {
            MobageBalanceButton.DismissWithFrame();
            return false;
        } else {
            MobageBalanceButton.initWithFrame(rect);
            return true;
        }
    }
}

/// <summary>
/// Shared base for Mobage requests; setMobageError stores an SDK failure as the inherited _error in
/// OsaError form.
/// </summary>
[Serializable]
public class MbgaApiRequest : ApiRequest {
    public MbgaApiRequest(OpenSocialUtil osa_util, Action<object> onSuccess, Action<OsaError> onError)
        : base(osa_util, onSuccess, onError) {
    }

    public void setMobageError(MobageError err) {
        _error = OsaError.makeHttpError(err.code, err.description);
    }

    /// <summary>
    /// When data exists, the log shows the fixed text "&lt;json&gt;" rather than the data itself,
    /// which keeps large payloads out of the logs.
    /// </summary>
    public override void printLogSuccess() {
        if (_data != null) {
            printLog("success data=<json>");
        } else {
            printLog("success data=" + _data);
        }
    }
}

/// <summary>
/// Runs the OAuth-style exchange in three steps: a GET to the temporary URL that must return JSON
/// with "oauth_token", then MobageAuth.authorizeToken to get a verifier, then a GET to the auth URL
/// carrying that verifier. The raw text of the last reply becomes the result. Every failure path
/// goes through setError, and success goes through setData; both set isEnd.
/// </summary>
[Serializable]
public class MbgaAuthCommunicator {

    private OpenSocialUtil __osa_util;
    private ApiWork __work;
    private string __url_temp;
    private string __url_auth;
    private bool __request_end;
    private object __data;
    private OsaError __error;
    private MbgaAuthRequest __request;

    public MbgaAuthCommunicator(MbgaAuthRequest request
                                , OpenSocialUtil osa_util
                                , string urlTemp
                                , string urlAuth
                                , ApiWork work) {
        __osa_util = osa_util;
        __url_temp = urlTemp;
        __url_auth = urlAuth;
        __work = work;
        // Starts as true, so isEnd reads true before start() is called; start flips it to false.
        __request_end = true;
        __data = null;
        __error = null;
        __request = request;
    }

    public bool isEnd {
        get { return __request_end; }
    }

    /// <summary>
    /// The exchange runs as a coroutine on osa_util, so it advances once per frame while that host
    /// is running.
    /// </summary>
    public void start() {
        __request_end = false;
        __osa_util.StartCoroutine(temporaryCrediential());
    }

    /// <summary>
    /// Throws the stored OsaError rather than returning it; MbgaAuthRequest.communicate relies on
    /// this to choose between its success and error callbacks.
    /// </summary>
    public object getData() {
        if (__error != null) throw __error;
        return __data;
    }

    private IEnumerator temporaryCrediential() {
        string url = __url_temp + "?opensocial_viewer_id=" + OpenSocialUtil.viewer_id + "&opensocial_app_id=" + OpenSocialUtil.app_id;
        WWW wwwTmp = new WWW(url);
        string msg = ("MbgaAuthCommunicator.temporaryCrediential:" + url);
        NetLogger.NetLog(msg);
        Debug.Log(msg);
        TestFlightSDK.Log(msg);
        // Waits one frame at a time and stops early as soon as WWW reports an error, so a failed
        // request doesn't wait for isDone.
        while (!wwwTmp.isDone && wwwTmp.error == null) {
            yield return null;
        }
        // The work's validity is checked only after the reply arrives; if the work became invalid
        // meanwhile, the exchange ends with an error and the response is ignored.
        if (!__work.valid) {
            setError(OsaError.makeError("invalid temporary_crediential request"));
            yield break;
        }
        if (!String.IsNullOrEmpty(wwwTmp.error)) {
            // Transport failures have no HTTP status here, so they are reported with code 0 and
            // the WWW error text; String.Empty + guards against a null message.
            setError(OsaError.makeHttpError(0, String.Empty + wwwTmp.error));
            yield break;
        }
        string responseStr = wwwTmp.text;
        __request.printLog("temporary_crediential received");

        // The reply is expected to be JSON holding an "oauth_token" string; a reply without it
        // ends the exchange with an error before the SDK is called.
        string oauth_token;
        try {
            JsonData json = MyJsonMapper.ToObject(responseStr);
            oauth_token = (string)json["oauth_token"];
        } catch (Exception e) {
            setError(OsaError.makeError("invalid temporary_crediential response: " + e.Message));
            yield break;
        }
        __request.printLog("oauth_token received");
        // The SDK answers asynchronously; isEnd stays false until onAuthorizeComplete starts the
        // next step or onAuthorizeError records a failure.
        MobageAuth.authorizeToken(oauth_token, onAuthorizeComplete, onAuthorizeError);
    }

    private void setData(object data) {
        this.__data = data;
        this.__request_end = true;
    }

    private void setError(OsaError error) {
        this.__error = error;
        this.__request_end = true;
    }

    /// <summary>
    /// Validity is checked again before the second HTTP call, so an invalid work never sends the
    /// verifier.
    /// </summary>
    private void onAuthorizeComplete(string verifier) {
        __request.printLog("AuthOnSuccess");
        if (__work.valid) {
            __osa_util.StartCoroutine(sendVerifier(verifier));
        } else {
            setError(OsaError.makeError("invalid authorizeToken request"));
        }
    }

    private void onAuthorizeError(MobageError error) {
        setError(OsaError.makeHttpError(error.code, error.description));
    }

    private IEnumerator sendVerifier(string verifier) {
        __request.printLog("sendVerifier called");
        string url = __url_auth + "?verifier=" + verifier + "&opensocial_viewer_id=" + OpenSocialUtil.viewer_id + "&opensocial_app_id=" + OpenSocialUtil.app_id;
        WWW wwwVerify = new WWW(url);
        // Only the base URL is logged here, so the verifier and query values stay out of the log.
        string msg = ("MbgaAuthCommunicator.sendVerifier:" + __url_auth);
        NetLogger.NetLog(msg);
        Debug.Log(msg);
        TestFlightSDK.Log(msg);
        while (!wwwVerify.isDone && wwwVerify.error == null) {
            yield return null;
        }
        if (!__work.valid) {
            setError(OsaError.makeError("invalid sendVerifier request"));
            yield break;
        }
        if (!String.IsNullOrEmpty(wwwVerify.error)) {
            setError(OsaError.makeHttpError(0, String.Empty + wwwVerify.error));
            yield break;
        }
        string responseStr = wwwVerify.text;
        // The response text is stored as-is; parsing it is left to whoever receives the data.
        setData(responseStr);
    }
}

/// <summary>
/// Check stays true from Start until this request's own onSuccessCallback or onErrorCallback sets
/// __request_end, so the request's lifetime depends on one of those handlers being called.
/// </summary>
[Serializable]
public class MbgaAuthRequest : MbgaApiRequest {
    private string __url_temp;
    private string __url_auth;
    private bool __request_end;

    public MbgaAuthRequest(OpenSocialUtil osa_util, string urlTemp, string urlAuth, Action<object> onSuccess, Action<OsaError> onError)
        : base(osa_util, onSuccess, onError) {
        __url_temp = urlTemp;
        __url_auth = urlAuth;
        __request_end = true;
    }

    public override void Start(ApiWork work) {
        __request_end = false;
        _osa_util.StartCoroutine(communicate(work));
    }

    public override bool Check() {
        return !__request_end;
    }

    /// <summary>
    /// Creates a new communicator for each Start, polls it every frame, then routes the result:
    /// data goes to work.onSuccessCallback, and a stored OsaError thrown by getData goes to
    /// work.onErrorCallback.
    /// </summary>
    public IEnumerator communicate(ApiWork work) {
        MbgaAuthCommunicator comm = new MbgaAuthCommunicator(this, _osa_util, __url_temp, __url_auth, work);
        comm.start();
        while (!comm.isEnd) {
            yield return null;
        }
        try {
            work.onSuccessCallback(comm.getData());
        } catch (OsaError err) {
            work.onErrorCallback(err);
        }
    }

    public override void onSuccessCallback(object data) {
        _data = data;
        __request_end = true;
    }

    public override void onErrorCallback(object err) {
        _error = (OsaError)err;
        __request_end = true;
    }

    public override void printLogSuccess() {
        printLog("success data=" + _data);
    }
}

/// <summary>
/// Passes the result of the blacklist check through the ApiWork callbacks; accept404 returning true
/// makes a 404 from this call an accepted outcome.
/// </summary>
[Serializable]
public class MbgaBlacklistRequest : MbgaApiRequest {
    private string __owner_id;
    private string __target_id;
    private int __offset;
    private int __limit;

    public MbgaBlacklistRequest(OpenSocialUtil osa_util, string ownerId, string targetId, int offset, int limit,
                                Action<object> onSuccess, Action<OsaError> onError)
        : base(osa_util, onSuccess, onError) {
        __owner_id = ownerId;
        __target_id = targetId;
        __offset = offset;
        __limit = limit;
        // The values are logged before they are clamped; for example, offset 0 and limit -5 are
        // logged as given but sent as start=1 and count=1.
        string msg = ("MbgaBlacklistRequest: init"
                      + " __offset=" + __offset
                      + " __limit=" + __limit
                      );
        NetLogger.NetLog(msg);
        Debug.Log(msg);
        TestFlightSDK.Log(msg);
        if (__offset <= 0) __offset = 1;
        if (__limit <= 0) __limit = 1;
    }

    public override bool accept404 {
        get {
            return true;
        }
    }

    public override void Start(ApiWork work) {
        MobageOption option = new MobageOption();
        option.count = __limit;
        option.start = __offset;
        string msg = ("MbgaBlacklistRequest: pass"
                      + " owner_id=" + __owner_id
                      + " target_id=" + __target_id
                      + " count=" + option.count
                      + " start=" + option.start
                      );
        NetLogger.NetLog(msg);
        Debug.Log(msg);
        TestFlightSDK.Log(msg);
        // The SDK's results go to the work's callbacks; this request then finishes only when its
        // own handlers below set _data or _error.
        MobageBlacklist.checkBlacklist(__owner_id, __target_id, option, work.onSuccessCallback, work.onErrorCallback);
    }

    /// <summary>
    /// Returns true while still waiting, meaning neither a result nor an error has been stored yet.
    /// </summary>
    public override bool Check() {
        if (_error != null || _data != null) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Copies the SDK's List&lt;string&gt; into a Boo.Lang.List, which is always non-null, so Check
    /// ends even for an empty blacklist; a null list would throw in the foreach.
    /// </summary>
    public override void onSuccessCallback(object data) {
        List<string> blacklist = (List<string>)data;
        Boo.Lang.List<string> ary = new Boo.Lang.List<string>();
        foreach (string value in blacklist) {
            ary.Add(value);
        }
        _data = ary;
    }

    /// <summary>
    /// Assumes the SDK error object is a MobageError; any other type throws InvalidCastException.
    /// </summary>
    public override void onErrorCallback(object err) {
        MobageError err_mobage = (MobageError)err;
        setMobageError(err_mobage);
    }
}

/// <summary>
/// Logout has no error path: a cancelled logout ends normally with _data false rather than setting
/// _error.
/// </summary>
[Serializable]
public class MbgaLogoutRequest : MbgaApiRequest {
    private bool __success;
    private bool __request_end;

    public MbgaLogoutRequest(OpenSocialUtil osa_util, Action<object> onSuccess, Action<OsaError> onError)
        : base(osa_util, onSuccess, onError) {
        __success = false;
        __request_end = true;
        // Turns off the inherited timeout check, since logout waits on user interaction with no
        // bounded time.
        _do_check_timeout = false;
    }

    public override void Start(ApiWork work) {
        __request_end = false;
        MobageManager.Logout(onLogoutComplete, onLogoutCancel);
    }

    /// <summary>
    /// Writes __success into _data on every poll, so when the request ends the data is true for
    /// completed and false for cancelled.
    /// </summary>
    public override bool Check() {
        _data = __success;
        return !__request_end;
    }

    public void onLogoutComplete() {
        __success = true;
        __request_end = true;
    }

    public void onLogoutCancel() {
        __success = false;
        __request_end = true;
    }

    public override void printLogSuccess() {
        printLog("success:" + __success);
    }
}

/// <summary>
/// Continues an existing bank debit transaction and reports the transaction ID together with a
/// confirmed flag through a two-argument callback.
/// </summary>
[Serializable]
public class MbgaPaymentContinue : MbgaApiRequest {
    private bool __success;
    private bool __request_end;
    private string __transaction_id;
    private Action<string, bool> __onSuccessCB;

    /// <summary>
    /// The one-element array lets the delegate given to the base constructor reach this instance,
    /// which can't be referenced before the base call; the private constructor fills self[0] first
    /// thing, and the delegate reads it only later, when invoked.
    /// </summary>
    public MbgaPaymentContinue(OpenSocialUtil osa_util, string transaction_id, Action<string, bool> onSuccess, Action<OsaError> onError)
        : this(osa_util, transaction_id, onSuccess, onError, new MbgaPaymentContinue[1]) {
    }

    private MbgaPaymentContinue(OpenSocialUtil osa_util, string transaction_id, Action<string, bool> onSuccess, Action<OsaError> onError, MbgaPaymentContinue[] self)
        : base(osa_util, delegate(object data) { self[0].__onSuccess(data); }, onError) {
        self[0] = this;
        __transaction_id = transaction_id;
        __success = false;
        __request_end = true;
        _do_check_timeout = false;
        __onSuccessCB = onSuccess;
    }

    public override void Start(ApiWork work) {
        __request_end = false;
        MobageBankDebit.continueTransaction(__transaction_id, onConfirmComplete, onConfirmError, onConfirmCancel);
    }

    /// <summary>
    /// Copies the current transaction ID into _data on every poll; after onConfirmComplete that is
    /// the ID returned by the SDK, otherwise the ID originally passed in.
    /// </summary>
    public override bool Check() {
        _data = __transaction_id;
        return !__request_end;
    }

    /// <summary>
    /// Casts the data to string and adds __success, so the caller sees true only after
    /// onConfirmComplete; after a cancel or an error the flag is false.
    /// </summary>
    public void __onSuccess(object data) {
        if (__onSuccessCB != null) __onSuccessCB((string)data, __success);
    }

    public void onConfirmComplete(MobageTransaction transaction) {
        __transaction_id = transaction.id;
        __success = true;
        __request_end = true;
    }

    public void onConfirmCancel() {
        __success = false;
        __request_end = true;
    }

    /// <summary>
    /// Stores the SDK error and also ends the wait; _data still receives the transaction ID on the
    /// next poll.
    /// </summary>
    public void onConfirmError(MobageError error) {
        setMobageError(error);
        __success = false;
        __request_end = true;
    }

    public override void printLogSuccess() {
        printLog("success data=" + _data);
    }
}

[Serializable]
public class MbgaPersonRequestBase : MbgaApiRequest {
    public MbgaPersonRequestBase(OpenSocialUtil osa_util, Action<object> onSuccess, Action<OsaError> onError)
        : base(osa_util, onSuccess, onError) {
    }

    public override void onErrorCallback(object err) {
        MobageError err_mobage = (MobageError)err;
        setMobageError(err_mobage);
    }

    /// <summary>
    /// Null or empty input is replaced by six default fields: id, displayName, hasApp, nickname,
    /// thumbnailUrl and ageRestricted. Any other array is copied in its given order.
    /// </summary>
    public static List<string> arrayFieldToList(string[] fields) {
        List<string> lfield = new List<string>();
        if (fields == null || fields.Length == 0) {
            fields = new string[] { "id", "displayName", "hasApp", "nickname", "thumbnailUrl", "ageRestricted" };
        }
        foreach (string field in fields) {
            lfield.Add(field);
        }
        return lfield;
    }

    /// <summary>
    /// Wraps the SDK user in MbgaPersonData through setMobageUser; no fields are checked or
    /// filtered here.
    /// </summary>
    public static MbgaPersonData mobageUserToMbgaPersonData(MobageUser mobageuser) {
        MbgaPersonData person = new MbgaPersonData();
        person.setMobageUser(mobageuser);

        return person;
    }
}

[Serializable]
public class MbgaPersonRequest : MbgaPersonRequestBase {

    private string __user_id;
    private List<string> __fields;

    public MbgaPersonRequest(OpenSocialUtil osa_util, string userId, string[] fields, Action<object> onSuccess, Action<OsaError> onError)
        : base(osa_util, onSuccess, onError) {
        __user_id = userId;
        __fields = MbgaPersonRequestBase.arrayFieldToList(fields);
    }

    public override void Start(ApiWork work) {
        // The ID is compared with the viewer ID string to choose getCurrentUser for the signed-in
        // user and getUser for anyone else.
        if (__user_id == OpenSocialUtil.str_viewer_id) {
            MobagePeople.getCurrentUser(__fields, work.onSuccessCallback, work.onErrorCallback);
        } else {
            MobagePeople.getUser(__user_id, __fields, work.onSuccessCallback, work.onErrorCallback);
        }
    }

    public override bool Check() {
        if (_error != null || _data != null) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Assumes the SDK passes a MobageUser; the converted person becomes _data, which ends Check.
    /// </summary>
    public override void onSuccessCallback(object data) {
        MobageUser user = (MobageUser)data;
        _data = MbgaPersonRequestBase.mobageUserToMbgaPersonData(user);
    }
}

[Serializable]
public class MbgaPeopleRequest : MbgaPersonRequestBase {
    private List<string> __user_ids;
    private List<string> __fields;

    /// <summary>
    /// userIds is copied into a List for the SDK call; a null array throws in the foreach.
    /// </summary>
    public MbgaPeopleRequest(OpenSocialUtil osa_util, string[] userIds, string[] fields, Action<object> onSuccess, Action<OsaError> onError)
        : base(osa_util, onSuccess, onError) {
        __user_ids = new List<string>();
        foreach (string userId in userIds) {
            __user_ids.Add(userId);
        }
        __fields = MbgaPersonRequestBase.arrayFieldToList(fields);
    }

    public override void Start(ApiWork work) {
        MobagePeople.getUsers(__user_ids, __fields, work.onSuccessCallback, work.onErrorCallback);
    }

    public override bool Check() {
        if (_error != null || _data != null) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Converts each SDK user in the order received into a Boo.Lang.List of PersonData; an empty
    /// list still counts as a result and ends Check.
    /// </summary>
    public override void onSuccessCallback(object data) {
        List<MobageUser> users = (List<MobageUser>)data;
        Boo.Lang.List<PersonData> ary = new Boo.Lang.List<PersonData>();
        foreach (MobageUser user in users) {
            MbgaPersonData person = MbgaPersonRequestBase.mobageUserToMbgaPersonData(user);
            ary.Add(person);
        }
        _data = ary;
    }
}
