// The social screens' prefabs (friends, another player's room, presents, trade, greetings, ranking,
// profiles, collection): the profile window, the greeting window, the list window and its rows, as far
// as their code reads them from the inspector.
using System;
using UnityEngine;

static partial class Scenes
{
	static partial void AddSocial()
	{
		prefabs["UI/prof/My_Profile"] = ProfilePrefab;
		prefabs["UI/prof/Friend_Profile"] = ProfilePrefab;
		// The greeting and comment window: its OK, cancel and close buttons.
		prefabs["UI/GotzWindowMain"] = prefab => prefab.GetComponent<GotzWindow>().ボタン = Buttons<WindowChild.Button>(prefab, "Button", 3);
		// The list rows of friends, presents, trades, collection series, greetings and the page buttons:
		// their three buttons (shared: given once).
		foreach (string row in new[] { "ListFriendInfo", "ListItemText", "ListGiftInfo", "ListTradeInfo2", "ListCollectionSeriesInfo",
			"ListHistoryInfo", "ListTradeBlank2", "ListTradeLB", "ListItemUp", "ListItemDown", "ListItemRefresh" })
			if (!prefabs.ContainsKey("UI/window_items/" + row)) prefabs["UI/window_items/" + row] = SocialRow;
		// The body texts the rows' code writes: a trade row's eight (each side's equipment, items and
		// LB$ in 1-3 and 5-7), the others' two (a present's contents, a friend's level and rank, a
		// greeting, the points, a title's description, the LB$ amount...).
		foreach (string row in new[] { "ListFriendInfo", "ListItemText", "ListGiftInfo", "ListTradeInfo2", "ListHistoryInfo", "ListTradeBlank2", "ListTradeLB" })
			Also("UI/window_items/" + row, prefab => prefab.GetComponent<WindowChild>().本体テキスト = Labels(prefab, "本体テキスト", row == "ListTradeInfo2" ? 8 : 2));
		// A series row: each piece's icon and count (seven, as the series board shows) and the
		// complete mark.
		Also("UI/window_items/ListCollectionSeriesInfo", prefab =>
		{
			WindowChild w = prefab.GetComponent<WindowChild>();
			w.その他アイコン列 = new WindowChild.OtherIcon[7];
			for (int i = 0; i < w.その他アイコン列.Length; i++)
				w.その他アイコン列[i] = new WindowChild.OtherIcon { アイコン = prefab.transform.Find("その他アイコン" + i).GetComponent<UISprite>(),
					テキスト = prefab.transform.Find("その他アイコン" + i + "/Label").GetComponent<NMHLabel>() };
			w.コンプリート表示 = prefab.transform.Find("コンプリート表示").gameObject;
		});
		// A friend's room: the friend and battle buttons, each below its root, which the room hides
		// for a friend.
		prefabs["UI/FriendroomInfo"] = prefab =>
		{
			MyroomInfo m = prefab.GetComponent<MyroomInfo>();
			m.friendButtonRoot = prefab.transform.Find("friendButtonRoot").gameObject;
			m.friendButton.transform.parent = m.friendButtonRoot.transform;
			m.vsButtonRoot = prefab.transform.Find("vsButtonRoot").gameObject;
			m.vsButton.transform.parent = m.vsButtonRoot.transform;
		};
		// The series-complete board (after a mission tap or a PvP win that completes a series): its seven
		// piece icons.
		prefabs["UI/mission/MissionCollectionBoard"] = prefab =>
		{
			SeriesCompleteMain board = prefab.GetComponent<SeriesCompleteMain>();
			for (int i = 0; i < board.icons.Length; i++) board.icons[i] = prefab.transform.Find("icons" + i).GetComponent<UISprite>();
		};
		// The list window of the list screens (ranking, friends, presents, trade): the parts its code
		// finds below its main object (shared: given once).
		if (!prefabs.ContainsKey("UI/window_items/WindowRoot")) prefabs["UI/window_items/WindowRoot"] = prefab =>
		{
			Transform main = prefab.transform.Find("windowMain");
			foreach (string part in new[] { "Frame", "FrameLine", "Title", "TitleBar", "TitleBarRightCourner", "Slider", "Slider/Foreground" })
				main.Find(part);
			prefab.transform.Find("Panel");
			prefab.GetComponent<WindowRoot>().windowMain = main.gameObject;
			prefab.GetComponent<WindowRoot>().contentsRoot = prefab.transform.Find("WindowContentsRoot").gameObject;
			prefab.GetComponent<WindowRoot>().contentsPanel = prefab.transform.Find("WindowContentsRoot/ContentsPanel").gameObject;
		};
	}

	// The profile window: its footer buttons (present, trade, friend, item, wish) and its two rank lines.
	static void ProfilePrefab(GameObject prefab)
	{
		Profile p = prefab.GetComponent<Profile>();
		p.下部ボタンB = Buttons<WindowChild.Button>(prefab, "下部ボタン", 5);
		p.ランク = new[] { NameValue(prefab, "ランク0"), NameValue(prefab, "ランク1") };
		// Each name and value line (name, title, comment, status, history, collection) with its two labels.
		foreach (System.Reflection.FieldInfo f in typeof(Profile).GetFields())
			if (f.FieldType == typeof(Profile.NameAndValue)) f.SetValue(p, NameValue(prefab, f.Name));
			else if (f.FieldType == typeof(WindowChild.Button)) f.SetValue(p, Buttons<WindowChild.Button>(prefab, f.Name, 1)[0]);
		// The wish window: five slots, each a button with its label, icon frame and icon.
		WishWindow wish = prefab.transform.Find("ウィッシュウィンドウ").GetComponent<WishWindow>();
		p.ウィッシュウィンドウ = wish;
		wish.スロット = new WishWindow.IconAndButton[5];
		for (int i = 0; i < wish.スロット.Length; i++)
		{
			Transform slot = wish.transform.Find("スロット" + i);
			wish.スロット[i] = new WishWindow.IconAndButton { ボタンルート = slot.gameObject, ボタン本体 = slot.GetComponent<UIMessageSender>(),
				ラベル = slot.Find("Label").GetComponent<NMHLabel>(), アイコン枠 = slot.Find("枠").gameObject, アイコン = slot.Find("アイコン").GetComponent<UISprite>() };
		}
	}

	// A list row: its three buttons and its user and item icons, which are buttons too.
	static void SocialRow(GameObject prefab)
	{
		WindowChild w = prefab.GetComponent<WindowChild>();
		// Below the row's "offset", as the list rows' buttons are (item0/offset/Button0 in the tutorial's steps).
		w.ボタン = Buttons<WindowChild.Button>(prefab.transform.Find("offset").gameObject, "Button", 3);
		w.ユーザーアイコンボタン = Buttons<WindowChild.Button>(prefab, "ユーザーアイコンボタン", 1)[0];
		w.アイテムアイコンボタン = Buttons<WindowChild.Button>(prefab, "アイテムアイコンボタン", 1)[0];
	}

	static Profile.NameAndValue NameValue(GameObject owner, string name)
	{
		Transform t = owner.transform.Find(name);
		return new Profile.NameAndValue { 項目名 = t.Find("項目名").GetComponent<NMHLabel>(), 内容表示 = t.Find("内容表示").GetComponent<NMHLabel>() };
	}
}
