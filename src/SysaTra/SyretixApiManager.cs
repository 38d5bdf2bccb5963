/*
 * Sends game API calls as JSON over Unity's WWW and wraps the JSON replies for callers. Each
 * argument class writes its own fields in `__to_json`. `SyretixApiRequest` builds its URL from
 * `BASE_URI` plus the operation name. `Start` runs a coroutine that posts the arguments, polls
 * until done, then reports to the `ApiWork`; this class's callbacks store the result and set the
 * end flag that `Check` reads. `SyretixApiResponse` reads STATUS, result and error_message, and
 * `DuckyResponse` exposes JsonData to Boo duck typing.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

[Serializable]
public class SyretixRankVicinityGetApiArgs : SyretixApiArguments
{
	public int user_id;
	public int prev;
	public int limit;

	/// <summary>
	/// All three keys are written on every call, zeros included.
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		writer.WritePropertyName("user_id");
		writer.Write(user_id);
		writer.WritePropertyName("prev");
		writer.Write(prev);
		writer.WritePropertyName("limit");
		writer.Write(limit);
	}
}


[Serializable]
public class SyretixPvpPreApiArgs : SyretixApiArguments
{
	public uint to_id;
	public int target_cmid;

	protected override void __to_json(JsonWriter writer)
	{
		writer.WritePropertyName("to_id");
		// The cast to long keeps the full uint range, so an id such as 4000000000 is written
		// without turning negative.
		writer.Write((long)to_id);
		// A zero or negative `target_cmid` leaves the key out of the JSON entirely.
		if (target_cmid > 0)
		{
			writer.WritePropertyName("target_cmid");
			writer.Write(target_cmid);
		}
	}
}


[Serializable]
public class SyretixPvpStartApiArgs : SyretixApiArguments
{
	public string pvp_session_id;

	protected override void __to_json(JsonWriter writer)
	{
		writer.WritePropertyName("pvp_session_id");
		writer.Write(pvp_session_id);
	}
}


[Serializable]
public class SyretixPvpEndApiArgs : SyretixApiArguments
{
	public string pvp_session_id;
	public bool is_win;
	public int tsubazeri_win_num;
	public int use_sparts_num;

	protected override void __to_json(JsonWriter writer)
	{
		writer.WritePropertyName("pvp_session_id");
		writer.Write(pvp_session_id);
		writer.WritePropertyName("is_win");
		writer.Write(is_win);
		writer.WritePropertyName("tsubazeri_win_num");
		writer.Write(tsubazeri_win_num);
		writer.WritePropertyName("use_sparts_num");
		writer.Write(use_sparts_num);
	}
}


/// <summary>
/// Adds no fields of its own.
/// </summary>
[Serializable]
public class SyretixNotificationGetApiArgs : SyretixApiArguments
{
}


[Serializable]
public class SyretixAreaCheckApiArgs : SyretixApiArguments
{
	public int area;

	protected override void __to_json(JsonWriter writer)
	{
		writer.WritePropertyName("area");
		writer.Write(area);
	}
}


[Serializable]
public class SyretixInviteSetArgs : SyretixApiArguments
{
	public int[] inviteList;

	protected override void __to_json(JsonWriter writer)
	{
		writer.WritePropertyName("inviteList");
		writer.WriteArrayStart();
		// A null list still produces an empty array, so the key is always present.
		if (inviteList != null)
		{
			foreach (int id in inviteList)
			{
				writer.Write(id);
			}
		}
		writer.WriteArrayEnd();
	}
}


[Serializable]
public class SyretixApiRequest : ApiRequest
{
	/// <summary>
	/// The per-request URL is this prefix plus the operation name, so ope "x" posts to `BASE_URI` +
	/// "x".
	/// </summary>
	[NonSerialized]
	public static string BASE_URI = Url.BASE_URI + "/nmh/api/";

	private string __ope;
	private string __url;
	private SyretixApiArguments __params;
	private Action<SyretixApiResponse> __onApiSuccess;
	private bool __request_end;
	private WWW www;
	private bool __canceled;


	/// <summary>
	/// The constructor initializer cannot pass `this`, so a relay is created first. Its `Invoke`
	/// goes to the base constructor, and `target` is set in the body; a call before that would find
	/// `target` null.
	/// </summary>
	private sealed class SuccessRelay
	{
		public SyretixApiRequest target;

		public void Invoke(object data)
		{
			target.onSuccess(data);
		}
	}


	public SyretixApiRequest(OpenSocialUtil osa_util, string ope,
						   SyretixApiArguments @params, Action<SyretixApiResponse> onApiSuccess, Action<OsaError> onError)
		: this(osa_util, ope, @params, onApiSuccess, onError, new SuccessRelay())
	{
	}


	private SyretixApiRequest(OpenSocialUtil osa_util, string ope,
							SyretixApiArguments @params, Action<SyretixApiResponse> onApiSuccess, Action<OsaError> onError,
							SuccessRelay relay)
		: base(osa_util, relay.Invoke, onError)
	{
		relay.target = this;
		__ope = ope;
		__url = BASE_URI + ope;
		__params = @params;
		__onApiSuccess = onApiSuccess;
		// Starts true so `Check` reports no pending work until `Start` clears it.
		__request_end = true;
		__canceled = false;
	}


	/// <summary>
	/// `data` must be a string or the cast throws. A non-zero status is only logged: the response
	/// still reaches the caller's delegate, which has to check `status` itself.
	/// </summary>
	public void onSuccess(object data)
	{
		string data2 = (string)data;
		SyretixApiResponse resp = new SyretixApiResponse(data2);
		if (resp.status != 0)
		{
			this.printLogError("error status=" + resp.status + ",err_message=" + resp.error_message);
		}

		__onApiSuccess(resp);
	}


	public override void Start(ApiWork work)
	{
		__request_end = false;
		_osa_util.StartCoroutine(getResponseApi(work));
	}


	public IEnumerator getResponseApi(ApiWork work)
	{
		string s = "AppApiRequest:url=" + __url;
		NetLogger.NetLog(s);
		Debug.Log(s);
		TestFlightSDK.Log(s);
		// request string

		if (!__canceled)
		{
			if (__params != null)
			{
				string postData = __params.ToJson();
				string s2 = "AppApiRequest:postData=" + postData;
				NetLogger.NetLog(s2);
				Debug.Log(s2);
				TestFlightSDK.Log(s2);
				www = new WWW(__url, System.Text.Encoding.UTF8.GetBytes(postData));
			}
			else
			{
				www = new WWW(__url);
			}
		}

		if (www != null)
		{
			// `www` is re-checked each frame because `cancel` can dispose it and set it to null
			// between yields. The loop also stops as soon as an error appears.
			while (www != null && !www.isDone && (www.error == null))
			{
				yield return null;
			}
		}

		// response string
		string data = String.Empty;
		string data2;
		OsaError err = null;
		// Order of outcomes: cancellation first, then the HTTP error, then the body. An empty body
		// is still passed to the success path as an empty string.
		if (www == null)
		{
			err = OsaError.makeCancel("SyretixApiRequest canceled..url=" + __url);
		}
		else if (!String.IsNullOrEmpty(www.error))
		{
			// Only the WWW error text is kept; the status code is passed as 0.
			err = OsaError.makeHttpError(0, String.Empty + www.error);
		}
		else if (!String.IsNullOrEmpty(data2 = www.text))
		{
			data = data2;
		}

		if (err != null)
		{
			work.onErrorCallback(err);
		}
		else
		{
			// An exception thrown by the success callback becomes an error callback instead of
			// escaping the coroutine.
			try
			{
				work.onSuccessCallback(data);
			}
			catch (Exception)
			{
				work.onErrorCallback(OsaError.makeError("onSuccessCallback"));
			}
		}

		yield return null;
	}


	/// <summary>
	/// True only between `Start` and the first success or error callback.
	/// </summary>
	public override bool Check()
	{
		return !__request_end;
	}


	public override void onSuccessCallback(object data)
	{
		_data = data;
		__request_end = true;
	}


	public override void onErrorCallback(object err)
	{
		_error = (OsaError)err;
		__request_end = true;
	}


	public override string makeLogHeader()
	{
		return base.makeLogHeader() + ":" + __ope;
	}


	public override void printLogSuccess()
	{
		// Results longer than 16 * 1024 = 16384 characters are logged as a length placeholder
		// instead of their text.
		string data = _data.ToString();
		// reduce logging for big data
		if (data.Length > 16 * 1024)
		{
			data = "<omitted: " + data.Length + " bytes>";
		}
		this.printLog("success result=" + data);
	}

	public void cancel()
	{
		if (www != null)
		{
			www.Dispose();
		}
		www = null;

		__canceled = true;

		string message = "SyretixApiRequest:call cancel...".ToString();
		NetLogger.NetLog(message);
		Debug.Log(message);
		TestFlightSDK.Log(message);
	}
}


/// <summary>
/// Exposes only the running state and cancellation of the wrapped request.
/// </summary>
[Serializable]
public class SyretixApiRequestWrap
{
	private SyretixApiRequest __request;

	public SyretixApiRequestWrap(SyretixApiRequest req)
	{
		__request = req;
	}

	public bool isRunning
	{
		get
		{
			return __request.isRunning;
		}
	}

	public bool Finished
	{
		get
		{
			return __request.Finished;
		}
	}

	public void cancel()
	{
		__request.cancel();
	}
}


[Serializable]
public class SyretixApiResponse
{
	private string __json_str;
	private JsonData __json_data;

	public SyretixApiResponse(string json_str)
	{
		__json_str = json_str;
		// The body is parsed once here; every property below reads the parsed tree.
		__json_data = MyJsonMapper.ToObject(json_str);
	}

	public int status
	{
		get
		{
			// A non-integer STATUS is reported as `ERR_INVALID_RESPONSE` (4096), as is a failed
			// parse.
			if (__json_data != null && __json_data["STATUS"].IsInt)
			{
				return (int)__json_data["STATUS"];
			}
			else
			{
				return (int)Status.ERR_INVALID_RESPONSE;
			}
		}
	}

	public JsonData result
	{
		get
		{
			if (__json_data == null)
			{
				// A failed parse yields a fresh empty JsonData, not null.
				return new JsonData();
			}

			return __json_data["result"];
		}
	}


	public string error_message
	{
		get
		{
			if (__json_data != null && __json_data["error_message"].IsString)
			{
				return (string)__json_data["error_message"];
			}
			else
			{
				return string.Empty;
			}
		}
	}

	public override string ToString()
	{
		return __json_str;
	}


	public JsonData JsonDataObj
	{
		get
		{
			return __json_data;
		}
	}

	/// <summary>
	/// 0 is success; 256–263 are server, version, session and argument errors; 512–549 are
	/// game-rule errors; 4095 is unknown. 4096 is what `status` returns for an unreadable reply.
	/// </summary>
	[Serializable]
	public enum Status : int
	{
		OK = 0,
		// 処理中
		ERR_SERVER_BUSY = 256,
		// 再起動待ち
		ERR_RESTART = 257,
		// メンテナンス中
		ERR_MAINTENANCE = 258,
		// クライアントバージョン不正
		ERR_ILLEGAL_CLIENT_VERSION = 259,
		// データバージョン不正
		ERR_ILLEGAL_DATA_VERSION = 260,
		// セッション不正
		ERR_INVALID_SESSION = 261,
		// 引数不正
		ERR_ILLEGAL_ARGS = 262,
		// OAuthエラー
		ERR_OAUTH_ERROR = 263,
		// ユーザ未登録
		ERR_NOT_REGISTERED = 512,
		// マスターデータがない場合
		ERR_NO_MASTER_DATA = 513,
		// 所持VMが足らない
		ERR_NO_V_MONEY = 514,
		// 所持RMが足らない
		ERR_NO_R_MONEY = 515,
		// 不正なユーザID
		ERR_ILLEGAL_USERID = 516,
		// フレンドでない
		ERR_NOT_FRIEND = 517,
		// 既にフレンド
		ERR_ALREADY_FRIEND = 518,
		// チュートリアル終了済み
		ERR_TUTORIAL_FINISHED = 519,
		// ログインボーナス終了済み
		ERR_LOGINBONUS_FINISHED = 520,
		// 拒否リスト
		ERR_BLACK_LIST = 521,
		// 既に部屋が存在する場合
		ERR_ALREADY_ROOMED = 522,
		// マッチングリトライ
		ERR_MATCHING_RETRY = 523,
		// マッチングエラー
		ERR_MATCHING_ERROR = 524,
		// マッチングタイムアウト
		ERR_MATCHING_TIMEOUT = 525,
		// マッチング終了済み
		ERR_MATCHING_FINISHED = 526,
		// ギフト取得済み
		ERR_ALREADY_RECEIVED = 527,
		// 不適切な文字列
		ERR_NGWORD = 528,
		// AP不足
		ERR_NO_AP = 529,
		// フレンド申請不可
		ERR_FRIEND_FAILED = 530,
		// アイテム不足
		ERR_NO_ITEM = 531,
		// 課金失敗
		ERR_PAYMENT_FAILED = 532,
		// 装備品所持数オーバー
		ERR_EQUIP_NUM_OVER = 533,
		// レアキャラ所持数オーバー
		ERR_TRADE_NUM_OVER = 534,
		// TP不足
		ERR_NO_TP = 535,
		// FP不足
		ERR_NO_FP = 536,
		// 申請できない
		ERR_CAN_NOT_SEND = 537,
		// ギルドのメンバーではない
		ERR_NOT_GUILD_MEMBER = 538,
		// 既にギルドのメンバー
		ERR_ALREADY_GUILD_MEMBER = 539,
		// ギルド参加申請不可
		ERR_GUILD_FAILED_MEMBER = 540,
		// ギルド結成条件を満たしていない
		ERR_INVALID_GUILD_STATE = 541,
		// ギルドマスターではない
		ERR_NOT_GUILDMASTER = 542,
		// DP不足
		ERR_NO_DP = 543,
		// ボスバトルへの参加ができない
		ERR_NO_BOSS_BATTLE = 544,
		// 素材ダンジョンの挑戦回数が足りない
		ERR_NO_DUPLICATE_BATTLE = 548,
		// フレンドバトルにフレンド以外を指定している
		ERR_FRIEND_BATTLE = 549,
		// 不明なエラー
		ERR_UNKNOWN = 4095,
		// レスポンス不正
		ERR_INVALID_RESPONSE = 4096,
	}
}



namespace SysaTra
{

	/// <summary>
	/// Lets Boo scripts read JSON fields as if they were members.
	/// </summary>
	[Serializable]
	public class DuckyResponse : Boo.Lang.IQuackFu
	{
		protected JsonData _data;

		// 応答結果を JsonDataでラップします
		public DuckyResponse(SyretixApiResponse resp)
		{
			_data = resp.result;
		}

		// JsonDataをラップします
		public DuckyResponse(JsonData data)
		{
			_data = data;
		}

		public virtual object QuackGet(string n, object[] @params)
		{
			try
			{
				// Arrays come back as a lazy sequence of their elements, and other values are
				// wrapped in a new `DuckyResponse`. Any exception, including a missing key, makes
				// the lookup return null.
				JsonData jd = _data[n];
				if (jd != null)
				{
					if (jd is JsonData)
					{
						if (jd.IsArray)
						{
							return EnumerateItems(jd);
						}
						return new DuckyResponse(jd);
					}
					return jd;
				}
				throw new Exception("no json key '" + n + "'");
			}
			catch (Exception)
			{
				return null;
			}
		}


		private static IEnumerable<object> EnumerateItems(JsonData jd)
		{
			foreach (object i in (IEnumerable)jd)
			{
				yield return i;
			}
		}


		/// <summary>
		/// Only plain member assignment is accepted; indexed sets with params throw. The value must
		/// be a JsonData, or the cast fails.
		/// </summary>
		public virtual object QuackSet(string n, object[] @params, object value)
		{
			if (@params != null)
			{
				throw new Boo.Lang.Runtime.AssertionFailedException("params == null");
			}
			_data[n] = (JsonData)value;
			return null;
		}


		/// <summary>
		/// Method calls are not supported and always yield null.
		/// </summary>
		public virtual object QuackInvoke(string n, object[] @params)
		{
			return null;
		}


		public JsonData Json
		{
			get
			{
				return _data;
			}
		}
	}


	[Serializable]
	public class APIResponseBaseClass
	{

		public APIResponseBaseClass()
		{
		}

		/// <summary>
		/// An id of zero or less gives a marker such as "&lt;?text=0?&gt;", and an unknown positive
		/// id gives "&lt;?id=5?&gt;". Because only positive ids reach the checked cast, it cannot
		/// overflow.
		/// </summary>
		protected string masterText(int textMasterID)
		{
			if (textMasterID <= 0)
			{
				return "<?text=" + textMasterID + "?>";
			}

			TextMaster t = MasterDB.getTextMaster(checked((uint)textMasterID));
			return t == null ? "<?id=" + textMasterID + "?>" : t.text_ja;
		}
	}
}
