/*
 * Shows battle history in a single tab whose no-button filter accepts every row.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using Uniject;
using UnityEngine;

[Serializable]
public class ScreenPvpHistory : ScreenItemSelectBase
{
	public override void Open()
	{
		NoButtonFilter = p => true;
		Tab tab = addTab("戦歴", new GameLogRetriever(3));
		
		initAtOpen();
	}
}
