// PvP: the scenes s_pvp_intro and s_pvp_fight (its HUD: the three choice buttons, the life and energy
// gauges, the decks, the result logos), and the prefabs of the before/after settings, as far as their
// code needs them.
using System;
using System.Linq;
using UnityEngine;

static partial class Scenes
{
	static partial void AddPvp()
	{
		// The item select screen's seven tabs (opponent select, history and other list screens):
		// each a button root with on/off sprites and labels; its composition footer, which holds the
		// footer's button root, which holds the button and its text. Shared: given once.
		if (!prefabs.ContainsKey("UI/item_and_equipment/ItemSelectRoot")) prefabs["UI/item_and_equipment/ItemSelectRoot"] = prefab =>
		{
			SelectItem s = prefab.GetComponent<SelectItem>();
			s.compositionRoot = prefab.transform.Find("compositionRoot").gameObject;
			s.compositionButtonRoot = s.compositionRoot.transform.Find("compositionButtonRoot").gameObject;
			s.compositionButton.transform.parent = s.compositionButtonRoot.transform;
			s.compositionButtonText.transform.parent = s.compositionButtonRoot.transform;
			for (int i = 0; i < s.tabObjects.Length; i++)
			{
				Transform t = prefab.transform.Find("tab" + i);
				s.tabObjects[i] = new SelectItem.Tab { root = t.gameObject, onObj = t.Find("on").GetComponent<UISlicedSprite>(),
					offObj = t.Find("off").GetComponent<UISlicedSprite>(), onText = t.Find("onText").GetComponent<NMHLabel>(),
					offText = t.Find("offText").GetComponent<NMHLabel>() };
			}
		};
		// Before the fight: the start and change buttons, and both sides' rate tables (a row of
		// sprites per equipment kind).
		prefabs["UI/pvp_battle_2dui/s_pvp_before_setting1"] = prefab =>
		{
			UIBeforeSetting b = prefab.GetComponent<UIBeforeSetting>();
			b.決定ボタン = Buttons<WindowChild.Button>(prefab, "決定ボタン", 1)[0];
			b.変更ボタン = Buttons<WindowChild.Button>(prefab, "変更ボタン", 1)[0];
			b.性能発揮率テーブル = RateTable(prefab, "性能発揮率テーブル");
			b.性能発揮率テーブル相手 = RateTable(prefab, "性能発揮率テーブル相手");
		};
		// Out of attack or defence cost: the popup's three buttons (back, use the recovery item, shop)
		// and the label the owned count is added to.
		prefabs["UI/pvp_battle_2DUI/BattleEmptyBoard"] = prefab =>
		{
			Popup(prefab);
			prefab.GetComponent<PopupBoard>().サブテキスト = new[] { prefab.transform.Find("SubText0").GetComponent<NMHLabel>() };
		};
		// After the fight: its one button, back to the area select.
		prefabs["UI/pvp_battle_2dui/s_pvp_after"] = AfterSetting;
		prefabs["UI/pvp_battle_2dui/s_pvp_after_lose"] = AfterSetting;

		// The motions' clip container: the intro's motions and the fight's (added to what others give).
		AddClips(PvpMotions);

		table["s_pvp_fight"] = () =>
		{
			Objects("CameraBase");
			Objects("Camera").GetComponent<Animation>();
			// The HUD sits below the fight's object: the choice buttons send their choice upwards.
			string hud = "SPvpFight/HUD/";
			foreach (string[] b in new[] { new[] { "Button1Sha", "EpointSha", "selectSHA" }, new[] { "Button2Zan", "EpointZAN", "selectZAN" }, new[] { "Button3Tou", "EpointTou", "selectTOU" } })
			{
				GameObject button = Objects(hud + "Console/" + b[0]);
				button.GetComponent<NMHPVPSelectButton>().mySelect = b[2];
				button.GetComponent<BoxCollider>();
				// The colour layer: its first tween is the forbidden effect, its second the highlight.
				GameObject color = Objects(hud + "Console/" + b[0] + "/Color");
				color.GetComponent<UISprite>();
				color.AddComponent<TweenColor>();
				color.AddComponent<TweenColor>();
				Objects(hud + "Console/" + b[0] + "/icon").GetComponent<TweenColor>();
				Objects(hud + "Console/" + b[0] + "/" + b[1]).GetComponent<UILabel>();
				Objects(hud + "Console/" + b[0] + "/" + b[1]).GetComponent<TweenColor>();
			}
			foreach (string disk in new[] { "DiskC", "LineL/DiskL", "LineR/DiskR" }) Objects(hud + "Console/" + disk).GetComponent<TweenScale>();
			foreach (string side in new[] { "Player", "Enemy" })
			{
				NMHPVPLifeGauge life = Objects(hud + "Life" + side).GetComponent<NMHPVPLifeGauge>();
				for (int i = 0; i < life.gauges.Length; i++) life.gauges[i] = Objects(hud + "Life" + side + "/gauge" + i).GetComponent<UISprite>();
				Objects(hud + "Energy" + side + "/meter").GetComponent<UIFilledSprite>();
				Objects(hud + "Energy" + side).GetComponent<NMHPVPLifeMeter>();
				Objects(hud + "HitPointNum" + side).GetComponent<UILabel>();
				NMHDeck deck = Objects(hud + "Deck" + side).GetComponent<NMHDeck>();
				for (int i = 0; i < deck.slots.Length; i++) deck.slots[i] = Objects(hud + "Deck" + side + "/slot" + i);
				// A round's choice in the deck: its icon (in Message order, as SPvpFight.choiseIcon names them) in
				// the colour of the round's result (WIN gold, LOSE grey, TIE white).
				deck.icons = new[] { "icon_shot.png", "icon_slash.png", "icon_grap.png", "icon_q.png" };
				deck.iconColors = new[] { new Color(1, 0.8f, 0, 1), new Color(0.5f, 0.5f, 0.5f, 1), Color.white };
				Objects(hud + "UseAttack" + side).GetComponent<Animation>();
				Objects(hud + "UseAttack" + side + "/DamageNum").GetComponent<UILabel>();
				Objects(hud + "UseAttack" + side + "/WeaponThumb").GetComponent<UISprite>();
			}
			Objects(hud + "ComboNum").GetComponent<UILabel>();
			Objects("SPvpFight/HUD", "FlickUp", "FlickDown", "FlickLeft", "FlickRight", "LogoLose", "Logowin", "Tubazeriai/guruguru", "LogoCombo",
				"LogoSD", "Hissatu", "Strike0", "Strike1", "Strike2", "Break0", "Break1", "Break2", "Crash0", "Crash1", "Crash2");
			// The HUD's camera, which delivers the taps on the buttons.
			Place<UICamera>("SPvpFight/HUD/UICamera");
			Place<SPvpFight>("SPvpFight", f =>
			{
				// The fight's result screens, FlowTable screens of s_main.
				f.nextWinScene = "pvp_result_win";
				f.nextLoseScene = "pvp_result_lose";
				// The enemy's stock of four choices shown as icons.
				f.敵選択肢HUD変更禁止 = new SPvpFight.ChoiseStock { root = Objects(hud + "Stock") };
				for (int i = 0; i < f.choiseStock.icons.Length; i++) f.choiseStock.icons[i] = Objects(hud + "Stock/icon" + i).GetComponent<UISprite>();
			});
		};
	}

	// The motions the intro and the fight's motion sets play, the fighters' and the camera's.
	static readonly string[] PvpMotions = { "ken_intro", "gun_intro", "nage_intro", "mot_ready_idol",
		"mot_dead", "mot_guard2_ready_1", "mot_gun_hit_2", "mot_gun_hit_3", "mot_gun_idol_1", "mot_gun_kati_N_1",
		"mot_gun_kati_N_2", "mot_gun_kati_N_3", "mot_gun_kati_N_4", "mot_gun_kati_N_5", "mot_gun_kati_N_6",
		"mot_gun_kati_N_7", "mot_gun_kati_Y_1", "mot_gun_kati_Y_2", "mot_gun_kati_Y_3", "mot_gun_kati_Y_4",
		"mot_gun_kati_Y_5", "mot_gun_kati_Y_6", "mot_gun_kati_Y_7", "mot_gun_ready_3", "mot_gun_shoot_2",
		"mot_gun_shoot_3", "mot_gun_tame_N", "mot_gun_tame_Y", "mot_ken_EX_N_1", "mot_ken_EX_N_2", "mot_ken_EX_N_3",
		"mot_ken_EX_Y_1", "mot_ken_EX_Y_2", "mot_ken_EX_Y_3", "mot_ken_aiko_N", "mot_ken_aiko_Y", "mot_ken_idol_1",
		"mot_ken_idol_2", "mot_ken_idol_2_pre_1", "mot_ken_kati_N_1", "mot_ken_kati_N_2", "mot_ken_kati_N_3",
		"mot_ken_kati_N_4", "mot_ken_kati_N_5", "mot_ken_kati_N_6", "mot_ken_kati_N_7", "mot_ken_kati_Y_1",
		"mot_ken_kati_Y_2", "mot_ken_kati_Y_3", "mot_ken_kati_Y_4", "mot_ken_kati_Y_5", "mot_ken_kati_Y_6",
		"mot_ken_kati_Y_7", "mot_ken_ready_1", "mot_ken_ready_2", "mot_ken_tame_N", "mot_ken_tame_Y",
		"mot_ken_tuba_N", "mot_ken_tuba_Y", "mot_nage_EX_N_1", "mot_nage_EX_N_6", "mot_nage_EX_Y_1",
		"mot_nage_EX_Y_6", "mot_nage_idol_1", "mot_nage_idol_2", "mot_nage_idol_3", "mot_nage_kati_N_1",
		"mot_nage_kati_N_2", "mot_nage_kati_N_3", "mot_nage_kati_N_4", "mot_nage_kati_N_5", "mot_nage_kati_N_6",
		"mot_nage_kati_N_7", "mot_nage_kati_Y_1", "mot_nage_kati_Y_2", "mot_nage_kati_Y_3", "mot_nage_kati_Y_4",
		"mot_nage_kati_Y_5", "mot_nage_kati_Y_6", "mot_nage_kati_Y_7", "mot_nage_ready_1", "mot_nage_tame_N",
		"mot_nage_tame_Y", "mot_step_action1_3", "mot_stepvs_ready_io", "mot_win", "mot_win_gun", "mot_win_nage",
		// the camera's
		"cam_aiko", "cam_aiko_2", "cam_camera_2_pre_1", "cam_dead", "cam_gun_kati_1", "cam_gun_kati_N_1",
		"cam_gun_kati_N_2", "cam_gun_kati_N_3", "cam_gun_kati_N_4", "cam_gun_kati_N_5", "cam_gun_kati_N_6",
		"cam_gun_kati_N_7", "cam_gun_kati_Y_1", "cam_gun_kati_Y_2", "cam_gun_kati_Y_3", "cam_gun_kati_Y_4",
		"cam_gun_kati_Y_5", "cam_gun_kati_Y_6", "cam_gun_kati_Y_7", "cam_gun_ready_3", "cam_gun_tame", "cam_ken_EX_1",
		"cam_ken_EX_2", "cam_ken_kati_N_1", "cam_ken_kati_N_2", "cam_ken_kati_N_3", "cam_ken_kati_N_4",
		"cam_ken_kati_N_5", "cam_ken_kati_N_6", "cam_ken_kati_N_7", "cam_ken_kati_Y_1", "cam_ken_kati_Y_2",
		"cam_ken_kati_Y_3", "cam_ken_kati_Y_4", "cam_ken_kati_Y_5", "cam_ken_kati_Y_6", "cam_ken_kati_Y_7",
		"cam_ken_tame", "cam_nage_EX_1", "cam_nage_EX_6", "cam_nage_kati_N_1", "cam_nage_kati_N_2",
		"cam_nage_kati_N_3", "cam_nage_kati_N_4", "cam_nage_kati_N_5", "cam_nage_kati_N_6", "cam_nage_kati_N_7",
		"cam_nage_kati_Y_1", "cam_nage_kati_Y_2", "cam_nage_kati_Y_3", "cam_nage_kati_Y_4", "cam_nage_kati_Y_5",
		"cam_nage_kati_Y_6", "cam_nage_kati_Y_7", "cam_nage_tame", "cam_tuba", "cam_win", "cam_win_gun",
		"cam_win_nage", "janken" };

	static void AfterSetting(GameObject prefab) { prefab.GetComponent<UIAfterSetting>().ボタン = Buttons<WindowChild.Button>(prefab, "Button", 1); }

	// A rate table: three sprites for each kind of equipment.
	static CostTable RateTable(GameObject owner, string name)
	{
		Transform t = owner.transform.Find(name);
		CostTable c = t.GetComponent<CostTable>();
		foreach (System.Reflection.FieldInfo f in typeof(CostTable).GetFields())
			if (f.FieldType == typeof(UISprite[])) f.SetValue(c, new[] { 0, 1, 2 }.Select(i => t.Find(f.Name + i).GetComponent<UISprite>()).ToArray());
		return c;
	}
}
