/*
 * Opens a list screen for another player, with one tab filled by a retriever built from the last
 * selected friend id. Rows that are not player objects, and the row for the current user, get no
 * button.
 */
using System;
using LitJson;
using UnityEngine;

[Serializable]
public class ScreenOtherNakamaList : ScreenFriendBase
{
	public ScreenOtherNakamaList() : base()
	{
	}

	public override void Open()
	{
		ScreenOtherNakamaList self = this;
		CurrentUIData data = CurrentUIData.Instance();
		int mid = data.LastSelectedFriendID;
		ScreenItemSelectBase.Tab tab = self.addTab("他人", (IDataRetriever)new FriendOthersRetriever((object)mid));
		tab.noButtonFilter = delegate(object o)
		{
			var a = o as SysaTra.APIRespPlayerObject;

			return a == null || (a.id == UserData.Instance().mId);
		};
		self.setNormalButton("ゴッツ", "routineGots");
		this.initAtOpen();
	}
}
