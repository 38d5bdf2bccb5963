// The map, mission and boss job's scenes and prefabs: what their code finds by path and the inspector
// values it can't do without.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static partial class Scenes
{
	static partial void AddMissions()
	{
		// The motions' clip container: the mission scenes' motions (added to what others give).
		AddClips(MissionMotions().Concat(BossMotions()));

		// The mission panel, loaded additively over the stage: MissionMain finds its buttons, bars and
		// log by path; the event scenes' player (mission1) drives the stage it sits on.
		table["s_mission_normal_panel"] = () =>
		{
			Objects("Under", "mission_button/On/Eff_CircleW", "mission_button/Off", "BigButton");
			Objects("mission_ctrl_panel");
			// The log's lines go to a label on its own object (the events' texts: drops, level up, fever, clear).
			Place<LogText>("log_window/LogText", l => l.textLabel = l.gameObject);
			Objects("progress_bar", "FontLabel");
			Objects("fever_root");
			Objects("ScenePlayerCamera");
			// The stage piece it scrolls: a plain asset, so that the pieces made from it are plain too.
			Place<mission1>("mission1", m => m.gameObject.AddComponent<StageControl>().ステージオブジェクト = new GameObject("StagePiece", true));
			Place<MissionMain>("MissionMain");
		};

		// The slot: three reels of five pictures, evenly spaced down each reel.
		prefabs["UI/mission/slot_play"] = prefab =>
		{
			foreach (string reel in new[] { "L", "C", "R" })
				for (int i = 0; i < 5; i++)
					prefab.transform.Find("Slot_Reel/Picture_" + reel + i).localPosition = new Vector3(0, -100 * i, 0);
		};

		// A tap's gains (exp, money, ranking points) and a fever's banner with its time left: labels on their own objects.
		prefabs["UI/mission/popup"] = prefab => prefab.GetComponent<MissionPopup>().label = prefab;
		prefabs["UI/mission/FeverTime"] = prefab =>
		{
			FeverInfo fever = prefab.GetComponent<FeverInfo>();
			fever.timeLabel = prefab.GetComponent<UILabel>();
			fever.explain = prefab.GetComponent<UISprite>();
		};

		// Out of AP: the popup's three buttons (close, use a recovery item, go to the shop) and the
		// sub text the item count is added to.
		prefabs["UI/mission/MissionEmptyBoard"] = prefab =>
		{
			Popup(prefab);
			prefab.GetComponent<PopupBoard>().サブテキスト = new[] { prefab.transform.Find("PopupBord/Case1/SubText").gameObject.GetComponent<NMHLabel>() };
		};

		// Before the boss: its behaviour (the boss's picture, the player's row, the helper friend), where
		// the boss's picture goes, and the two buttons whose names the boss_intro screen's event handlers take.
		prefabs["UI/mission_select/s_mission_boss_before"] = prefab =>
		{
			prefab.GetComponent<UIBossBefore>();
			prefab.transform.Find("Anchor/ListMissionBossInfo");
			prefab.transform.Find("button_battle").gameObject.GetComponent<UIMessageSender>();
			prefab.transform.Find("button_back").gameObject.GetComponent<UIMessageSender>();
		};

		// The boss fight: the scene player's camera, and the fight's UI parts the player turns on and
		// off by path below UI/Boss.
		table["s_boss_play"] = () =>
		{
			Objects("ScenePlayerCamera");
			Objects("UI/Boss", "BottomTime", "Dialogue/FontLabel", "Failed/LogoHollyshit", "Flick/FlickDown", "Flick/FlickLeft",
				"Flick/FlickRight", "Flick/FlickUp", "LifeEnemy", "LifePlayer", "LogoGreat", "LogoLose", "LogoName", "LogoSuccess",
				"Logowin", "Target", "Time/Progress Bar");
			Objects("UI/Boss/Dialogue/FontLabel").GetComponent<NMHLabel>();
			// The two life gauges' twelve segments.
			foreach (string side in new[] { "LifePlayer", "LifeEnemy" })
			{
				NMHPVPLifeGauge life = Objects("UI/Boss/" + side).GetComponent<NMHPVPLifeGauge>();
				for (int i = 0; i < life.gauges.Length; i++) life.gauges[i] = Objects("UI/Boss/" + side + "/gauge" + i).GetComponent<UISprite>();
			}
			// The fight reads the player's taps and swipes through FingerGestures.
			Place<SBossPlayer>("SBossPlayer", p => p.useFingerGesture = true);
		};

		// The bosses' models as the master data names them (enemy_1..5, blank art): the bones the help
		// turn's effects go on, as the NPC models have them.
		for (int n = 1; n <= 5; n++) Bones("Assets_3d/Model/enemy_" + n, PlayerBones);

		// The boss win screen: its behaviour, which opens the result popup.
		prefabs["UI/boss/s_boss_result_win"] = prefab => prefab.GetComponent<BossResultWin>();

		// The area map: six area nodes, each with its marker, the PvP node and the tutorial's area0.
		// Each node is a button whose name MapArea reads from its OnUIMessage.
		prefabs["UI/area/s_map_area1"] = prefab =>
		{
			for (int i = 1; i <= 6; i++)
			{
				prefab.transform.Find("map_area/area" + i + "/current_area");
				prefab.transform.Find("map_area/area" + i).gameObject.GetComponent<UIMessageSender>();
			}
			prefab.transform.Find("map_area/area_pvp").gameObject.GetComponent<UIMessageSender>();
			prefab.transform.Find("map_area/area0/current_area");
			prefab.transform.Find("map_area/area0/AreaNumber").gameObject.GetComponent<NMHLabel>();
		};

		// The mission strip: the row prefab (title, seven body texts, button 0 enters the mission), a
		// boss row and a 3D area for each of the six areas, the marker whose button enters the focused
		// mission, the strip's arrows and its mission/boss headings, and what its touch area drags.
		prefabs["UI/mission_select/MissionSelectView"] = prefab =>
		{
			MissionSelectView view = prefab.GetComponent<MissionSelectView>();
			view.ミッション表示プレハブ = Row("MissionRow", 7);
			view.ボス表示プレハブ = new WindowChild[6];
			view.ミッション3D = new MissionSelectView3D[6];
			for (int i = 0; i < 6; i++)
			{
				view.ボス表示プレハブ[i] = Row("BossRow", 0);
				view.ミッション3D[i] = GameObject.Placeholder("Area3D").GetComponent<MissionSelectView3D>();
				// The model the code itself falls back to.
				view.ミッション3D[i].モデルプレハブ名 = "AREA01";
			}
			view.root3D = prefab.transform.Find("root3D").gameObject;
			MissionSelectView2D strip = view.root2D;
			strip.左矢印 = prefab.transform.Find("root2D/LeftArrow").gameObject;
			strip.右矢印 = prefab.transform.Find("root2D/RightArrow").gameObject;
			strip.missionTop = prefab.transform.Find("root2D/MissionTop").gameObject;
			strip.bossTop = prefab.transform.Find("root2D/BossTop").gameObject;
			// The marker sits below the view's camera, where the tutorial's step points (Camera/Marker/button1).
			strip.位置表示マーカー = prefab.transform.Find("Camera/Marker").gameObject.GetComponent<WindowChild>();
			// The touch area drags the strip's panel.
			strip.タッチエリア.target = strip.パネル.transform;
			prefab.transform.Find("Camera/Marker/button1").gameObject.GetComponent<UIMessageSender>();
		};
	}

	// The motions and camera motions mission1 plays: its fixed ones, and the three of each style's fight, both sides.
	static IEnumerable<string> MissionMotions()
	{
		foreach (string name in new[] { "mot_mission_run_loop", "ken_intro", "gun_intro", "nage_intro", "mot_car", "mot_tora",
			"mot_hato_ng", "mot_hato_ok", "mot_neko_ng", "mot_neko_ok", "mot_mission_car_ng", "mot_mission_car_ok",
			"mot_mission_hato_ng", "mot_mission_hato_ok", "mot_mission_neko_ng", "mot_mission_neko_ok",
			"mot_mission_failed_start", "mot_mission_failed_loop", "mot_win", "mot_win_gun", "mot_win_nage",
			"cam_mission_loop", "cam_mission_car", "cam_mission_hato", "cam_mission_neko" })
			yield return name;
		foreach (string style in new[] { "attack", "gun", "nage" })
			for (int n = 1; n <= 3; n++)
			{
				yield return "mot_mission_" + style + "_" + n + "_N";
				yield return "mot_mission_" + style + "_" + n + "_Y";
			}
	}

	// The boss fight's motions and camera motions: the tables SBossPlayer holds, per boss and for the
	// helper friend (read from a player on an asset, which doesn't wake up).
	static IEnumerable<string> BossMotions()
	{
		SBossPlayer tables = new GameObject("BossTables", true).AddComponent<SBossPlayer>();
		foreach (System.Reflection.FieldInfo f in typeof(SBossPlayer).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
			if (f.FieldType == typeof(string[]) && f.GetValue(tables) is string[] names)
				foreach (string name in names) yield return name;
	}

	// A list row prefab (an asset): its title, body texts and one button.
	static WindowChild Row(string name, int texts)
	{
		GameObject row = GameObject.Placeholder(name);
		WindowChild w = row.GetComponent<WindowChild>();
		w.ボタン = Buttons<WindowChild.Button>(row, "Button", 1);
		w.本体テキスト = new NMHLabel[texts];
		for (int i = 0; i < texts; i++) w.本体テキスト[i] = row.transform.Find("Text" + i).gameObject.GetComponent<NMHLabel>();
		return w;
	}
}
