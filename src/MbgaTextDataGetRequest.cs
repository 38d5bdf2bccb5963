/*
 * Reads entries of a text group by id. Start requests all stored ids at once, and
 * onSuccessCallback converts each returned MobageText into an MbgaTextData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MbgaTextDataGetRequest : MbgaTextDataRequestBase
{
	private List<string> __entry_ids;

	public MbgaTextDataGetRequest(OpenSocialUtil osa_util, string groupName, string[] entryIds,
						   Action<object> onSuccess, Action<OsaError> onError) : base(osa_util, groupName, onSuccess, onError) {
		__entry_ids = new List<string>();
		// Copies the ids into a list in their given order; a null array throws here.
		foreach(string id in entryIds)
		{
			__entry_ids.Add(id); 
		}
	}

	public override void  Start (ApiWork work)
	{
		MobageJPTextData.getEntries(__group, __entry_ids, work.onSuccessCallback, work.onErrorCallback);
		return;
	}
  
    public override void  onSuccessCallback (System.Object data)
	{
		List<MobageText> from_list = (List<MobageText>)data;
		Boo.Lang.List<TextData> to_list = new Boo.Lang.List<TextData>();
		foreach(MobageText from_data in from_list)
		{
			MbgaTextData to_data = new MbgaTextData();
			to_data.setMobageText(from_data);
			to_list.Add(to_data);
		}
		// An empty reply still stores a non-null list, which ends Check.
		_data = to_list;
	}
}
