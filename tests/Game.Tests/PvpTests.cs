using System;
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

	// Picks the first opponent, starts the fight from the before setting and presses CHOICE each
	// round until the fight ends on its result screen.
	static void Fight(string choice)
	{
		ToOpponentSelect();
		EngineHost.Tap(Row(null) + "Button0");
		Device.Until(() => GameObject.Find("決定ボタン0") != null);
		EngineHost.Tap("決定ボタン0");
		Device.Until(() => Application.loadedLevelName == "s_pvp_fight");
		for (int frames = 0; Application.loadedLevelName == "s_pvp_fight"; frames++)
		{
			Assert.True(frames < 20000, "the fight did not end");
			if (GameObject.Find(choice) != null) EngineHost.Tap(choice);
			else EngineHost.Frame();
		}
		Device.Until(() => Application.loadedLevelName == "s_main" && (Screen() == "pvp_result_win" || Screen() == "pvp_result_lose"));
	}

	[Fact]
	public void TheOpponentListShowsThoseNearestInLevelWhoAreNoFriends()
	{
		ToOpponentSelect();
		// Player 2 is a friend and player 4 has a friend request: player 3 is left.
		Assert.Null(Row("Player Two"));
		Assert.Null(Row("Player Four"));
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
