/*
 * Wraps message storage and lookup requests, plus soft keyboard creation, for flow code.
 * OsaCreateMessage submits text through OpenSocialUtil and exposes a text ID. OsaGetMessage
 * resolves a batch of IDs: IDs that start with GDEF_LEAD are answered from local default master
 * text, and only the rest are sent to the server. Both classes start their request in the
 * constructor and are then polled through their status properties. OsaGetMessage can also push
 * results to a handler set with setSuccHandler, but the handler is only called if it is set before
 * the response arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// フロー処理
/// 汎用で使用出来るものは、ここに定義してあります。
/// <info>
/// メレブパッチ(DevelopmentBuild & SDSEnabled) で置換後
/// MasterDBUtil.GetCurrentDBMessage　→　MasterDBUtil.GetCurrentGotsDefaultMasterText
/// MasterDBUtil.GetDBMessage　→　MasterDBUtil.GetGotsDefaultMasterText
/// </info>
/// 
/// </summary>
[System.Serializable]
public class FlowUtil {

	/// <summary>
	/// Prefix that marks an ID as a local default text rather than a server text ID; the digits
	/// after it select the default master text.
	/// </summary>
	[System.NonSerialized]
	protected static string GDEF_LEAD	= "!!SYRETIX!!";

	// メッセージの生成
	static public OsaCreateMessage createMessage(string msg, int owner, string group) {
		return new OsaCreateMessage(msg,owner,group);
	}

	// メッセージの取得
	static public OsaGetMessage getMessage(string group, string[] msgids) {
		return new OsaGetMessage(group,msgids);
	}

	// キーボード入力...
	static public SoftKeyboard keyboardInput(string guide,SoftKeyboard.OnReceiveMessage handler) {
		// Uses "1" as the initial keyboard text.
		return keyboardInput(guide,"1",handler);
	}
	/// <summary>
	/// Creates a new GameObject on each call and returns the component so the caller can keep or
	/// destroy it; a null handler throws only after the GameObject has already been created.
	/// </summary>
	static public SoftKeyboard keyboardInput(string guide, string defValue, SoftKeyboard.OnReceiveMessage handler) {
		GameObject go = new GameObject("__Keyboard__");
		go.AddComponent<SoftKeyboard>();
		SoftKeyboard sk = go.AddComponent<SoftKeyboard>();
		sk.text = defValue;
		sk.placeholder = guide;

		if (handler == null) throw new Boo.Lang.Runtime.AssertionFailedException("handler != null");
		sk.onGetText = handler;
		sk.openKeyboard();

		return sk;
	}

	// メッセージ生成リクエストクラス
	[System.Serializable]
	public class OsaCreateMessage {
		/// <summary>
		/// 0 while the request is pending, 1 after success or an empty message, 2 after an error.
		/// </summary>
		private	int		_status;
		private string	_result;
		private object	_errParam;

		/// <summary>
		/// A null or empty msg finishes at once with status 1 and the default ID, and no request is
		/// sent; otherwise status stays 0 until onSucc or onErr runs.
		/// </summary>
		public OsaCreateMessage(string msg, int owner, string group) {

			_result = makeDefaultMessageID();
			_status = 0;
			if(string.IsNullOrEmpty(msg)) {
				_status = 1;
			} else {

				OpenSocialUtil osu = OpenSocialUtil.getInstance();
				// リクエストを生成
				ApiRequest req = osu.makeTextDataCreateApiRequest(group,
						msg,owner,0,this.onSucc,this.onErr);
				osu.addRequest(req);
			}
		}

		public bool isFinished {
			get	{ return (_status != 0); }
		}
		public bool isNotError {
			get	{ return (_status != 2); }
		}
		public bool isError {
			get	{ return (_status == 2); }
		}

		/// <summary>
		/// Builds an ID that OsaGetMessage and getDefaultMessage resolve locally, by appending the
		/// current default master ID to GDEF_LEAD.
		/// </summary>
		static public string makeDefaultMessageID() {
			return GDEF_LEAD + MasterDBUtil.GetCurrentGotsDefaultMasterID();
		}

		/// <summary>
		/// Sets status 1 even when the payload is not MbgaTextData; in that case TextID keeps the
		/// default ID set in the constructor.
		/// </summary>
		private void onSucc(object p) {
			_status = 1;

			MbgaTextData mitd = p as MbgaTextData;
			
			if (mitd != null) {
				_result = mitd.textdata_id;
			} else {
				var err_log = ("++++ OsaCreateMessage: make textdata create fail(response is not MbgaTextData").ToString();
				NetLogger.AppLog(err_log,"FlowUtil",49);
				Debug.LogError(err_log);
			}
		}
		private void onErr(object p) {
			_errParam = p;
			_status = 2;
		}
		public string TextID {
			get { return _result; }
		}
		public object ErrorParam {
			get { return _errParam; }
		}
	}

	// メッセージ群取得リクエストクラス
	[System.Serializable]
	public class OsaGetMessage {

		private int						_state;
		private System.Action<string[]>	_handler;
		private string[]				_messages;
		private string[]				_orgids;
		private int[]					_paramIndices;
		private string[]				_apiparam;

		/// <summary>
		/// IDs with GDEF_LEAD are filled in right away, and the indices of the rest go into
		/// _paramIndices so the server reply can be written back to the original positions. For
		/// example, ids {"!!SYRETIX!!3", "a", "b"} give _paramIndices {1, 2} and _apiparam {"a",
		/// "b"}.
		/// </summary>
		public OsaGetMessage(string group, string[] msgids) {
			_orgids		= msgids;
			_messages	= new string[_orgids.Length];

			var idlist = new List<int>();

			int num = 0;

			for (int i = 0; i < _orgids.Length; i++) {
				var msgid = _orgids[i];
				// For example, "!!SYRETIX!!12" resolves to default text 12. Non-numeric or negative
				// suffixes fall back to text 1 through the checked cast.
				if (msgid.StartsWith(GDEF_LEAD)) { // begin with GDEF_LEAD?
					try {
						num = int.Parse(msgid.Substring(GDEF_LEAD.Length));
						_messages[i] = MasterDBUtil.GetGotsDefaultMasterText(checked((uint)num));
					} catch {
						_messages[i] = MasterDBUtil.GetGotsDefaultMasterText(1);
					}
				} else {
					idlist.Add(i);
				}
			}

			_paramIndices = idlist.ToArray();
			_apiparam = new string[_paramIndices.Length];
			for (int i = 0; i < _paramIndices.Length; i++) {
				_apiparam[i] = _orgids[_paramIndices[i]];
			}

			// リクエストを生成
			OpenSocialUtil osu = OpenSocialUtil.getInstance();
			// The request is sent even when every ID was resolved locally and _apiparam is empty.
			ApiRequest req = osu.makeTextDataGetApiRequest(group,_apiparam,this.onSucc,this.onErr);
			osu.addRequest(req);
		}

		public bool IsEnd {
			get	{ return (_state != 0); }
		}
		public bool isError {
			get	{ return (_state == 2); }
		}

		/// <summary>
		/// In the editor, or when the response is not a list with exactly one entry per
		/// server-bound ID, every server-bound slot gets the current default text instead. The
		/// handler receives the same array that Messages returns.
		/// </summary>
		private void onSucc(object p) {
			_state = 1;

			var textDatas = p as Boo.Lang.List<TextData>;
			TextData[] tdarr;
			if (!Application.isEditor && (textDatas != null) && (textDatas.Count == _paramIndices.Length))
			{
				tdarr = textDatas.ToArray();
				for (int i = 0; i < tdarr.Length; i++)
				{
					_messages[_paramIndices[i]] = tdarr[i].data;
				}
			}
			else
			{
				for (int i = 0; i < _paramIndices.Length; i++)
				{
					_messages[_paramIndices[i]] = MasterDBUtil.GetCurrentGotsDefaultMasterText();
				}
			}
			if ((_handler != null))
			{
				_handler(_messages);
			}
		}
		/// <summary>
		/// After an error, server-bound slots stay null and the handler is not called.
		/// </summary>
		private void onErr(object p) {
			_state = 2;
		}

		public void setSuccHandler(System.Action<string[]> h) {
			_handler = h;
		}

		/// <summary>
		/// Returns null for null, empty or unprefixed input, so callers can tell a local default ID
		/// from a server ID; a suffix that fails to parse or is negative yields text 1.
		/// </summary>
		static public string getDefaultMessage(string s) {
			if (string.IsNullOrEmpty(s)) {
				return null;
			} else if (s.StartsWith(GDEF_LEAD)) {
				try {
					int id = int.Parse(s.Substring(GDEF_LEAD.Length));
					return MasterDBUtil.GetGotsDefaultMasterText(checked((uint)id));
				} catch {
					return MasterDBUtil.GetGotsDefaultMasterText(1);
				}
			} else {
				return null;
			}
		}

		public string[] Messages {
			get { return _messages; }
		}
	}
}
