/*
 * Replaces the content of one entry in a text group; success reports the entry id, because the
 * success callback used has no data.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class MbgaTextDataUpdateRequest : MbgaTextDataRequestBase
{
	private string __entry_id;	
	private MobageText __textdata;

	public MbgaTextDataUpdateRequest(OpenSocialUtil osa_util, string groupName, string entryId,
									 TextData textdata,
						   			 Action<object> onSuccess, Action<OsaError> onError) : base(osa_util, groupName, onSuccess, onError) {
		__entry_id = entryId;
		__textdata = new MobageText();
		// Only data, parent id and owner id are carried into the MobageText; writerId is not set
		// for updates.
		__textdata.data = textdata.data;
		
		// Null or empty parent and owner ids become empty strings.
		__textdata.parentId = String.IsNullOrEmpty(textdata.parentId) ? String.Empty : textdata.parentId;
		__textdata.ownerId = String.IsNullOrEmpty(textdata.ownerId) ? String.Empty : textdata.ownerId;
	}

	public override void  Start (ApiWork work)
	{
		MobageJPTextData.updateEntry(__group, __entry_id, __textdata,work.onSuccessCallbackNoArguments, work.onErrorCallback);
		return;
	}

    public override void  onSuccessCallback(System.Object data)
	{
		// Storing the id makes _data non-null, which ends Check.
		_data = __entry_id;
	}
	
	public override void printLogSuccess()
	{
		printLog("success data=" + _data);
	}
}
