/*
 * Creates a text entry in a group. The constructor copies the caller's TextData into a MobageText,
 * Start sends it with createEntry, and onSuccessCallback wraps the returned entry in an
 * MbgaTextData.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class MbgaTextDataCreateRequest : MbgaTextDataRequestBase
{	
	private MobageText __textdata;

	public MbgaTextDataCreateRequest(OpenSocialUtil osa_util, string groupName,
									 TextData textdata,
						   			 Action<object> onSuccess, Action<OsaError> onError) : base(osa_util, groupName, onSuccess, onError) {
		__textdata = new MobageText();
		__textdata.data = textdata.data;
		__textdata.writerId  = textdata.writerId;
		// Null or empty parent and owner ids are sent as empty strings; writerId is copied as is
		// and may be null before login.
		__textdata.parentId = String.IsNullOrEmpty(textdata.parentId) ? String.Empty : textdata.parentId;
		__textdata.ownerId = String.IsNullOrEmpty(textdata.ownerId) ? String.Empty : textdata.ownerId;
	}

	public override void  Start (ApiWork work)
	{
		MobageJPTextData.createEntry(__group, __textdata, work.onSuccessCallback, work.onErrorCallback);
		return;
	}

    public override void  onSuccessCallback (System.Object data)
	{
		MobageText mbga_data = (MobageText)data;
		MbgaTextData to_data = new MbgaTextData();
		to_data.setMobageText(mbga_data);
		_data = to_data;
	}
}
