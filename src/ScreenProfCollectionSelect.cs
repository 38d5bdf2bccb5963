/*
 * Shows collections for the last selected friend, or for the local user when the stored friend ID
 * is zero or less, with one retriever toggled between a series list and the items of one series.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using Uniject;
using UnityEngine;

[Serializable]
public class ScreenProfCollectionSelect : ScreenItemSelectBase
{
	[NonSerialized]
	public static bool dispLastSelectedFriend = false;
	
	CollectionRetriever collectionRetriever = null;

	public override void Open()
	{
		ButtonLabel = "戻る";
		
		CurrentUIData ui = CurrentUIData.Instance();
		int did_ = ui.LastSelectedFriendID;
		if (did_ <= 0) {
			UserData ud = UserData.Instance();
			did_ = ud.mId;
		}
		
		collectionRetriever = new CollectionRetriever(did_);
		addTab("コレクション", collectionRetriever);
		setIconButton("onSelect");
		
		initAtOpen("onSelect");
	}
	
	public void onSelect()
	{
		ScreenProfCollectionSelect s = this;

		// Picking a series drills into its items; any other selection goes back to the series list
		// and clears the no-button filter.
		SysaTra.APIRespSeries series_ = s.SelectedData as SysaTra.APIRespSeries;
		if (series_ != null) {
			collectionRetriever.setItemMode(series_);
			reload();
		} else {
			collectionRetriever.setSeriesMode();
			NoButtonFilter = null;
			reload();
		}
	}
	
	public override void Close()
	{
		
	}
}
