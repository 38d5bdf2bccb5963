/*
 * Lists received gots in one tab with a routineGots button; the target is the selected gots
 * entry's player ID, or 0 when no gots entry is selected.
 */
using System;
using Boo.Lang;
using Uniject;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class ScreenRirekiAisatsu : ScreenItemSelectBase
{
	public override void Open()
	{
		GotsRetriever gotsRtrv = new GotsRetriever();

		addTab("ゴッツ", gotsRtrv);
		
		setNormalButton("ゴッツ返し", "routineGots");
		
		initAtOpen();
	}
	
	protected override int getGotsRoutinePersonID()
	{
		ScreenRirekiAisatsu s = this;
		
		SysaTra.APIRespGots gots_ = s.SelectedData as SysaTra.APIRespGots;
		return gots_ == null ? 0 : gots_.player.id;
	}
}
