/*
 * Lets the player pick a PvP opponent from three tabs: nearby level, collection target and
 * PvpOpponentRetrieverByFateful. The collection tab goes from series to collections, then swaps
 * its retriever for one built from the chosen collection's master ID. That retriever is kept in a
 * static field, so a later Open restores it when UseLastByCollectionRtrv is set; otherwise the tab
 * goes back to the series view and the stored target collection is cleared. Choosing a player
 * records it and moves to the select screen.
 */
using System;
using System.Collections;
using System.Xml;
using Uniject;
using Boo.Lang;
using UnityEngine;
using Boo.Lang.Runtime;
using XmlDoc = System.Xml.XmlDocument;
using XmlElem = System.Xml.XmlElement;
using XmlNode = System.Xml.XmlNode;
using Debug = UnityEngine.Debug;
using PvpOpCollection= SysaTra.APIRespCollection;

[Serializable]
public class ScreenPvpOpponentSelect : ScreenItemSelectBase
{
	private CollectionRetriever collectionRetriever = null;
	private Tab colTab = null;
	
	/// <summary>
	/// Static, so the flag and the saved retriever outlive this screen instance; the next Open
	/// consumes the flag.
	/// </summary>
	[NonSerialized]
	private static bool useLastByCollectionRtrv = false;
	
	[NonSerialized]
	private static PvpOpponentRetrieverByCollection lastByCollectionRtrv = null;

	public ScreenPvpOpponentSelect() : base() {
		collectionRetriever = new CollectionRetriever();
	}

	public override void Open()
	{
		if(TutorialBase.IsInTutorial())
		{
			return;//チュートリアル中はなにもしない
		}
		
		setNormalButton("onSelect");
		setUserIconButton("onSelect");
		
		addTab("近いLV", new PvpOpponentRetrieverByLevel());
        
        colTab = addTab("コレ狙", collectionRetriever);

		addTab("因縁", new PvpOpponentRetrieverByFateful());
		
		// The flag is cleared before use, so the saved retriever is restored only once per
		// request.
		if (useLastByCollectionRtrv && lastByCollectionRtrv != null) {
			useLastByCollectionRtrv = false;
			colTab.retriever = lastByCollectionRtrv;
		} else {
			resetCollectionTargetTab();
		}
		
		initAtOpen("onSelect");
	}
	
	private void resetCollectionTargetTab()
	{
		collectionRetriever.setSeriesMode();
		colTab.retriever = collectionRetriever;
		CurrentUIData ui = CurrentUIData.Instance();
		ui.PvpTargetCollection = null;
	}
	
	/// <summary>
	/// Switching to another tab throws away any drilled-down collection state.
	/// </summary>
	protected override void onChangedDifferentTab()
	{
		ScreenPvpOpponentSelect s = this;
		s.resetCollectionTargetTab();
	}
	
	///<summary>
	/// ロード後
	///</summary>
	protected override void onLoad()
	{
		ScreenPvpOpponentSelect s = this;
		CollectionRetriever.Mode m = s.collectionRetriever.CurrentMode;
		// Only the series view gets a select handler on its icon button; any other mode gets an
		// empty one.
		if (m == CollectionRetriever.Mode.series) {
			s.setButton(s.colTab, ButtonType.ICON, string.Empty, "onSelect");
	    } else {
			s.setButton(s.colTab, ButtonType.ICON, string.Empty, string.Empty);
		}
	}

	public IEnumerator onSelect()
	{
		ScreenPvpOpponentSelect s = this;
		
		SysaTra.APIRespPlayerObject player_ = s.SelectedData as SysaTra.APIRespPlayerObject;
		SysaTra.APIRespSeries series_ = s.SelectedData as SysaTra.APIRespSeries;
		PvpOpCollection collection_ = s.SelectedData as PvpOpCollection;

		CurrentUIData cuiData = CurrentUIData.Instance();

		if (player_ != null) {
			cuiData.PvpSelectedOpponent = player_;
			s.gotoSpecifiedScreen("select");
		} else if (series_ != null) {
			collectionRetriever.setItemMode(series_);
			reload();
		} else if (collection_ != null) {
			lastByCollectionRtrv = new PvpOpponentRetrieverByCollection((int) collection_.master.id);
			colTab.retriever = lastByCollectionRtrv;
			cuiData.PvpTargetCollection = collection_;
			reload();
		} else {
			s.gotoNextScreen();
		}
		
		// The method has no yield, so it runs straight through when called and returns null.
		return null;
	}

	public static bool UseLastByCollectionRtrv {
		get {	return useLastByCollectionRtrv; }
		
		set {	useLastByCollectionRtrv = value; }
	}
}
