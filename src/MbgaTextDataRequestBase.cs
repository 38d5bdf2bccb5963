using System;
using UnityEngine;
using Boo.Lang;

/// <summary>
/// Shared base for text data requests in one group; all of them treat a 404 as acceptable.
/// </summary>
[Serializable]
public class MbgaTextDataRequestBase : MbgaApiRequest
{	
	protected String __group;

	public MbgaTextDataRequestBase(OpenSocialUtil osa_util, string groupName,
						   Action<object> onSuccess, Action<OsaError> onError) : base (osa_util, onSuccess, onError) {
		__group = groupName;
	}
	
	/// <summary>
	///   onError時、404エラーが出た場合に、
	///   もう一方のonSuccess()を呼ぶかのフラグ。
	/// </summary>
	public override bool accept404 {
		// A 404 from any text data request is passed to the success path rather than treated as a
		// failure.
		get {return true;}
	}
	
	public override bool Check()
	{
		// True while the request is still running (ApiRequest.run polls while Check is true).
		return !(_error != null || _data != null);
	}

	public override void  onErrorCallback (System.Object err)
	{
		setMobageError((MobageError) err);
	}
}
