/*
 * Each test boots a player id through the device helper, waits on the loaded level, the login
 * context or a popup, and then checks what the server's data put on screen. Player 1 reaches
 * my_room from the title, and player 101 is sent to character making.
 */
using UnityEngine;
using Xunit;

// Boot, log in, the title and the way on from it.
public class StartTests
{
	[Fact]
	public void BootLogsInLoadsTheMasterDataAndReachesTheTitle()
	{
		Device.Boot("1");
		Device.Until(() => Application.loadedLevelName == "s_title" && LoginContext.Instance().wasLogin);
		Assert.Equal(1, OpenSocialUtil.viewer_id);
		Assert.NotNull(MasterDB.getWorldMaster(1));
		Assert.False(LoginContext.Instance().isNotRegistered);
	}

	[Fact]
	public void AServerThatCantBeReachedGivesTheLoginErrorPopup()
	{
		// The port is taken from Device.Server's host:port form so the finally block can start the
		// server again where the other tests expect it.
		int port = int.Parse(Device.Server.Split(':')[1]);
		GameServer.Stop();
		try
		{
			Device.Boot("1");
			Device.Until(() => GameObject.Find("ErrorBoardMain(Clone)") != null);
			Assert.Equal("ログインエラー", Device.Find<NMHLabel>("ErrorBoardMain(Clone)/タイトルテキスト").text);
		}
		finally
		{
			GameServer.Start(port);
		}
	}

	[Fact]
	public void ANewPlayerIsAskedAboutBgmKeepsTheAnswerAndGoesToCharacterMaking()
	{
		Device.Boot("101");
		Device.Until(() => GameObject.Find("PopupBoardMain(Clone)/Button1") != null);
		EngineHost.Tap("PopupBoardMain(Clone)/Button1");
		// With 1 as the default, a 0 can only have been stored by the answer on Button1.
		Assert.Equal(0, PlayerPrefs.GetInt("bgm_enabled", 1));
		Device.Until(() => Device.Find<STitle>("STitle").titleOk);
		EngineHost.Tap("STitle");
		Device.Until(() => Application.loadedLevelName == "s_charmake");
	}

	[Fact]
	public void ARegisteredPlayerReachesMyRoomWithThePanelFilledFromTheServer()
	{
		Device.ToTitle("1");
		EngineHost.Tap("STitle");
		Device.Until(() => Application.loadedLevelName == "s_main" && GameObject.Find("MyroomInfo(Clone)") != null);
		Assert.Equal("my_room", AppFlow.FlowBase2.Instance().CurrentScreenName);
		// Player 1 holds 5000 and is at level 5; the day's login bonus may add to the money.
		EngineHost.RunSeconds(2);
		Assert.Equal(UserData.Instance().gold.ToString(), Device.Find<UILabel>("CommonPanel/お金").text);
		Assert.InRange(UserData.Instance().gold, 5000, 6000);
		Assert.Equal("5", Device.Find<UILabel>("CommonPanel/レベル").text);
	}
}
