using System;
using UnityEngine;
using Xunit;

// Home: my room, the login bonus, status points, options, the menu's pages and logout.
public class HomeTests
{
	static AppFlow.FlowBase2 Flow { get { return AppFlow.FlowBase2.Instance(); } }

	// A fresh server state: every player's login bonus is due and no status point is spent.
	static void FreshServer()
	{
		int port = int.Parse(Device.Server.Split(':')[1]);
		GameServer.Stop();
		GameServer.Start(port);
	}

	// Waits for a screen whose object (a path) is up.
	static void Screen(string name, string shown)
	{
		Device.Until(() => Application.loadedLevelName == "s_main" && Flow.CurrentScreenName == name && GameObject.Find(shown) != null);
	}

	// A tap once the screen is settled (no loading counted: the loading mask turns taps off).
	static void Tap(string path)
	{
		Device.Until(() => !SystemProgram.GetCommonPanelUI().isNowLoading() && GameObject.Find(path) != null);
		Assert.True(EngineHost.Tap(path));
	}

	// My room, then the menu's entry n (0..8 on page 1, 9..16 on page 2).
	static void ToMenuEntry(string viewer, int n)
	{
		Device.ToMyRoom(viewer);
		Tap("CommonPanel/ConpaneBottom/IconSet4");
		Screen("sumaho_select", "SumahoMenu(Clone)");
		Tap("SumahoMenu(Clone)/Page" + (n < 9 ? 1 : 2) + "/Menu" + n + "/Button0");
	}

	[Fact]
	public void MyRoomShowsTheAvatarRankAndPointsFromTheServerAndTheNewsOnce()
	{
		FreshServer();
		Device.ToMyRoom("1");
		Device.Until(() => Device.Find<NMHLabel>("MyroomInfo(Clone)/rankText").text != "?" && MyRoomCharacterLoader.CurrentPlayerChar != null);
		// bp_level 2 is "Fighter", weekly rank 1, 3 status points; the equipment worn (equipList) is on the avatar.
		Assert.Equal("Fighter", Device.Find<NMHLabel>("MyroomInfo(Clone)/rankText").text);
		Assert.Equal("1", Device.Find<UILabel>("MyroomInfo(Clone)/weeklyRankingText").text);
		Assert.Equal("+3", Device.Find<NMHLabel>("MyroomInfo(Clone)/onBonusPoint/FontLabel").text);
		Assert.Contains("Player OneさんはランクFighterで順位は1位", Device.Find<NMHLabel>("CommonPanel/YellowTape/Text").text);
		Assert.NotNull(GameObject.Find("3D/" + MyRoomCharacterLoader.CurrentPlayerChar.name + "/body(Clone)/WPN_R/eq_101(Clone)"));
		// The avatar picture is rendered and uploaded (avatarImageSet).
		Device.Until(() => CurrentUIData.Instance().MyAvatarTexture != null);
		// The news page is open over the room; closed, it doesn't come back with the room.
		Assert.Contains("/nmh_static/top.html visible", SystemProgram.GetCommonPanelUI().webView.Describe());
		Tap("CommonPanel/CloseButton/Button");
		Tap("CommonPanel/ConpaneBottom/IconSet4");
		Screen("sumaho_select", "SumahoMenu(Clone)");
		// notificationGet: a friend request and presents wait, marked on the menu's entries.
		Assert.NotNull(GameObject.Find("SumahoMenu(Clone)/Page1/Menu1/new"));
		Assert.NotNull(GameObject.Find("SumahoMenu(Clone)/Page1/Menu6/new"));
		Assert.Null(GameObject.Find("SumahoMenu(Clone)/Page1/Menu0/new"));
		Tap("CommonPanel/ConpaneBottom/IconSet0");
		Screen("my_room", "MyroomInfo(Clone)");
		Assert.True(SystemProgram.GetCommonPanelUI().webView == null);
	}

	[Fact]
	public void TheBottomBarChangesScreensAndBackReturnsThroughTheHistory()
	{
		ToMenuEntry("3", 15);
		Screen("gameoption", "Option(Clone)");
		// The options' return icon is "$$@": back to the menu.
		Tap("CommonPanel/ConpaneBottom/IconSet1");
		Screen("sumaho_select", "SumahoMenu(Clone)");
		Tap("CommonPanel/ConpaneBottom/IconSet0");
		Screen("my_room", "MyroomInfo(Clone)");
		Assert.Equal("my_room", Flow.CurrentScreenName);
	}

	[Fact]
	public void TheLoginBonusBoardShowsTheDaysRewardOnTheFirstVisitOfADay()
	{
		FreshServer();
		Device.ToMyRoom("2");
		Device.Until(() => GameObject.Find("__LoginBonus__") != null);
		LoginBonusMaster day1 = MasterDB.getLoginBonusMaster(1);
		Assert.StartsWith("連続ログイン1日目のボーナスとして\nGP:" + day1.gatya_pt, Device.Find<NMHLabel>("__LoginBonus__/textMessage").text);
		Assert.Equal(3000 + (int)day1.gold, UserData.Instance().gold);
		Tap("__LoginBonus__/button");
		EngineHost.Frame();
		Assert.Null(GameObject.Find("__LoginBonus__"));
		// The same day again (the server's clock counts seconds: a second later): no board, no more gold.
		System.Threading.Thread.Sleep(1100);
		Device.ToMyRoom("2");
		Device.Until(() => UserData.Instance().bonus_time.Year > 2000);
		Assert.Null(GameObject.Find("__LoginBonus__"));
		Assert.Equal(3000 + (int)day1.gold, UserData.Instance().gold);
	}

	[Fact]
	public void StatusPointsAreSpentOnTheMaximaWithAssignStatus()
	{
		FreshServer();
		Device.ToMyRoom("1");
		Tap("MyroomInfo(Clone)/onBonusPoint");
		Screen("ste_furi", "BonusPoint(Clone)");
		EngineHost.RunSeconds(1);
		Tap("BonusPoint(Clone)/AP/Plus");
		Tap("BonusPoint(Clone)/AP/Plus");
		Tap("BonusPoint(Clone)/DP/Plus");
		Assert.Equal("ステータスポイント 0", Device.Find<NMHLabel>("BonusPoint(Clone)/ボーナスポイント").text);
		Assert.Equal("22", Device.Find<NMHLabel>("BonusPoint(Clone)/AP/New").text);
		Tap("BonusPoint(Clone)/振り分けボタン");
		Screen("sumaho_select", "SumahoMenu(Clone)");
		UserData u = UserData.Instance();
		Assert.Equal(new[] { 22, 5, 6, 0 }, new[] { u.mApMax, u.fApMax, u.dApMax, u.sp_point });
		// The server kept it: a new login reads the same.
		Device.Boot("1");
		Device.Until(() => LoginContext.Instance().wasLogin);
		Assert.Equal(new[] { 22, 6, 0 }, new[] { UserData.Instance().mApMax, UserData.Instance().dApMax, UserData.Instance().sp_point });
	}

	[Fact]
	public void WithNoStatusPointsTheBadgeIsHiddenAndAPointCantBeAdded()
	{
		FreshServer();
		ToMenuEntry("2", 8);
		Screen("ste_furi", "BonusPoint(Clone)");
		EngineHost.RunSeconds(1);
		Tap("BonusPoint(Clone)/AP/Plus");
		Tap("BonusPoint(Clone)/AP/Minus");
		Assert.Equal("ステータスポイント 0", Device.Find<NMHLabel>("BonusPoint(Clone)/ボーナスポイント").text);
		Assert.Equal(Device.Find<NMHLabel>("BonusPoint(Clone)/AP/Old").text, Device.Find<NMHLabel>("BonusPoint(Clone)/AP/New").text);
		// The room's badge stays hidden without points.
		Tap("CommonPanel/ConpaneBottom/IconSet0");
		Screen("my_room", "MyroomInfo(Clone)");
		EngineHost.RunSeconds(1);
		Assert.Null(GameObject.Find("MyroomInfo(Clone)/onBonusPoint"));
	}

	[Fact]
	public void BgmOffIsKeptAndOnDownloadsTheBgmBundlesThroughSLoadBgm()
	{
		ToMenuEntry("4", 15);
		Screen("gameoption", "Option(Clone)");
		EngineHost.RunSeconds(1);
		if (GameData.instance().bgm_enabled) Tap("Option(Clone)/bgmOption/Button0");
		Assert.Equal(0, PlayerPrefs.GetInt("bgm_enabled", 1));
		Assert.False(Device.Find<AudioSource>("SMyRoom(Clone)").isPlaying);
		// On, with the BGM bundles not cached: asked first, then downloaded in s_load_bgm, back to the options.
		Tap("Option(Clone)/bgmOption/Button1");
		EngineHost.Frame();
		Assert.Equal("OK", Device.Find<NMHLabel>("Option(Clone)/confirmPop/Button0/Label").text);
		Tap("Option(Clone)/confirmPop/Button0");
		Device.Until(() => Application.loadedLevelName == "s_load_bgm");
		Screen("gameoption", "Option(Clone)");
		Assert.True(ResourceLoader.IsAllBGMCached());
		Assert.Equal(1, PlayerPrefs.GetInt("bgm_enabled", 0));
		Device.Until(() => GameObject.Find("Option(Clone)/bgmOption/Text") != null);
		Assert.Contains("(現在ON)", Device.Find<NMHLabel>("Option(Clone)/bgmOption/Text").text.Replace("\n", ""));
	}

	[Fact]
	public void NewsAndHelpOpenTheWebViewAndContactGoesThroughMobageBackToTheMenu()
	{
		ToMenuEntry("3", 12);
		Screen("sumaho_select", "SumahoMenu(Clone)");
		Assert.Contains("/nmh_static/top.html visible", SystemProgram.GetCommonPanelUI().webView.Describe());
		Tap("CommonPanel/CloseButton/Button");
		Tap("SumahoMenu(Clone)/Page2/Menu13/Button0");
		Device.Until(() => SystemProgram.GetCommonPanelUI().webView != null);
		Assert.Contains("/nmh_static/help.html visible", SystemProgram.GetCommonPanelUI().webView.Describe());
		Screen("sumaho_select", "SumahoMenu(Clone)");
		Tap("CommonPanel/CloseButton/Button");
		// Contact: the platform's document, dismissed, goes back.
		Tap("SumahoMenu(Clone)/Page2/Menu14/Button0");
		Device.Until(() => Flow.CurrentScreenName == "toiawase");
		Screen("sumaho_select", "SumahoMenu(Clone)");
	}

	[Fact]
	public void LogoutAsksFirstNoGoesBackAndYesLogsOutAndStartsAgain()
	{
		ToMenuEntry("3", 16);
		Device.Until(() => GameObject.Find("PopupBoardMain(Clone)/Button1") != null);
		Assert.Equal("ログアウトしますか？", Device.Find<NMHLabel>("PopupBoardMain(Clone)/メインテキスト").text);
		Tap("PopupBoardMain(Clone)/Button1");
		Screen("sumaho_select", "SumahoMenu(Clone)");
		EngineHost.RunSeconds(1);
		Tap("SumahoMenu(Clone)/Page2/Menu16/Button0");
		Device.Until(() => GameObject.Find("PopupBoardMain(Clone)/Button0") != null);
		Tap("PopupBoardMain(Clone)/Button0");
		Device.Until(() => Application.loadedLevelName == "s_startup");
		Assert.NotNull(Device.Find<SStartUpNow>("SStartUpNow"));
		// The program starts again: login and the title.
		Device.Until(() => Application.loadedLevelName == "s_title" && LoginContext.Instance().wasLogin);
	}
}
