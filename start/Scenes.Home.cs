// Home: the my_room screen's prefabs (the room's 3D back and its background, the info board, the
// login bonus board), the status points screen (UI/misc/BonusPoint), the options screen (UI/Option),
// the smartphone menu (UI/SumahoMenu), as far as their code needs them.
using System;
using UnityEngine;

static partial class Scenes
{
	static partial void AddHome()
	{
		// The room's 3D back and its background hold the room's behaviours.
		prefabs["SMyRoom"] = prefab => prefab.GetComponent<SMyRoom>();
		prefabs["MyRoomBG"] = prefab => prefab.GetComponent<SMyRoomBg>();
		// The avatar's model tables (male, female): the part names of each slot; the armour slots list
		// the armour models of the master data (shared: given once).
		if (!prefabs.ContainsKey("Assets_3d/Model/Character/chrPLCM001")) prefabs["Assets_3d/Model/Character/chrPLCM001"] = prefab => ModelTable(prefab, Gender.MALE);
		if (!prefabs.ContainsKey("Assets_3d/Model/Character/chrPLCW001")) prefabs["Assets_3d/Model/Character/chrPLCW001"] = prefab => ModelTable(prefab, Gender.FEMALE);
		// The body part holds the bones that weapons hang on.
		foreach (string table in new[] { "chrPLCM001", "chrPLCW001" })
			if (!prefabs.ContainsKey("Assets_3d/Model/Character/" + table + "/body")) prefabs["Assets_3d/Model/Character/" + table + "/body"] = prefab =>
			{
				prefab.transform.Find("WPN_R");
				prefab.transform.Find("WPN_L");
			};
		// The motions' clip container: the room's sitting motion (added to what others give).
		AddClips(new[] { "mot_myroom_sofa_loop" });
		// The bundles built, as far as the options' BGM download needs them: the BGM bundles the
		// resource loader names (shared: given once).
		if (!prefabs.ContainsKey("AssetBundleBuilder")) prefabs["AssetBundleBuilder"] = prefab =>
			prefab.GetComponent<AssetBundleObject>()._directories = new[] { "MissionBGM1", "MissionBGM2", "MissionBGM3", "MissionBGM4",
				"MissionBGM5", "MissionBGM6", "PVPBGMs", "BossBGMs", "BossBGM1", "BossBGM2", "BossBGM3", "BossBGM4", "BossBGM5", "BossBGM6",
				"MyRoomBGM", "CharMakeBGM" };
		// The status point badge is the bonus point button's object, with its number label.
		prefabs["UI/MyroomInfo"] = prefab =>
		{
			MyroomInfo m = prefab.GetComponent<MyroomInfo>();
			m.buttonBonusPoint = prefab.transform.Find("onBonusPoint").gameObject;
			m.buttonBonusPoint.transform.Find("FontLabel").GetComponent<NMHLabel>();
			m.weeklyRanking = prefab.transform.Find("weeklyRanking").gameObject;
		};
		// The board's seven days: each day's place, item icon and received mark; its close button and text.
		prefabs["UI/LoginBonus/LoginBonusBoard"] = prefab =>
		{
			LoginBonusMain b = prefab.GetComponent<LoginBonusMain>();
			for (int i = 0; i < b.days.Length; i++)
			{
				Transform day = prefab.transform.Find("day" + (i + 1));
				b.days[i] = day.gameObject;
				b.icons[i] = day.Find("icon").gameObject;
				b.icons[i].GetComponent<UISprite>();
				b.getMarks[i] = day.Find("got").gameObject;
			}
			b.button = prefab.transform.Find("button").gameObject;
			b.button.GetComponent<UIMessageSender>();
			b.textMessage = prefab.transform.Find("textMessage").gameObject;
			b.textMessage.GetComponent<NMHLabel>();
			b.today = prefab.transform.Find("today").gameObject;
			b.getMark = prefab.transform.Find("getMark").gameObject;
		};
		// Three rows (AP, FP, DP maximum), each with its labels and plus/minus buttons; apply and reset.
		prefabs["UI/misc/BonusPoint"] = prefab =>
		{
			BonusPoint b = prefab.GetComponent<BonusPoint>();
			string[] rows = { "AP", "FP", "DP" };
			b.ポイント操作 = new BonusPoint.PointManipulator[rows.Length];
			for (int i = 0; i < rows.Length; i++)
			{
				Transform row = prefab.transform.Find(rows[i]);
				b.ポイント操作[i] = new BonusPoint.PointManipulator
				{
					ラベル = row.Find("Label").GetComponent<NMHLabel>(),
					数値表示Old = row.Find("Old").GetComponent<NMHLabel>(),
					数値表示New = row.Find("New").GetComponent<NMHLabel>(),
					プラスボタン = HomeButton(row.gameObject, "Plus"),
					マイナスボタン = HomeButton(row.gameObject, "Minus"),
				};
			}
			b.振り分けボタン = HomeButton(prefab, "振り分けボタン");
			b.リセットボタン = HomeButton(prefab, "リセットボタン");
		};
		// The BGM and SE rows (OFF and ON buttons) and the download question (OK, back, a third unused).
		prefabs["UI/Option"] = prefab =>
		{
			GameOptions o = prefab.GetComponent<GameOptions>();
			o.bgmOption = HomeChild(prefab, "bgmOption", 2);
			o.seOption = HomeChild(prefab, "seOption", 2);
			o.confirmPop = HomeChild(prefab, "confirmPop", 3);
		};
		// Two pages of one-button entries (17 menus: 9 and 8) and the links between the pages.
		prefabs["UI/SumahoMenu"] = prefab =>
		{
			SumahoMenu s = prefab.GetComponent<SumahoMenu>();
			s.ページ1 = prefab.transform.Find("Page1").gameObject;
			s.ページ2 = prefab.transform.Find("Page2").gameObject;
			s.ページ1メニュー = new WindowChild[9];
			// The equipment entry (4) is where the tutorial's step points: Page1/Line3/Menu10/offset/Button0.
			for (int i = 0; i < s.ページ1メニュー.Length; i++) s.ページ1メニュー[i] = HomeChild(s.ページ1, i == 4 ? "Line3/Menu10/offset" : "Menu" + i, 1, true);
			s.ページ2メニュー = new WindowChild[8];
			for (int i = 0; i < s.ページ2メニュー.Length; i++) s.ページ2メニュー[i] = HomeChild(s.ページ2, "Menu" + (i + 9), 1, true);
			s.ページ1次メニュー = HomeChild(prefab, "ページ1次メニュー", 1);
			s.ページ2前メニュー = HomeChild(prefab, "ページ2前メニュー", 1);
		};
	}

	// A model table, its parts in its own folder: a default part in each slot, faces and hairs for the
	// avatar ids 0..2, and each armour model of the master in the slot of its position (accessory,
	// outer, pants, inner).
	static void ModelTable(GameObject prefab, Gender gender)
	{
		CharModelTable t = prefab.GetComponent<CharModelTable>();
		t.glassesBase = t.jacketsBase = t.pantsBase = t.shirtsBase = t.bodiesBase = t.facesBase = t.hairsBase = t.shoesBase = t.othersBase
			= "Assets_3d/Model/Character/" + prefab.name;
		var armour = new System.Collections.Generic.Dictionary<EquipmentType, System.Collections.Generic.List<string>>();
		foreach (EquipmentType p in new[] { EquipmentType.ARMOR_ACCESSORY, EquipmentType.ARMOR_OUTER, EquipmentType.ARMOR_PANTS, EquipmentType.ARMOR_INNER })
			armour[p] = new System.Collections.Generic.List<string> { "default" };
		foreach (EquipMaster e in MasterDB.fetchAll(typeof(EquipMaster)))
			if (armour.ContainsKey((EquipmentType)e.position)) armour[(EquipmentType)e.position].Add(e.armor_model(gender));
		t.glasses = armour[EquipmentType.ARMOR_ACCESSORY].ToArray();
		t.jackets = armour[EquipmentType.ARMOR_OUTER].ToArray();
		t.pants = armour[EquipmentType.ARMOR_PANTS].ToArray();
		t.shirts = armour[EquipmentType.ARMOR_INNER].ToArray();
		t.bodies = new[] { "body" };
		t.shoes = t.others = new[] { "default" };
		t.faces = new[] { "face0", "face1", "face2" };
		t.hairs = new[] { "hair0", "hair1", "hair2" };
	}

	// A button of a home prefab: the object NAME under the root, with its sprite and its label.
	static WindowChild.Button HomeButton(GameObject root, string name)
	{
		GameObject b = root.transform.Find(name).gameObject;
		return new WindowChild.Button { 本体 = b, アイコン = b.GetComponent<UISprite>(), テキスト = b.transform.Find("Label").GetComponent<NMHLabel>() };
	}

	// A list row under the root: its title, one body text, its new mark and N buttons Button0...
	static WindowChild HomeChild(GameObject root, string name, int buttons, bool newMark = false)
	{
		GameObject o = root.transform.Find(name).gameObject;
		WindowChild w = o.GetComponent<WindowChild>();
		w.本体テキスト = new[] { o.transform.Find("Text").GetComponent<NMHLabel>() };
		if (newMark) w.NEW表示 = o.transform.Find("new").gameObject;
		w.ボタン = Buttons<WindowChild.Button>(o, "Button", buttons);
		return w;
	}
}
