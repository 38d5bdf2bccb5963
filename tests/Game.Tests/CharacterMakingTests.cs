using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using UnityEngine;
using Xunit;

// A new player: character making, the registration, and the tutorial's way in after it.
public class CharacterMakingTests
{
	// From the title of a new viewer through Sylvia, gender, model, style (HITMAN) to the name entry,
	// where the name is typed and confirmed.
	static void ToNameCheck(string viewerId, string name)
	{
		Device.ToTitle(viewerId);
		EngineHost.Tap("STitle");
		// Sylvia's six lines, each stepped on with her YES button.
		for (int i = 0; i < 6; i++) TapWhenShown("s_sylvia(Clone)/ボタンYES");
		TapWhenShown("Tutorial2D(Clone)/ボタン");
		TapWhenShown("SCharMakingMain/Gender/Male");
		TapWhenShown("SCharMakingMain/Model/OK");
		TapWhenShown("Tutorial2D(Clone)/ボタン");
		TapWhenShown("SCharMakingMain/Style/Style1");
		TapWhenShown("SCharMakingMain/Name/Input");
		Assert.True(EngineHost.Type(name));
		EngineHost.Tap("SCharMakingMain/Name/OK");
	}

	static void TapWhenShown(string path)
	{
		Device.Until(() => GameObject.Find(path) != null);
		// The tutorial's window of the step opens a frame after the screen and sets which UI takes taps.
		EngineHost.RunSeconds(0.5f);
		EngineHost.Tap(path);
	}

	static void MakeCharacter(string viewerId, string name)
	{
		ToNameCheck(viewerId, name);
		TapWhenShown("SCharMakingMain/Result/Button0");
		Device.Until(() => Application.loadedLevelName == "s_after_charmake");
	}

	[Fact]
	public void ANewPlayerMakesACharacterAndIsRegisteredWithIt()
	{
		ToNameCheck("701", "ジョン");
		Device.Until(() => GameObject.Find("SCharMakingMain/Result/Button0") != null);
		Assert.Equal("ジョン", Device.Find<NMHLabel>("SCharMakingMain/Result/SubText0").text);
		EngineHost.Tap("SCharMakingMain/Result/Button0");
		Device.Until(() => Application.loadedLevelName == "s_after_charmake");
		// Registered: the reply of userRegist gave the player with the name and the avatar made.
		Assert.Equal("ジョン", UserData.Instance().playerName);
		Assert.Equal(Style.HITMAN, UserData.Instance().avatar.style);
		Assert.Equal((int)Gender.MALE, UserData.Instance().avatar.sex);
	}

	// A registration the server refuses (the viewer registered meanwhile) keeps the restart popup up
	// instead of going on into the tutorial.
	[Fact]
	public void ARefusedRegistrationDoesNotGoOnToTheTutorial()
	{
		ToNameCheck("706", "ジョン");
		Device.Until(() => GameObject.Find("SCharMakingMain/Result/Button0") != null);
		Assert.Equal(0, (int)Device.ServerReply("userRegist", "{\"name\":\"ケイト\",\"avatar\":{\"job\":0}}")["STATUS"]);
		EngineHost.Tap("SCharMakingMain/Result/Button0");
		Device.Until(() => GameObject.Find("ErrorBoardMain(Clone)") != null);
		EngineHost.RunSeconds(3);
		Assert.NotEqual("s_after_charmake", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("ErrorBoardMain(Clone)"));
	}

	[Fact]
	public void AfterCharacterMakingTheTutorialIsRecordedAndLeadsToTheTutorialPvp()
	{
		MakeCharacter("702", "ケイト");
		Device.Until(() => GameObject.Find("Tutorial2D(Clone)/ボタン") != null);
		Assert.True(TutorialBase.IsInTutorial());
		TapWhenShown("Tutorial2D(Clone)/ボタン");
		EngineHost.RunSeconds(1);
		TapWhenShown("Tutorial2D(Clone)/ボタン");
		Device.Until(() => Application.loadedLevelName == "s_pvp_fight");
		// Coming back before the tutorial is done, the title leads to s_after_charmake, which renders
		// the avatar afresh and uploads it: the server then serves it.
		Device.ToTitle("702");
		EngineHost.Tap("STitle");
		Device.Until(() => Application.loadedLevelName == "s_after_charmake");
		Device.Until(() => GameObject.Find("Tutorial2D(Clone)/ボタン") != null);
		using var http = new HttpClient();
		HttpResponseMessage png = http.GetAsync("http://" + Device.Server + "/nmh_static/avatar/702.png").Result;
		Assert.True(png.IsSuccessStatusCode);
	}

	// The tutorial's steps that wait on something other than a Next button or a button they name: the PvP's
	// choice buttons, the mission's GO, the gacha's draw, the boss's touches.
	static readonly Dictionary<string, string> Waits = new Dictionary<string, string>
	{
		["mod1-pvp1-3"] = "Console/Button2Zan", ["mod1-pvp1-4"] = "Console/Button1Sha", ["mod1-pvp1-5-1"] = "Console/Button3Tou",
		["mod-pvp2-8-3"] = "Console/Button3Tou", ["pvp2-9"] = "Console/Button3Tou", ["pvp2-10"] = "Console/Button3Tou",
		["mis5"] = "Under/BigButton", ["mis7"] = "Under/BigButton", ["mod1-mis8-2"] = "Under/BigButton", ["mis10"] = "Under/BigButton",
		["mod1-gacha3-2"] = "GachaFree/ButtonB/ButtonB", ["boss5"] = "SBossPlayer", ["boss7"] = "SBossPlayer", ["boss9"] = "SBossPlayer",
	};

	// Does what the tutorial's window asks for: Next, the button it points at, what its step waits on (the
	// flick to the left in the boss fight); between steps, the OK of the composition's result, the boss's
	// battle button and the OK of the tutorial's rewards. Gives the step shown.
	static string FollowTheTutorial()
	{
		Tutorial2D window = TutorialBase.Instance()._tuto2d;
		var step = window == null ? null : (TutorialBase.Step)typeof(Tutorial2D).GetField("_currentStep", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
		if (step == null)
		{
			foreach (string path in new[] { "GetBoard0/Button/Button0", "button_battle", "GetBord/Button" })
				if (GameObject.Find(path) != null) EngineHost.Tap(path);
			return null;
		}
		if (step.withNextButton) EngineHost.Tap("Tutorial2D(Clone)/ボタン");
		else if (!string.IsNullOrEmpty(step.buttonPath)) EngineHost.Tap(step.buttonPath);
		else if (step.name == "boss7-3") EngineHost.Swipe(FingerGestures.SwipeDirection.Left);
		else if (Waits.TryGetValue(step.name, out string path)) EngineHost.Tap(path);
		return step.name;
	}

	[Fact]
	public void TheTutorialRunsFromTheFirstPvpToMyRoomAndTheServerCountsItFinished()
	{
		MakeCharacter("704", "ジョン");
		var seen = new HashSet<string>();
		// The mission's GO takes taps 2 s of the device's real time after the mission opens.
		for (int i = 0; i < 3000 && !(Application.loadedLevelName == "s_main" && !TutorialBase.IsInTutorial() && GameObject.Find("MyroomInfo(Clone)") != null); i++)
		{
			EngineHost.RunSeconds(0.5f);
			System.Threading.Thread.Sleep(10);
			seen.Add(FollowTheTutorial());
		}
		// Each part was gone through: PvP 1, the mission, the equipment, PvP 2, the gacha, the composition, the boss, the end.
		Assert.Subset(seen, new HashSet<string> { "pvp1-6", "mis12", "eq6", "pvp2-11", "gacha4", "gousei6", "boss9", "mod1-end8" });
		Assert.False(TutorialBase.IsInTutorial());
		// The server counts the tutorial finished: the title of a new run leads to my_room.
		Device.ToMyRoom("704");
	}

	// A name refused by the code's own check or by the platform's NG words (the stand-in's list): after the
	// popup's OK the name entry takes taps again, and a good name then leads to the contract and on.
	[Theory]
	[InlineData("703", "", "名前が無いか長過ぎます")]
	[InlineData("705", "バカヤロウ", "好ましくない名前です")]
	public void AnEmptyOrNgNameIsRefusedAndAGoodOneThenLeadsToTheContract(string viewerId, string name, string title)
	{
		ToNameCheck(viewerId, name);
		Device.Until(() => GameObject.Find("ErrorBoardMain(Clone)") != null);
		Assert.Equal(title, Device.Find<NMHLabel>("ErrorBoardMain(Clone)/タイトルテキスト").text);
		EngineHost.Tap("ErrorBoardMain(Clone)/Button0");
		Assert.True(LoginContext.Instance().isNotRegistered);
		TapWhenShown("SCharMakingMain/Name/Input");
		Assert.True(EngineHost.Type("ジョン"));
		EngineHost.Tap("SCharMakingMain/Name/OK");
		Device.Until(() => GameObject.Find("SCharMakingMain/Result/Button0") != null);
		Assert.Equal("ジョン", Device.Find<NMHLabel>("SCharMakingMain/Result/SubText0").text);
		EngineHost.Tap("SCharMakingMain/Result/Button0");
		Device.Until(() => Application.loadedLevelName == "s_after_charmake");
	}
}
