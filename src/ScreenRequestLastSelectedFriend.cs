/*
 * On open, runs the base requestAsBuddy coroutine for the last selected friend, passing a fixed
 * message and false.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using Uniject;
using UnityEngine;

[Serializable]
public class ScreenRequestLastSelectedFriend : ScreenFriendBase
{
	public override void Open()
	{
		CurrentUIData ui = CurrentUIData.Instance();
		String msgn = "$$@";

		StartCoroutine(requestAsBuddy(ui.LastSelectedFriend, msgn, false));
	}
}
