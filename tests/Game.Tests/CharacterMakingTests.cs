using System.Net.Http;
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

	[Theory]
	[InlineData("", "名前が無いか長過ぎます")]
	[InlineData("ワルイコトバ", "好ましくない名前です")]
	public void AnEmptyOrNgNameIsRefusedAndTheNameIsAskedAgain(string name, string title)
	{
		MobageProfanity.ngWords.Add("ワルイ");
		try
		{
			ToNameCheck("703", name);
			Device.Until(() => GameObject.Find("ErrorBoardMain(Clone)") != null);
			Assert.Equal(title, Device.Find<NMHLabel>("ErrorBoardMain(Clone)/タイトルテキスト").text);
			EngineHost.Tap("ErrorBoardMain(Clone)/Button0");
			Device.Until(() => GameObject.Find("SCharMakingMain/Name/OK") != null);
			Assert.True(LoginContext.Instance().isNotRegistered);
		}
		finally
		{
			MobageProfanity.ngWords.Remove("ワルイ");
		}
	}
}
