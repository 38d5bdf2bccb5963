using System;
using System.Linq;
using System.Net.Http;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// Friends, another player's room, presents, trade, greetings, ranking, profiles and collection, as
// player 1 (friend of 2; 4 has asked 1 to be friends; 3 is neither).
public class SocialTests
{
	// An operation of the server stand-in as another device of that player calls it.
	static JsonNode Api(int viewer, string op, JsonObject args = null)
	{
		// Both posts of one call share this client, and it is disposed when Api returns.
		using var http = new HttpClient();
		// Each request body gets opensocial_viewer_id, so the server handles it as that player's
		// call; the awaits are blocked on with .Result, so Api runs synchronously.
		Func<string, JsonObject, JsonNode> post = (name, body) =>
		{
			body["opensocial_viewer_id"] = viewer;
			// The whole reply is parsed, so callers index ["result"] for data or ["STATUS"] for
			// the status code.
			string text = http.PostAsync("http://" + Device.Server + "/nmh/api/" + name + "/", new StringContent(body.ToJsonString())).Result.Content.ReadAsStringAsync().Result;
			return JsonNode.Parse(text);
		};
		// Every Api call opens its own session with gameInit, so it never reuses the session of
		// the client under test.
		string session = (string)post("gameInit", new JsonObject())["result"]["session_id"];
		// The caller's args object is itself changed: session_id is written into it before it is
		// posted.
		JsonObject a = args ?? new JsonObject();
		a["session_id"] = session;
		return post(op, a);
	}

	// my_room, once its opening (the room's character, the notices) has settled.
	static void ToMyRoom()
	{
		Device.ToMyRoom("1");
		EngineHost.RunSeconds(3);
	}

	static void TapWhen(string path)
	{
		// TapWhen waits only for the object to exist, not for a loading mask to clear; the
		// one-second pause covers the screen's opening.
		Device.Until(() => GameObject.Find(path) != null);
		// A user's moment: the screen's opening ends and its input opens.
		EngineHost.RunSeconds(1);
		// The path is the assert message, so a failed tap names its target.
		Assert.True(EngineHost.Tap(path), path);
	}

	/// <summary>
	/// Reading .text on a missing label throws, so wait conditions check GameObject.Find first and
	/// call Text only after that.
	/// </summary>
	static string Text(string path) { return Device.Find<NMHLabel>(path).text; }

	// my_room, then the own profile once it has been filled from the server.
	static void ToProfile()
	{
		ToMyRoom();
		OpenProfile();
	}

	static void OpenProfile()
	{
		TapWhen("MyroomInfo(Clone)/profileButton");
		// Profile.INIT_FINISHED is static, so the wait needs My_Profile(Clone) to exist as well.
		Device.Until(() => GameObject.Find("My_Profile(Clone)") != null && Profile.INIT_FINISHED);
	}

	static void ToFriends()
	{
		ToProfile();
		TapWhen("My_Profile(Clone)/下部ボタン2");
		// tab0 is the friend list: the tests that follow expect Player Two in item0.
		TapWhen("ItemSelectRoot(Clone)/tab0");
	}

	[Fact]
	public void FriendsAcceptARequest()
	{
		ToFriends();
		TapWhen("ItemSelectRoot(Clone)/tab2");
		// tab2 lists received requests; player 4's request comes from the shipped data.
		Device.Until(() => GameObject.Find("item0/offset/Button0") != null && Text("item0/タイトル") == "Player Four");
		TapWhen("item0/offset/Button0");
		TapWhen("PopupBoardMain(Clone)/Button0");
		// The friendship is checked through a fresh session of player 1, not through the client's
		// own lists.
		Assert.Contains(4, Api(1, "friendListGet", new JsonObject { ["user_id"] = 1 })["result"]["friends"].AsArray().Select(f => (int)f["id"]));
		// Inviting a platform friend, 3, picked in the friend picker: the server notes it.
		TapWhen("ItemSelectRoot(Clone)/compositionRoot/compositionButtonRoot/compositionButton");
		// Pick is retried until the picker is up and takes player 3.
		Device.Until(() => EngineHost.Pick("3"));
		// The server records invitations on the player's own record under invited, so the check
		// reads it directly.
		Device.Until(() => Device.ServerPlayer(1)["invited"].AsArray().Any(id => (int)id == 3), 600);
	}

	[Fact]
	public void FriendRequestToAFriendIsRefused()
	{
		ToFriends();
		TapWhen("ItemSelectRoot(Clone)/tab3");
		// The candidates are refreshed, not paged: a refresh row comes first.
		Device.Until(() => GameObject.Find("item1/offset/Button0") != null && Text("item1/タイトル") == "Player Three");
		// Meanwhile, on other devices, 3 asks 1 and 1 accepts: the candidate on the screen is a friend now.
		Api(3, "friendRequestSend", new JsonObject { ["friend_id"] = 1 });
		// Both calls come after the list is drawn, so the row still shows player 3 as a candidate
		// when it is tapped.
		Api(1, "friendReceiveResult", new JsonObject { ["friend_id"] = 3, ["accept"] = true });
		TapWhen("item1/offset/Button0");
		Device.Until(() => GameObject.Find("PopupBoardMain(Clone)") != null);
		// Line breaks are removed so the check does not depend on where the popup wraps its text.
		Assert.Equal("Player Threeは既に仲間です", Text("PopupBoardMain(Clone)/メインテキスト").Replace("\n", ""));
	}

	[Fact]
	public void AFriendsRoomAndProfile()
	{
		ToFriends();
		Device.Until(() => GameObject.Find("item0/ユーザーアイコンボタン0") != null && Text("item0/タイトル") == "Player Two");
		TapWhen("item0/ユーザーアイコンボタン0");
		TapWhen("FriendroomInfo(Clone)/profileButton");
		Device.Until(() => Device.Find<Profile>("Friend_Profile(Clone)") != null && Profile.INIT_FINISHED);
		Assert.Equal("Player Two", Text("Friend_Profile(Clone)/タイトル"));
		// A friend's money is shown only as "？？" on the profile.
		Assert.Equal("？？", Text("Friend_Profile(Clone)/ステータスお金/内容表示"));
	}

	[Fact]
	public void PresentSendToAFriend()
	{
		// The count is taken before any UI step, through player 2's own session.
		int before = (int)Api(2, "presentListGet")["result"]["total"];
		ToFriends();
		Device.Until(() => GameObject.Find("item0/ユーザーアイコンボタン0") != null && Text("item0/タイトル") == "Player Two");
		TapWhen("item0/ユーザーアイコンボタン0");
		TapWhen("FriendroomInfo(Clone)/presentButton");
		Device.Until(() => Device.Find<ScreenSelectPresent>("Program") != null && GameObject.Find("item0/offset/Button0") != null);
		TapWhen("item0/offset/Button0");
		TapWhen("PopupBoardMain(Clone)/Button0");
		// The wait ends only when exactly one present has been added.
		Device.Until(() => (int)Api(2, "presentListGet")["result"]["total"] == before + 1, 600);
	}

	[Fact]
	public void PresentsReceive()
	{
		int before = (int)Api(1, "presentListGet")["result"]["total"];
		ToProfile();
		TapWhen("My_Profile(Clone)/下部ボタン0");
		TapWhen("item0/offset/Button0");
		TapWhen("PopupBoardMain(Clone)/Button0");
		// Taking one present lowers player 1's total by exactly one.
		Device.Until(() => (int)Api(1, "presentListGet")["result"]["total"] == before - 1, 600);
	}

	[Fact]
	public void TradeAcceptAndANewTradeNeedsGoods()
	{
		ToProfile();
		TapWhen("My_Profile(Clone)/下部ボタン1");
		TapWhen("item0/offset/Button0");
		// The confirm screen offers 受ける (accept) on its next button for a trade received from
		// another player.
		Device.Until(() => Device.Find<ScreenTradeKakunin>("Program") != null && GameObject.Find("ItemSelectRoot(Clone)/buttonNextLabel") != null && Text("ItemSelectRoot(Clone)/buttonNextLabel") == "受ける");
		TapWhen("ItemSelectRoot(Clone)/buttonNext");
		TapWhen("PopupBoardMain(Clone)/Button0");
		// The check expects the trade log to hold exactly one entry after the accept.
		Device.Until(() => Api(1, "tradeLogGet")["result"]["tradelog"].AsArray().Count == 1, 600);
		// A new trade with player 2: the request button stays hidden while nothing is chosen.
		TapWhen("PopupBoardMain(Clone)/Button0");
		// The result popup has to be gone before the bottom bar is tapped.
		Device.Until(() => GameObject.Find("PopupBoardMain(Clone)") == null);
		// The bottom bar's first icon leads back to the room, where OpenProfile starts again.
		TapWhen("CommonPanel/ConpaneBottom/IconSet0");
		OpenProfile();
		TapWhen("My_Profile(Clone)/下部ボタン2");
		TapWhen("item0/ユーザーアイコンボタン0");
		TapWhen("FriendroomInfo(Clone)/tradeButton");
		Device.Until(() => Device.Find<ScreenTradeCreate>("Program") != null && GameObject.Find("item0/offset/Button0") != null);
		// No goods are chosen yet, so the request button must be absent.
		Assert.Null(GameObject.Find(RequestButton));
	}

	// Eight newer trades of player 1's own come first in the server's list: the request of player 2
	// behind them is still on the first page of requests.
	[Fact]
	public void ARequestBehindOwnTradesIsListed()
	{
		Device.FreshServer();
		var trades = Device.ServerData<System.Collections.Generic.List<JsonObject>>("Trades");
		// After FreshServer the shipped list holds one trade, the one player 2 offers player 1;
		// Single throws if it holds any other count.
		JsonObject asked = trades.Single();
		// Eight trades from player 1 to player 2, with ids 100001 to 100008, send what the offered
		// trade wants and copy its c_time. DeepClone is needed because a JsonNode can have only
		// one parent.
		for (int i = 1; i <= 8; i++) trades.Add(new JsonObject { ["id"] = 100000 + i, ["from_id"] = 1, ["to_id"] = 2,
			["send_items"] = asked["want_items"].DeepClone(), ["want_items"] = new JsonArray(), ["c_time"] = asked["c_time"].DeepClone() });
		try
		{
			ToProfile();
			TapWhen("My_Profile(Clone)/下部ボタン1");
			Device.Until(() => Device.Find<ScreenTradeMyProfile>("Program") != null && GameObject.Find("item0") != null);
			// The received request must still be item0 of the first page, despite the eight rows
			// in front of it.
			Assert.Equal("Player Twoからのトレード", Device.Find<NMHLabel>("item0/タイトル")?.text);
		}
		finally { trades.RemoveAll(t => (int)t["from_id"] == 1); }
	}

	// An own trade opened from the sent list waits for the withdraw button: nothing is cancelled yet.
	[Fact]
	public void OpeningAnOwnTradeDoesNotWithdrawIt()
	{
		Device.FreshServer();
		var trades = Device.ServerData<System.Collections.Generic.List<JsonObject>>("Trades");
		JsonObject asked = trades.Single();
		// Player 1's own trade mirrors the shipped one, with its send and want sides swapped.
		trades.Add(new JsonObject { ["id"] = 100001, ["from_id"] = 1, ["to_id"] = 2,
			["send_items"] = asked["want_items"].DeepClone(), ["want_items"] = asked["send_items"].DeepClone(), ["c_time"] = asked["c_time"].DeepClone() });
		try
		{
			ToProfile();
			TapWhen("My_Profile(Clone)/下部ボタン1");
			// tab1 lists the trades player 1 has sent.
			TapWhen("ItemSelectRoot(Clone)/tab1");
			TapWhen("item0/offset/Button0");
			Device.Until(() => Device.Find<ScreenTradeKakunin>("Program") != null && GameObject.Find("ItemSelectRoot(Clone)/buttonPrevLabel") != null);
			// Three seconds give any cancel the opening might send time to reach the server before
			// the checks.
			EngineHost.RunSeconds(3);
			Assert.Equal("取り下げ", Text("ItemSelectRoot(Clone)/buttonPrevLabel"));
			// The trade is still on the server, so opening it did not withdraw it.
			Assert.Contains(trades, t => (int)t["id"] == 100001);
		}
		finally { trades.RemoveAll(t => (int)t["from_id"] == 1); }
	}

	const string RequestButton = "ItemSelectRoot(Clone)/compositionRoot/compositionButtonRoot/compositionButton";

	// A trade with player 2 where only the own side holds goods: no request button until the other
	// side holds some too.
	[Fact]
	public void ATradeWithAnEmptySideCantBeRequested()
	{
		ToFriends();
		Device.Until(() => GameObject.Find("item0/ユーザーアイコンボタン0") != null && Text("item0/タイトル") == "Player Two");
		TapWhen("item0/ユーザーアイコンボタン0");
		TapWhen("FriendroomInfo(Clone)/tradeButton");
		Device.Until(() => Device.Find<ScreenTradeCreate>("Program") != null && GameObject.Find("item0/offset/Button0") != null);
		// A selection screen counts as ready once its first row's button is labelled 選択; both
		// sides' choices wait on this.
		Func<bool> choosing = () => Device.Find<ScreenTradeSelectItem>("Program") != null && GameObject.Find("item0/offset/Button0/Label") != null
			&& Text("item0/offset/Button0/Label") == "選択";
		// The own side: its first weapon.
		TapWhen("item0/offset/Button0");
		Device.Until(choosing);
		TapWhen("item0/offset/Button0");
		Device.Until(() => Device.Find<ScreenTradeCreate>("Program") != null && GameObject.Find("item1/offset/Button0") != null);
		EngineHost.RunSeconds(1);
		// With only the own side filled, the request button stays absent even after a second.
		Assert.Null(GameObject.Find(RequestButton));
		// The other side: 100 LB$ of player 2's.
		TapWhen("ItemSelectRoot(Clone)/tab1");
		// tab1 shows player 2's side, which is still empty and only asks for goods to be added.
		Device.Until(() => GameObject.Find("item0/本体テキスト0") != null && Text("item0/本体テキスト0") == "Player Twoさんのブツを追加してください");
		TapWhen("item0/offset/Button0");
		TapWhen("ItemSelectRoot(Clone)/tab3");
		// tab3 of the selection lists currency; its first row is LB$.
		Device.Until(() => choosing() && Text("item0/タイトル") == "LB$");
		TapWhen("item0/offset/Button0");
		// Typing is retried until the amount field takes "100"; once it does, both sides hold
		// goods and the request button appears.
		Device.Until(() => EngineHost.Type("100"));
		Device.Until(() => GameObject.Find(RequestButton) != null);
	}

	[Fact]
	public void GreetAFriendWithOwnComment()
	{
		// The count is read through player 2's session, before player 1 greets.
		int before = (int)Api(2, "gotsListGet", new JsonObject { ["user_id"] = 2 })["result"]["total"];
		ToFriends();
		Device.Until(() => GameObject.Find("item0/offset/Button1") != null && Text("item0/タイトル") == "Player Two");
		TapWhen("item0/offset/Button1");
		TapWhen("GotzWindowMain(Clone)/入力");
		Assert.True(EngineHost.Type("Hello there"));
		TapWhen("GotzWindowMain(Clone)/Button0");
		TapWhen("GotzWindowMain(Clone)/Button0");
		Device.Until(() => (int)Api(2, "gotsListGet", new JsonObject { ["user_id"] = 2 })["result"]["total"] == before + 1, 600);
	}

	// Player 2 greets player 1 with a text of its own: it is in player 1's greeting log; a second
	// greeting the same day is taken, with no GP.
	[Fact]
	public void AGreetingIsInTheOthersLog()
	{
		// Here the client plays player 2; ToProfile at 699 switches back to player 1.
		Device.ToMyRoom("2");
		EngineHost.RunSeconds(3);
		OpenProfile();
		TapWhen("My_Profile(Clone)/下部ボタン2");
		TapWhen("ItemSelectRoot(Clone)/tab0");
		Device.Until(() => GameObject.Find("item0/offset/Button1") != null && Text("item0/タイトル") == "Player One");
		TapWhen("item0/offset/Button1");
		TapWhen("GotzWindowMain(Clone)/入力");
		Assert.True(EngineHost.Type("Hello from Two"));
		TapWhen("GotzWindowMain(Clone)/Button0");
		TapWhen("GotzWindowMain(Clone)/Button0");
		// Button2 appears once the greeting has been sent.
		Device.Until(() => GameObject.Find("GotzWindowMain(Clone)/Button2") != null);
		ToProfile();
		TapWhen("My_Profile(Clone)/ステータスゴッツタッチエリアB0");
		Device.Until(() => GameObject.Find("item0/本体テキスト0") != null);
		Assert.Equal("from Player Two", Text("item0/タイトル"));
		Assert.Equal("Hello from Two", Text("item0/本体テキスト0"));
		// The GP total is taken before the second greeting, so it shows whether that greeting
		// added any GP.
		int gp = (int)Api(2, "logListGet", new JsonObject { ["user_id"] = 2 })["result"]["gatya_pt"];
		// Status 0 means the second greeting of the day is accepted.
		Assert.Equal(0, (int)Api(2, "gotsDo", new JsonObject { ["to_id"] = 1, ["comment_id"] = "!!SYRETIX!!1" })["STATUS"]);
		Assert.Equal(gp, (int)Api(2, "logListGet", new JsonObject { ["user_id"] = 2 })["result"]["gatya_pt"]);
	}

	[Fact]
	public void GreetingHistory()
	{
		ToProfile();
		TapWhen("My_Profile(Clone)/ステータスゴッツタッチエリアB0");
		Device.Until(() => GameObject.Find("item0/タイトル") != null);
		Assert.Equal("from Player Two", Text("item0/タイトル"));
	}

	[Fact]
	public void GreetingFromABlockedPlayerIsHidden()
	{
		// The blacklist is static and keyed by player id as a string, so it is removed in the
		// finally block to keep other tests clear of it.
		MobageBlacklist.blacklists["1"] = new System.Collections.Generic.List<string> { "2" };
		try
		{
			ToProfile();
			TapWhen("My_Profile(Clone)/ステータスゴッツタッチエリアB0");
			Device.Until(() => Device.Find<ScreenRirekiAisatsu>("Program") != null && GameObject.Find("ItemSelectRoot(Clone)/tab0/on") != null);
			EngineHost.RunSeconds(3);
			// The test passes whether the log is empty or starts with another entry, as long as
			// player 2's greeting is not first.
			Assert.True(GameObject.Find("item0/タイトル") == null || Text("item0/タイトル") != "from Player Two");
		}
		finally { MobageBlacklist.blacklists.Remove("1"); }
	}

	[Fact]
	public void RankingTopAndAroundMe()
	{
		ToMyRoom();
		TapWhen("MyroomInfo(Clone)/rankButton");
		Device.Until(() => GameObject.Find("item1/サブタイトル") != null);
		// The top ranking labels its rows in rank order, starting at 1位.
		Assert.Equal("1位", Text("item0/サブタイトル"));
		Assert.Equal("2位", Text("item1/サブタイトル"));
		TapWhen("ItemSelectRoot(Clone)/tab1");
		Device.Until(() => GameObject.Find("ItemSelectRoot(Clone)/tab1/on") != null && GameObject.Find("item0/タイトル") != null);
	}

	[Fact]
	public void ChooseATitleAndSetAComment()
	{
		ToProfile();
		TapWhen("My_Profile(Clone)/称号ボタンB0");
		Device.Until(() => GameObject.Find("item0/offset/Button0") != null && Text("item0/タイトル") == "Beginner");
		TapWhen("item0/offset/Button0");
		Device.Until(() => Device.Find<ScreenMyProfile>("Program") != null && GameObject.Find("My_Profile(Clone)") != null && Profile.INIT_FINISHED);
		Assert.Equal("Beginner", Text("My_Profile(Clone)/称号/内容表示"));
		TapWhen("My_Profile(Clone)/コメントボタン0");
		TapWhen("GotzWindowMain(Clone)/入力");
		Assert.True(EngineHost.Type("My comment"));
		TapWhen("GotzWindowMain(Clone)/Button0");
		TapWhen("GotzWindowMain(Clone)/Button0");
		// The comment counts as saved once the server reports a non-empty comment_id.
		Device.Until(() => !string.IsNullOrEmpty((string)Api(1, "logListGet", new JsonObject { ["user_id"] = 1 })["result"]["comment_id"]), 600);
	}

	// The wish list of the own profile: the wish in slot 0 removed, then a weapon chosen for it.
	[Fact]
	public void WishListRemoveAndChooseAWish()
	{
		// The wish list is changed, so the test starts from the shipped state.
		Device.FreshServer();
		ToProfile();
		TapWhen("My_Profile(Clone)/下部ボタン4");
		Device.Until(() => Text("ウィッシュウィンドウ/スロット0/Label") == "削除");
		TapWhen("ウィッシュウィンドウ/スロット0");
		Device.Until(() => Text("ウィッシュウィンドウ/スロット0/Label") == "追加");
		// Removing the wish leaves item_id 0 in slot 0.
		Assert.Equal(0, (int)Api(1, "logListGet", new JsonObject { ["user_id"] = 1 })["result"]["wants"][0]["item_id"]);
		TapWhen("ウィッシュウィンドウ/スロット0");
		Device.Until(() => Device.Find<ScreenSelectWish>("Program") != null && GameObject.Find("item0/offset/Button0") != null && Text("item0/タイトル") == "Short Blade+");
		TapWhen("item0/offset/Button0");
		Device.Until(() => Device.Find<ScreenMyProfile>("Program") != null && GameObject.Find("My_Profile(Clone)") != null && Profile.INIT_FINISHED);
		// The chosen Short Blade+ is stored as item 111.
		Assert.Equal(111, (int)Api(1, "logListGet", new JsonObject { ["user_id"] = 1 })["result"]["wants"][0]["item_id"]);
		TapWhen("My_Profile(Clone)/下部ボタン4");
		Device.Until(() => Text("ウィッシュウィンドウ/スロット0/Label") == "削除");
		// The slot icon's sprite name is built from that item id.
		Assert.Equal("eq_111", Device.Find<UISprite>("ウィッシュウィンドウ/スロット0/アイコン").spriteName);
	}

	// The series-complete board, shown when a mission's drop completes a series: player 1 holds pieces
	// 1 and 2 of series 1 and the next tap of mission 1211 (area 12) brings piece 3.
	[Fact]
	public void AMissionDropThatCompletesASeriesShowsItsBoard()
	{
		Device.FreshServer();
		JsonObject player = Device.ServerPlayer(1);
		// Pieces 1 and 2 are then held, so piece 3 completes series 1.
		player["collections"].AsArray().Add(new JsonObject { ["master_id"] = 2, ["num"] = 1 });
		// my_room's exit icon, the map, area 12 and its first mission (as MissionTests goes there).
		Func<bool> stable = () => typeof(AppFlow.FlowBase2).GetField("_mode", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(AppFlow.FlowBase2.Instance()).ToString() == "STABLE";
		ToMyRoom();
		Device.Until(() => stable() && !MyRoomCharacterLoader.Instance().IsLoading);
		EngineHost.Tap("CommonPanel/ConpaneBottom/IconSet1");
		Device.Until(() => stable() && GameObject.Find("map_area/area2") != null);
		EngineHost.Tap("map_area/area2");
		Device.Until(() => stable() && GameObject.Find("MissionRow(Clone)") != null);
		EngineHost.Tap("MissionRow(Clone)/Button0");
		Device.Until(() => Device.Find<UIButton>("Under/BigButton") != null
			&& typeof(UIButton).GetField("handler_", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Device.Find<UIButton>("Under/BigButton")) != null, 100000);
		// Written just before the tap, so the server's reply to that tap carries collection 3 and
		// comp_series 1 for mission 1211.
		player["mission_next"]["1211"] = new JsonObject { ["type"] = 0, ["param"] = 0, ["get_item_id"] = 0, ["get_collection_id"] = 3,
			["comp_series"] = 1, ["slot"] = 0, ["boss"] = false, ["is_clear"] = false };
		EngineHost.Tap("Under/BigButton");
		Device.Until(() => GameObject.Find("MissionCollectionBoard(Clone)/seriesTitle") != null, 10000);
		Assert.Equal("Heroes of the East", Text("MissionCollectionBoard(Clone)/seriesTitle"));
		Assert.Contains("Heroes of the Eastコンプリート！", Device.Find<LogText>("log_window/LogText").text);
		Assert.Equal("hero_3", Device.Find<UISprite>("MissionCollectionBoard(Clone)/icons2").spriteName);
		// The server also marks the first series complete, not only the client's board and log.
		Assert.True((bool)Api(1, "collectionListGet", new JsonObject { ["user_id"] = 1 })["result"]["seriesList"][0]["is_complete"]);
		// Its close button lets the mission go on.
		TapWhen("MissionCollectionBoard(Clone)/onClose");
		// The board must close for the mission to go on.
		Device.Until(() => GameObject.Find("MissionCollectionBoard(Clone)") == null);
	}

	[Fact]
	public void CollectionBySeries()
	{
		ToProfile();
		TapWhen("My_Profile(Clone)/コレクションタッチエリアB0");
		// Waiting for item1 means the series list has at least two rows before item0 is read.
		Device.Until(() => GameObject.Find("item1/サブタイトル") != null);
		Assert.Equal("Heroes of the East", Text("item0/サブタイトル"));
	}
}
