/*
 * Checks a text with Mobage's profanity service. Start sends the text, and the callbacks store
 * either the boolean result in _data or the Mobage error.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class MbgaProfanityRequest : MbgaApiRequest
{
	private string __text;
	
	public MbgaProfanityRequest(OpenSocialUtil osa_util, string text,
						   Action<object> onSuccess, Action<OsaError> onError) : base(osa_util, onSuccess, onError) {
		__text = text;
	}

	public override void  Start (ApiWork work)
	{
		MobageProfanity.checkProfanity(__text, work.onSuccessCallback, work.onErrorCallback);
		return;
	}

    public override bool Check()
	{
		// True while the check is still running (ApiRequest.run polls while Check is true).
		return !(_error != null || _data != null);
	}


    public override void  onSuccessCallback (System.Object data)
	{
		// The boxed boolean is stored, so even a false result is non-null and ends Check.
		_data = RuntimeServices.UnboxBoolean(data);
	}

    public override void  onErrorCallback (System.Object err)
	{
		// The error object must be a MobageError; any other type throws on the cast.
		setMobageError((MobageError) err);
	}
}
