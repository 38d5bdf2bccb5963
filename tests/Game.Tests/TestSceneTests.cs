using System;
using System.IO;
using UnityEngine;
using Xunit;

// The test and debug scenes, each loaded after boot as the host's `scene NAME` loads them.
public class TestSceneTests
{
	static string Scene(string name, int frames = 40)
	{
		// After the startup has gone on to the title, as the scene would be loaded by hand.
		Device.Boot("1");
		Device.Until(() => Application.loadedLevelName == "s_title");
		Application.LoadLevel(name);
		EngineHost.RunFrames(frames);
		return EngineHost.Show();
	}

	// Debug screens: the keyboard toggle flips the flag and its own title, and back; both frame rate labels show a figure.
	[Fact]
	public void DebugScreensToggleAndShowFrameRate()
	{
		string shown = Scene("DebugButtonMain");
		Assert.Contains("GUI Button \"hideInput off\"", shown);
		TouchScreenKeyboard.hideInput = false;
		Assert.True(EngineHost.Tap("hideInput off"));
		Assert.True(TouchScreenKeyboard.hideInput);
		EngineHost.Frame();
		Assert.Contains("GUI Button \"hideInput on\"", EngineHost.Show());
		Assert.True(EngineHost.Tap("hideInput on"));
		Assert.False(TouchScreenKeyboard.hideInput);

		Assert.Matches("GUI Label \"FPS:[0-9]", Scene("NMHFPS"));
		Assert.Matches("GUI Label \"FPS:[0-9]", Scene("FPSDisplayCS"));
	}

	// WindowTest fills the window with its children and their buttons, which take taps right after the title;
	// AreaSelectDebug fills mission select with six dummy missions and a boss, the marker on the first; NetLogger
	// shows its log; AppFlowViewer runs the flow.
	[Fact]
	public void DebugScreensFillTheirViews()
	{
		Assert.Contains("NMHLabel \"t1\"", Scene("WindowTest"));
		Assert.Contains("c0b0", Logged(() => EngineHost.Tap("WindowRoot(Clone)/WindowContentsRoot/ContentsPanel/item0/offset/Button0")));

		string shown = Scene("AreaSelectDebug", 80);
		Assert.Equal(6, shown.Split("MissionRow(Clone)").Length - 1);
		Assert.Equal(1, shown.Split("BossRow(Clone)").Length - 1);
		Assert.Contains("エリア名 (0.0, 0.0, 0.0) [NMHLabel \"ほげほげエリア\"]", shown);
		Assert.Equal("i=0", Device.Find<NMHLabel>("MissionSelectView(Clone)/Camera/Marker/タイトル").text);

		// NetLogger opens on a press held over 4 s in the screen's top-left corner, on its net log; not on a shorter one.
		EngineHost.HoldAt(10, Screen.height - 10, 3.5f);
		EngineHost.Frame();
		Assert.DoesNotContain("GUI TextArea", EngineHost.Show());
		EngineHost.HoldAt(10, Screen.height - 10, 4.5f);
		EngineHost.Frame();
		shown = EngineHost.Show();
		Assert.Matches("GUI TextArea \"\\*\\*\\* DISP_NET [0-9]+/[0-9]+ \\*\\*\\*\n", shown);
		Assert.Contains("*** end of log DISP_NET ***", shown);

		// AppFlowViewer runs the flow table: after the title, the main menu's my_room screen.
		Scene("AppFlowViewer");
		Device.Until(() => GameObject.Find("MyroomInfo(Clone)") != null);
	}

	// Flow testers after login: the series 3 board, the login bonus board, tutorialEnd (refused for a
	// player who has finished it, the label showing its end all the same).
	[Fact]
	public void FlowTestersShowTheirBoards()
	{
		Device.ToMyRoom("1");
		Application.LoadLevel("SeriesCompleteTest");
		Device.Until(() => GameObject.Find("MissionCollectionBoard(Clone)/seriesTitle") != null);
		EngineHost.RunFrames(10);
		Assert.Contains("seriesTitle (0.0, 0.0, 0.0) [NMHLabel \"Heroes of the North\"]", EngineHost.Show());
		Assert.Empty(EngineHost.Errors);

		Application.LoadLevel("LoginBonusTest");
		Device.Until(() => GameObject.Find("LoginBonusBoard(Clone)") != null);

		Application.LoadLevel("TutorialEndTest");
		Device.Until(() => Device.Find<NMHLabel>("TutorialEndTest/Label")?.text == "Tutorial end Success!");
	}

	// Loaders: test1 loads its model by name on a click and gives it the motion's clip; LoadButton loads
	// the scene NMHS and times it.
	[Fact]
	public void Test1LoadsItsModelOnClick()
	{
		Scene("test1");
		Assert.True(EngineHost.Tap("UI Root/Camera/test1"));
		Assert.NotNull(GameObject.Find("TGR001(Clone)"));
		Assert.Equal("ken_1_n", GameObject.Find("TGR001(Clone)").animation.clip.name);

		// LoadButton loads NMHS on its button; its timer, kept through the load, counts on the new level's clock.
		Scene("LoadButton", 2);
		Assert.True(EngineHost.Tap("Load"));
		Assert.Equal("NMHS", Application.loadedLevelName);
		EngineHost.RunSeconds(1);
		Assert.Matches("^-?[0-9.]+$", Device.Find<GUIText>("LoadButton/m_timer").text);
	}

	// Input samples: the long press raises TBLongPress's event; MoveToFinger goes where the finger goes down, on an
	// object's tap or a held screen point.
	[Fact]
	public void InputSamplesTakeLongPressAndTap()
	{
		Scene("TBLongPress");
		TBLongPress press = Device.Find<TBLongPress>("TBLongPress");
		int pressed = 0;
		press.OnLongPress += p => pressed++;
		// As the host's `hold`: the finger's long press, then the toolbox components on the object.
		GameObject held = EngineHost.Hold("TBLongPress");
		foreach (TBLongPress t in held.GetComponents<TBLongPress>()) t.RaiseLongPress(0, EngineHost.ScreenPoint(held));
		Assert.Equal(1, pressed);

		Scene("MoveToFinger");
		GameObject spot = new GameObject("Spot");
		spot.transform.position = new Vector3(2, 1, 10);
		Assert.True(EngineHost.Tap("Spot"));
		Vector3 moved = GameObject.Find("MoveToFinger").transform.position;
		Assert.True(Vector3.Distance(moved, spot.transform.position) < 0.01f, moved.ToString());
		EngineHost.HoldAt(400, 600, 0.1f);
		moved = GameObject.Find("MoveToFinger").transform.position;
		Assert.True(Vector3.Distance(moved, Camera.main.ScreenToWorldPoint(new Vector3(400, 600, 10))) < 0.01f, moved.ToString());

		// LabelHelper takes the dialog's message from DialogController's SetLabel, 3 s after DialogMain starts,
		// as the dialog's tween plays.
		Scene("DialogMain", 2);
		Device.Until(() => Device.Find<UILabel>("DialogPanel/Label").text == "dialog message 0", 200);
		Assert.Empty(EngineHost.Errors);

		// FontMain stands a label on its origin as its text changes: two lines, half their height.
		Scene("FontMain", 2);
		NMHLabel label = Device.Find<NMHLabel>("FontMain/Label0");
		label.text = "two\nlines";
		Assert.Equal(1f, label.transform.localPosition.y);
	}

	// EventDispatcher and SoftKeyboard, as SoftkeyboardMain joins them: the label's press
	// dispatches the queued handler, which opens the keyboard; the typed text lands on the label.
	[Fact]
	public void LabelPressOpensTheKeyboardForItsText()
	{
		Scene("SoftkeyboardMain");
		Assert.True(EngineHost.Tap("UI Root/Camera/LabelButton"));
		Assert.True(EngineHost.Type("hello"));
		Device.Until(() => Device.Find<NMHLabel>("UI Root/Camera/LabelButton").text == "hello", 10);
		Assert.Equal("hello", Device.Find<SoftKeyboard>("SoftKeyboard").text);
	}

	// UIViewport: its camera covers the screen area between its two markers, sized to the height.
	[Fact]
	public void ViewportFollowsItsMarkers()
	{
		Scene("UIViewport", 2);
		UIViewport viewport = Device.Find<UIViewport>("UIViewport");
		Camera source = viewport.sourceCamera;
		viewport.topLeft.position = source.ScreenToWorldPoint(new Vector3(UIScreenSize.width * 0.25f, UIScreenSize.height * 0.75f, 10));
		viewport.bottomRight.position = source.ScreenToWorldPoint(new Vector3(UIScreenSize.width * 0.75f, UIScreenSize.height * 0.25f, 10));
		EngineHost.Frame();
		Assert.Contains("UIViewport (0.0, 0.0, 0.0) [UIViewport, Camera rect (0.25, 0.25, 0.50, 0.50) size 0.50]", EngineHost.Show());
	}

	// What the code logs while it runs.
	static string Logged(Action run)
	{
		TextWriter console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try { run(); } finally { Console.SetOut(console); }
		return log.ToString();
	}

	// Testers that only log: TestScript's login outcome (also through TestFlightSDK), WWWMain's two
	// downloads from the game server (which has no such files), TestButton's click through NGUI.
	[Fact]
	public void TestersLogTheirOutcome()
	{
		string log = Logged(() =>
		{
			Scene("TestScript", 300);
			Scene("WWWMain", 60);
			Scene("TestButton", 2);
			Assert.True(EngineHost.Tap("UI Root/Camera/TestButton"));
		});
		Assert.Contains("userId=1\n", log);
		Assert.Contains("TFLog:userId=1\n", log);
		Assert.Contains("www error:404 Not Found", log);
		Assert.Contains("www2 error:404 Not Found", log);
		Assert.Contains("hogehoge", log);
	}

	// Motion testers after login, each started by a touch: SPvpMotTest's three rounds won by the first
	// player (two hits each, the combo counting from 2 to 7) and its sixth special move; SBossMotTest's
	// boss attack; SMissionTest's enemy event; SMyroomMotTest's sofa pose over the room's background.
	[Fact]
	public void MotionTestersPlayTheirMotions()
	{
		Device.ToMyRoom("1");
		Application.LoadLevel("SPvpMotTest");
		Device.Until(() => EngineHost.Show().Contains("body(Clone) (0.0, 0.0, 0.0) [Animation playing mot_ken_idol_1]"), 300);
		SPvpMotTest pvp = Device.Find<SPvpMotTest>("SPvpMotTest");
		pvp.Weapon1p = 2;
		pvp.Extra1p = 6;
		Assert.True(EngineHost.Tap("SPvpMotTest"));
		Device.Until(() => EngineHost.Show().Contains("ScenePlayerCamera (0.0, 0.0, 0.0) [Animation playing cam_ken_kati_N_4]"), 300);
		Device.Until(() => Device.Find<UILabel>("UI/Boss/LogoCombo/ComboNum")?.text == "7", 600);
		Device.Until(() => GameObject.Find("UI/Boss/Hissatu/Hissatuwaza") != null, 300);
		Device.Until(() => EngineHost.Show().Contains("[Animation playing cam_ken_EX_6]"), 300);

		Application.LoadLevel("SBossMotTest");
		EngineHost.Frame();
		Device.Find<SBossMotTest>("SBossMotTest").testMotNum = 6;
		Device.Until(() => GameObject.Find("UI/Boss/BottomTime") != null, 300);
		Assert.True(EngineHost.Tap("SBossMotTest"));
		Device.Until(() => EngineHost.Show().Contains("SKE001(Clone) (0.0, 0.0, 0.0) [Animation playing SKE_attack_01]"), 60);

		Application.LoadLevel("SMissionTest");
		Device.Until(() => EngineHost.Show().Contains("[Animation playing ken_intro]"), 300);
		Assert.True(EngineHost.Tap("SMissionTest"));
		Device.Until(() => GameObject.Find("char1/ENA001(Clone)") != null || GameObject.Find("char1/ENC002(Clone)") != null, 60);

		Application.LoadLevel("SMyroomMotTest");
		Device.Until(() => EngineHost.Show().Contains("body(Clone) (0.0, 0.0, 0.0) [Animation playing mot_myroom_sofa_ken]"), 300);
		Assert.NotNull(Device.Find<SMyRoomBg>("bgsetting_myroom"));
	}
}
