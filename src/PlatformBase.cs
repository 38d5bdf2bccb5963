/*
 * Defines per-platform hooks for login, social API requests, payments, portal and document
 * screens, and gives each one a default that does nothing. Every virtual member here returns at
 * once with null, false or an empty string, so a subclass overrides whatever its platform
 * supports. initialize is the entry point: it stores the three login callbacks before calling
 * initializePlatform, so an override can already reach them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class PlatformBase
{
	/// <summary>
	/// Set by initialize and null until it runs.
	/// </summary>
	protected Action<string> _login_callback_success = null;
	protected Action<OsaError> _login_callback_error = null;
	protected Action _login_callback_cancel = null;
	
	public PlatformBase()
	{
	}
	
	/// <summary>
	/// Empty in the base; a platform supplies its own application id by overriding this.
	/// </summary>
	virtual public string app_id
	{
		get{ return string.Empty; }
	}
	
	public void initialize(Action<string> onLoginSuccess, Action<OsaError> onLoginError, Action onLoginCancel)
	{
		_login_callback_success = onLoginSuccess;
		_login_callback_error   = onLoginError;
		_login_callback_cancel  = onLoginCancel;
		
		initializePlatform();
	}
	
	virtual public void initializePlatform()
	{
		return;
	}
	
	virtual public void login()
	{
		return;
	}
	
	/// <summary>
	/// Each request factory returns null here, so callers get no ApiRequest unless the platform
	/// overrides it. Each one takes success and error callbacks for the result.
	/// </summary>
	virtual public ApiRequest makeLogoutRequest(OpenSocialUtil osa_util, Action<object> onSuccess, Action<OsaError> onError)
	{
		return null;
	}
	virtual public ApiRequest makeAuthlizeRequest(OpenSocialUtil osa_util, Action<object> onSuccess, Action<OsaError> onError)
	{
		return null;
	}
	virtual public ApiRequest makePersonApiRequest(OpenSocialUtil osa_util, string userId, string[] fields, Action<object> onSuccess, Action<OsaError> onError)
	{
		return null;
	}
	virtual public ApiRequest makePeopleApiRequest(OpenSocialUtil osa_util, string[] userIds, string[] fields, Action<object> onSuccess, Action<OsaError> onError)
	{
		return null;
	}
	virtual public ApiRequest makeFriendsApiRequest(OpenSocialUtil osa_util, string userId, string[] fields, int offset, int limit, bool filterByhasApp, Action<object> onSuccess, Action<OsaError> onError)
	{
		return null;
	}
	virtual public ApiRequest makeBlacklistApiRequest(
		OpenSocialUtil osa_util, string ownerId, string targetId, int offset, int limit, Action<object> onSuccess, Action<OsaError> onError)
	{
		return null;
	}
	virtual public ApiRequest makeNGWordApiRequest(OpenSocialUtil osa_util, string text, Action<object> onSuccess, Action<OsaError> onError)
	{
		return null;
	}
	virtual public ApiRequest makeTextDataGetApiRequest(OpenSocialUtil osa_util, string group, string[] entryIds, Action<object> onSuccess, Action<OsaError> onError)
	{
		return null;
	}
	virtual public ApiRequest makeTextDataCreateApiRequest(OpenSocialUtil osa_util, string group, TextData textdata, Action<object> onSuccess, Action<OsaError> onError)
	{
		return null;
	}
	virtual public ApiRequest makeTextDataUpdateApiRequest(OpenSocialUtil osa_util, string group, string entryId, TextData textdata, Action<object> onSuccess, Action<OsaError> onError)
	{
		return null;
	}
	virtual public ApiRequest makeTextDataDeleteApiRequest(OpenSocialUtil osa_util, string group, string entryId, Action<object> onSuccess, Action<OsaError> onError)
	{
		return null;
	}
	/// <summary>
	/// Its success callback takes a string and a bool instead of an object.
	/// </summary>
	virtual public ApiRequest openPayConfirmDialog(OpenSocialUtil osa_util, string paymentId, Action<string, bool> onSuccess, Action<OsaError> onError)
	{
		return null;
	}

	///////////////////////////////////
	//
	// プラットフォーム側のボタンをつける
	//
	public bool makeButton(OpenSocialUtil osa_util, Rect rect)
	{
		// Assigning GUI.skin is global and stays in effect after this call. GUI.Button returns
		// true only on the event in which the button is clicked, so the initial true is always
		// overwritten.
		bool push = true;
		GUI.skin = osa_util.customSkin;
		push = GUI.Button(rect, string.Empty);
		return push;
	}

	///////////////////////////////////
	//
	// ポータルを起動する
	//
	virtual public void launchPortalApp(Action onPortalDismiss)
	{
		return;
	}
	///////////////////////////////////
	//
	// バランス情報を取得する
	//
	public virtual void getBalance(Action<object> onSuccess, Action<object> onError)
	{
		// Both callbacks take object here, and the base invokes neither of them.
		return;
	}
	///////////////////////////////////
	//
	// 招待を出す
	//
	virtual
	public void invite(int maxPerSelect, Action<List<string>> onInviteSent, Action onDismiss)
	{
		// The base never invokes onInviteSent or onDismiss.
		return;
	}
	///////////////////////////////////
	//
	// よく分かりませんが、買い物を起動する
	//
	virtual
	public void buyGameCurrency(Action onDismiss)
	{
		return;
	}
	///////////////////////////////////
	//
	// 規約を表示する
	//
	virtual
	public void openDocumentTypeLegal(Action onDismiss)
	{
		// Like the other screen hooks, the base never calls onDismiss; an override decides when it
		// fires.
		return;
	}
	///////////////////////////////////
	//
	// 利用規約を表示する
	//
	virtual
	public void openDocumentTypeAgreement(Action onDismiss)
	{
		return;
	}
	///////////////////////////////////
	//
	// お問い合わせページを表示する
	//
	virtual
	public void openDocumentTypeContact(Action onDismiss)
	{
		return;
	}

	///////////////////////////////////
	//
	// プラットフォーム側のBalanceを更新する
	//
	virtual
	public void updatePlatformMoneyBalance()
	{
		return;
	}

	///////////////////////////////////
	//
	// 各プラットフォームで実装するBalance表示の上に宝石の数を並べます
	//
	virtual
	public bool showBalanceDialog(Rect rect)
	{
		return false;
	}
}
