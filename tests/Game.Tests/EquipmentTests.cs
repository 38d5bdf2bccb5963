using System.Collections.Generic;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// Equipment, composition, evolution and items, from the main menu.
public class EquipmentTests
{
	const string Top = "CompositionTop(Clone)/";
	/// <summary>
	/// Prefix of the item-select list's rows; Row appends "itemN/..." to it.
	/// </summary>
	const string List = "ItemSelectRoot(Clone)/WindowRoot(Clone)/WindowContentsRoot/ContentsPanel/";
	/// <summary>
	/// Rows of the composition screen's sub window, where the base's materials are added.
	/// </summary>
	const string Materials = Top + "SubWindow/WindowContentsRoot/ContentsPanel/";

	/// <summary>
	/// Read anew on each use, so it is whichever list the tab window currently shows.
	/// </summary>
	static WindowRoot ListWindow { get { return AppFlow.FlowBase2.Instance().tabWindow().Window; } }
	/// <summary>
	/// Null until the composition screen is up (through ?.), so Until conditions can poll it before
	/// the screen opens.
	/// </summary>
	static WindowRoot MaterialWindow { get { return Device.Find<CompositTop>("CompositionTop(Clone)")?.SubWindow; } }
	static bool Settled { get { return !SystemProgram.GetCommonPanelUI().isNowLoading(); } }

	// The server's state of a player, fresh from its data files.
	static JsonObject FreshPlayer(int id)
	{
		// Restarts on the same port, so the client's server address stays valid.
		Device.FreshServer();
		// A reference into the server's dictionary: setting a field on it changes what the server
		// answers next.
		return Device.ServerPlayer(id);
	}

	static JsonObject Piece(JsonObject player, int id)
	{
		// Null when no piece has that id; the tests use this to see that a piece was used up, as
		// material 8 after composition.
		foreach (JsonNode e in player["equipment"].AsArray()) if ((int)e["id"] == id) return e.AsObject();
		return null;
	}

	static List<string> Children(string path)
	{
		var names = new List<string>();
		GameObject g = GameObject.Find(path);
		// An empty list when the path is not found.
		if (g != null) foreach (Transform c in g.transform) names.Add(c.name);
		return names;
	}

	// The list row of that title, once the list is loaded.
	static string Row(string title)
	{
		// Without this wait the row count could still be 0, and the loop would find nothing.
		Device.Until(() => Settled && ListWindow.getChildNum() > 0);
		for (int i = 0; i < ListWindow.getChildNum(); i++)
			if (Device.Find<NMHLabel>(List + "item" + i + "/タイトル").text.EndsWith(title)) return List + "item" + i + "/offset/Button0";
		return null;
	}

	// Taps once the object is up and the screen takes taps (the loading mask turns taps off).
	static void Tap(string path)
	{
		Device.Until(() => Settled && GameObject.Find(path) != null);
		// Also fails the test when EngineHost.Tap reports false.
		Assert.True(EngineHost.Tap(path));
	}

	/// <summary>
	/// Null when the label is absent, so Until conditions can compare it without throwing.
	/// </summary>
	static string Text(string path) { return Device.Find<NMHLabel>(path)?.text; }

	// my_room, then the own profile once it is filled from the server.
	static void ToProfile()
	{
		// Player 1 is registered and has finished the tutorial.
		Device.ToMyRoom("1");
		Tap("MyroomInfo(Clone)/profileButton");
		Device.Until(() => GameObject.Find("My_Profile(Clone)") != null && Profile.INIT_FINISHED);
	}

	// my_room, then the compose icon: Short Blade (piece 1) as the base, Short Blade+ (piece 8) fed to it
	// (costing 100), compose; the server's player then holding GOLD.
	static void ComposeShortBlade(JsonObject player, int gold)
	{
		Device.ToMyRoom("1");
		Device.Until(() => Settled && GameObject.Find("CommonPanel/ConpaneBottom/IconSet2") != null);
		Tap("CommonPanel/ConpaneBottom/IconSet2");
		Tap(Top + "GouseiBase/offset/ButtonAdd/ButtonLine");
		Tap(Row("Short Blade"));
		// The sub window shows one row once the base is chosen; it holds two after the material is
		// added.
		Device.Until(() => Settled && MaterialWindow != null && MaterialWindow.getChildNum() == 1);
		Tap(Materials + "item0/offset/ButtonAdd/ButtonLine");
		Tap(Row("Short Blade+"));
		Tap("ItemSelectRoot(Clone)/compositionRoot/compositionButtonRoot/compositionButton");
		Device.Until(() => Settled && MaterialWindow != null && MaterialWindow.getChildNum() == 2);
		// The cost is checked on the screen before the player's gold is set.
		Assert.Equal("合成費用 LB$:100", Device.Find<NMHLabel>(Top + "サブタイトルテキスト").text);
		// The gold is set just before compose is pressed: 5000 pays the cost of 100, while 50 is
		// less than it and is refused.
		player["gold"] = gold;
		Tap(Top + "WindowRoot/Window/Camera/Anchor/Panel/FooterBar_Page/ButtonGousei");
	}

	[Fact]
	public void CompositionFeedsTheMaterialToTheBaseAndPays()
	{
		JsonObject player = FreshPlayer(1);
		ComposeShortBlade(player, 5000);
		// Piece 8 gone from the server's array shows that the material was used up.
		Device.Until(() => AppFlow.FlowBase2.Instance().CurrentScreenName == "gousei_main" && Settled && Piece(player, 8) == null);
		// The base rises from level 1 (as the refused case shows) to 3.
		Assert.Equal(3, (int)Piece(player, 1)["level"]);
		// 5000 − 100 = 4900, on the server and in the client alike.
		Assert.Equal(4900, (int)player["gold"]);
		Assert.Equal(4900, UserData.Instance().gold);
	}

	[Fact]
	public void CompositionCostingMoreThanThePlayerHoldsIsRefused()
	{
		JsonObject player = FreshPlayer(1);
		ComposeShortBlade(player, 50);
		Device.Until(() => GameObject.Find("PopupBoardMain(Clone)/Button0") != null);
		// When the composition is refused, both pieces stay as they were.
		Assert.NotNull(Piece(player, 8));
		Assert.Equal(1, (int)Piece(player, 1)["level"]);
		EngineHost.Tap("PopupBoardMain(Clone)/Button0");
		Device.Until(() => AppFlow.FlowBase2.Instance().CurrentScreenName == "gousei_select");
	}

	[Fact]
	public void UsingAnEnergyDrinkRecoversApAndSpendsOne()
	{
		JsonObject player = FreshPlayer(1);
		// Set before login, so the client starts with 5 AP; the drink restores 10, giving 15.
		player["m_ap"] = 5;
		Device.ToMyRoom("1");
		Device.Until(() => Settled && GameObject.Find("CommonPanel/ConpaneBottom/IconSet4") != null);
		Tap("CommonPanel/ConpaneBottom/IconSet4");
		Tap("SumahoMenu(Clone)/Page1/Menu2/Button0");
		Tap(Row("Energy Drink"));
		Tap("PopupBoardMain(Clone)/Button0");
		// Item 0 is the Energy Drink, 5 of them held, so 4 means one was spent.
		Device.Until(() => Settled && (int)player["items"][0]["num"] == 4);
		Assert.Equal(15, (int)player["m_ap"]);
		Assert.Equal(15, UserData.Instance().mApNow);
	}

	[Fact]
	public void AutoEquipWearsTheBestWeaponAndTheTopShowsItsValues()
	{
		JsonObject player = FreshPlayer(1);
		Device.ToMyRoom("1");
		Device.Until(() => Settled && GameObject.Find("CommonPanel/ConpaneBottom/IconSet4") != null);
		Tap("CommonPanel/ConpaneBottom/IconSet4");
		Tap("SumahoMenu(Clone)/Page1/Line3/Menu10/offset/Button0");
		// Before auto-equip the worn weapon gives ATK:10.
		Device.Until(() => Settled && Device.Find<NMHLabel>("EquipTop_Panel(Clone)/WeaponAttack0")?.text == "ATK:10");
		Assert.Equal("DEF:10", Device.Find<NMHLabel>("EquipTop_Panel(Clone)/ArmorDefence1").text);
		Tap("EquipTop_Panel(Clone)/WeaponAuto0");
		// ATK:22 once auto-equip swaps piece 1 for piece 8.
		Device.Until(() => Settled && Device.Find<NMHLabel>("EquipTop_Panel(Clone)/WeaponAttack0").text == "ATK:22");
		Assert.True((bool)Piece(player, 8)["equipped"]);
		Assert.False((bool)Piece(player, 1)["equipped"]);
		Assert.Equal("1/5", Device.Find<NMHLabel>("EquipTop_Panel(Clone)/WeaponNum0").text);
	}

	[Fact]
	public void AddingAPieceToAWeaponSlotWearsItBesideTheMainOne()
	{
		JsonObject player = FreshPlayer(1);
		Device.ToMyRoom("1");
		Device.Until(() => Settled && GameObject.Find("CommonPanel/ConpaneBottom/IconSet4") != null);
		Tap("CommonPanel/ConpaneBottom/IconSet4");
		Tap("SumahoMenu(Clone)/Page1/Line3/Menu10/offset/Button0");
		Tap("EquipTop_Panel(Clone)/Main/Weapon/InfoZAN");
		Tap("EquipDetail(Clone)/SubWindow/WindowContentsRoot/ContentsPanel/item0/offset/ButtonAdd/ButtonLine");
		Tap(Row("Short Blade+"));
		// Piece 8 is added beside the slot's main piece 1, not in its place.
		Device.Until(() => Settled && (bool)Piece(player, 8)["equipped"]);
		Assert.True((bool)Piece(player, 1)["equipped"]);
		Device.Until(() => Device.Find<NMHLabel>("EquipDetail(Clone)/SubWindow/WindowContentsRoot/ContentsPanel/item0/タイトル")?.text == "Short Blade+");
	}

	[Fact]
	public void TheBelongingsListAllWeaponsArmourAndItems()
	{
		FreshPlayer(1);
		ToProfile();
		Tap("My_Profile(Clone)/下部ボタン3");
		// equipListAll: the slashing weapons worn and not, the one worn (piece 1) last.
		Device.Until(() => Settled && ListWindow.getChildNum() == 4 && Text(List + "item3/本体テキスト4") != null);
		Assert.Equal("Short Blade+", Text(List + "item0/タイトル"));
		// Piece 1, the one worn, is the last of the four rows.
		Assert.Equal("LV:1/10  COS:1\nATK:10  DEF:0  POW:10", Text(List + "item3/本体テキスト4"));
		Tap("ItemSelectRoot(Clone)/tab1");
		Device.Until(() => Settled && Text(List + "item0/タイトル") == "Ring");
		Tap("ItemSelectRoot(Clone)/tab2");
		Device.Until(() => Settled && Text(List + "item0/タイトル") == "Energy Drink");
		Assert.Equal("Restores 10 AP.\n所持数 5", Text(List + "item0/本体テキスト0"));
	}

	[Fact]
	public void ChoosingASpecialMoveWearsItInstead()
	{
		JsonObject player = FreshPlayer(1);
		ToProfile();
		Tap("My_Profile(Clone)/必殺技ボタンB0");
		Tap(Row("Bullet Storm"));
		// Back on prof_select with the move's name shown.
		Device.Until(() => AppFlow.FlowBase2.Instance().CurrentScreenName == "prof_select" && Text("My_Profile(Clone)/必殺技/内容表示") == "Bullet Storm");
		// Bullet Storm (piece 14) takes the place of piece 6; the weapon, piece 1, stays worn.
		Assert.True((bool)Piece(player, 14)["equipped"]);
		Assert.False((bool)Piece(player, 6)["equipped"]);
		Assert.True((bool)Piece(player, 1)["equipped"]);
	}

	// With nothing worn any more, choosing a special move sends nothing and the screen takes taps again.
	[Fact]
	public void ChoosingASpecialMoveWithNothingWornLeavesTheScreenUsable()
	{
		JsonObject player = FreshPlayer(1);
		ToProfile();
		Tap("My_Profile(Clone)/必殺技ボタンB0");
		// The row is found while the list is loaded, before the server's equipment is changed.
		string row = Row("Bullet Storm");
		// Only the server is changed; the client still shows the pieces as worn.
		foreach (JsonNode e in player["equipment"].AsArray()) e["equipped"] = false;
		Tap(row);
		// The wait is only for the mask to lift, since no request is made.
		Device.Until(() => Settled);
		Assert.False((bool)Piece(player, 14)["equipped"]);
	}

	[Fact]
	public void TakingOffAllInASlotKeepsOnlyItsMainPiece()
	{
		JsonObject player = FreshPlayer(1);
		// Piece 8 is worn on the server before login, so the slot opens with it as a sub row.
		Piece(player, 8)["equipped"] = true;
		Device.ToMyRoom("1");
		Tap("CommonPanel/ConpaneBottom/IconSet4");
		Tap("SumahoMenu(Clone)/Page1/Line3/Menu10/offset/Button0");
		Tap("EquipTop_Panel(Clone)/Main/Weapon/InfoZAN");
		Device.Until(() => Settled && Text("EquipDetail(Clone)/SubWindow/WindowContentsRoot/ContentsPanel/item0/タイトル") == "Short Blade+");
		Tap("EquipDetail(Clone)/UnequipAllButton0");
		// Taking all off removes the sub piece but not the main one.
		Device.Until(() => Settled && !(bool)Piece(player, 8)["equipped"]);
		Assert.True((bool)Piece(player, 1)["equipped"]);
		Assert.Equal("Short Blade", Text("EquipDetail(Clone)/メイン装備表示/タイトル"));
	}

	// The slot's pieces gone from the server, auto-equip leaves the slot empty: its old sub row goes and
	// the add row stays.
	[Fact]
	public void AnEmptiedSlotDropsItsOldRowsAndKeepsTheAddRow()
	{
		JsonObject player = FreshPlayer(1);
		Piece(player, 8)["equipped"] = true;
		Device.ToMyRoom("1");
		Tap("CommonPanel/ConpaneBottom/IconSet4");
		Tap("SumahoMenu(Clone)/Page1/Line3/Menu10/offset/Button0");
		Tap("EquipTop_Panel(Clone)/Main/Weapon/InfoZAN");
		Device.Until(() => Settled && Text("EquipDetail(Clone)/SubWindow/WindowContentsRoot/ContentsPanel/item0/タイトル") == "Short Blade+");
		// Piece 8 is removed first, then pieces 1, 10 and 11, so auto-equip has nothing to put in
		// the slot.
		player["equipment"].AsArray().Remove(Piece(player, 8));
		foreach (int id in new[] { 1, 10, 11 }) player["equipment"].AsArray().Remove(Piece(player, id));
		Tap("EquipDetail(Clone)/AutoButton0");
		// One child is left: the add row.
		Device.Until(() => Settled && Children("EquipDetail(Clone)/SubWindow/WindowContentsRoot/ContentsPanel").Count == 1);
		Assert.NotNull(GameObject.Find("EquipDetail(Clone)/SubWindow/WindowContentsRoot/ContentsPanel/item0/offset/ButtonAdd/ButtonLine"));
	}

	[Fact]
	public void EvolvingASetOfTwoShortBladesGivesAShortBladePlus()
	{
		JsonObject player = FreshPlayer(1);
		Device.ToMyRoom("1");
		Device.Until(() => Settled && GameObject.Find("CommonPanel/ConpaneBottom/IconSet4") != null);
		Tap("CommonPanel/ConpaneBottom/IconSet4");
		Tap("SumahoMenu(Clone)/Page2/Menu10/Button0");
		Tap(Row("Short Blade"));
		Tap("PopupBoardMain(Clone)/Button0");
		// Piece 11 is used up as the evolution's material.
		Device.Until(() => Piece(player, 11) == null);
		// Piece 10 keeps its id and takes the new master_id.
		Assert.Equal(111, (int)Piece(player, 10)["master_id"]);
		// The result popup is a copy made at the end of the show (Find would make a blank one).
		Device.Until(() => Children("Program/AdditionalRoot/EvoGouseiMain(Clone)").Contains("結果ポップアップ0"));
		// Tapped only once the copy exists.
		Assert.True(EngineHost.Tap("EvoGouseiMain(Clone)/結果ポップアップ0/Button0"));
		Device.Until(() => AppFlow.FlowBase2.Instance().CurrentScreenName == "evo_gousei_result");
	}
}
