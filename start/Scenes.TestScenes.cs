// The test and debug scenes: each tester placed with the objects its code finds.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static partial class Scenes
{
	static partial void AddTestScenes()
	{
		// The scene players find their camera as "ScenePlayerCamera" and the fight's UI parts below UI/Boss; they
		// wait for a touch through FingerGestures. The mission tester scrolls the stage it sits on.
		table["SMissionTest"] = () =>
		{
			Objects("ScenePlayerCamera");
			Place<SMissionTest>("SMissionTest", m => { m.useFingerGesture = true; m.gameObject.AddComponent<StageControl>().ステージオブジェクト = new GameObject("StagePiece", true); });
		};
		table["SBossMotTest"] = () =>
		{
			Objects("ScenePlayerCamera");
			Objects("UI/Boss", "BottomTime", "Time/Progress Bar", "Dialogue/FontLabel", "Target", "LogoName", "LogoGreat", "LogoSuccess", "Logowin",
				"Failed/LogoHollyshit", "Flick/FlickUp", "Flick/FlickDown", "Flick/FlickLeft", "Flick/FlickRight", "LifePlayer", "LifeEnemy");
			Objects("UI/Boss/Dialogue/FontLabel").GetComponent<NMHLabel>();
			Objects("UI/Boss/Time/Progress Bar").GetComponent<UISlider>();
			Place<SBossMotTest>("SBossMotTest", m => m.useFingerGesture = true);
		};
		table["SPvpMotTest"] = () =>
		{
			Objects("ScenePlayerCamera");
			Objects("UI/Boss", "LogoCombo/Combo", "Hissatu/Hissatuwaza");
			Objects("UI/Boss/LogoCombo/ComboNum").GetComponent<UILabel>();
			Place<SPvpMotTest>("SPvpMotTest", m => m.useFingerGesture = true);
		};
		table["SMyroomMotTest"] = () => { Objects("ScenePlayerCamera"); Place<SMyroomMotTest>("SMyroomMotTest", m => m.useFingerGesture = true); };
		// The room's background setting (as the MyRoomBG prefab holds it), and a mission stage's backdrop (blank art).
		table["bgsetting_myroom"] = () => Place<SMyRoomBg>("bgsetting_myroom");
		table["s_mission1"] = () => Objects("s_mission1");
		// AppFlowViewer is the flow table on the main scene's program object, as FlowTable is in s_main.
		table["AppFlowViewer"] = () =>
		{
			Objects("Program", "MainUI/UICamera/UIAnchor/UIPanel");
			Place<UICamera>("Program/MainUI/UICamera");
			Place<AppFlowViewer>("Program");
		};
		// The scene LoadButton loads and times: the code finds nothing in it (blank art).
		table["NMHS"] = () => Objects("NMHS");
		// The motions' clip container: the motion testers' motions and camera motions (added to what others give).
		AddClips(TesterMotions());
		// The bones the testers' hit effects are put on: the player's body, the mission's enemies, the bosses.
		Bones("Assets_3d/Model/Character/chrPLCM001/body", PlayerBones);
		Bones("Assets_3d/Model/Character/chrPLCW001/body", PlayerBones);
		foreach (string enemy in new[] { "ENA001", "ENC002" }) Bones("Assets_3d/Model/Character/Enemy/" + enemy, "HeadT", "Neck", "SpineB", "Waist");
		// The bosses' weapons hang on WPN_R/WPN_L, the skeleton's on Wpn_R/Wpn_L.
		foreach (string boss in new[] { "MAM001", "MGE001", "TGR001", "TYG001", "MGN001", "TRV002" }) Bones("Assets_3d/Model/Character/Npc/" + boss, PlayerBones.Concat(new[] { "WPN_R", "WPN_L" }).ToArray());
		Bones("Assets_3d/Model/Character/Npc/SKE001", PlayerBones.Concat(new[] { "Wpn_R", "Wpn_L" }).ToArray());

		// MoveToFinger moves to the finger through the main camera, keeping its depth in front of it.
		table["MoveToFinger"] = () => { Place<Camera>("Main Camera").gameObject.tag = "MainCamera"; Place<MoveToFinger>("MoveToFinger", m => m.transform.position = new Vector3(0, 0, 10)); };
		// TestButton and test1 take their clicks from NGUI's camera.
		table["TestButton"] = () => { Place<UICamera>("UI Root/Camera"); Place<TestButton>("UI Root/Camera/TestButton"); };
		table["test1"] = () => { Place<UICamera>("UI Root/Camera"); Place<test1>("UI Root/Camera/test1"); };
		// SoftkeyboardMain's label button opens the soft keyboard on a press through NGUI's camera.
		table["SoftkeyboardMain"] = () =>
		{
			Place<UICamera>("UI Root/Camera");
			FontLabelCollider button = Place<FontLabelCollider>("UI Root/Camera/LabelButton");
			Place<SoftkeyboardMain>("SoftkeyboardMain", m => m.labelButton = button.gameObject);
		};
		// AreaSelectDebug fills the mission select view of the scene.
		table["AreaSelectDebug"] = () => { NMHBehaviour.instantiateResource("UI/mission_select/MissionSelectView"); Place<AreaSelectDebug>("AreaSelectDebug", a => a.エリア番号 = 1); };
		// DialogMain opens its panel's dialog every 3 s; the panel's label takes the text through LabelHelper. The
		// dialog's scale tween waits, off, for the panel's Play and grows it from the size the panel gives it.
		table["DialogMain"] = () =>
		{
			LabelHelper label = Place<LabelHelper>("DialogPanel/Label", h => h.label = h.GetComponent<UILabel>());
			TweenScale tween = Place<TweenScale>("DialogPanel/Dialog", t => { t.fromValue = new Vector3(0.5f, 0.2f, 1f); t.enabled = false; });
			DialogController panel = Place<DialogController>("DialogPanel", d => { d.dialog = tween.gameObject; d.label = label.gameObject; });
			Place<DialogMain>("DialogMain", m => m.dialogPanel = panel.gameObject);
		};
		// FontMain keeps each of its three labels standing on its origin as the label's text changes.
		table["FontMain"] = () => Place<FontMain>("FontMain", f => f.labels = new[] { 0, 1, 2 }.Select(i => Objects("FontMain/Label" + i).GetComponent<NMHLabel>()).ToArray());
		// WindowTest's windows take their taps through NGUI's camera.
		table["WindowTest"] = () => { Place<UICamera>("UI Root/Camera"); Place<WindowTest>("WindowTest"); };
		// TutorialEndTest shows its outcome on its label.
		table["TutorialEndTest"] = () => Place<TutorialEndTest>("TutorialEndTest", t => t.label = Objects("TutorialEndTest/Label").GetComponent<NMHLabel>());
	}

	static readonly string[] PlayerBones = { "Root", "Waist", "SpineA", "Neck", "Head", "SholderL", "SholderR", "ElbowR", "HipL", "KneeL", "KneeR", "AnkleR" };

	// Blank bones below a model prefab (added to what others give).
	static void Bones(string path, params string[] bones)
	{
		Also(path, prefab => { foreach (string bone in bones) prefab.transform.Find(bone); });
	}

	// The clips the motion testers play: SPvpMotTest's rounds (hits 1-7), charges and special moves (1-6)
	// per style; SBossMotTest's per boss (its motion and camera lists) and its helpers'; SMyroomMotTest's poses.
	static IEnumerable<string> TesterMotions()
	{
		foreach (string style in new[] { "ken", "gun", "nage" })
		{
			yield return "mot_" + style + "_idol_1";
			foreach (string side in new[] { "N", "Y" })
			{
				for (int n = 1; n <= 7; n++) yield return "mot_" + style + "_kati_" + side + "_" + n;
				for (int n = 1; n <= 7; n++) yield return "cam_" + style + "_kati_" + side + "_" + n;
				for (int n = 1; n <= 6; n++) yield return "mot_" + style + "_EX_" + side + "_" + n;
				yield return "mot_" + style + "_tame_" + side;
			}
			for (int n = 1; n <= 6; n++) yield return "cam_" + style + "_EX_" + n;
			yield return "cam_" + style + "_tame";
			yield return "FRD_cutin_" + style;
			yield return "cam_FRD_cutin_" + style;
		}
		foreach (string name in new[] { "mot_ken_aiko_N", "mot_ken_aiko_Y", "cam_aiko", "cam_idol", "cam_kamae", "TRV_intro", "SGN_intro_loop", "cam_SGN_intro_loop" })
			yield return name;
		// Each boss: its stance, intro, win, lose, hit motions, attacks and combos, and their cameras.
		foreach (var (boss, attacks, combos) in new[] { ("MAM", 5, 1), ("MGE", 2, 3), ("TGR", 7, 2), ("TYG", 6, 1), ("SKE", 5, 1), ("MGN", 5, 0), ("TRV", 6, 0) })
			foreach (string prefix in new[] { "", "cam_" })
			{
				foreach (string name in new[] { "kamae", "intro_loop", "win", "lose", "yarare", "yarare_help" }) yield return prefix + boss + "_" + name;
				for (int n = 1; n <= attacks; n++) yield return prefix + boss + "_attack_0" + n;
				for (int n = 1; n <= combos; n++) yield return prefix + boss + "_combo_0" + n;
			}
		foreach (string pose in new[] { "sofa_ken", "sofa_gun", "sofa_loop", "female_sofa_ken", "female_sofa_gun", "female_sofa_nage" })
			yield return "mot_myroom_" + pose;
	}
}
