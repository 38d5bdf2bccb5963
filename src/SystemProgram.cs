using System;
using UnityEngine;

/// <summary>
/// The program's scene switch and the keeper of the common panel. Nothing in the repo declared it;
/// this is the smallest form that fits its callers:
/// - A component placed in the first scene, s_startup, beside SStartUpNow. Its calls are static;
///   instance() is the component itself, which carries MainScreenName for FlowBase2. Its object
///   and the CommonPanelUI it holds are kept across scene loads.
/// - commonPanel is set in the scene: CommonPanelUI hides its own object in Awake, after which
///   GameObject.Find cannot reach it.
/// - The FlowTable screens are known only while the FlowTable's scene is loaded (DoInitialize
///   registers them). Without it, a name that starts with "s_" is a Unity scene (every scene the
///   code names does, and no screen does) and any other name is a screen.
/// - The FlowTable's scene is FLOW_SCENE, "s_main": the screens' error popups send the player
///   there (PopupBoard.Error(..., "s_main")), and the scene holds /Program with the FlowTable.
/// </summary>
[Serializable]
public class SystemProgram : MonoBehaviour {

	public const string FLOW_SCENE = "s_main";

	public CommonPanelUI commonPanel;

	/// <summary>
	/// The screen the FlowTable opens first when its scene is loaded; empty opens its init screen.
	/// </summary>
	public string MainScreenName = string.Empty;

	[NonSerialized]
	static SystemProgram _instance = null;

	// The frame in which a scene load was asked for; the load happens at the end of that frame.
	[NonSerialized]
	static int _sceneRequestFrame = -1;

	/// <summary>
	/// Start comes after every Awake of the scene (the panel has set itself up) and after the
	/// scene's references are set. A second SystemProgram (s_startup loaded again at logout) gives
	/// way to the first, with its panel.
	/// </summary>
	public void Start() {
		if (_instance != null && _instance != this) {
			if (commonPanel != null) Destroy(commonPanel.gameObject);
			Destroy(gameObject);
			return;
		}
		_instance = this;
		DontDestroyOnLoad(gameObject);
		if (commonPanel != null) DontDestroyOnLoad(commonPanel.gameObject);
	}

	public static SystemProgram instance() {
		return _instance;
	}

	public static bool IsInitialized() {
		return _instance != null;
	}

	public static CommonPanelUI GetCommonPanelUI() {
		return _instance != null ? _instance.commonPanel : null;
	}

	/// <summary>
	/// A screen of the loaded FlowTable (also "$$" back and "name@") goes to its ChangeScreen; a
	/// screen while the FlowTable's scene is not loaded loads that scene, which opens the screen
	/// first; any other name is a scene. False while a change cannot be taken: before
	/// initialization, or while a scene load asked for this frame is pending (force takes it all
	/// the same).
	/// </summary>
	public static bool ChangeAlmighty(string name) {
		return ChangeAlmighty(name, false);
	}

	public static bool ChangeAlmighty(string name, bool force) {
		if (!IsInitialized()) return false;
		if (!force && _sceneRequestFrame == Time.frameCount) return false;
		AppFlow.FlowBase2 flow = currentFlow();
		if (flow != null) {
			if (isFlowScreen(flow, name)) {
				flow.ChangeScreen(name);
			} else {
				ChangeScene(name);
			}
		} else if (name.StartsWith("s_")) {
			ChangeScene(name);
		} else {
			loadScene(FLOW_SCENE, firstScreenName(name));
		}
		return true;
	}

	/// <summary>
	/// Loads a Unity scene. Loading the FlowTable's scene by its name opens its init screen.
	/// </summary>
	public static void ChangeScene(string name) {
		loadScene(name, string.Empty);
	}

	// Device quirks of some Galaxy models (the slot mask, the comment window), told by the device's
	// model: the first Galaxy S and S II, and the Galaxy S III.
	public static bool IsKomattaGalaxy() {
		string model = SystemInfo.deviceModel;
		return model.Contains("GT-I9000") || model.Contains("SC-02B") || model.Contains("GT-I9100") || model.Contains("SC-02C");
	}

	public static bool IsKomattaGalaxy3() {
		string model = SystemInfo.deviceModel;
		return model.Contains("GT-I9300") || model.Contains("SC-06D");
	}

	static void loadScene(string scene, string mainScreen) {
		if (_instance != null) _instance.MainScreenName = mainScreen;
		_sceneRequestFrame = Time.frameCount;
		Application.LoadLevel(scene);
	}

	// The FlowTable of the loaded scene, or null (Instance() throws when there is none; a
	// destroyed one equals null).
	static AppFlow.FlowBase2 currentFlow() {
		AppFlow.FlowBase2 flow = null;
		try {
			flow = AppFlow.FlowBase2.Instance();
		} catch (Exception) {
		}
		return flow != null ? flow : null;
	}

	// As FlowBase2.changeScreenMain reads the name: quotes stripped, a trailing "@" dropped, "$$"
	// for back.
	static bool isFlowScreen(AppFlow.FlowBase2 flow, string name) {
		string n = name.StripQuote();
		if (n.StartsWith("$$")) return true;
		if (n.EndsWith("@")) n = n.Substring(0, n.Length - 1);
		return flow.hasScreen(n);
	}

	// The plain screen name: back ("$$") has no history in a new FlowTable, so it gives the init
	// screen (empty).
	static string firstScreenName(string name) {
		string n = name.StripQuote();
		if (n.StartsWith("$$")) return string.Empty;
		if (n.EndsWith("@")) n = n.Substring(0, n.Length - 1);
		return n;
	}
}
