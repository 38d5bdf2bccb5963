/*
 * Fetches and caches the list of blocked user ids for a user, through paged OpenSocialUtil
 * blacklist requests run as a coroutine on a singleton component kept across scene loads. Callers
 * get a Req whose finished flag turns true once the handler has been given the list, so they can
 * poll it. A cached list younger than EXPIRATION_SECS is handed back at once without a request.
 * The cache holds a single list and timestamp, whichever userID filled it.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;


[System.Serializable]
public class BlackListGetter : NMHBehaviour
{
	[System.NonSerialized]
	private static  int EXPIRATION_SECS;
	
	private  List<int> _blackList;
	
	private  DateTime _datetime;
	
	[System.NonSerialized]
	private static  BlackListGetter _instance;

	public  Req isInBlackList(int id, Action<bool> handler)
	{
		// With no handler there is nothing to deliver, so no fetch starts and the returned request
		// is already finished.
		if (handler == null)
		{
			Req req = new Req();
			req.finished = true;
			return req;
		}
		return getBlackListIDs(delegate(List<int> ids)
		{
			handler(ids.Contains(id));
		});
	}

	public  Req getBlackListIDs(Action<List<int>> handler)
	{
		UserData userData = UserData.Instance();
		return getBlackListIDs(userData.mId, handler);
	}

	public  Req getBlackListIDs(int userID, Action<List<int>> handler)
	{
		Req req = new Req();
		if (_blackList == null)
		{
			StartCoroutine(main(req, userID, handler));
		}
		else
		{
			// The cache age is compared with EXPIRATION_SECS, and only a list at least that fresh
			// is reused; otherwise a full refetch starts.
			double totalSeconds = (DateTime.Now - _datetime).TotalSeconds;
			if (totalSeconds > ((double)EXPIRATION_SECS))
			{
				StartCoroutine(main(req, userID, handler));
			}
			else
			{
				req.finished = true;
				if (handler != null)
				{
					handler(_blackList);
				}
			}
		}
		return req;
	}

	/// <summary>
	/// Pages through the blacklist 50 ids at a time, with a 1-based start advanced by the number of
	/// ids each page returns. For example, pages of 50 and then 20 ids request start 1, then start
	/// 51, and stop because 20 is less than 50. Non-numeric and duplicate ids are dropped. A
	/// failure callback ends paging.
	/// </summary>
	private  IEnumerator main(Req req, int userID, Action<List<int>> handler)
	{
		OpenSocialUtil osu = OpenSocialUtil.getInstance();
		int start = 1;
		List<int> res = new List<int>();
		int count = 50;
		bool continue_ = true;
		while (continue_)
		{
			bool success = false;
			Action<object> cb = delegate(object param)
			{
				success = true;
				List<string> ids = param as List<string>;
				if (ids != null && ids.Count > 0)
				{
					start += ids.Count;
					foreach (string id in ids)
					{
						try
						{
							int id2 = int.Parse(id);
							if (!res.Contains(id2))
							{
								res.Add(id2);
							}
						}
						catch (Exception)
						{
						}
					}
					if (ids.Count < count)
					{
						continue_ = false;
					}
				}
				else
				{
					continue_ = false;
				}
			};
			Action<object> fail = delegate(object param)
			{
				success = true;
				continue_ = false;
			};
			try
			{
				ApiRequest r = osu.makeBlacklistApiRequest(userID, 0, start, count, cb, fail);
				osu.addRequest(r);
			}
			catch (Exception)
			{
				// When building or queueing the request throws, paging ends and the ids gathered
				// so far are cached.
				success = true;
				continue_ = false;
			}
			// Waits one frame at a time until a callback or the catch sets success, so only one
			// page request is ever outstanding.
			while (!success)
			{
				yield return null;
			}
		}
		// The list is cached and timestamped even when paging stopped on a failure, so a partial
		// list is served until it expires.
		_blackList = res;
		_datetime = DateTime.Now;
		if (handler != null)
		{
			handler(_blackList);
		}
		req.finished = true;
	}

	/// <summary>
	/// Lazily creates a hidden GameObject that survives scene loads, and throws
	/// AssertionFailedException if no component comes back from SetComponent.
	/// </summary>
	public static  BlackListGetter Instance()
	{
		if (_instance == null)
		{
			GameObject gameObject = new GameObject("__BlackListGetter__");
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
			_instance = gameObject.SetComponent<BlackListGetter>();
			if (!(_instance != null))
			{
				throw new AssertionFailedException("_instance != null");
			}
		}
		return _instance;
	}
	
	[System.Serializable]
	public class Req
	{
		public bool finished;
	}
}
