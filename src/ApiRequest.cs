/*
 * Runs one API call as a Unity coroutine with polling, a timeout and retries. request() starts
 * run() on the util object. Each attempt gets a fresh ApiWork, calls the subclass Start hook, then
 * polls Check every 0.1 s until it returns false or the timeout checker flags the work. The result
 * then goes to the success callback, to the error callback, or to another attempt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Per-attempt handle: both callbacks pass through valid, so once timeoutChecker clears it, late
/// results from that attempt are dropped.
/// </summary>
[Serializable]
public class ApiWork
{
	private bool __valid;
	private bool __timeout;

	private Action<object> __onSuccess;
	private Action<object> __onError;

	public ApiWork(Action<object> onSuccess, Action<object> onError)
	{
		__valid = true;
		__timeout = false;

		__onSuccess = onSuccess;
		__onError = onError;
	}

	public bool valid
	{
		get { return __valid; }
		set { __valid = value; }
	}

	public bool timeout
	{
		get { return __timeout; }
		set { __timeout = value; }
	}

	public void onSuccessCallback(object data)
	{
		if (valid)
			__onSuccess(data);
	}

	public void onSuccessCallbackNoArguments()
	{
		onSuccessCallback(null);
	}

	public void onErrorCallback(object err)
	{
		if (valid)
			__onError(err);
	}
}


[Serializable]
public class ApiRequest
{
	protected OpenSocialUtil _osa_util = null;
	protected object _data = null;
	protected OsaError _error = null;

	private bool _running = false;
	private bool _finished;

	private Action<object> _onsuccess;
	private Action<OsaError> _onerror;

	private float _timeout;
	private int _retry_cnt;

	protected bool _do_check_timeout;

	public ApiRequest(OpenSocialUtil osa_util, Action<object> onSuccess, Action<OsaError> onError)
	{
		_osa_util = osa_util;
		_onsuccess = onSuccess;
		_onerror = onError ?? OpenSocialUtil.error_callback;	//デフォルトのエラーコールバックを使用

		_timeout = OpenSocialUtil.api_timeout_period;
		// _retry_cnt counts extra attempts: with 2, run() tries at 2, 1 and 0, which makes three
		// attempts in all.
		_retry_cnt = OpenSocialUtil.api_number_of_retries;

		_do_check_timeout = true;
	}

	public bool isRunning
	{
		get { return _running; }
	}
	public bool Finished
	{
		get { return _finished; }
	}

	public Type __class__
	{
		get { return this.GetType(); }
	}

	public string classname
	{
		get { return string.Empty + this.__class__; }
	}

	public virtual bool accept404
	{
		get { return false; }
	}

	public void request()
	{
		// A call made while running is ignored; data and error are cleared before the coroutine
		// starts.
		if (!_running)
		{
			_data = null;
			_error = null;
			_running = true;
			_osa_util.StartCoroutine(run());
		}
	}

	/// <summary>
	/// A caller coroutine can yield on this sequence to wait until run() clears _running.
	/// </summary>
	public IEnumerable<WaitForSeconds> join()
	{
		while (_running)
			yield return new WaitForSeconds(0.1f);	//更新が実行されたタイミングで終了を確認
	}

	public IEnumerator run()
	{
		// detailed log
		printLog("ApiRequest run start: accept404=" + accept404);

		while (0 <= _retry_cnt)
		{
			ApiWork work = new ApiWork(onSuccessCallback, onErrorCallback);
			work.valid = true;
			work.timeout = false;
			printLog("start retry_cnt=" + _retry_cnt);

			try
			{
				this.Start(work);	//work.valid/timeoutはここで更新される可能性がある
				if (_do_check_timeout) this._osa_util.StartCoroutine(timeoutChecker(work));
			}
			catch (Exception e)
			{
				_error = OsaError.makeError("[ApiUnknownError](start)" + e.ToString());
			}

			// A throwing Check sets _error and ends this wait through apiCheck.
			while (apiCheck() && !work.timeout)
				yield return new WaitForSeconds(0.1f);

			if (_error == null)
			{
				if (work.timeout)
				{
					_error = OsaError.makeTimeOutError("ApiRequest timeout");
				}
				else
				{
					printLog("Success block start.");
					try
					{
						printLogSuccess();

						if (_onsuccess != null) _onsuccess(_data);
						// Set to zero so the decrement below ends the loop; the error branches do
						// the same.
						_retry_cnt = 0;
					}
					catch (Exception e)
					{
						_error = OsaError.makeError("[ApiUnknownError](success)" + e.ToString());
					}
					printLog("Success block end.");
				}
			}

			// ここから_errorを見て成功発火やリトライ発火等を検査
			if (_error != null)
			{
				if (accept404 && _error.is404)	// 404が受理されるAPIだったとき
				{
					_onsuccess(_error);	// onsuccessにOsaError型で_errorをセットして発火
					_retry_cnt = 0;
				}
				else if (_retry_cnt < 1 || _error.code == 3)
				{
					// Taken when no retries remain or the error code is 3, which is never retried.
					printLogError(_error.ToString());
					if (_onerror != null) _onerror(_error);
					_retry_cnt = 0;
				}
				else
				{
					printLogWarning(_error.ToString() + "->" + "retry=" + _retry_cnt);
					_data = null;
					_error = null;
				}
			}

			--_retry_cnt;
		}

		_running = false;
		_finished = true;
	}

	protected IEnumerator timeoutChecker(ApiWork work)
	{
		// Waits the configured period once; if Check still reports work in progress, the attempt
		// is flagged as timed out and its ApiWork stops forwarding callbacks.
		yield return new WaitForSeconds(_timeout);

		if (apiCheck())	// まだ通信中だった(成功コールバックをまだ呼んでいない)
		{
			work.valid = false;
			work.timeout = true;
		}
	}

	//これらは継承先でoverride
	public bool apiCheck()
	{
		try
		{
			return Check();
		}
		catch (Exception e)
		{
			_error = OsaError.makeError("[ApiUnknownError](check)" + e.ToString());
			return false;
		}
	}

	public virtual void Start(ApiWork work)
	{
	}

	/// <summary>
	/// The base Check returns false, so a plain ApiRequest stops polling at once and succeeds with
	/// null data.
	/// </summary>
	public virtual bool Check()
	{
		return false;
	}
	public virtual object Work()
	{
		return this;
	}

	public virtual void onSuccessCallback(object data)
	{
	}
	public virtual void onErrorCallback(object err)
	{
	}
	public virtual string makeLogHeader()
	{
		return this.classname + ":";
	}

	public void printLog(string str)
	{
		str = makeLogHeader() + str;
		NetLogger.NetLog(str);
		Debug.Log(str);
		TestFlightSDK.Log(str);
	}
	public void printLogWarning(string str)
	{
		str = makeLogHeader() + str;
		NetLogger.NetLog(str);
		Debug.LogWarning(str);
		TestFlightSDK.Log(str);
	}
	public void printLogError(string str)
	{
		str = makeLogHeader() + str;
		NetLogger.NetLog(str);
		Debug.LogError(str);
		TestFlightSDK.Log(str);
	}
	public virtual void printLogSuccess()
	{
		string str = "data=" + _data;
		// Caps logged text at 16384 characters: a 20000-character string logs its first 16384 plus
		// "... omitted(20000 bytes)".
		if (str.Length > 16384) str = str.Substring(0, 16384) + "... omitted(" + str.Length + " bytes)";
		printLog(str);
	}
}
