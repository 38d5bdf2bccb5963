/*
 * Requests a page of the viewer's friends from the OpenSocial platform, with four fields per
 * person, and binds each PersonData to a list item through UIItemUtil.setMobaFriend. friends stays
 * null, and isDone stays false, until the request succeeds with a list.
 */
using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class MobaFriendsRetriever : FriendListRetriever 
{
	private PersonData[] friends;

	public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num)
	{
		// Cleared so that a previous page is not reported as done while this request is pending.
		friends = null;
		OpenSocialUtil instance = OpenSocialUtil.getInstance();
		int openSocialViewerId = OpenSocialUtil.viewer_id;
		string[] outFields = new string[4] { "id", "nickname", "hasApp", "thumbnailUrl" };
		ApiRequest req2 = instance.makeFriendsApiRequest(openSocialViewerId, outFields, top, num, false, delegate(object o)
		{
			Boo.Lang.List<PersonData> list = o as Boo.Lang.List<PersonData>;
			if (list == null)
			{
				// A result that is not a PersonData list is treated as an error, and friends stays
				// null.
				PopupBoard.CommunicationError("しばらくしてからやり直してみてください。", "my_room");
			}
			else
			{
				friends = (PersonData[])Boo.Lang.Builtins.array(typeof(PersonData), list);
			}
		}, delegate(OsaError o)
		{
			PopupBoard.CommunicationError("Mobageにアクセスできません。", "my_room");
		});
		instance.addRequest(req2);
	}

	public override bool isDone()
	{
		return friends != null;
	}

	public override object[] getData()
	{
		return friends.Cast<object>().ToArray();
	}

	public override string noDataMessage()
	{
		return "招待できるモバ友がいません";
	}

	public override void setItem(WindowChild c, object data)
	{
		if (!(c == null))
		{
			PersonData personData = data as PersonData;
			if (!(personData == null))
			{
				UIItemUtil.setMobaFriend(c, personData);
			}
		}
	}
}
