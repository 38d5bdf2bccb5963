/*
 * Person data for the Mobage platform that adds a display name to the shared PersonData fields. It
 * is filled either from a MobageUser object or from a Hashtable through load.
 */
using System;
using System.Collections;

[Serializable]
public class MbgaPersonData : PersonData
{
	private string __displayName;
	private MobageUser __mobage_user;

	public MbgaPersonData() : base()
	{
		__displayName = null;
		__mobage_user = null;
	}
	public override string nickname
	{
		get
		{
			// Falls back to the display name when the nickname is null or empty, so the result can
			// still be null when both are missing.
			return String.IsNullOrEmpty(__nickname) ? __displayName : __nickname;
		}
	}
	public void setMobageUser(MobageUser user)
	{
		__mobage_user = user;
		__id = user.id;
		__nickname = user.nickname;
		__hasApp = user.hasApp;
		__thumbnailUrl = user.thumbnailUrl;
		__ageRestricted = user.ageRestricted;
		__displayName = user.displayName;
	}
	public override void load(Hashtable data)
	{
		base.load(data);
		// 以下がMBGAでしかないプロパティ
		if( data.ContainsKey( "displayName" ) ){
			__displayName = (string) data[ "displayName" ];
		}else {
			__displayName = null;
		}
	}
}
