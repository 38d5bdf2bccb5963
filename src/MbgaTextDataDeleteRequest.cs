/*
 * Deletes one entry of a text group and, on success, reports the deleted entry id as the result.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class MbgaTextDataDeleteRequest : MbgaTextDataRequestBase
{
	private string __entry_id;
	
	public MbgaTextDataDeleteRequest(OpenSocialUtil osa_util, string groupName, string entryId,
						   			 Action<object> onSuccess, Action<OsaError> onError) : base(osa_util, groupName, onSuccess, onError) {
		__entry_id = entryId;
	}

	public override void  Start (ApiWork work)
	{
		// The success callback used here takes no arguments, so the id stored in onSuccessCallback
		// comes from this request, not from the reply.
		MobageJPTextData.deleteEntry(__group, __entry_id, work.onSuccessCallbackNoArguments, work.onErrorCallback );
		return;
	}

    public override void  onSuccessCallback(System.Object data)
	{
		_data = __entry_id;
	}

	public override void printLogSuccess()
	{
		printLog("success data=" + _data);
	}
}
