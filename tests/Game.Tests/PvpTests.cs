using System;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// PvP: choosing an opponent, the setting before the fight, the fight to its result, the round judge.
public class PvpTests
{
	const string Rows = "";

	static string Screen() { return AppFlow.FlowBase2.Instance().CurrentScreenName; }

	// The row of the opponent list whose title is NAME (null: any opponent), or null.
	static string Row(string name)
	{
		for (int i = 0; GameObject.Find(Rows + "item" + i) != null; i++)
			if (Device.Find<NMHLabel>(Rows + "item" + i + "/タイトル")?.text is string t && (name == null ? t != "" : t == name)) return Rows + "item" + i + "/";
		return null;
	}

	// From my_room to the opponent list, as the map's PvP button goes (MapArea.OnUIMessage).
	static void ToOpponentSelect()
	{
		// Other tests make friends of player 1's opponents on the shared server.
		Device.FreshServer();
		Device.ToMyRoom("1");
		SystemProgram.ChangeAlmighty("pvp_select");
		Device.Until(() => Row(null) != null && !SystemProgram.GetCommonPanelUI().isNowLoading());
	}

	// Picks the first opponent (player 3) and starts the fight from the before setting, up to its
	// first set.
	static void StartFight()
	{
		ToOpponentSelect();
		StartWithFirstOpponent();
	}

	static void StartWithFirstOpponent()
	{
		EngineHost.Tap(Row(null) + "offset/Button0");
		Device.Until(() => GameObject.Find("決定ボタン0") != null);
		EngineHost.Tap("決定ボタン0");
		Device.Until(() => Application.loadedLevelName == "s_pvp_fight" && GameObject.Find("Console") != null && GameObject.Find("Hissatu") == null);
	}

	// Starts a fight and presses CHOICE each round until the fight ends on its result screen.
	static void Fight(string choice)
	{
		StartFight();
		FightOn(choice);
	}

	static void FightOn(string choice)
	{
		for (int frames = 0; Application.loadedLevelName == "s_pvp_fight"; frames++)
		{
			Assert.True(frames < 20000, "the fight did not end");
			if (GameObject.Find(choice) != null) EngineHost.Tap(choice);
			else EngineHost.Frame();
		}
		Device.Until(() => Application.loadedLevelName == "s_main" && (Screen() == "pvp_result_win" || Screen() == "pvp_result_lose"));
	}

	// A tap once the screen is settled (the loading mask turns taps off).
	static void TapWhen(string path)
	{
		Device.Until(() => !SystemProgram.GetCommonPanelUI().isNowLoading() && GameObject.Find(path) != null);
		Assert.True(EngineHost.Tap(path));
	}

	[Fact]
	public void TheOpponentListShowsThoseNearestInLevelWhoAreNoFriends()
	{
		ToOpponentSelect();
		// Player 2 is a friend and player 4 has a friend request: player 3 is left.
		Assert.Null(Row("Player Two"));
		Assert.Null(Row("Player Four"));
		// The fateful tab: those who fought player 1 (the shipped log has player 3).
		TapWhen("ItemSelectRoot(Clone)/tab2");
		Device.Until(() => GameObject.Find("ItemSelectRoot(Clone)/tab2/on") != null && Row("Player Three") != null);
		// The collection tab: player 1's series, then a piece of the first series, then those holding
		// it: Grey Wolf (piece 2) is held by player 3 and by player 2, a friend.
		TapWhen("ItemSelectRoot(Clone)/tab1");
		Device.Until(() => GameObject.Find("ItemSelectRoot(Clone)/tab1/on") != null && Device.Find<WindowChild>("item0")?.subTitle.text == "Heroes of the East");
		TapWhen("item0/offset/Button0");
		Device.Until(() => Device.Find<WindowChild>("item1") != null && CurrentUIData.Instance().PvpTargetCollection == null && GameObject.Find("item3") == null);
		TapWhen("item1/offset/Button0");
		Device.Until(() => CurrentUIData.Instance().PvpTargetCollection != null && Row("Player Three") != null);
		Assert.Null(Row("Player Two"));
	}

	[Fact]
	public void TheHistoryShowsTheFightsFoughtAgainstThePlayer()
	{
		// Player 1 fights player 3; player 3 opens the PvP history from the menu.
		Fight("Button2Zan");
		string result = Screen() == "pvp_result_win" ? "Player One beat you." : "Player One lost to you.";
		Device.ToMyRoom("3");
		TapWhen("CommonPanel/ConpaneBottom/IconSet4");
		TapWhen("SumahoMenu(Clone)/Page2/Menu9/Button0");
		Device.Until(() => Screen() == "pvp_history" && Device.Find<WindowChild>("item0")?.BodyText.Trim() == result);
		// Player 3 was in no fight before (the shipped data): the one row.
		Assert.Null(GameObject.Find("item1"));
	}

	[Fact]
	public void AFightRunsFromTheOpponentToItsResultAndSpendsItsFp()
	{
		Fight("Button2Zan");
		CurrentUIData cui = CurrentUIData.Instance();
		Assert.NotNull(cui.PvpEndResp);
		// Player 1's attack points, 5 of 5 before, less the fight's cost.
		Device.Until(() => Device.Find<UILabel>("CommonPanel/LabelAtkNum").text == (5 - cui.PvpPreResp.use_fp) + "/5");
	}

	// Player 1's state on the server, asked straight.
	static JsonNode Server(string op) { return Device.ServerReply(op)["result"]; }

	[Fact]
	public void OutOfFpTheRecoveryItemRefillsItAndTheFightStarts()
	{
		// Player 1's 5 FP go on five fights, one each; the sixth start is refused (536).
		ToOpponentSelect();
		for (int i = 0; i < 5; i++)
		{
			StartWithFirstOpponent();
			FightOn("Button2Zan");
			SystemProgram.ChangeAlmighty("pvp_select");
			Device.Until(() => Row(null) != null && !SystemProgram.GetCommonPanelUI().isNowLoading());
		}
		EngineHost.Tap(Row(null) + "offset/Button0");
		TapWhen("決定ボタン0");
		// The popup counts the recovery items player 1 holds (3 of item 2); "use" spends one.
		Device.Until(() => Device.Find<NMHLabel>("BattleEmptyBoard(Clone)/SubText0")?.text == "3" && !SystemProgram.GetCommonPanelUI().isNowLoading());
		string session = CurrentUIData.Instance().PvpPreResp.pvp_session_id;
		Assert.True(EngineHost.Tap("BattleEmptyBoard(Clone)/Button1"));
		// Before the fight anew, with a new pvpPre: FP and DP full, two items left.
		Device.Until(() => CurrentUIData.Instance().PvpPreResp.pvp_session_id != session && !SystemProgram.GetCommonPanelUI().isNowLoading());
		JsonNode player = Server("profileGet")["player"];
		Assert.Equal(5, (int)player["f_ap"]);
		Assert.Equal(5, (int)player["d_ap"]);
		Assert.Equal(2, (int)Server("itemListGet")["itemList"][1]["num"]); // item 2, the second row
		TapWhen("決定ボタン0");
		Device.Until(() => Application.loadedLevelName == "s_pvp_intro" || Application.loadedLevelName == "s_pvp_fight");
	}

	// The button that beats what the enemy's stock on the HUD holds most of (ZAN beats SHA, SHA
	// beats TOU, TOU beats ZAN), or null when no stock is shown.
	static string AnswerToStock()
	{
		var icons = Enumerable.Range(0, 4).Select(i => Device.Find<UISprite>("SPvpFight/HUD/Stock/icon" + i)).Where(i => i != null).Select(i => i.spriteName);
		string most = icons.GroupBy(i => i).OrderByDescending(g => g.Count()).Select(g => g.Key).FirstOrDefault();
		return most == null ? null : most == "icon_shot.png" ? "Button2Zan" : most == "icon_slash.png" ? "Button3Tou" : "Button1Sha";
	}

	[Fact]
	public void ASweptSetGivesTheSpecialMoveToTheFlickItPromptsFor()
	{
		// The enemy draws three of its four stocked choices at random: answering what the stock
		// holds most of, player 1 sweeps a set in about every other fight. Each try is a fight anew.
		for (int tries = 0; ; tries++)
		{
			Assert.True(tries < 12, "no set was swept");
			StartFight();
			for (int frames = 0; Application.loadedLevelName == "s_pvp_fight"; frames++)
			{
				Assert.True(frames < 20000, "the fight did not end");
				string flick = GameObject.Find("Hissatu") == null ? null : new[] { "Up", "Down", "Left", "Right" }.FirstOrDefault(d => GameObject.Find("Flick" + d) != null);
				if (flick != null)
				{
					EngineHost.Swipe(Enum.Parse<FingerGestures.SwipeDirection>(flick));
					// Player 1's special move (301, its set 3ren-hissatsu/assassin1) plays, and deals the
					// top assassin weapon's attack 10 times the art's 30: player 3's 213 hit points are gone.
					Device.Until(() => Device.Find<Animation>("Camera").playingClip == "cam_ken_EX_1");
					Assert.Equal("300", Device.Find<UILabel>("SPvpFight/HUD/UseAttackPlayer/DamageNum").text);
					Device.Until(() => Application.loadedLevelName == "s_main" && Screen() == "pvp_result_win");
					return;
				}
				string answer = AnswerToStock();
				if (answer != null && GameObject.Find(answer) != null) EngineHost.Tap(answer);
				else EngineHost.Frame();
			}
		}
	}

	[Fact]
	public void TheChangeButtonGoesBackToTheOpponentList()
	{
		ToOpponentSelect();
		EngineHost.Tap(Row(null) + "offset/Button0");
		TapWhen("変更ボタン0");
		Device.Until(() => Screen() == "pvp_select" && Row(null) != null);
	}

	// The fight's first hit plays the first combo motion (its camera clip ends in _1).
	[Fact]
	public void TheFirstHitPlaysTheFirstComboMotion()
	{
		StartFight();
		string clip = null;
		for (int frames = 0; clip == null; frames++)
		{
			Assert.True(frames < 20000, "no hit was played");
			string playing = Device.Find<Animation>("Camera")?.playingClip;
			if (playing != null && playing.Contains("_kati_")) clip = playing;
			else if (GameObject.Find("Button2Zan") != null) EngineHost.Tap("Button2Zan");
			else EngineHost.Frame();
		}
		Assert.EndsWith("_1", clip);
	}

	[Fact]
	public void EachRoundIsJudgedWinLoseOrDrawAndNoChoiceLoses()
	{
		SPvpFight fight = new GameObject("fight").AddComponent<SPvpFight>();
		Assert.Equal(Judgement.WIN, fight.JankenJudge(Message.CHOISE_ZAN, Message.CHOISE_SHA));
		Assert.Equal(Judgement.LOSE, fight.JankenJudge(Message.CHOISE_SHA, Message.CHOISE_ZAN));
		Assert.Equal(Judgement.TIE, fight.JankenJudge(Message.CHOISE_TOU, Message.CHOISE_TOU));
		Assert.Equal(Judgement.LOSE, fight.JankenJudge(Message.CHOISE_NONE, Message.CHOISE_TOU));
	}
}
