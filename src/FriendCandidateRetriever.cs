/*
 * Retrievers that feed a windowed list with friend-related player records fetched through
 * SyretixApi. Each request call clears the previous result, shows the common loading panel and
 * sends one API call. On an OK status, the success delegate copies playerUpdate, player and
 * userUpdate data into UserData, stores the parsed response and passes its friends array to
 * filterBlackListPeople. The list code polls isDone until a result is stored and then calls
 * getData. Errors show a communication popup and close the loading panel, but leave the result
 * unset. FriendListRetriever also records the server's friend total and limit in static fields.
 */
using UnityEngine;
using LitJson;

[System.Serializable]
public class FriendRetrieverBase : EmptyRetriever
{
	/// <summary>
	/// Result of the latest request; null means no result yet, which is what isDone checks in most
	/// subclasses.
	/// </summary>
	protected SysaTra.APIRespPlayerObject[] people;

	/// <summary>
	/// Called at the start of each request so that isDone reports false until the new response
	/// arrives.
	/// </summary>
	protected void clearBlackListReq()
	{
		people = null;
	}

	/// <summary>
	/// Stores the array as given; no entries are removed here.
	/// </summary>
	protected void filterBlackListPeople( SysaTra.APIRespPlayerObject[] friends )
	{
		people = friends;
	}

	public override void terminate()
	{
	}

	public override string[] sortTypes( int tabIndex )
	{
		return new string[]{ "なし" };
	}

	public override string[] titles( int tabIndex )
	{
		return new string[]{ "なし" };
	}

	public override WindowChild.CType itemType( object data )
	{
		return WindowChild.CType.FRIEND;
	}

	/// <summary>
	/// Every item is a FRIEND cell; data that is not an APIRespPlayerObject throws an assertion
	/// exception.
	/// </summary>
	public override void setItem( WindowChild c, object data )
	{
		SysaTra.APIRespPlayerObject d = data as SysaTra.APIRespPlayerObject;
		if (d == null) throw new Boo.Lang.Runtime.AssertionFailedException("d != null");
		UIItemUtil.setFriendItem(c, d);
	}

	/// <summary>
	/// Destroys every AvatarImageDownloader before a new request is made.
	/// </summary>
	public override void preRequest()
	{
		AvatarImageDownloader.DestroyAll();
	}

	/// <summary>
	/// True here; the unconfirmed, list and my-request retrievers override it to return false.
	/// </summary>
	public override bool isRefreshTypeData()
	{
		return true;
	}
}

[System.Serializable]
public class FriendCandidatesRetriever : FriendRetrieverBase
{
	private SysaTra.APIRespFriendSearch response = null;
	
	/// <summary>
	/// Only num is sent, as the limit; tabIndex, titleIndex, sortIndex and top are ignored, so
	/// every call asks for the same first block of candidates.
	/// </summary>
	public	override void request( int tabIndex, int titleIndex, int sortIndex, int top, int num )
	{
		response = null;
		clearBlackListReq();
		
		bool respFlg = false;
		bool errFlg = false;

		//hacky
		//サーチ候補者は教えない、かつ、サーチ候補者リストはページ送りしない
		SyretixFriendSearchApiArgs args = new SyretixFriendSearchApiArgs();
		args.limit = num;

		System.Action<SyretixApiResponse> onSucc = delegate (SyretixApiResponse respbody)
		{
			SyretixFriendSearchApiArgs aa = args;
			
			// The body is parsed into APIRespFriendSearch before the status is checked, so the
			// constructor also sees non-OK bodies.
			SysaTra.APIRespFriendSearch pr = new SysaTra.APIRespFriendSearch(respbody.result);
			int     code = respbody.status;
			SyretixApiResponse.Status status = (SyretixApiResponse.Status)code;
			switch (status)
			{
			case SyretixApiResponse.Status.OK:
				UserData ud = UserData.Instance();
				// Each UserData update sits in its own try block, so a missing or malformed key
				// skips only that update and the later ones still run.
				try { JsonData plup = respbody.result["playerUpdate"]; if (plup != null) ud.updatePlayerUpdate(plup); }
				catch (System.Exception e) { }
				
				if ("friendSearch" != "profileGet" && "friendSearch" != "battleStart" && "friendSearch" != "battleEnter")
				{
					try { JsonData pl = respbody.result["player"]; if (pl != null) ud.updatePlayer(pl); }
					catch (System.Exception e) { }
				}
				
				try { JsonData upup = respbody.result["userUpdate"]; if (upup != null) ud.updatePlayerUpdate(upup); }
				catch (System.Exception e) { }
				
				// If reading the friends throws, the error is logged and people keeps its previous
				// null, so isDone keeps returning false.
				try
				{
					response = pr;
					filterBlackListPeople(pr.friends);
				}
				catch (System.Exception e)
				{
					var err_log = "reqnmhspapi ok_block: "+e; NetLogger.AppLog(err_log,"FriendRetriever",64); Debug.LogError(err_log);
				}
				
				// The loading panel is closed on every path: here, in the default branch and in
				// onErr.
				SystemProgram.GetCommonPanelUI().endNowLoading();
				break;
			default:
				SystemProgram.GetCommonPanelUI().endNowLoading();
				errFlg = true;
				// Any status other than OK shows a popup and leaves people null.
				PopupBoard.CommunicationError( status, "my_room" );
				break;
			}
			respFlg = true;
		};
		
		// Transport-level failures arrive here as an OsaError instead of a status code, and get
		// the same popup context and loading-panel close.
		System.Action<OsaError> onErr = delegate (OsaError errcode)
		{
			PopupBoard.CommunicationError( errcode, "my_room" );
			respFlg = true;
			errFlg  = true;
			SystemProgram.GetCommonPanelUI().endNowLoading();
		};
		
		// Opened here and closed by whichever callback runs.
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.friendSearch(args,onSucc,onErr);
	}

	/// <summary>
	/// An empty array counts as done; only null, from a pending or failed request, means not done.
	/// </summary>
	public override bool isDone()
	{
		return (null != this.people) ? true : false;
	}
	
	/// <summary>
	/// Copies people into an object array in the same order; people is null before isDone is true,
	/// so this must not be called earlier.
	/// </summary>
	public override object[] getData()
	{
		var retval = new object[people.Length];
		var idx = 0;
		foreach (var a in people) {
			retval[idx] = a;
			idx++;
		}
		return retval;
	}
	
	public override string noDataMessage()
	{
		return "仲間になれそうな人がいません";
	}

}

[System.Serializable]
public class FriendUnconfirmedRetriever : FriendRetrieverBase
{
	private SysaTra.APIRespFriendReceiveGet response = null;
	
	public	override void request( int tabIndex, int titleIndex, int sortIndex, int top, int num )
	{
		response = null;
		clearBlackListReq();
		
		bool respFlg = false;
		bool errFlg = false;

		SyretixFriendReceiveGetApiArgs args = new SyretixFriendReceiveGetApiArgs();
		// Unlike the candidate search, offset is sent, so top selects where the page starts: top
		// 20 and num 10 ask for at most 10 entries starting at entry 20.
		args.offset = top;
		args.limit  = num;
	
		
		System.Action<SyretixApiResponse> onSucc = delegate (SyretixApiResponse respbody)
		{
			SyretixFriendReceiveGetApiArgs aa = args;
			
			SysaTra.APIRespFriendReceiveGet pr = new SysaTra.APIRespFriendReceiveGet(respbody.result);
			int     code = respbody.status;
			SyretixApiResponse.Status status = (SyretixApiResponse.Status)code;
			switch (status)
			{
			case SyretixApiResponse.Status.OK:
				UserData ud = UserData.Instance();
				try { JsonData plup = respbody.result["playerUpdate"]; if (plup != null) ud.updatePlayerUpdate(plup); }
				catch (System.Exception e) { }
				
				if ("friendReceiveGet" != "profileGet" && "friendReceiveGet" != "battleStart" && "friendReceiveGet" != "battleEnter")
				{
					try { JsonData pl = respbody.result["player"]; if (pl != null) ud.updatePlayer(pl); }
					catch (System.Exception e) { }
				}
				
				try { JsonData upup = respbody.result["userUpdate"]; if (upup != null) ud.updatePlayerUpdate(upup); }
				catch (System.Exception e) { }
				
				try
				{
					response = pr;
					filterBlackListPeople(pr.friends);
				}
				catch (System.Exception e)
				{
					var err_log = "reqnmhspapi ok_block: "+e; NetLogger.AppLog(err_log,"FriendRetriever",98); Debug.LogError(err_log);
				}

				SystemProgram.GetCommonPanelUI().endNowLoading();
				break;
			default:
				SystemProgram.GetCommonPanelUI().endNowLoading();
				errFlg = true;
				PopupBoard.CommunicationError( status, "my_room" );
				break;
			}
			respFlg = true;
		};
		
		System.Action<OsaError> onErr = delegate (OsaError errcode)
		{
			PopupBoard.CommunicationError( errcode, "my_room" );
			respFlg = true;
			errFlg  = true;
			SystemProgram.GetCommonPanelUI().endNowLoading();
		};
		
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.friendReceiveGet(args,onSucc,onErr);
	}

	public override bool isDone()
	{
		return (null != this.people) ? true : false;
	}
	
	public override object[] getData()
	{
		var retval = new object[people.Length];
		var idx = 0;
		foreach (var a in people) {
			retval[idx] = a;
			idx++;
		}
		return retval;
	}
	
	public override string noDataMessage()
	{
		return "未承認の仲間リクエストはありません";
	}

	/// <summary>
	/// Returns false, overriding the base value of true.
	/// </summary>
	public override bool isRefreshTypeData()
	{
		return false;
	}

}

[System.Serializable]
public class FriendListRetriever : FriendRetrieverBase
{
	/// <summary>
	/// Static and not serialized, so the value is shared by all instances and overwritten by each
	/// successful friend list response.
	/// </summary>
	[System.NonSerialized]
	public static int CachedFriendNum;
	[System.NonSerialized]
	public static int CachedFriendLimit;

	protected SysaTra.APIRespFriendListGet response = null;
	
	/// <summary>
	/// Exposes the stored array directly; it is null until a request succeeds.
	/// </summary>
	public SysaTra.APIRespPlayerObject[] People { get{ return people; } }

	public override void request( int tabIndex, int titleIndex, int sortIndex, int top, int num )
	{
		response = null;
		clearBlackListReq();
		
		bool respFlg = false;
		bool errFlg = false;

		SyretixFriendListGetApiArgs args = new SyretixFriendListGetApiArgs();
		args.offset = top;
		args.limit  = num;
	
		
		System.Action<SyretixApiResponse> onSucc = delegate (SyretixApiResponse respbody)
		{
			SyretixFriendListGetApiArgs aa = args;
			
			SysaTra.APIRespFriendListGet pr = new SysaTra.APIRespFriendListGet(respbody.result);
			int     code = respbody.status;
			SyretixApiResponse.Status status = (SyretixApiResponse.Status)code;
			switch (status)
			{
			case SyretixApiResponse.Status.OK:
				UserData ud = UserData.Instance();
				try { JsonData plup = respbody.result["playerUpdate"]; if (plup != null) ud.updatePlayerUpdate(plup); }
				catch (System.Exception e) { }
				
				if ("friendListGet" != "profileGet" && "friendListGet" != "battleStart" && "friendListGet" != "battleEnter")
				{
					try { JsonData pl = respbody.result["player"]; if (pl != null) ud.updatePlayer(pl); }
					catch (System.Exception e) { }
				}
				
				try { JsonData upup = respbody.result["userUpdate"]; if (upup != null) ud.updatePlayerUpdate(upup); }
				catch (System.Exception e) { }
				
				try
				{
					response = pr;
					//stats
					CachedFriendNum   = pr.total;
					CachedFriendLimit = pr.friend_limit;
					filterBlackListPeople(pr.friends);
				}
				catch (System.Exception e)
				{
					var err_log = "reqnmhspapi ok_block: "+e; NetLogger.AppLog(err_log,"FriendRetriever",145); Debug.LogError(err_log);
				}

				SystemProgram.GetCommonPanelUI().endNowLoading();
				break;
			default:
				SystemProgram.GetCommonPanelUI().endNowLoading();
				errFlg = true;
				PopupBoard.CommunicationError( status, "my_room" );
				break;
			}
			respFlg = true;
		};
		
		System.Action<OsaError> onErr = delegate (OsaError errcode)
		{
			PopupBoard.CommunicationError( errcode, "my_room" );
			respFlg = true;
			errFlg  = true;
			SystemProgram.GetCommonPanelUI().endNowLoading();
		};
		
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.friendListGet(args,onSucc,onErr);
	}
	
	public override bool isDone()
	{
		return (null != this.people) ? true : false;
	}

	public override object[] getData()
	{
		var retval = new object[people.Length];
		var idx = 0;
		foreach (var a in people) {
			retval[idx] = a;
			idx++;
		}
		return retval;
	}
	
	public override string noDataMessage()
	{
		return "仲間がいません";
	}

	public override bool isRefreshTypeData()
	{
		return false;
	}

}

[System.Serializable]
public class FriendMyRequestRetriever : FriendRetrieverBase
{
	private SysaTra.APIRespFriendRequestGet response = null;
	
	public	override void request( int tabIndex, int titleIndex, int sortIndex, int top, int num )
	{
		response = null;
		clearBlackListReq();
		
		bool respFlg = false;
		bool errFlg = false;

		SyretixFriendRequestGetApiArgs args = new SyretixFriendRequestGetApiArgs();
		// Paged the same way as the unconfirmed list, with top as offset and num as limit.
		args.offset = top;
		args.limit  = num;
	
		
		System.Action<SyretixApiResponse> onSucc = delegate (SyretixApiResponse respbody)
		{
			SyretixFriendRequestGetApiArgs aa = args;
			
			SysaTra.APIRespFriendRequestGet pr = new SysaTra.APIRespFriendRequestGet(respbody.result);
			int     code = respbody.status;
			SyretixApiResponse.Status status = (SyretixApiResponse.Status)code;
			switch (status)
			{
			case SyretixApiResponse.Status.OK:
				UserData ud = UserData.Instance();
				try { JsonData plup = respbody.result["playerUpdate"]; if (plup != null) ud.updatePlayerUpdate(plup); }
				catch (System.Exception e) { }
				
				if ("friendRequestGet" != "profileGet" && "friendRequestGet" != "battleStart" && "friendRequestGet" != "battleEnter")
				{
					try { JsonData pl = respbody.result["player"]; if (pl != null) ud.updatePlayer(pl); }
					catch (System.Exception e) { }
				}
				
				try { JsonData upup = respbody.result["userUpdate"]; if (upup != null) ud.updatePlayerUpdate(upup); }
				catch (System.Exception e) { }
				
				try
				{
					response = pr;
					filterBlackListPeople(pr.friends);
				}
				catch (System.Exception e)
				{
					var err_log = "reqnmhspapi ok_block: "+e; NetLogger.AppLog(err_log,"FriendRetriever",184); Debug.LogError(err_log);
				}

				SystemProgram.GetCommonPanelUI().endNowLoading();
				break;
			default:
				SystemProgram.GetCommonPanelUI().endNowLoading();
				errFlg = true;
				PopupBoard.CommunicationError( status, "my_room" );
				break;
			}
			respFlg = true;
		};
		
		System.Action<OsaError> onErr = delegate (OsaError errcode)
		{
			PopupBoard.CommunicationError( errcode, "my_room" );
			respFlg = true;
			errFlg  = true;
			SystemProgram.GetCommonPanelUI().endNowLoading();
		};
		
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.friendRequestGet(args,onSucc,onErr);
	}

	/// <summary>
	/// Checks response rather than people, so this retriever is done once an OK response has been
	/// parsed, whether or not people was set.
	/// </summary>
	public override bool isDone()
	{
		return (null != this.response) ? true : false;
	}
	
	/// <summary>
	/// Reads the friends from the stored response instead of from people; if friends is null, this
	/// throws when the array is allocated.
	/// </summary>
	public override object[] getData()
	{
		var retval = new object[response.friends.Length];
		var idx = 0;
		foreach (var a in response.friends) {
			retval[idx] = a;
			idx++;
		}
		return retval;
	}
	
	public override string noDataMessage()
	{
		return "仲間リクエストをしていません";
	}

	public override bool isRefreshTypeData()
	{
		return false;
	}

}
