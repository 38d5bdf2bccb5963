// Equipment, composition, evolution and items: the prefabs of their screens, as far as their code needs them.
using System;
using UnityEngine;

static partial class Scenes
{
	static partial void AddEquipment()
	{
		// The composition top: the base's place, the materials' window and the compose button.
		prefabs["UI/Composition/CompositionTop"] = prefab =>
		{
			CompositTop c = prefab.GetComponent<CompositTop>();
			c.メイン装備表示位置 = prefab.transform.Find("MainItemPos");
			c.サブ装備表示ウィンドウ = Window(prefab, "SubWindow");
			// The compose button where the tutorial's step points.
			c.合成ボタン = ShopButton(prefab, "WindowRoot/Window/Camera/Anchor/Panel/FooterBar_Page/ButtonGousei");
		};
		// The equipment top: a button and labels per weapon slot (3) and armour slot (4), the two auto buttons.
		prefabs["UI/item_and_equipment/EquipTop_Panel"] = prefab =>
		{
			EquipTop t = prefab.GetComponent<EquipTop>();
			// The katana's button (0) is where the tutorial's step points: Main/Weapon/InfoZAN.
			t.武器ボタン = new[] { ShopButton(prefab, "Main/Weapon/InfoZAN"), ShopButton(prefab, "Weapon1"), ShopButton(prefab, "Weapon2") };
			t.防具ボタン = Buttons<WindowChild.Button>(prefab, "Armor", 4);
			t.武器自動装備ボタン = Buttons<WindowChild.Button>(prefab, "WeaponAuto", 1)[0];
			t.防具自動装備ボタン = Buttons<WindowChild.Button>(prefab, "ArmorAuto", 1)[0];
			t.各武器攻撃力表示 = Labels(prefab, "WeaponAttack", 3);
			t.各武器防御力表示 = Labels(prefab, "WeaponDefence", 3);
			t.各武器POW表示 = Labels(prefab, "WeaponPow", 3);
			t.各武器コスト表示 = Labels(prefab, "WeaponCost", 3);
			t.各武器装備数表示 = Labels(prefab, "WeaponNum", 3);
			t.各防具防御力表示 = Labels(prefab, "ArmorDefence", 4);
			t.各防具コスト表示 = Labels(prefab, "ArmorCost", 4);
			t.各防具装備数表示 = Labels(prefab, "ArmorNum", 4);
		};
		// The equipment detail: the main piece's row, the window of the other pieces worn, the auto and take-off-all buttons.
		prefabs["UI/item_and_equipment/EquipDetail"] = prefab =>
		{
			EquipDetail d = prefab.GetComponent<EquipDetail>();
			d.サブ装備表示ウィンドウ = Window(prefab, "SubWindow");
			d.自動ボタン = Buttons<WindowChild.Button>(prefab, "AutoButton", 1)[0];
			d.全て外すボタン = Buttons<WindowChild.Button>(prefab, "UnequipAllButton", 1)[0];
			// The main piece's row: its change button and its body texts, as a list row has them.
			d.メイン装備表示 = prefab.transform.Find("メイン装備表示").GetComponent<WindowChild>();
			ListRow(d.メイン装備表示.gameObject);
			d.メイン装備表示.本体テキスト = Labels(d.メイン装備表示.gameObject, "本体テキスト", 5);
		};
		// The composition's board: its result popup GetBoard with its OK button, where the tutorial's
		// composition points (GetBoard0/Button/Button0 for the first copy), and five stat lines.
		prefabs["UI/gacha/GouseiMain"] = prefab =>
		{
			PopupBoard result = prefab.GetComponent<GachaMain>().結果ポップアップ;
			result.gameObject.name = "GetBoard";
			result.ボタン設定 = new[] { ShopButton(result.gameObject, "Button/Button0") };
			result.サブテキスト = Labels(result.gameObject, "SubText", 5);
		};
		// The evolution's board: the result popup's one button (OK or next), and five stat lines.
		prefabs["UI/gacha/EvoGouseiMain"] = prefab =>
		{
			PopupBoard result = prefab.GetComponent<GachaMain>().結果ポップアップ;
			result.ボタン設定 = Buttons<WindowChild.Button>(result.gameObject, "Button", 1);
			result.サブテキスト = Labels(result.gameObject, "SubText", 5);
		};
		// The list rows of equipment and the blank row: their buttons (shared: given once).
		foreach (string row in new[] { "ListEquipInfo", "ListTradeBlank", "ListItemInfo" })
			if (!prefabs.ContainsKey("UI/window_items/" + row)) prefabs["UI/window_items/" + row] = ListRow;
		// The body texts the rows' code writes: an equipment row's five (its values in the fifth),
		// an item or special move row's one (the description, the number held), the blank row's one (the no-data message).
		prefabs["UI/window_items/ListEquipInfo"] += prefab => prefab.GetComponent<WindowChild>().本体テキスト = Labels(prefab, "本体テキスト", 5);
		foreach (string row in new[] { "ListItemInfo", "ListTradeBlank" })
			prefabs["UI/window_items/" + row] += prefab => prefab.GetComponent<WindowChild>().本体テキスト = Labels(prefab, "本体テキスト", 1);
		// The blank row's add button: offset/ButtonAdd/ButtonLine.
		prefabs["UI/window_items/ListTradeBlank"] += prefab => prefab.GetComponent<WindowChild>().ボタン[0] = ShopButton(prefab, "offset/ButtonAdd/ButtonLine");
	}

	// A list window on the blank child NAME: the frame, title, slider... its code finds below its main object.
	static WindowRoot Window(GameObject owner, string name)
	{
		Transform main = owner.transform.Find(name + "/windowMain");
		foreach (string part in new[] { "Frame", "FrameLine", "Title", "TitleBar", "TitleBarRightCourner", "Slider", "Slider/Foreground" })
			main.Find(part);
		WindowRoot w = owner.transform.Find(name).GetComponent<WindowRoot>();
		w.windowMain = main.gameObject;
		// The contents' names as the tutorial's steps give them (WindowContentsRoot/ContentsPanel/item0...).
		w.contentsRoot = w.transform.Find("WindowContentsRoot").gameObject;
		w.contentsPanel = w.transform.Find("WindowContentsRoot/ContentsPanel").gameObject;
		return w;
	}

	static NMHLabel[] Labels(GameObject owner, string name, int count)
	{
		var labels = new NMHLabel[count];
		for (int i = 0; i < count; i++) labels[i] = owner.transform.Find(name + i).GetComponent<NMHLabel>();
		return labels;
	}

	// A row's buttons sit below its "offset" (item0/offset/Button0 in the tutorial's steps).
	static void ListRow(GameObject prefab)
	{
		prefab.GetComponent<WindowChild>().ボタン = Buttons<WindowChild.Button>(prefab.transform.Find("offset").gameObject, "Button", 3);
	}
}
