/*
 * Fetches one page of a user's friend list from the Mobage people service and turns it into
 * PersonData. The constructor stores the paging and filter arguments. Start sends them with the
 * work item's callbacks. onSuccessCallback converts the returned users and stores the list in
 * _data, which ends Check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MbgaFriendsRequest : MbgaPersonRequestBase
{
	private string __user_id;
	private List<string> __fields;
	private int __offset;
	private int __limit;
	/// <summary>
	/// When true, Start asks only for friends who have the game (getFriendsWithGame); otherwise all
	/// friends are fetched.
	/// </summary>
	private bool __filterByhasApp;
	
	public MbgaFriendsRequest(OpenSocialUtil osa_util, string userId, string[] fields,
							  int offset, int limit,bool filterByhasApp,
							  Action<object> onSuccess, Action<OsaError> onError) : base(osa_util, onSuccess, onError) {
		__user_id = userId;
		__offset = offset;
		__limit = limit;
		__filterByhasApp = filterByhasApp;
		__fields = arrayFieldToList(fields);
	}

	public override void  Start (ApiWork work)
	{
		MobageOption opt = new MobageOption();
		// Offset and limit map onto the option's start and count; for example, offset 20 and limit
		// 10 send start 20 and count 10.
		opt.count = __limit;
		opt.start = __offset;
		if (__filterByhasApp)
		{
			MobagePeople.getFriendsWithGame(__user_id, __fields, opt, work.onSuccessCallback, work.onErrorCallback);
		}
		else
		{
			MobagePeople.getFriends(__user_id, __fields, opt, work.onSuccessCallback, work.onErrorCallback);
		}
		return;
	}
	public override bool Check()
	{
		// True while the request is still running: until an error or converted data is stored.
		return !(_error != null || _data != null);
	}
	public override void  onSuccessCallback (System.Object data)
	{
		List<MobageUser> mbga_userlist = (List<MobageUser>)data;
		Boo.Lang.List<PersonData> osa_user_list = new Boo.Lang.List<PersonData>();
		foreach(MobageUser mbga_user in mbga_userlist)
		{
			MbgaPersonData osa_user = mobageUserToMbgaPersonData(mbga_user);
			osa_user_list.Add(osa_user);
		}
		// An empty friend list still stores a non-null list, so Check still turns false.
		_data = osa_user_list;
	}
}
