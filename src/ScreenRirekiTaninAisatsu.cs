/*
 * Lists gots for the last selected friend, with a routineGots button whose target is the selected
 * entry's player ID, or 0.
 */
using System;
using Boo.Lang;
using Uniject;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class ScreenRirekiTaninAisatsu : ScreenItemSelectBase
{
	public override void Open()
	{
		CurrentUIData ui = CurrentUIData.Instance();
		int idnum =ui.LastSelectedFriendID;
		
		GotsRetriever gotsRtrv = new GotsRetriever();
		gotsRtrv.setForOther(idnum);
		Tab t = addTab("ゴッツ", gotsRtrv);
		setNormalButton("ゴッツ", "routineGots");
		
		// Rows that are not gots entries, or whose player is the local user, match the no-button
		// filter.
		t.noButtonFilter= delegate(object o) {
			SysaTra.APIRespGots gots_ = o as SysaTra.APIRespGots;
			bool b = gots_ == null;
			if (gots_ != null) {
				UserData ud = UserData.Instance();
				b = gots_.player.id == ud.mId;
			}
			return b;
		};
		
		initAtOpen();
	}
	
	protected override int getGotsRoutinePersonID()
	{
		ScreenRirekiTaninAisatsu s = this;
		
		SysaTra.APIRespGots gots_ = s.SelectedData as SysaTra.APIRespGots;
		return gots_ == null ? 0 : gots_.player.id;
	}
}
