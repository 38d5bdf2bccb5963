// The scene table: what each scene of the game holds, as far as the game's code needs it. The scenes
// themselves are missing (they were made in the editor), so each is rebuilt here from its code: the
// behaviours placed in it, the objects its code finds by name or path, and the inspector values its
// code can't do without. Objects made here stand for scene objects that aren't here: they are blank
// placeholders (a component asked of them is added, a child asked of them is made).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static partial class Scenes
{
	static readonly Dictionary<string, Action> table = new Dictionary<string, Action>
	{
		["s_startup"] = () =>
		{
			CommonPanelUI panel = Place<CommonPanelUI>("CommonPanel", p =>
			{
				Objects("CommonPanel", "ConpaneTop", "ConpaneBottom", "YellowTape/Background", "YellowTape/Text", "InfoBord",
					"UIBackgroundCamera", "LabelActNum", "LabelActTime", "LabelAtkNum", "LabelAtkTime", "LabelDefNum",
					"LabelDefTime", "CloseButton/Button");
				// The bottom icons IconSet0..4, the names the tutorial steps point at.
				p.下部ボタン = Buttons<CommonPanelUI.Icon>(Objects("CommonPanel/ConpaneBottom"), "IconSet", 5);
				foreach (CommonPanelUI.Icon icon in p.下部ボタン)
				{
					icon.obj.transform.Find("new");
					icon.highlight = icon.obj.transform.Find("highlight").gameObject;
				}
			});
			// No web view in the scene: the panel makes and sets up its own when it opens one.
			UnityEngine.Object.Destroy(panel.webView.gameObject);
			panel.webView = null;
			Place<UICamera>("CommonPanel/UICamera");
			Place<SystemProgram>("SystemProgram", s => s.commonPanel = panel);
			Place<SStartUpNow>("SStartUpNow");
		},
		["s_title"] = () =>
		{
			Place<UICamera>("UI Root/Camera");
			Place<STitle>("STitle", t => t.panelForTitle = Objects("UI Root/Camera/Anchor/Panel"));
		},
		[SystemProgram.FLOW_SCENE] = () =>
		{
			Objects("Program", "MainUI/UICamera/UIAnchor/UIPanel");
			Place<UICamera>("Program/MainUI/UICamera");
			Place<FlowTable>("Program");
		},
		["s_charmake"] = () => Place<SCharMakingMain>("SCharMakingMain"),
		["s_after_charmake"] = () => Place<SAfterCharMake>("SAfterCharMake"),
		["s_mission_normal_play"] = () => Place<MissionPlay>("MissionPlay"),
		["s_mission_normal_panel"] = () => Place<MissionMain>("MissionMain"),
		["s_boss_play"] = () => Place<SBossPlayer>("SBossPlayer"),
		["s_pvp_intro"] = () => Place<SPvpIntro>("SPvpIntro"),
		["s_pvp_fight"] = () => Place<SPvpFight>("SPvpFight"),
		["s_load_next_area"] = () => Place<NextAreaLoader>("NextAreaLoader"),
		["s_load_after_tutorial"] = () => Place<AfterTutorialLoader>("AfterTutorialLoader"),
		["s_load_bgm"] = () => Place<BgmLoader>("BgmLoader"),
	};

	// The prefabs whose inspector values the code needs: the popups' three buttons, the tutorial window's
	// wrap width (in characters, as the popups' texts are wrapped at 16).
	static readonly Dictionary<string, Action<GameObject>> prefabs = new Dictionary<string, Action<GameObject>>
	{
		["UI/PopupBoardMain"] = Popup,
		["UI/ErrorBoardMain"] = Popup,
		["UI/PopupShopItemMain"] = Popup,
		["UI/PopupItemResultMain"] = Popup,
		["UI/tutorial/Tutorial2D"] = prefab => prefab.GetComponent<Tutorial2D>().テキスト折り返し文字数 = 16,
	};

	// A prefab's fill, added to what others give for it.
	static void Also(string path, Action<GameObject> fill)
	{
		prefabs.TryGetValue(path, out Action<GameObject> others);
		prefabs[path] = others + fill;
	}

	// The motions' clip container (missing art): blank clips of these names, added to what others give.
	const string ClipsPath = "Assets_3d/Motion_main/_AnimationClips";
	static void AddClips(IEnumerable<string> names)
	{
		Also(ClipsPath, prefab =>
		{
			AnimationClipContainer c = prefab.GetComponent<AnimationClipContainer>();
			c.clips = c.clips.Concat(names.Select(name => new AnimationClip { name = name })).ToArray();
		});
	}

	static void Popup(GameObject prefab) { prefab.GetComponent<PopupBoard>().ボタン設定 = Buttons<WindowChild.Button>(prefab, "Button", 3); }

	public static void LoadPrefab(string path, GameObject prefab)
	{
		if (prefabs.TryGetValue(path, out Action<GameObject> fill)) fill(prefab);
	}

	// Buttons on blank children NAME0, NAME1...: the button object with its sprite and its label.
	static T[] Buttons<T>(GameObject owner, string name, int count) where T : WindowChild.Button, new()
	{
		var buttons = new T[count];
		for (int i = 0; i < count; i++)
		{
			GameObject b = owner.transform.Find(name + i).gameObject;
			buttons[i] = new T { 本体 = b, アイコン = b.GetComponent<UISprite>(), テキスト = b.transform.Find("Label").GetComponent<NMHLabel>() };
		}
		return buttons;
	}

	// Each job's scenes and prefabs are added to the tables in a file of its own (Scenes.<Job>.cs).
	static Scenes()
	{
		AddCharacterMaking();
		AddHome();
		AddMissions();
		AddPvp();
		AddShop();
		AddEquipment();
		AddSocial();
		AddTestScenes();
	}
	static partial void AddCharacterMaking();
	static partial void AddHome();
	static partial void AddMissions();
	static partial void AddPvp();
	static partial void AddShop();
	static partial void AddEquipment();
	static partial void AddSocial();
	static partial void AddTestScenes();

	// Loads a scene of the table, or else a behaviour of that class name on an object of its own.
	public static void Load(string name)
	{
		if (table.TryGetValue(name, out Action build)) build();
		else if (EngineHost.FindBehaviour(name) != null) EngineHost.Place(EngineHost.FindBehaviour(name));
		else Debug.LogError("no scene " + name);
	}

	// The objects of a path from the scene's roots (made where missing), and blank children under the last.
	static GameObject Objects(string path, params string[] children)
	{
		string[] names = path.Split('/');
		GameObject root = Array.Find(Engine.Roots().ToArrayOrEmpty(), g => g.name == names[0] && !g.keepOnLoad)
			?? new GameObject(names[0]) { isPlaceholder = true };
		Transform t = names.Length == 1 ? root.transform : root.transform.Find(string.Join("/", names, 1, names.Length - 1));
		foreach (string child in children) t.Find(child);
		return t.gameObject;
	}

	// A behaviour placed on the object of that path, its inspector values set before it wakes up.
	static T Place<T>(string path, Action<T> inspector = null) where T : Component
	{
		GameObject g = Objects(path);
		g.active = false;
		g.isPlaceholder = false;
		T c = g.AddComponent<T>();
		g.isPlaceholder = true;
		inspector?.Invoke(c);
		Engine.FillPlaceholders(c);
		g.active = true;
		return c;
	}

	static GameObject[] ToArrayOrEmpty(this IEnumerable<GameObject> objects) { return new List<GameObject>(objects).ToArray(); }
}
