using System;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// The area map, mission select, mission play and its out-of-AP branch, the boss fight: from my_room's exit icon.
public class MissionTests
{
	// An operation asked of the server in the client's session: the player's state as the server holds it.
	static JsonNode Server(string op, string args) { return Device.ServerReply(op, args)["result"]; }

	static void ToMissionSelect(string area, string viewer = "1")
	{
		Device.ToMyRoom(viewer);
		// The screen change to my_room ends (the room's avatar loaded) before the bar takes a tap.
		Device.Until(() => Mode() == "STABLE" && !MyRoomCharacterLoader.Instance().IsLoading);
		EngineHost.Tap("CommonPanel/ConpaneBottom/IconSet1");
		Device.Until(() => Mode() == "STABLE" && GameObject.Find("map_area/" + area) != null);
		EngineHost.Tap("map_area/" + area);
		Device.Until(() => AppFlow.FlowBase2.Instance().CurrentScreenName == "mission_select" && GameObject.Find("MissionRow(Clone)") != null && Mode() == "STABLE");
	}

	// Into area 12's first mission, until its button takes taps (MissionMain sets it two seconds of real time after it starts).
	static void ToMissionPlay()
	{
		ToMissionSelect("area2");
		EngineHost.Tap("MissionRow(Clone)/Button0");
		Device.Until(() => GameObject.Find("Under/BigButton") != null && Device.Find<UIButton>("Under/BigButton") != null
			&& typeof(UIButton).GetField("handler_", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Device.Find<UIButton>("Under/BigButton")) != null, 100000);
	}

	[Fact]
	public void TheMapLeadsToAnAreasMissionsFocusedOnTheFirstNotCleared()
	{
		ToMissionSelect("area2");
		// Area 12 (round 0): three missions and no boss slot; mission 1211 stands at its progress.
		Assert.Equal(3, CountRows("MissionRow(Clone)"));
		Assert.Equal(0, CountRows("BossRow(Clone)"));
		Assert.Equal("2-1-1", Device.Find<NMHLabel>("Marker/タイトル").text);
		int progress = (int)Server("missionListGet", "{\"area\":12}")["missions"][0]["progress"];
		Assert.Equal(progress + "%", Device.Find<NMHLabel>("Marker/サブタイトル").text);
	}

	[Fact]
	public void AFlickOfTheStripMovesTheFocusFromTheBossSlotToTheMissionTheMarkerThenEnters()
	{
		Device.FreshServer();
		ToMissionSelect("area1");
		Assert.Equal("BOSS", Device.Find<NMHLabel>("Marker/タイトル").text);
		// A finger on the strip's touch area, a flick of 600 pixels to the right: one slot back, to mission 1-1-3.
		Assert.True(EngineHost.Drag(600, 0, "root2D/タッチエリア"));
		Device.Until(() => Device.Find<NMHLabel>("Marker/タイトル").text == "1-1-3" && GameObject.Find("root2D/MissionTop") != null);
		Assert.Null(GameObject.Find("root2D/BossTop"));
		EngineHost.Tap("Marker/button1");
		Device.Until(() => Application.loadedLevelName == "s_mission_normal_play");
		Assert.Equal(2, CurrentMissionData.Instance().missionNo);
	}

	[Fact]
	public void EachTapOfAMissionSpendsItsApOnTheServerAndMovesTheMissionOn()
	{
		// Mission 1211 as shipped, not yet cleared.
		Device.FreshServer();
		ToMissionPlay();
		int ap = (int)Server("profileGet", "{}")["player"]["m_ap"];
		int progress = (int)Server("missionListGet", "{\"area\":12}")["missions"][0]["progress"];
		Assert.Equal(progress + "%", Device.Find<NMHLabel>("progress_bar/FontLabel").text);
		EngineHost.Tap("Under/BigButton");
		// Mission 1211 takes 5 actions: a tap is 20 %.
		Device.Until(() => Device.Find<NMHLabel>("progress_bar/FontLabel").text == (progress + 20) + "%");
		Assert.Equal(ap - 1, (int)Server("profileGet", "{}")["player"]["m_ap"]);
		Assert.Equal(progress + 20, (int)Server("missionListGet", "{\"area\":12}")["missions"][0]["progress"]);
		Assert.Equal(ap - 1, UserData.Instance().mApNow);
	}

	static JsonObject NextEvent(int item, int collection, int slot, bool clear)
	{
		return new JsonObject { ["type"] = slot != 0 ? 1 : 0, ["param"] = 0, ["get_item_id"] = item, ["get_collection_id"] = collection,
			["comp_series"] = 0, ["slot"] = slot, ["boss"] = false, ["is_clear"] = clear };
	}

	static string Log() { return Device.Find<LogText>("log_window/LogText").text; }

	// A tap the mission takes: its button is off until the events of the reply have been played.
	static void TapAndPlay()
	{
		EngineHost.Tap("Under/BigButton");
		Device.Until(() => GameObject.Find("Under/BigButton") == null);
	}

	[Fact]
	public void TheEventsOfAMissionsTapsArePlayedItemAndLevelUpSlotAndFeverCollectionAndClear()
	{
		Device.FreshServer();
		JsonObject player = Device.ServerPlayer(1);
		// 2 exp short of level 6 (a tap gives 5); mission 1211 stands at 40 %, three taps from its clear.
		player["exp"] = 498;
		player["mission_next"]["1211"] = NextEvent(201, 0, 0, false);
		ToMissionPlay();
		int sp = (int)player["sp_point"];

		// An equipment drop and a level up: the drop's sign and log line, then the level up's.
		TapAndPlay();
		Device.Until(() => GameObject.Find("signGet") != null);
		Assert.EndsWith("ゲットだぜ！\n", Log());
		Device.Until(() => Log().EndsWith("仲間上限+1\n"));
		Device.Until(() => GameObject.Find("Under/BigButton") != null);
		Assert.Equal("6", Device.Find<UILabel>("CommonPanel/レベル").text);
		Assert.Equal(6, (int)player["level"]);
		// The level up fills AP again (the tap's point included) and gives a status point.
		Assert.Equal("20/20", Device.Find<UILabel>("CommonPanel/LabelActNum").text);
		Assert.Equal(sp + 1, (int)player["sp_point"]);
		Assert.Equal(2, player["equipment"].AsArray().Count(e => (int)e["master_id"] == 201));
		Assert.True((bool)Server("missionListGet", "{\"area\":12}")["missions"][0]["item1_get"]);

		// A triple seven on the slot: all four fevers, each with its banner below fever_root.
		player["mission_next"]["1211"] = NextEvent(0, 0, 6, false);
		TapAndPlay();
		Device.Until(() => GameObject.Find("slot_play(Clone)") != null);
		Assert.Equal(SlotMain.PicType.SEVEN, Device.Find<SlotMain>("slot_play(Clone)").targetType);
		Device.Until(() => GameObject.Find("Under/BigButton") != null);
		Assert.Contains("フィーバー！", Log());
		foreach (string banner in new[] { "fever_cherry", "fever_suika", "fever_bell", "fever_bar" })
			Assert.NotNull(GameObject.Find(banner));
		Assert.Equal(4, player["fevers"].AsArray().Count);

		// The last action: a collection piece and the clear, then mission select with the next mission in focus.
		player["mission_next"]["1211"] = NextEvent(0, 2, 0, true);
		TapAndPlay();
		Device.Until(() => Log().Contains("クリアー！"));
		Assert.Equal("100%", Device.Find<NMHLabel>("progress_bar/FontLabel").text);
		Assert.Contains("ゲット！", Log());
		JsonNode mission = Server("missionListGet", "{\"area\":12}")["missions"][0];
		Assert.True((bool)mission["complete"] && (bool)mission["treasure_get"]);
		Assert.Equal(100, (int)mission["progress"]);
		Assert.Equal(sp + 2, (int)player["sp_point"]);
		Device.Until(() => Application.loadedLevelName == "s_main" && GameObject.Find("MissionRow(Clone)") != null && Mode() == "STABLE");
		Assert.Equal("mission_select", AppFlow.FlowBase2.Instance().CurrentScreenName);
		Assert.Equal("2-1-2", Device.Find<NMHLabel>("Marker/タイトル").text);
	}

	[Fact]
	public void OutOfApATapOffersTheRecoveryItemWhichTheServerTakesOneOf()
	{
		ToMissionPlay();
		int items = (int)Server("itemListGet", "{}")["itemList"][0]["num"];
		// The device's AP is used up (spent since the mission began): the tap is refused on the device.
		UserData.Instance().mAp = 0;
		EngineHost.Tap("Under/BigButton");
		Device.Until(() => GameObject.Find("MissionEmptyBoard(Clone)/Button1") != null);
		Assert.EndsWith(items.ToString(), Device.Find<NMHLabel>("MissionEmptyBoard(Clone)/PopupBord/Case1/SubText").text);
		EngineHost.Tap("MissionEmptyBoard(Clone)/Button1");
		Device.Until(() => GameObject.Find("MissionEmptyBoard(Clone)") == null);
		Assert.Equal(items - 1, (int)Server("itemListGet", "{}")["itemList"][0]["num"]);
		Assert.True(UserData.Instance().mApNow > 0);
		Device.Until(() => GameObject.Find("Under/BigButton") != null);
	}

	// From area 1's mission select (the focus on its open boss) through the boss intro into the fight, until the boss has spoken.
	static void ToBossFight(string viewer)
	{
		ToMissionSelect("area1", viewer);
		Assert.Equal(1, CountRows("BossRow(Clone)"));
		Assert.Equal("BOSS", Device.Find<NMHLabel>("Marker/タイトル").text);
		// The focus is on the boss slot: the marker's button goes to the boss intro, its battle button to the fight.
		EngineHost.Tap("Marker/button1");
		Device.Until(() => AppFlow.FlowBase2.Instance().CurrentScreenName == "boss_intro" && Mode() == "STABLE");
		EngineHost.Tap("button_battle");
		Device.Until(() => Application.loadedLevelName == "s_boss_play" && GameObject.Find("UI/Boss/Dialogue/FontLabel") != null
			&& Device.Find<NMHLabel>("UI/Boss/Dialogue/FontLabel").text != "");
		// A tap past the boss's words.
		EngineHost.Tap("SBossPlayer");
		Device.Until(() => ScenePlayer.Player.CurrentStatus() == "main");
	}

	[Fact]
	public void AWinOverTheLastRoundsBossClearsTheAreaAndLoadsTheNewlyOpenedNextAreaBeforeTheResult()
	{
		// Player 4 has reached area 11 only, at its last round with the boss open.
		Device.FreshServer();
		ToBossFight("4");
		// The player's blow (area 11's boss has 10 life), and after the win's scene a tap goes on: the next area,
		// not cached yet, is loaded first.
		for (int i = 0; i < 40 && GameObject.Find("NextAreaLoader") == null; i++)
		{
			if (GameObject.Find("SBossPlayer") != null) EngineHost.Tap("SBossPlayer");
			EngineHost.RunUntil(() => GameObject.Find("NextAreaLoader") != null, 60);
		}
		Assert.Equal("s_load_next_area", Application.loadedLevelName);
		Device.Until(() => Application.loadedLevelName == "s_main" && GameObject.Find("PopupBoardMain(Clone)/Button0") != null);
		Assert.True(NextAreaLoader.IsCahcedNextArea());
		Assert.Equal("boss_result_win", AppFlow.FlowBase2.Instance().CurrentScreenName);
		Assert.Equal("ボスに勝ちました", Device.Find<NMHLabel>("PopupBoardMain(Clone)/タイトルテキスト").text);
		// The server holds area 11 cleared, its boss closed, and area 12 opened.
		Assert.Equal(544, (int)Device.ServerReply("bossGet", "{\"area\":11}")["STATUS"]);
		Assert.Contains(Server("areaListGet", "{\"world\":1}")["areas"].AsArray(), a => (int)a["id"] == 12);
		Device.Until(() => Mode() == "STABLE");
		EngineHost.Tap("PopupBoardMain(Clone)/Button0");
		Device.Until(() => AppFlow.FlowBase2.Instance().CurrentScreenName == "world_area_select");
	}

	// A win's result with no playerUpdate in it still gets its OK, which goes on to the area select.
	[Fact]
	public void AWinsResultWithoutAPlayerUpdateStillLeadsOn()
	{
		ToMissionSelect("area1");
		BossResultWin.LastBossResultResp = new SysaTra.APIRespBossResult(LitJson.JsonMapper.ToObject("{\"prizes\":[]}"));
		SystemProgram.ChangeAlmighty("boss_result_win");
		Device.Until(() => GameObject.Find("PopupBoardMain(Clone)/タイトルテキスト") != null && Mode() == "STABLE");
		Assert.True(EngineHost.Tap("PopupBoardMain(Clone)/Button0"));
		Device.Until(() => AppFlow.FlowBase2.Instance().CurrentScreenName == "world_area_select");
	}

	[Fact]
	public void AtTheBossTheFriendIsOfferedAndHelpsAndTheWinReportsItAndGivesTheBossesPrizes()
	{
		// Player 1 has friend 2 and area 11's boss open (EnemyMaster 1: equipment 111 and one item 1).
		Device.FreshServer();
		JsonObject player = Device.ServerPlayer(1);
		Func<int> equip = () => player["equipment"].AsArray().Count(e => (int)e["master_id"] == 111);
		Func<int> items = () => player["items"].AsArray().Where(i => (int)i["master_id"] == 1).Sum(i => (int)i["num"]);
		int equipBefore = equip(), itemsBefore = items();
		ToMissionSelect("area1");
		EngineHost.Tap("Marker/button1");
		// The boss intro asks for the friends and the profile of the one it offers.
		Device.Until(() => AppFlow.FlowBase2.Instance().CurrentScreenName == "boss_intro" && UIBossBefore.IsFriendSelected() && Mode() == "STABLE");
		Assert.Equal(2, UIBossBefore.LastSelectedPlayerID);
		EngineHost.Tap("button_battle");
		Device.Until(() => Application.loadedLevelName == "s_boss_play" && GameObject.Find("SBossPlayer") != null);
		// The help turn's roll (40 in 100 a turn), made sure of.
		Device.Find<SBossPlayer>("SBossPlayer").helpOdds = 100;
		for (int i = 0; i < 40 && GameObject.Find("PopupBoardMain(Clone)/Button0") == null; i++)
		{
			if (GameObject.Find("SBossPlayer") != null) EngineHost.Tap("SBossPlayer");
			EngineHost.RunUntil(() => GameObject.Find("PopupBoardMain(Clone)/Button0") != null, 60);
		}
		Device.Until(() => AppFlow.FlowBase2.Instance().CurrentScreenName == "boss_result_win" && GameObject.Find("PopupBoardMain(Clone)/Button0") != null);
		// The win was sent with the friend as its helper, and its effects found their bones.
		Assert.Equal(2, ScenePlayer.Player.HelperID);
		Assert.DoesNotContain(EngineHost.Errors, e => e.Contains("Exception"));
		// The boss's prizes: shown, and held on the server.
		string text = Device.Find<NMHLabel>("PopupBoardMain(Clone)/メインテキスト").text;
		Assert.Contains("報酬:" + MasterDB.getEquipMaster(111).name, text);
		Assert.Contains("報酬:" + MasterDB.getItemMaster(1).name, text);
		Assert.Equal(equipBefore + 1, equip());
		Assert.Equal(itemsBefore + 1, items());
	}

	[Fact]
	public void WithoutAWeaponThePlayerCantHurtTheBossAndItsBlowsEndInTheLossScreenWithTheBossStillOpen()
	{
		Device.FreshServer();
		Device.ToMyRoom("4");
		// Area 11's boss falls to any weapon: the player wears only armour (set with the server's equipDo, as the
		// equipment screen's own screens always keep a main weapon on).
		Server("equipDo", "{\"equip_main\":[42]}");
		ToBossFight("4");
		// Each turn the player strikes (a tap); when the fight asks for a flick to parry the boss's blow, the
		// player swipes the other way, which doesn't parry it. Until the player's life is gone.
		string[] flicks = { "Up", "Down", "Left", "Right" }, other = { "Down", "Up", "Right", "Left" };
		for (int steps = 0; ScenePlayer.Player.CurrentStatus() != "lose"; steps++)
		{
			Assert.True(steps < 30000, "the fight did not end");
			int asked = Array.FindIndex(flicks, d => GameObject.Find("UI/Boss/Flick/Flick" + d) != null);
			if (asked >= 0)
			{
				EngineHost.Swipe(Enum.Parse<FingerGestures.SwipeDirection>(other[asked]));
				Device.Until(() => GameObject.Find("UI/Boss/Flick") == null);
			}
			else if (ScenePlayer.Player.CurrentStatus() == "main") EngineHost.Tap("SBossPlayer");
			else EngineHost.Frame();
		}
		Assert.Equal("lose", ScenePlayer.Player.CurrentStatus());
		Assert.True(Device.Find<SBossPlayer>("SBossPlayer").BossUI.Life[0] <= 0);
		// A tap past the boss's words goes on to the result.
		for (int i = 0; i < 20 && GameObject.Find("SBossPlayer") != null; i++)
		{
			EngineHost.RunSeconds(2);
			if (GameObject.Find("SBossPlayer") != null) EngineHost.Tap("SBossPlayer");
		}
		Device.Until(() => Application.loadedLevelName == "s_main" && GameObject.Find("PopupBoardMain(Clone)/Button0") != null);
		Assert.Equal("boss_result_lose", AppFlow.FlowBase2.Instance().CurrentScreenName);
		Assert.Equal("ボスにまけました", Device.Find<NMHLabel>("PopupBoardMain(Clone)/タイトルテキスト").text);
		// Nothing is sent for a loss: the server still holds the boss open at the same round.
		Assert.Equal(1, (int)Server("bossGet", "{\"area\":11}")["round_number"]);
	}


	[Fact]
	public void ABundleLoadedWhileTheNextAreaPreloadIsStillDownloadingItBecomesReady()
	{
		Device.ToMyRoom("1");
		// Area 1-2's bundle (world 0, area 1 in the asset list) is not in the device's cache yet, as on a fresh install.
		PlayerPrefs.SetInt("ABarea_1_2", 0);
		ResourceLoader.NextAreaCache(0, 1);
		ResourceLoader.LoadBundle("area_1_2");
		Device.Until(() => ResourceLoader.IsReady("area_1_2"));
	}

	static string Mode()
	{
		return typeof(AppFlow.FlowBase2).GetField("_mode", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(AppFlow.FlowBase2.Instance()).ToString();
	}

	static int CountRows(string name)
	{
		int n = 0;
		foreach (Transform t in GameObject.Find("root2D/パネル").transform) if (t.gameObject.name == name) n++;
		return n;
	}
}
