/*
 * Runs a scripted test scene for boss characters as a state machine of coroutines. InitialState
 * names __start__, which loads the boss chosen by testBossID into character slot 0, fills the two
 * parallel motion and camera name lists, and hands over to one test loop picked by the inspector
 * flags. Each state plays motions and cameras, polls inp_touch, inp_swipe and timer once per
 * frame, and ends by calling changeCurrent with the next state, often itself, so a test repeats
 * until stopped. The states share the name lists, read by index: entry 0 is replayed with the
 * looping flag between tests, entries 3, 4 and 5 are the result motions, and entry 6 onward are
 * attacks. The slow-motion tests also change Time.timeScale and set it back to 1. bossEFFSE and
 * helpEFFSE add hit effects and sounds keyed by motion name, while textSet, dispUI and bgmSetting
 * set up dialogue text, UI groups and music.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Text;
using Boo.Lang.Runtime;
using System.Collections.Generic;
using System.Linq;
using Boo.Lang.PatternMatching;
using Boo.Lang.Compiler.Steps;

[Serializable]
public class SBossMotTest : ScenePlayer.Player {
	/// <summary>
	/// When true, bgmSetting starts the track for testBossID once during __start__; an ID with no
	/// case starts nothing.
	/// </summary>
	public bool testBGMSW = false;
	/// <summary>
	/// UI preset passed to dispUI. 0 hides the name logo, both life bars and the dialogue; 1 shows
	/// all but the dialogue; 2 shows only the dialogue; 3 shows all. Other values change nothing,
	/// and testTxtChk forces this field to 2.
	/// </summary>
	public int testDispUI = 1;
	/// <summary>
	/// Selects the boss model, weapons and name lists in __start__, plus the music, the dialogue
	/// set and the finishing sequence. An unknown ID loads the fallback model in __start__ but
	/// makes __tdmtest__ throw MatchError.
	/// </summary>
	public string testBossID = "SKE";
	/// <summary>
	/// Index into both name lists, passed through NormalizeArrayIndex, so a negative value counts
	/// from the end: -1 picks the last attack or combo of the loaded boss. A value past the end is
	/// not wrapped and fails when the array is read.
	/// </summary>
	public int testMotNum = 0;
	
	/// <summary>
	/// Checked first in __main__ when the screen is touched; it also makes dispUI switch to preset
	/// 2.
	/// </summary>
	public bool testTxtChk = false;
	/// <summary>
	/// Chooses the dialogue set in textSet. 0 and 1 have their own lines, and any other value,
	/// negative included, gets the third set.
	/// </summary>
	public int testBtlNum = 0;
	public int testTxtNum = 0;
	
	public bool testHelpCheck = false;
	/// <summary>
	/// When set, the helper first plays a cut-in motion with its camera while the boss is hidden,
	/// and the attack waits until that camera ends.
	/// </summary>
	public bool testHelpCutIn = false;
	/// <summary>
	/// Helper fighting style in __hlptest__. The values 0, 1 and 2 pick the weapon set and the
	/// motion name prefix; any other value loads the helper with no weapon, motion or camera.
	/// </summary>
	public int testHelpStyle = 0;
	/// <summary>
	/// Attack number appended to the helper motion name. Values of 0 or less are raised to 1 when
	/// __hlptest__ starts, and only 1 to 7 have effect cases in helpEFFSE.
	/// </summary>
	public int testHelpAtkNum = 0;
	/// <summary>
	/// Added to testHelpAtkNum after each helper run, and a sum above 7 wraps to 1. For example, 6
	/// plus 2 gives 8, so the next run uses 1.
	/// </summary>
	public int testHelpAtkAdd = 0;
	/// <summary>
	/// Middle part of the helper camera name, which is built as cam_ken_kati_ + this + _ +
	/// testHelpCamNum. N and 1 give cam_ken_kati_N_1, and the same prefix is used for every style.
	/// </summary>
	public string testHelpCamera = "N";
	public int testHelpCamNum = 0;
	
	/// <summary>
	/// Highest-priority test flag in __start__; it selects the timing gauge loop.
	/// </summary>
	public bool testTchChk = false;
	/// <summary>
	/// Gauge step added each frame in __tchtest__. With 1 the gauge climbs from 0 to 100; with 3 it
	/// reaches 99, then 102, and wraps to 0.
	/// </summary>
	public int testTchNum = 1;
	
	/// <summary>
	/// Selects the finishing sequence loop in __tdmtest__ when testTchChk is off.
	/// </summary>
	public bool todomeCheck = false;
	
	/// <summary>
	/// Checked in __main__ after testTxtChk and testHelpCheck. When set, a touch runs __bosshlp__
	/// with the boss named by bossHelpID acting as the helper in slot 1.
	/// </summary>
	public bool bossHlpChk = false;
	/// <summary>
	/// ID of the boss loaded as the helper in __bosshlp__; an unknown ID loads the TRV002 model
	/// with a cut-in motion instead.
	/// </summary>
	public string bossHelpID = "SKE";
	public bool interruptCheck;
	/// <summary>
	/// Index of the motion and camera played at the start of each __interrupt__ run, normalized
	/// like testMotNum. Entry 6 is the first attack in every list that __start__ builds.
	/// </summary>
	public int bossAttackNum = 6;
	/// <summary>
	/// Time.timeScale applied for the whole interrupt sequence and set back to 1 on success or
	/// failure. At 0.2, a scaled WaitForSeconds(0.1f) lasts 0.5 real seconds.
	/// </summary>
	public float interruptSlow = 0.2f;
	/// <summary>
	/// Number of touch windows the player must hit in a row. With 0 the loop body never runs and
	/// the run counts as a success.
	/// </summary>
	public int interruptNumber = 3;
	/// <summary>
	/// Seconds waited before slow motion starts; 0 or less skips the wait.
	/// </summary>
	public float interruptWait;
	/// <summary>
	/// Length of the window in which a touch fails the round. It is measured against timer, which
	/// the loop resets to 0 before each phase.
	/// </summary>
	public float interruptStartup = 0.3f;
	/// <summary>
	/// Length of the window in which a touch succeeds. The progress bar counts it down, and
	/// reaching 0 without a touch fails the run.
	/// </summary>
	public float interruptActive = 0.1f;
	/// <summary>
	/// Scaled WaitForSeconds after each successful touch, before the next round starts; 0 or less
	/// skips it.
	/// </summary>
	public float interruptRecovery = 0.1f;
	/// <summary>
	/// Selects __testswipe__ in __start__ only when the three earlier flags are off.
	/// </summary>
	public bool swipeCheck;
	/// <summary>
	/// Prefab names under Prefabs/ emitted for an up, down, left or right swipe in __testswipe__.
	/// The X, Y, Z and T fields below are passed unchanged with them to EmitEffect.
	/// </summary>
	public string swipeEffectU = "Eff_Mission_LevelUP";
	public string swipeEffectD = "Eff_Mission_LevelUP";
	public string swipeEffectL = "Eff_Mission_LevelUP";
	public string swipeEffectR = "Eff_Mission_LevelUP";
	public float swipeEffectT = 1.5f;
	public float swipeEffectX = 0;
	public float swipeEffectY = 1;
	public float swipeEffectZ = 1;

	/// <summary>
	/// Dialogue lines for the current testBtlNum, filled by textSet; null until textSet has loaded
	/// a list.
	/// </summary>
	protected string[] testTxtList;
	/// <summary>
	/// Motion names for slot 0, filled in __start__ and read by index in every state. testCamList
	/// must keep the same length and order, so that one index selects a matching motion and camera.
	/// </summary>
	protected string[] testMotList;
	protected string[] testCamList;
	/// <summary>
	/// Last preset applied by dispUI; starting at -1 makes the first call apply its preset.
	/// </summary>
	protected int testDispUIPrev = -1;
	/// <summary>
	/// Battle number whose lines textSet loaded last. It starts at -1, so the first call with any
	/// other value loads a list.
	/// </summary>
	protected int testBtlNumPrev = -1;
	
	/// <summary>
	/// Has no yield, so it runs to completion when called and returns null rather than an
	/// enumerator. Each case loads one boss into slot 0, equips its weapons on the named bones and
	/// fills both name lists.
	/// </summary>
	public IEnumerator __start__() {
		print("start boss motion test");
		
		switch (testBossID) {
			case "MAM": {
				// The path is cut to the text after its last slash, then to the slice from 0 to 6,
				// and compared with chrPLC to pick the loader. Character/Npc/MAM001 becomes
				// MAM001, which does not match, so LoadStandalone is used. The dot search finds no
				// dot in these paths and changes nothing.
				string model = "Character/Npc/MAM001";
				int start = model.LastIndexOf("/");
				if (start >= 0) model = model.Substring(start + 1);
				start = "Character/Npc/MAM001".LastIndexOf(".");
				if (start >= 0) model = model.Substring(0, start);
				model = RuntimeServices.Mid(model, 0, 6);
				if (model == "chrPLC") {
					LoadComponentModel(0, "Character/Npc/MAM001");
				}
				else {
					LoadStandalone(0, "Character/Npc/MAM001");
				}
				LoadAndEquip(0, "WPN_R", "Weapon/Weapon_Boss/OBJ215");
				
				testMotList = new string[] { "MAM_kamae", "MAM_intro_loop", "MAM_win", "MAM_lose", "MAM_yarare", "MAM_yarare_help", "MAM_attack_01", "MAM_attack_02", "MAM_attack_03", "MAM_attack_04", "MAM_attack_05", "MAM_combo_01" };
				testCamList = new string[] { "cam_kamae", "cam_MAM_intro_loop", "cam_MAM_win", "cam_MAM_lose", "cam_MAM_yarare", "cam_MAM_yarare_help", "cam_MAM_attack_01", "cam_MAM_attack_02", "cam_MAM_attack_03", "cam_MAM_attack_04", "cam_MAM_attack_05", "cam_MAM_combo_01" };
				break;
			}
			case "MGE": {
				string model = "Character/Npc/MGE001";
				int start = model.LastIndexOf("/");
				if (start >= 0) model = model.Substring(start + 1);
				start = "Character/Npc/MGE001".LastIndexOf(".");
				if (start >= 0) model = model.Substring(0, start);
				model = RuntimeServices.Mid(model, 0, 6);
				if (model == "chrPLC") {
					LoadComponentModel(0, "Character/Npc/MGE001");
				}
				else {
					LoadStandalone(0, "Character/Npc/MGE001");
				}
				LoadAndEquip(0, "WPN_R", "Weapon/Weapon_Boss/OBJ211");
				LoadAndEquip(0, "WPN_L", "Weapon/Weapon_Boss/OBJ210");

				testMotList = new string[] { "MGE_kamae", "MGE_intro_loop", "MGE_win", "MGE_lose", "MGE_yarare", "MGE_yarare_help", "MGE_attack_01", "MGE_attack_02", "MGE_combo_01", "MGE_combo_02", "MGE_combo_03" };
				testCamList = new string[] { "cam_kamae", "cam_MGE_intro_loop", "cam_MGE_win", "cam_MGE_lose", "cam_MGE_yarare", "cam_MGE_yarare_help", "cam_MGE_attack_01", "cam_MGE_attack_02", "cam_MGE_combo_01", "cam_MGE_combo_02", "cam_MGE_combo_03" };
				break;
			}
			case "TGR": {
				string model = "Character/Npc/TGR001";
				int start = model.LastIndexOf("/");
				if (start >= 0) model = model.Substring(start + 1);
				start = "Character/Npc/TGR001".LastIndexOf(".");
				if (start >= 0) model = model.Substring(0, start);
				model = RuntimeServices.Mid(model, 0, 6);
				if (model == "chrPLC") {
					LoadComponentModel(0, "Character/Npc/TGR001");
				}
				else {
					LoadStandalone(0, "Character/Npc/TGR001");
				}
				LoadAndEquip(0, "WPN_R", "Weapon/Weapon_Boss/OBJ201");
				
				testMotList = new string[] { "TGR_kamae", "TGR_intro_loop", "TGR_win", "TGR_lose", "TGR_yarare", "TGR_yarare_help", "TGR_attack_01", "TGR_attack_02", "TGR_attack_03", "TGR_attack_04", "TGR_attack_05", "TGR_attack_06", "TGR_attack_07", "TGR_combo_01", "TGR_combo_02" };
				testCamList = new string[] { "cam_kamae", "cam_TGR_intro_loop", "cam_TGR_win", "cam_TGR_lose", "cam_TGR_yarare", "cam_TGR_yarare_help", "cam_TGR_attack_01", "cam_TGR_attack_02", "cam_TGR_attack_03", "cam_TGR_attack_04", "cam_TGR_attack_05", "cam_TGR_attack_06", "cam_TGR_attack_07", "cam_TGR_combo_01", "cam_TGR_combo_02" };
				break;
			}
			case "TYG": {
				string model = "Character/Npc/TYG001";
				int start = model.LastIndexOf("/");
				if (start >= 0) model = model.Substring(start + 1);
				start = "Character/Npc/TYG001".LastIndexOf(".");
				if (start >= 0) model = model.Substring(0, start);
				model = RuntimeServices.Mid(model, 0, 6);
				if (model == "chrPLC") {
					LoadComponentModel(0, "Character/Npc/TYG001");
				}
				else {
					LoadStandalone(0, "Character/Npc/TYG001");
				}
				LoadAndEquip(0, "WPN_R", "Weapon/Weapon_Boss/OBJ202");
				
				testMotList = new string[] { "TYG_kamae", "TYG_intro_loop", "TYG_win", "TYG_lose", "TYG_yarare", "TYG_yarare_help", "TYG_attack_01", "TYG_attack_02", "TYG_attack_03", "TYG_attack_04", "TYG_attack_05", "TYG_attack_06", "TYG_combo_01" };
				testCamList = new string[] { "cam_kamae", "cam_TYG_intro_loop", "cam_TYG_win", "cam_TYG_lose", "cam_TYG_yarare", "cam_TYG_yarare_help", "cam_TYG_attack_01", "cam_TYG_attack_02", "cam_TYG_attack_03", "cam_TYG_attack_04", "cam_TYG_attack_05", "cam_TYG_attack_06", "cam_TYG_combo_01" };
				break;
			}
			case "SKE": {
				string model = "Character/Npc/SKE001";
				int start = model.LastIndexOf("/");
				if (start >= 0) model = model.Substring(start + 1);
				start = "Character/Npc/SKE001".LastIndexOf(".");
				if (start >= 0) model = model.Substring(0, start);
				model = RuntimeServices.Mid(model, 0, 6);
				if (model == "chrPLC") {
					LoadComponentModel(0, "Character/Npc/SKE001");
				}
				else {
					LoadStandalone(0, "Character/Npc/SKE001");
				}
				// This boss equips on bones named Wpn_R and Wpn_L, where the other bosses use
				// WPN_R and WPN_L.
				LoadAndEquip(0, "Wpn_R", "Weapon/Weapon_Boss/OBJ1012");
				LoadAndEquip(0, "Wpn_L", "Weapon/Weapon_Boss/OBJ1011");
				
				testMotList = new string[] { "SKE_kamae", "SKE_intro_loop", "SKE_win", "SKE_lose", "SKE_yarare", "SKE_yarare_help", "SKE_attack_01", "SKE_attack_02", "SKE_attack_03", "SKE_attack_04", "SKE_attack_05", "SKE_combo_01" };
				testCamList = new string[] { "cam_kamae", "cam_SKE_intro_loop", "cam_SKE_win", "cam_SKE_lose", "cam_SKE_yarare", "cam_SKE_yarare_help", "cam_SKE_attack_01", "cam_SKE_attack_02", "cam_SKE_attack_03", "cam_SKE_attack_04", "cam_SKE_attack_05", "cam_SKE_combo_01" };
				break;
			}
			case "MGN": {
				string model = "Character/Npc/MGN001";
				int start = model.LastIndexOf("/");
				if (start >= 0) model = model.Substring(start + 1);
				start = "Character/Npc/MGN001".LastIndexOf(".");
				if (start >= 0) model = model.Substring(0, start);
				model = RuntimeServices.Mid(model, 0, 6);
				if (model == "chrPLC") {
					LoadComponentModel(0, "Character/Npc/MGN001");
				}
				else {
					LoadStandalone(0, "Character/Npc/MGN001");
				}
				LoadAndEquip(0, "WPN_R", "Weapon/Weapon_Boss/OBJ1023");
				
				testMotList = new string[] { "MGN_kamae", "MGN_intro_loop", "MGN_win", "MGN_lose", "MGN_yarare", "MGN_yarare_help", "MGN_attack_01", "MGN_attack_02", "MGN_attack_03", "MGN_attack_04", "MGN_attack_05" };
				testCamList = new string[] { "cam_kamae", "cam_MGN_intro_loop", "cam_MGN_win", "cam_MGN_lose", "cam_MGN_yarare", "cam_MGN_yarare_help", "cam_MGN_attack_01", "cam_MGN_attack_02", "cam_MGN_attack_03", "cam_MGN_attack_04", "cam_MGN_attack_05" };
				break;
			}
			// Any other ID loads the TRV002 model here, so __start__ still builds a scene for an
			// unlisted testBossID.
			default: {
				string model = "Character/Npc/TRV002";
				int start = model.LastIndexOf("/");
				if (start >= 0) model = model.Substring(start + 1);
				start = "Character/Npc/TRV002".LastIndexOf(".");
				if (start >= 0) model = model.Substring(0, start);
				model = RuntimeServices.Mid(model, 0, 6);
				if (model == "chrPLC") {
					LoadComponentModel(0, "Character/Npc/TRV002");
				}
				else {
					LoadStandalone(0, "Character/Npc/TRV002");
				}
				LoadAndEquip(0, "WPN_R", "Weapon/Weapon_Boss/OBJ103");
				
				testMotList = new string[] { "TRV_kamae", "TRV_intro", "TRV_win", "TRV_lose", "TRV_yarare", "TGR_yarare_help", "TRV_attack_01", "TRV_attack_02", "TRV_attack_03", "TRV_attack_04", "TRV_attack_05", "TRV_attack_06" };
				testCamList = new string[] { "cam_kamae", "cam_TGR_intro_loop", "cam_TGR_win", "cam_TGR_lose", "cam_TGR_yarare", "cam_TGR_yarare_help", "cam_TGR_attack_01", "cam_TGR_attack_02", "cam_TGR_attack_03", "cam_TGR_attack_04", "cam_TGR_attack_05", "cam_TGR_attack_06" };
				break;
			}
		}
		// Shows the selected motion and its camera once at startup, before the chosen state takes
		// over.
		bgmSetting();
		PlayMotion(0, testMotList[RuntimeServices.NormalizeArrayIndex(testMotList, testMotNum)], false);
		PlayCamera(testCamList[RuntimeServices.NormalizeArrayIndex(testCamList, testMotNum)]);
		
		// The test flags are checked in a fixed order. Every branch clears effects first when
		// eraseAllEffectAtGo is set, as each state change in this class does.
		if (testTchChk) {
			if (eraseAllEffectAtGo) EraseAllEffects();
			changeCurrent("__tchtest__", "tchtest");
		}
		else if (todomeCheck) {
			if (eraseAllEffectAtGo) EraseAllEffects();
			changeCurrent("__tdmtest__", "tdmtest");
		}
		else if (interruptCheck) {
			if (eraseAllEffectAtGo) EraseAllEffects();
			changeCurrent("__interrupt__", "interrupt");
		}
		else if (swipeCheck) {
			if (eraseAllEffectAtGo) EraseAllEffects();
			changeCurrent("__testswipe__", "testswipe");
		}
		else {
			if (eraseAllEffectAtGo) EraseAllEffects();
			changeCurrent("__main__", "main");
		}
		return null;
	}
	
	/// <summary>
	/// Returns the name of the first state method, __start__.
	/// </summary>
	override protected string InitialState() {
		return "__start__";
	}
	
	/// <summary>
	/// Idle hub that shows the chosen UI preset and a time bar of 60 that empties as timer rises,
	/// then waits for a touch to pick the next test. timer is reset here, so the bar starts full on
	/// each entry; for example, timer 15 shows 45 of 60.
	/// </summary>
	public IEnumerator __main__() {
		dispUI(testDispUI);
		
		BossUI.enable("/BottomTime");
		BossUI.SetSliderValue("/Time/Progress Bar",60,60);
		timer = 0;
		while (true) {
			BossUI.SetSliderValue("/Time/Progress Bar",60 - timer,60);
			// On touch the time bar is hidden and the first set flag among testTxtChk,
			// testHelpCheck and bossHlpChk chooses the next state; with none set, the plain motion
			// test runs. The bar running out is never checked, so this state only leaves on a
			// touch.
			if (inp_touch) {
				BossUI.disable("/BottomTime");
				BossUI.disable("/Time");
				if (testTxtChk) {
					if (eraseAllEffectAtGo) EraseAllEffects();
					changeCurrent("__txttest__", "txttest");
				}
				else if (testHelpCheck) {
					if (eraseAllEffectAtGo) EraseAllEffects();
					changeCurrent("__hlptest__", "hlptest");
				}
				else if (bossHlpChk) {
					if (eraseAllEffectAtGo) EraseAllEffects();
					changeCurrent("__bosshlp__", "bosshlp");
				}
				else {
					if (eraseAllEffectAtGo) EraseAllEffects();
					changeCurrent("__mottest__", "mottest");
				}
				break;
			}
			yield return null;
		}
	}
	
	/// <summary>
	/// Plays the selected motion with its camera and effects, waits for the camera to finish, then
	/// returns slot 0 to entry 0 with the looping flag and goes back to __main__.
	/// </summary>
	public IEnumerator __mottest__() {
		PlayMotion(0, testMotList[RuntimeServices.NormalizeArrayIndex(testMotList, testMotNum)], false);
		PlayCamera(testCamList[RuntimeServices.NormalizeArrayIndex(testCamList, testMotNum)]);
		// Effects are keyed by motion name, so a motion with no case in bossEFFSE plays without
		// added effects or sounds.
		bossEFFSE(testMotList[RuntimeServices.NormalizeArrayIndex(testMotList, testMotNum)]);
		
		while (IsCameraPlaying) {
			yield return null;
		}
		PlayMotion(0, testMotList[0], true);
		PlayCamera(testCamList[0]);
		if (eraseAllEffectAtGo) EraseAllEffects();
		changeCurrent("__main__", "main");
	}
	
	public IEnumerator __txttest__() {
		// textSet must run before the list is read; it rebuilds the list only when testBtlNum has
		// changed.
		textSet();
		BossUI.SetText("/Dialogue/FontLabel", testTxtList[RuntimeServices.NormalizeArrayIndex(testTxtList, testTxtNum)]);
		// The motion index here is testTxtNum rather than testMotNum, so each dialogue line is
		// paired with the list entry of the same number.
		PlayMotion(0, testMotList[RuntimeServices.NormalizeArrayIndex(testMotList, testTxtNum)], false);
		PlayCamera(testCamList[RuntimeServices.NormalizeArrayIndex(testCamList, testTxtNum)]);
		
		while (IsCameraPlaying) {
			yield return null;
		}
		// After the camera ends, the line stays on screen until a touch.
		while (!inp_touch) {
			yield return null;
		}
		if (eraseAllEffectAtGo) EraseAllEffects();
		changeCurrent("__main__", "main");
	}
	
	/// <summary>
	/// Puts a helper in slot 1, using the TRV002 model, who attacks the boss. The boss is hidden
	/// during the optional cut-in and shown again for the attack. The boss then plays entry 5 and,
	/// after the helper is destroyed, entry 4.
	/// </summary>
	public IEnumerator __hlptest__() {
		// Values of 0 or less become 1 and stay changed, because these are the inspector fields
		// themselves.
		if (testHelpAtkNum <= 0) testHelpAtkNum = 1;
		if (testHelpCamNum <= 0) testHelpCamNum = 1;
		enableChar(0, false);
		string model = "Character/Npc/TRV002";
		int start = model.LastIndexOf("/");
		if (start >= 0) model = model.Substring(start + 1);
		start = "Character/Npc/TRV002".LastIndexOf(".");
		if (start >= 0) model = model.Substring(0, start);
		model = RuntimeServices.Mid(model, 0, 6);
		if (model == "chrPLC") {
			LoadComponentModel(1, "Character/Npc/TRV002");
		}
		else {
			LoadStandalone(1, "Character/Npc/TRV002");
		}
		switch (testHelpStyle) {
			case 0: {
				LoadAndEquip(1, "WPN_R", "Weapon/Weapon_PLC/OBJ1001_n");
				if (testHelpCutIn) {
					PlayMotion(1, "FRD_cutin_ken", false);
					PlayCamera("cam_FRD_cutin_ken");
					
					while (IsCameraPlaying) {
						yield return null;
					}
				}
				enableChar(0, true);
				// Turns the helper 180 degrees about Y before its attack, as each style does.
				getChar(1).rootObject().transform.localEulerAngles = new Vector3(0, 180, 0);
				PlayMotion(1, "mot_ken_kati_N_" + testHelpAtkNum, false);
				PlayCamera("cam_ken_kati_" + testHelpCamera + "_" + testHelpCamNum);
				helpEFFSE("mot_ken_kati_N_" + testHelpAtkNum);
				// Each attack number has its own helper distance along z and a short scaled wait
				// before the boss reacts. Numbers without a case use z 0.5 and 0.1 seconds, and
				// cases with no wait let the boss react in the same frame.
				switch (testHelpAtkNum) {
					case 2: {
						getChar(1).rootObject().transform.localPosition = new Vector3(0, 0, 0.7f);
						break;
					}
					case 4: {
						getChar(1).rootObject().transform.localPosition = new Vector3(0, 0, 1.0f);
						yield return new WaitForSeconds(0.2f);
						break;
					}
					case 5: {
						getChar(1).rootObject().transform.localPosition = new Vector3(0, 0, 1.5f);
						yield return new WaitForSeconds(0.1f);
						break;
					}
					case 7: {
						getChar(1).rootObject().transform.localPosition = new Vector3(0, 0, 0.6f);
						yield return new WaitForSeconds(0.2f);
						break;
					}
					default: {
						getChar(1).rootObject().transform.localPosition = new Vector3(0, 0, 0.5f);
						yield return new WaitForSeconds(0.1f);
						break;
					}
				}
				break;
			}
			case 1: {
				LoadAndEquip(1, "WPN_R", "Weapon/Weapon_PLC/OBJ2001_n");
				LoadAndEquip(1, "WPN_L", "Weapon/Weapon_PLC/OBJ2001_n");
				if (testHelpCutIn) {
					PlayMotion(1, "FRD_cutin_gun", false);
					PlayCamera("cam_FRD_cutin_gun");
					
					while (IsCameraPlaying) {
						yield return null;
					}
				}
				enableChar(0, true);
				getChar(1).rootObject().transform.localEulerAngles = new Vector3(0, 180, 0);
				PlayMotion(1, "mot_gun_kati_N_" + testHelpAtkNum, false);
				PlayCamera("cam_ken_kati_" + testHelpCamera + "_" + testHelpCamNum);
				helpEFFSE("mot_gun_kati_N_" + testHelpAtkNum);
				switch (testHelpAtkNum) {
					case 1: {
						getChar(1).rootObject().transform.localPosition = new Vector3(0, 0, 0.5f);
						yield return new WaitForSeconds(0.1f);
						break;
					}
					case 2: {
						getChar(1).rootObject().transform.localPosition = new Vector3(-1, 0, -1.2f);
						yield return new WaitForSeconds(0.2f);
						break;
					}
					case 6: {
						getChar(1).rootObject().transform.localPosition = new Vector3(0, 0, 1f);
						yield return new WaitForSeconds(0.3f);
						break;
					}
					case 7: {
						getChar(1).rootObject().transform.localPosition = new Vector3(0, 0, 2.5f);
						yield return new WaitForSeconds(0.2f);
						break;
					}
					default: {
						getChar(1).rootObject().transform.localPosition = new Vector3(0, 0, 0.5f);
						yield return new WaitForSeconds(0.1f);
						break;
					}
				}
				break;
			}
			case 2: {
				LoadAndEquip(1, "WPN_R", "Weapon/Weapon_PLC/OBJ3001_n");
				LoadAndEquip(1, "WPN_L", "Weapon/Weapon_PLC/OBJ3001_n");
				if (testHelpCutIn) {
					PlayMotion(1, "FRD_cutin_nage", false);
					PlayCamera("cam_FRD_cutin_nage");
					
					while (IsCameraPlaying) {
						yield return null;
					}
				}
				enableChar(0, true);
				getChar(1).rootObject().transform.localEulerAngles = new Vector3(0, 180, 0);
				PlayMotion(1, "mot_nage_kati_N_" + testHelpAtkNum, false);
				PlayCamera("cam_ken_kati_" + testHelpCamera + "_" + testHelpCamNum);
				helpEFFSE("mot_nage_kati_N_" + testHelpAtkNum);
				switch (testHelpAtkNum) {
					case 1: {
						getChar(1).rootObject().transform.localPosition = new Vector3(0, 0, 1f);
						break;
					}
					case 2: {
						getChar(1).rootObject().transform.localPosition = new Vector3(0, 0, 1.5f);
						yield return new WaitForSeconds(0.1f);
						break;
					}
					case 3: {
						getChar(1).rootObject().transform.localPosition = new Vector3(0, 0, 2f);
						break;
					}
					case 4: {
						getChar(1).rootObject().transform.localPosition = new Vector3(0, 0, 0.7f);
						break;
					}
					case 5: {
						getChar(1).rootObject().transform.localPosition = new Vector3(0, 0, 0.7f);
						break;
					}
					default: {
						getChar(1).rootObject().transform.localPosition = new Vector3(0, 0, 1f);
						break;
					}
				}
				break;
			}
		}
		// The boss offset along z depends on testBossID only while it plays entry 5; the boss is
		// reset to the origin after the helper is destroyed.
		switch (testBossID) {
			case "SKE": {
				getChar(0).rootObject().transform.localPosition = new Vector3(0, 0, 0.4f);
				break;
			}
			case "MAM": {
				getChar(0).rootObject().transform.localPosition = new Vector3(0, 0, -0.2f);
				break;
			}
			default: {
				getChar(0).rootObject().transform.localPosition = new Vector3(0, 0, 0);
				break;
			}
		}
		// The wait that follows is on the helper's camera, since no new camera is started for
		// entry 5.
		PlayMotion(0, testMotList[5], false);
		while (IsCameraPlaying) {
			yield return null;
		}
		destroyChar(1);
		getChar(0).rootObject().transform.localPosition = new Vector3(0, 0, 0);
		PlayMotion(0, testMotList[4], false);
		PlayCamera(testCamList[4]);
		while (IsCameraPlaying) {
			yield return null;
		}
		
		// Advances the attack for the next run; 7 plus 2 gives 9, which wraps to 1. A negative
		// step can reach 0, and the clamp at the top raises that to 1.
		if (testHelpAtkAdd != 0) {
			testHelpAtkNum += testHelpAtkAdd;
			if (testHelpAtkNum > 7) testHelpAtkNum = 1;
		}
		if (eraseAllEffectAtGo) EraseAllEffects();
		changeCurrent("__main__", "main");
	}
	
	/// <summary>
	/// Timing gauge loop. The bar fills by testTchNum each frame until a touch, and the value at
	/// that moment picks one of three results. The boss then plays entry 5 and the state restarts
	/// itself.
	/// </summary>
	public IEnumerator __tchtest__() {
		int temp = 0;
		int plus = testTchNum;
		int max = 100;
		int ethnd = UnityEngine.Random.Range(0,100);
		if (ethnd >= 100) plus = -1;
		yield return null;
		BossUI.enable("/Target");
		BossUI.enable("/BottomTime");
		BossUI.SetSliderValue("/Time/Progress Bar",temp + ethnd,max);
		// The bar is drawn before each step, so the value read after the touch is one step past
		// the last one shown. Above 100 the value wraps to 0.
		while (!inp_touch) {
			BossUI.SetSliderValue("/Time/Progress Bar",temp,max);
			temp = temp + plus;
			if (temp > 100) temp = 0;
			yield return null;
		}
		MonoBehaviour.print("pow = " + temp);
		BossUI.disable("/Target");
		BossUI.disable("/BottomTime");
		BossUI.disable("/Time");

		// A value above 80 gives the best result and below 20 the failure logo. Exactly 80,
		// exactly 20 and everything between get the plain result with no logo.
		if (temp > 80) {
			BossUI.enable("/LogoGreat");
			// Three hits with offsets 0, 0.1 and 0.2 give first numbers 0.2, 0.0 and -0.2 and
			// second numbers 1.0, 1.1 and 1.2. The fifth argument is offset plus 1.0 minus offset,
			// which is 1.0 each time, and each hit passes a callback that plays the same sound.
			double[] offsets = new double[] { 0.0, 0.1, 0.2 };
			for (int i = 0; i < offsets.Length; i++) {
				System.Action finish = (System.Action)delegate {
					EmitSound("Boss/enm_BykeHikare_b", 0);
				};
				EmitEffect("Prefabs/Eff_Boss_Tap", (float)(0.2 - (offsets[i] * 2)), (float)(1.0 + offsets[i]), -0.5f, (float)offsets[i], (float)(offsets[i] + 1.0 - offsets[i]), finish);
			}
		}
		else if (temp < 20) {
			BossUI.enable("/Failed/LogoHollyshit");
			System.Action finish = (System.Action)delegate {
				EmitSound("Boss/enm_BykeHikare_b", 0);
			};
			EmitEffect("Prefabs/Eff_Boss_Tap", 0.0f, 1.4f, -0.5f, 0.0f, 1.0f, finish);
		}
		else {
			System.Action finish = (System.Action)delegate {
				EmitSound("Boss/enm_BykeHikare_b", 0);
			};
			EmitEffect("Prefabs/Eff_Boss_Tap", 0.0f, 1.4f, -0.5f, 0.0f, 1.0f, finish);
		}
		PlayMotion(0, testMotList[5], false);
		PlayCamera(testCamList[5]);
		
		// Both logos are disabled after the 1.5-second scaled wait, whichever one was shown.
		yield return new WaitForSeconds(1.5f);
		
		BossUI.disable("/Failed/LogoHollyshit");
		BossUI.disable("/LogoGreat");
		while (IsCameraPlaying) {
			yield return null;
		}
		if (eraseAllEffectAtGo) EraseAllEffects();
		changeCurrent("__tchtest__", "tchtest");
	}
	
	/// <summary>
	/// Finishing sequence. After a touch the boss plays its result motions under slow motion and a
	/// white fade, shows the win logo, and the state restarts on the next touch.
	/// </summary>
	public IEnumerator __tdmtest__() {
		PlayMotion(0, testMotList[0], false);
		PlayCamera(testCamList[0]);
		yield return null;
		while (!inp_touch) {
			yield return null;
		}
		// WaitForSeconds counts scaled time, so each 0.5-second wait under timeScale 0.2 takes 2.5
		// real seconds. The fader is fetched again from SystemProgram.GetCommonPanelUI before each
		// use, and each fader wait loop ends once it reports completed or hidden.
		switch (testBossID) {
			case "MAM": {
				yield return new WaitForSeconds(1.5f);
				PlayMotion(0, testMotList[4], false);
				PlayCamera(testCamList[4]);
				Time.timeScale = 0.2f;
				yield return new WaitForSeconds(0.5f);
				var uFader = SystemProgram.GetCommonPanelUI();
				FullNowLoadingMask Fader = uFader.Fader;
				Fader._color = new Color(1f,1f,1f,1.0f);
				Fader.show();
				uFader = SystemProgram.GetCommonPanelUI();
				Fader = uFader.Fader;
				while (!Fader.isCompleted() && !Fader.isHidden()) {
					yield return null;
				}
				// timeScale goes back to 1 before the next motion, so the rest of the sequence
				// runs at normal speed.
				Time.timeScale = 1.0f;
				PlayMotion(0, testMotList[3], false);
				PlayCamera(testCamList[3]);
				uFader = SystemProgram.GetCommonPanelUI();
				Fader = uFader.Fader;
				Fader.hide();
				yield return new WaitForSeconds(2f);
				BossUI.enable("/Logowin");
				while (IsCameraPlaying) {
					yield return null;
				}
				uFader = SystemProgram.GetCommonPanelUI();
				Fader = uFader.Fader;
				while (!Fader.isCompleted() && !Fader.isHidden()) {
					yield return null;
				}
				break;
			}
			case "MGE": {
				Time.timeScale = 0.2f;
				PlayMotion(0, testMotList[4], false);
				PlayCamera(testCamList[4]);
				yield return new WaitForSeconds(0.5f);
				var uFader = SystemProgram.GetCommonPanelUI();
				FullNowLoadingMask Fader = uFader.Fader;
				Fader._color = new Color(1f,1f,1f,1.0f);
				Fader.show();
				uFader = SystemProgram.GetCommonPanelUI();
				Fader = uFader.Fader;
				while (!Fader.isCompleted() && !Fader.isHidden()) {
					yield return null;
				}
				Time.timeScale = 1.0f;
				PlayMotion(0, testMotList[3], false);
				PlayCamera(testCamList[3]);
				uFader = SystemProgram.GetCommonPanelUI();
				Fader = uFader.Fader;
				Fader.hide();
				yield return new WaitForSeconds(1f);
				BossUI.enable("/Logowin");
				while (IsCameraPlaying) {
					yield return null;
				}
				uFader = SystemProgram.GetCommonPanelUI();
				Fader = uFader.Fader;
				while (!Fader.isCompleted() && !Fader.isHidden()) {
					yield return null;
				}
				break;
			}
			case "TGR": {
				PlayMotion(0, testMotList[4], false);
				PlayCamera(testCamList[4]);
				yield return new WaitForSeconds(0.1f);
				Time.timeScale = 0.2f;
				yield return new WaitForSeconds(0.5f);
				var uFader = SystemProgram.GetCommonPanelUI();
				FullNowLoadingMask Fader = uFader.Fader;
				Fader._color = new Color(1f,1f,1f,1.0f);
				Fader.show();
				uFader = SystemProgram.GetCommonPanelUI();
				Fader = uFader.Fader;
				while (!Fader.isCompleted() && !Fader.isHidden()) {
					yield return null;
				}
				Time.timeScale = 1.0f;
				PlayMotion(0, testMotList[3], false);
				PlayCamera(testCamList[3]);
				uFader = SystemProgram.GetCommonPanelUI();
				Fader = uFader.Fader;
				Fader.hide();
				yield return new WaitForSeconds(1.5f);
				BossUI.enable("/Logowin");
				while (IsCameraPlaying) {
					yield return null;
				}
				uFader = SystemProgram.GetCommonPanelUI();
				Fader = uFader.Fader;
				while (!Fader.isCompleted() && !Fader.isHidden()) {
					yield return null;
				}
				break;
			}
			case "TYG": {
				PlayMotion(0, testMotList[4], false);
				PlayCamera(testCamList[4]);
				yield return new WaitForSeconds(0.3f);
				Time.timeScale = 0.2f;
				yield return new WaitForSeconds(0.5f);
				var uFader = SystemProgram.GetCommonPanelUI();
				FullNowLoadingMask Fader = uFader.Fader;
				Fader._color = new Color(1f,1f,1f,1.0f);
				Fader.show();
				uFader = SystemProgram.GetCommonPanelUI();
				Fader = uFader.Fader;
				while (!Fader.isCompleted() && !Fader.isHidden()) {
					yield return null;
				}
				Time.timeScale = 1.0f;
				// This boss also loses its weapons here. Nothing in this loop equips them again,
				// so later passes of this state run without weapons.
				UnequipAll(0);
				PlayMotion(0, testMotList[3], false);
				PlayCamera(testCamList[3]);
				uFader = SystemProgram.GetCommonPanelUI();
				Fader = uFader.Fader;
				Fader.hide();
				yield return new WaitForSeconds(2f);
				BossUI.enable("/Logowin");
				while (IsCameraPlaying) {
					yield return null;
				}
				uFader = SystemProgram.GetCommonPanelUI();
				Fader = uFader.Fader;
				while (!Fader.isCompleted() && !Fader.isHidden()) {
					yield return null;
				}
				break;
			}
			// SKE and MGN skip the fade and only slow time for 0.5 scaled seconds around their
			// result motion.
			case "SKE": {
				PlayMotion(0, testMotList[3], false);
				PlayCamera(testCamList[3]);
				yield return new WaitForSeconds(0.5f);
				Time.timeScale = 0.2f;
				yield return new WaitForSeconds(0.5f);
				Time.timeScale = 1.0f;
				BossUI.enable("/Logowin");
				
				while (IsCameraPlaying) {
					yield return null;
				}
				break;
			}
			case "MGN": {
				PlayMotion(0, testMotList[3], false);
				PlayCamera(testCamList[3]);
				yield return new WaitForSeconds(0.3f);
				Time.timeScale = 0.2f;
				yield return new WaitForSeconds(0.5f);
				Time.timeScale = 1.0f;
				yield return new WaitForSeconds(0.5f);
				BossUI.enable("/Logowin");
				while (IsCameraPlaying) {
					yield return null;
				}
				break;
			}
			// Any ID not handled above throws MatchError with the ID in its message, which ends
			// this coroutine.
			default: {
				throw new MatchError(new StringBuilder("`testBossID` failed to match `").Append(testBossID).Append("`").ToString());
			}
		}
		
		// Each case enables Logowin, and it is left enabled when the state restarts.
		while (!inp_touch) {
			yield return null;
		}
		if (eraseAllEffectAtGo) EraseAllEffects();
		changeCurrent("__tdmtest__", "tdmtest");
	}
	
	/// <summary>
	/// Brings in a second boss, chosen by bossHelpID, as a helper in slot 1. It plays an opening
	/// motion while slot 0 is hidden for one scaled second, then attacks while the test boss plays
	/// entry 5, and it is destroyed before the boss plays entry 4.
	/// </summary>
	public IEnumerator __bosshlp__() {
		ICharModel temp;
		switch (bossHelpID) {
			case "MAM": {
				string model = "Character/Npc/MAM001";
				int start = model.LastIndexOf("/");
				if (start >= 0) model = model.Substring(start + 1);
				start = "Character/Npc/MAM001".LastIndexOf(".");
				if (start >= 0) model = model.Substring(0, start);
				model = RuntimeServices.Mid(model, 0, 6);
				if (model == "chrPLC") {
					LoadComponentModel(1, "Character/Npc/MAM001");
				} else {
					LoadStandalone(1, "Character/Npc/MAM001");
				}
				LoadAndEquip(1, "WPN_R", "Weapon/Weapon_Boss/OBJ215");
				PlayMotion(1, "MAM_intro_loop", false);
				PlayCamera("cam_MAM_intro_loop");
				break;
			}
			case "MGE": {
				string model = "Character/Npc/MGE001";
				int start = model.LastIndexOf("/");
				if (start >= 0) model = model.Substring(start + 1);
				start = "Character/Npc/MGE001".LastIndexOf(".");
				if (start >= 0) model = model.Substring(0, start);
				model = RuntimeServices.Mid(model, 0, 6);
				if (model == "chrPLC") {
					LoadComponentModel(1, "Character/Npc/MGE001");
				} else {
					LoadStandalone(1, "Character/Npc/MGE001");
				}
				LoadAndEquip(1, "WPN_R", "Weapon/Weapon_Boss/OBJ211");
				LoadAndEquip(1, "WPN_L", "Weapon/Weapon_Boss/OBJ210");
				PlayMotion(1, "MGE_intro_loop", false);
				PlayCamera("cam_MGE_intro_loop");
				break;
			}
			case "TGR": {
				string model = "Character/Npc/TGR001";
				int start = model.LastIndexOf("/");
				if (start >= 0) model = model.Substring(start + 1);
				start = "Character/Npc/TGR001".LastIndexOf(".");
				if (start >= 0) model = model.Substring(0, start);
				model = RuntimeServices.Mid(model, 0, 6);
				if (model == "chrPLC") {
					LoadComponentModel(1, "Character/Npc/TGR001");
				} else {
					LoadStandalone(1, "Character/Npc/TGR001");
				}
				LoadAndEquip(1, "WPN_R", "Weapon/Weapon_Boss/OBJ201");
				PlayMotion(1, "TGR_intro_loop", false);
				PlayCamera("cam_TGR_intro_loop");
				break;
			}
			case "TYG": {
				string model = "Character/Npc/TYG001";
				int start = model.LastIndexOf("/");
				if (start >= 0) model = model.Substring(start + 1);
				start = "Character/Npc/TYG001".LastIndexOf(".");
				if (start >= 0) model = model.Substring(0, start);
				model = RuntimeServices.Mid(model, 0, 6);
				if (model == "chrPLC") {
					LoadComponentModel(1, "Character/Npc/TYG001");
				} else {
					LoadStandalone(1, "Character/Npc/TYG001");
				}
				LoadAndEquip(1, "WPN_R", "Weapon/Weapon_Boss/OBJ202");
				temp = getChar(1);
				temp.rootObject().transform.localEulerAngles = new Vector3(0, 180, 0);
				PlayMotion(1, "TYG_attack_01", false);
				PlayCamera("cam_ken_kati_N_3");
				break;
			}
			case "SKE": {
				string model = "Character/Npc/SKE001";
				int start = model.LastIndexOf("/");
				if (start >= 0) model = model.Substring(start + 1);
				start = "Character/Npc/SKE001".LastIndexOf(".");
				if (start >= 0) model = model.Substring(0, start);
				model = RuntimeServices.Mid(model, 0, 6);
				if (model == "chrPLC") {
					LoadComponentModel(1, "Character/Npc/SKE001");
				} else {
					LoadStandalone(1, "Character/Npc/SKE001");
				}
				LoadAndEquip(1, "Wpn_R", "Weapon/Weapon_Boss/OBJ1012");
				LoadAndEquip(1, "Wpn_L", "Weapon/Weapon_Boss/OBJ1011");
				PlayMotion(1, "SKE_intro_loop", false);
				PlayCamera("cam_SKE_intro_loop");
				break;
			}
			case "MGN": {
				string model = "Character/Npc/MGN001";
				int start = model.LastIndexOf("/");
				if (start >= 0) model = model.Substring(start + 1);
				start = "Character/Npc/MGN001".LastIndexOf(".");
				if (start >= 0) model = model.Substring(0, start);
				model = RuntimeServices.Mid(model, 0, 6);
				if (model == "chrPLC") {
					LoadComponentModel(1, "Character/Npc/MGN001");
				} else {
					LoadStandalone(1, "Character/Npc/MGN001");
				}
				LoadAndEquip(1, "WPN_R", "Weapon/Weapon_Boss/OBJ1023");
				PlayMotion(1, "SGN_intro_loop", false);
				PlayCamera("cam_SGN_intro_loop");
				break;
			}
			default: {
				string model = "Character/Npc/TRV002";
				int start = model.LastIndexOf("/");
				if (start >= 0) model = model.Substring(start + 1);
				start = "Character/Npc/TRV002".LastIndexOf(".");
				if (start >= 0) model = model.Substring(0, start);
				model = RuntimeServices.Mid(model, 0, 6);
				if (model == "chrPLC") {
					LoadComponentModel(1, "Character/Npc/TRV002");
				} else {
					LoadStandalone(1, "Character/Npc/TRV002");
				}
				LoadAndEquip(1, "WPN_R", "Weapon/Weapon_Boss/OBJ103");
				PlayMotion(1, "FRD_cutin_ken", false);
				PlayCamera("cam_FRD_cutin_ken");
				break;
			}
		}
		
		enableChar(0, false);
		yield return new WaitForSeconds(1);
		enableChar(0, true);
		PlayMotion(0, testMotList[5], false);
		// Every case turns the helper 180 degrees, and only SKE is also moved to z 1. The camera
		// call after this switch replaces any camera started by the first switch.
		switch (bossHelpID) {
			case "MAM": {
				temp = getChar(1);
				temp.rootObject().transform.localEulerAngles = new Vector3(0, 180, 0);
				PlayMotion(1, "MAM_attack_01", false);
				break;
			}
			case "MGE": {
				temp = getChar(1);
				temp.rootObject().transform.localEulerAngles = new Vector3(0, 180, 0);
				PlayMotion(1, "MGE_attack_01", false);
				break;
			}
			case "TGR": {
				temp = getChar(1);
				temp.rootObject().transform.localEulerAngles = new Vector3(0, 180, 0);
				PlayMotion(1, "TGR_attack_01", false);
				break;
			}
			case "TYG": {
				temp = getChar(1);
				temp.rootObject().transform.localEulerAngles = new Vector3(0, 180, 0);
				PlayMotion(1, "TYG_attack_01", false);
				break;
			}
			case "SKE": {
				temp = getChar(1);
				temp.rootObject().transform.localPosition = new Vector3(0,0,1);
				temp = getChar(1);
				temp.rootObject().transform.localEulerAngles = new Vector3(0, 180, 0);
				PlayMotion(1, "SKE_attack_01", false);
				break;
			}
			case "MGN": {
				temp = getChar(1);
				temp.rootObject().transform.localEulerAngles = new Vector3(0, 180, 0);
				PlayMotion(1, "MGN_attack_01", false);
				break;
			}
			default: {
				temp = getChar(1);
				temp.rootObject().transform.localEulerAngles = new Vector3(0, 180, 0);
				PlayMotion(1, "mot_ken_kati_N_3", false);
				break;
			}
		}
		PlayCamera("cam_ken_kati_N_3");
		
		while (IsCameraPlaying) {
			yield return null;
		}
		destroyChar(1);
		PlayMotion(0, testMotList[4], false);
		PlayCamera(testCamList[4]);
		while (IsCameraPlaying) {
			yield return null;
		}
		
		if (eraseAllEffectAtGo) EraseAllEffects();
		changeCurrent("__main__", "main");
	}
	
	/// <summary>
	/// Interrupt test under slow motion. For interruptNumber rounds the player must hold off during
	/// the startup window and then touch within the active window. An early touch or a missed
	/// window jumps to __interruptFailed__, and clearing every round shows LogoGreat.
	/// </summary>
	public IEnumerator __interrupt__() {
		// The timings are copied into a local array when the state starts, so edits to the fields
		// take effect from the next run.
		double[] _interrupt = new double[4];
		_interrupt[0] = interruptWait;
		_interrupt[1] = interruptStartup;
		_interrupt[2] = interruptActive;
		_interrupt[3] = interruptRecovery;
		
		PlayMotion(0, testMotList[RuntimeServices.NormalizeArrayIndex(testMotList, bossAttackNum)], false);
		PlayCamera(testCamList[RuntimeServices.NormalizeArrayIndex(testCamList, bossAttackNum)]);
		
		yield return null;
		
		if (_interrupt[0] > 0) yield return new WaitForSeconds((float)_interrupt[0]);
		// The slow timeScale covers all rounds, recovery waits included, and it is reset on both
		// the success and the failure path.
		Time.timeScale = interruptSlow;
		
		foreach (int i in Boo.Lang.Builtins.range(0, interruptNumber)) {
			timer = 0;
			// Startup phase: timer counts up from 0, and any touch before it passes
			// interruptStartup fails the run. With a startup of 0.3, the window lasts until timer
			// exceeds 0.3.
			while ((_interrupt[1] - timer) >= 0) {
				if (inp_touch) {
					if (eraseAllEffectAtGo) EraseAllEffects();
					changeCurrent("__interruptFailed__", "interruptFailed");
					yield break;
				}
				yield return null;
			}
			timer = 0;
			BossUI.enable("/Target");
			BossUI.enable("/BottomTime");
			// Active phase: the bar shows active minus timer out of active, and the run fails once
			// that reaches 0. A touch in the frame where the startup phase ends is checked here
			// and counts as a hit.
			while (!inp_touch) {
				BossUI.SetSliderValue("/Time/Progress Bar",(float)(_interrupt[2]-timer),(float)_interrupt[2]);
				if ((_interrupt[2]-timer) <= 0) {
					if (eraseAllEffectAtGo) EraseAllEffects();
					changeCurrent("__interruptFailed__", "interruptFailed");
					yield break;
				}
				yield return null;
			}
			BossUI.disable("/Target");
			BossUI.disable("/BottomTime");
			BossUI.disable("/Time");
			
			if (_interrupt[3] > 0) yield return new WaitForSeconds((float)_interrupt[3]);
		}
		Time.timeScale = 1.0f;
		
		BossUI.disable("/Target");
		BossUI.disable("/BottomTime");
		BossUI.disable("/Time");
		
		PlayMotion(0, testMotList[5], false);
		PlayCamera(testCamList[5]);
		BossUI.enable("/LogoGreat");
		
		yield return new WaitForSeconds(1);
		BossUI.disable("/LogoGreat");
		while (IsCameraPlaying) {
			yield return null;
		}
		
		PlayMotion(0, testMotList[0], true);
		PlayCamera(testCamList[0]);
		
		while (!inp_touch) {
			yield return null;
		}
		
		if (eraseAllEffectAtGo) EraseAllEffects();
		changeCurrent("__interrupt__", "interrupt");
		
	}
	
	/// <summary>
	/// Failure path shared by both windows. It restores normal speed, hides the gauge, shows the
	/// failure logo for one second, and returns to __interrupt__ after a touch.
	/// </summary>
	public IEnumerator __interruptFailed__() {
		Time.timeScale = 1.0f;
		
		BossUI.disable("/Target");
		BossUI.disable("/BottomTime");
		BossUI.disable("/Time");
		
		BossUI.enable("/Failed/LogoHollyshit");
		
		yield return new WaitForSeconds(1);
		BossUI.disable("/Failed/LogoHollyshit");
		while (IsCameraPlaying) {
			yield return null;
		}
		
		PlayMotion(0, testMotList[0], true);
		PlayCamera(testCamList[0]);
		
		while (!inp_touch) {
			yield return null;
		}
		
		if (eraseAllEffectAtGo) EraseAllEffects();
		changeCurrent("__interrupt__", "interrupt");
		
	}
	
	/// <summary>
	/// Swipe test. It shows one random direction prompt, then waits for any swipe or for the bar to
	/// run out. A swipe plays entry 5 with three emissions of that direction's effect, running out
	/// plays entry 6, and the state restarts after the success logo.
	/// </summary>
	public IEnumerator __testswipe__() {
		BossUI.enable("/BottomTime");
		// Random.Range with int bounds excludes the upper bound, so num is 1 to 4.
		int num = UnityEngine.Random.Range(0,4)+1;
		switch (num) {
			case 1: {
				BossUI.enable("/Flick/FlickUp");
				break;
			}
			case 2: {
				BossUI.enable("/Flick/FlickDown");
				break;
			}
			case 3: {
				BossUI.enable("/Flick/FlickLeft");
				break;
			}
			case 4: {
				BossUI.enable("/Flick/FlickRight");
				break;
			}
			default: {
				BossUI.enable("/Flick");
				break;
			}
		}
		timer = 0;
		while (true) {
			BossUI.SetSliderValue("/Time/Progress Bar",60 - timer,60);
			// Any of the four directions is accepted; num only chooses which prompt is shown.
			if (inp_swipe == ScenePlayer.Player.swipe.up) {
				// The three calls use identical arguments, so the same effect is emitted three
				// times at the same offset.
				for (int i = 0; i < 3; i++) {
					System.Action shitfuck = (System.Action)delegate {

					};
					EmitEffect("Prefabs/" + swipeEffectU, swipeEffectX, swipeEffectY, swipeEffectZ, 0, swipeEffectT - 0 , shitfuck);
				}
				PlayMotion(0, testMotList[5], false);
				PlayCamera(testCamList[5]);
				break;
			}
			else if (inp_swipe == ScenePlayer.Player.swipe.down) {
				for (int i = 0; i < 3; i++) {
					System.Action shitfuck = (System.Action)delegate {

					};
					EmitEffect("Prefabs/" + swipeEffectD, swipeEffectX, swipeEffectY, swipeEffectZ, 0, swipeEffectT - 0, shitfuck);
				}
				PlayMotion(0, testMotList[5], false);
				PlayCamera(testCamList[5]);
				break;
			}
			else if (inp_swipe == ScenePlayer.Player.swipe.left) {
				for (int i = 0; i < 3; i++) {
					System.Action shitfuck = (System.Action)delegate {

					};
					EmitEffect("Prefabs/" + swipeEffectL, swipeEffectX, swipeEffectY, swipeEffectZ, 0, swipeEffectT - 0, shitfuck);
				}
				PlayMotion(0, testMotList[5], false);
				PlayCamera(testCamList[5]);
				break;
			}
			else if (inp_swipe == ScenePlayer.Player.swipe.right) {
				for (int i = 0; i < 3; i++) {
					System.Action shitfuck = (System.Action)delegate {

					};
					EmitEffect("Prefabs/" + swipeEffectR, swipeEffectX, swipeEffectY, swipeEffectZ, 0, swipeEffectT - 0, shitfuck);
				}
				PlayMotion(0, testMotList[5], false);
				PlayCamera(testCamList[5]);
				break;
			}
			else if ((60 - timer) <= 0) {
				PlayMotion(0, testMotList[6], false);
				PlayCamera(testCamList[6]);
				break;
			}
			yield return null;
		}
		BossUI.disable("/Flick");
		BossUI.disable("/BottomTime");
		BossUI.disable("/Time");
		BossUI.enable("/LogoSuccess");
		
		yield return new WaitForSeconds(1);
		BossUI.disable("/LogoSuccess");
		while (IsCameraPlaying) {
			yield return null;
		}
		
		if (eraseAllEffectAtGo) EraseAllEffects();
		changeCurrent("__testswipe__", "testswipe");
	}

	public void textSet() {
		// The list is cached by battle number alone, so changing testBossID without changing
		// testBtlNum keeps the previous boss's lines. An unknown boss gets a list of blank lines.
		if (testBtlNumPrev != testBtlNum) {
			testBtlNumPrev = testBtlNum;
			// Every list holds four entries with an empty first one, so testTxtNum 0 blanks the
			// dialogue label and 1 to 3 pick lines.
			switch (testBossID) {
				case "MAM": {
					if (testBtlNum == 0) {
						testTxtList = new string[] { string.Empty, "ここは楽園ではない　死に場所だ", "無謀で粗野で傲慢な若者は　潰される", "見事だ…" };
					}
					else if (testBtlNum == 1) {
						testTxtList = new string[] { string.Empty, "よく聞け　若者　この壁は高いぞ", "犠牲は　尊き故に美味なもの", "聖剣の称号は　今から貴様の物だ" };
					}
					else {
						testTxtList = new string[] { string.Empty, "邪魔するな　これは忠告だ", "がっかりだ\n失望感で打ちのめされそうだ", "極めよ　殺しの道を…" };
					}
					break;
				}
				case "MGE": {
					if (testBtlNum == 0) {
						testTxtList = new string[] { string.Empty, "ここでしか生きられない身だ\n反論はできない", "ランカーは皆\n血の臭いを嗅ぎつける獣なんだ", "夢で逢おう" };
					}
					else if (testBtlNum == 1) {
						testTxtList = new string[] { string.Empty, "すぐに死なないでくれ\n充実感を得たいんだ", "ああ…\n臓物が焦付くような　充実が欲しい", "血の味がした…" };
					}
					else {
						testTxtList = new string[] { string.Empty, "キミも血の臭いを嗅いで　ここまで来た\n違うかい？", "惨めだな…", "次に唄う歌は　きっと気に入ってくれる\nそうだよな？" };
					}
					break;
				}
				case "TGR": {
					if (testBtlNum == 0) {
						testTxtList = new string[] { string.Empty, "ここで逢ったが百年目", "学園で素性を隠すのは\n案外ヘビーなのよ", "嘘だ…！" };
					}
					else if (testBtlNum == 1) {
						testTxtList = new string[] { string.Empty, "ランキング戦？　わかった…", "やっぱり　ナメてる\nふざけんじゃねーぞ", "負けは　負けだ…" };
					}
					else {
						testTxtList = new string[] { string.Empty, "相手の技量を確かめるのが定石…", "やっぱり　オマエはナメてる", "生き恥を晒すくらいなら…殺してくれ…" };
					}
					break;
				}
				case "TYG": {
					if (testBtlNum == 0) {
						testTxtList = new string[] { string.Empty, "殺しても殺しても　全然ダメ…", "ああ　ビール飲みてぇ～\n超ノド乾いた…", "悪いけど　負けた気がしねー" };
					}
					else if (testBtlNum == 1) {
						testTxtList = new string[] { string.Empty, "これも仕事だよ\n立派な肉体労働なんだよ", "フウ…　マジで疲れた", "負けない…　絶対に負けない…" };
					}
					else {
						testTxtList = new string[] { string.Empty, "イキがってんじゃねーぞ\n上等だ　コラ", "殺し屋がそんなに偉いかあ？\n…クソガキが", "許せねー　何もかも許せねーよ" };
					}
					break;
				}
				case "SKE": {
					if (testBtlNum == 0) {
						testTxtList = new string[] { string.Empty, "人を殺すとは\n人の生命を停止させる事じゃない\n全人格をかけて　人格を消す…", "オマエの負けだ\n勝ったのは俺だ", "待て　勝手に終わるな…\nまだ終わっちゃいない…" };
					}
					else if (testBtlNum == 1) {
						testTxtList = new string[] { string.Empty, "オマエは負けるよ\nこの戦いには勝てない", "オマエはまだ軽すぎる", "許さん…\nこの無念　屈辱をキサマに刻む…" };
					}
					else {
						testTxtList = new string[] { string.Empty, "全人格をかけて　人格を消す…\n人格を殺すことは簡単じゃない", "人の死に様を　本気で背負ってみろ", "殺し屋が人を殺める覚悟を忘れるな…" };
					}
					break;
				}
				case "MGN": {
					if (testBtlNum == 0) {
						testTxtList = new string[] { string.Empty, "私　かなり強いですから\nだから　あの～\n本気で来てくださいね", "他の人が1年掛かることを\n私って平然と一日で出来ちゃうんですよ\nへへへ", "ヤダ…\n世界一を証明する証拠が必要なのに…" };
					}
					else if (testBtlNum == 1) {
						testTxtList = new string[] { string.Empty, "キャ！　見つめないでください！\n妊娠したら　責任取ってくださいね", "結構　頑張ったんですよ\nでも　楽勝でした　へへへ", "わたし　あの　ずっと　ずっと\nあなたのファンになります" };
					}
					else {
						testTxtList = new string[] { string.Empty, "手抜きすると　すぐに死にますから\n本気で来てくださいね", "私　勝っちゃったんですよ\n凄いですよね", "ヤダ…　ゲロ吐きそうです" };
					}
					break;
				}
				default: {
					testTxtList = new string[] { string.Empty, string.Empty, string.Empty, string.Empty };
					break;
				}
			}
		} 
	}
		
	/// <summary>
	/// Takes a float but switches on its int value. The preset is applied only when _disp differs
	/// from the last value applied.
	/// </summary>
	public void dispUI(float _disp) {
		// The forced 2 is written to the field after _disp was passed in, so it takes effect on
		// the next entry to __main__.
		if (testTxtChk) testDispUI = 2;
		if (testDispUIPrev != _disp) {
			testDispUIPrev = (int)_disp;
			switch ((int)_disp) {
				case 0: {
					BossUI.disable("/LogoName");
					BossUI.disable("/LifePlayer");
					BossUI.disable("/LifeEnemy");
					BossUI.disable("/Dialogue");
					break;
				}
				case 1: {
					BossUI.enable("/LogoName");
					BossUI.enable("/LifePlayer");
					BossUI.enable("/LifeEnemy");
					BossUI.disable("/Dialogue");
					break;
				}
				case 2: {
					BossUI.disable("/LogoName");
					BossUI.disable("/LifePlayer");
					BossUI.disable("/LifeEnemy");
					BossUI.enable("/Dialogue");
					break;
				}
				case 3: {
					BossUI.enable("/LogoName");
					BossUI.enable("/LifePlayer");
					BossUI.enable("/LifeEnemy");
					BossUI.enable("/Dialogue");
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Called once from __start__, before the first motion; the same true flag is passed with every
	/// track.
	/// </summary>
	public void bgmSetting() {
		if (testBGMSW) {
			switch (testBossID) {
				case "MAM": {
					BgmStart("Boss/BGM/Hell_On_Bare_Feet", true); 
					break;
				}
				case "MGE": {
					BgmStart("Boss/BGM/Steel_Python", true); 
					break;
				}
				case "TGR": {
					BgmStart("Boss/BGM/Season_Of_The_Samurai", true); 
					break;
				}
				case "TYG": {
					BgmStart("Boss/BGM/Pleather_For_Breakfast", true); 
					break;
				}
				case "SKE": {
					BgmStart("Boss/BGM/Sling_Shot", true); 
					break;
				}
				case "MGN": {
					BgmStart("Boss/BGM/Dose_Of_Innocence", true); 
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Schedules hit effects and sounds for a boss motion, keyed by name; names without a case add
	/// nothing. In single-hit cases the fourth number passed to EmitEffect equals the EmitSound
	/// delay, so the effect and the sound share one start time. In the loops the sound is instead
	/// played from the callback passed to EmitEffect, with a delay of 0.
	/// </summary>
	public void bossEFFSE(string motName) {
		switch (motName) {
			case "MAM_attack_01": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", -0.3f, 1, 2.8f, 2.4f, 0.3f, finish);
				EmitSound("Boss/mam_zan_hit", 2.4f);
				break;
			}
			case "MAM_attack_02": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0	, 1, 2.0f, 0.45f, 0.45f, finish);
				EmitSound("Boss/mam_zan_hit", 0.45f);
				break;
			}
			case "MAM_attack_03": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0	, 0.5f, 8.2f, 0.5f, 0.5f, finish);
				EmitSound("Boss/mam_zan_hitBEND", 0.5f);
				break;
			}
			case "MAM_attack_04": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0	, 1.2f, 2.3f, 0.8f, 1.5f, finish);
				EmitSound("Boss/mam_zan_hit", 0.8f);
				break;
			}
			case "MAM_attack_05": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_StarHitA", 0, 1.8f, 1.8f, 0.8f, 0.3f, finish);
				EmitSound("Boss/mam_hit_doon", 0.8f);
				finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0	, 0.4f, 2.8f, 2.5f, 0.5f, finish);
				EmitSound("Boss/mam_zan_hit", 2.5f);
				break;
			}
			// Seven hits at the listed times t, with the third number 1 + 2t: t 0.6 gives 2.2 and
			// t 2.5 gives 6.0. The fifth argument, t + 0.3 - t, is 0.3 up to rounding. A final hit
			// with its own sound follows at 3.5.
			case "MAM_combo_01": {
				double[] hitTimes = new double[] {0.6, 1, 1.3, 1.7, 1.9, 2.2, 2.5};
				System.Action finish;
				for (int i = 0; i < hitTimes.Length; i++) {
					finish = (System.Action)delegate {
					EmitSound("Boss/mam_zan_hit", 0);
					};
					EmitEffect("Prefabs/PAR_MissleHitA", 0, 1, (float)(1 + (2 * hitTimes[i])), (float)hitTimes[i], (float)(hitTimes[i] + 0.3 - hitTimes[i]), finish);
				}
				finish = (System.Action)delegate {
				EmitSound("Boss/mam_zan_hitBEND", 0);
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0, 1, 8, 3.5f, 0.5f, finish);
				break;
			}
			case "MGE_attack_01": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_BlastHitA", 0	, 1.2f, 1.3f, 0, 0.5f, finish);
				EmitSound("Boss/mge_gun_shot_r_b", 0);
				break;
			}
			// Six blast hits. The r_a shot sound plays at the first three times and the l_a sound
			// at the last three.
			case "MGE_attack_02": {
				double[] hitTimes = new double[] {0.2, 0.4, 0.6, 1.1, 1.3, 1.5};
				for (int i = 0; i < hitTimes.Length; i++) {
					System.Action finish = (System.Action)delegate {
					};
					EmitEffect("Prefabs/PAR_BlastHitA", 0, 1.2f, 1.3f, (float)hitTimes[i], (float)(hitTimes[i] + 0.3 - hitTimes[i]), finish);
				}
				double[] rightTimes = new double[] {0.2, 0.4, 0.6};
				for (int i = 0; i < rightTimes.Length; i++) {
					EmitSound("Boss/mge_gun_shot_r_a", (float)rightTimes[i]);
				}
				double[] leftTimes = new double[] {1.1, 1.3, 1.5};
				for (int i = 0; i < leftTimes.Length; i++) {
					EmitSound("Boss/mge_gun_shot_l_a", (float)leftTimes[i]);
				}
				break;
			}
			// Twelve hits every 0.2 from 0.2 to 2.4. r counts them, and both branches play the
			// same sound. A final shot follows at 3.5, with its sound in the callback.
			case "MGE_combo_01": {
				int r = 0;
				double[] hitTimes = new double[] {0.2, 0.4, 0.6, 0.8, 1, 1.2, 1.4, 1.6, 1.8, 2, 2.2, 2.4};
				System.Action finish;
				for (int i = 0; i < hitTimes.Length; i++) {
					if (r % 2 == 1) {
						EmitSound("Boss/mge_gun_shot_r_d", (float)hitTimes[i]);
					} else {
						EmitSound("Boss/mge_gun_shot_r_d", (float)hitTimes[i]);
					}
					finish = (System.Action)delegate {
					};
					EmitEffect("Prefabs/PAR_BlastHitA", 0, 1, 1.2f, (float)hitTimes[i], (float)(hitTimes[i] + 0.3 - hitTimes[i]), finish);
					r++;
				}
				finish = (System.Action)delegate {
					EmitSound("Boss/mge_spgunshot", 0);
				};
				EmitEffect("Prefabs/PAR_BlastHitA", 0, 1.0f, 1.4f, 3.5f, 0.5f, finish);
				break;
			}
			// Three volleys of six hits start at 0.2, 2.2 and 4.2, with the first number at -0.1,
			// 0.1 and -0.1. A last single hit follows at 6.3 at 0.1.
			case "MGE_combo_02": {
				System.Action finish;
				double[] firstTimes = new double[] {0.2, 0.4, 0.6, 0.8, 1, 1.2};
				for (int i = 0; i < firstTimes.Length; i++) {
					finish = (System.Action)delegate {
						EmitSound("Boss/mge_gun_shot_r_d", 0);
					};
					EmitEffect("Prefabs/PAR_BlastHitA", -0.1f, 1.2f, 1.3f, (float)firstTimes[i], (float)(firstTimes[i] + 0.3 - firstTimes[i]), finish);
				}
				double[] secondTimes = new double[] {2.2, 2.4, 2.6, 2.8, 3, 3.2};
				for (int i = 0; i < secondTimes.Length; i++) {
					finish = (System.Action)delegate {
						EmitSound("Boss/mge_gun_shot_l_d", 0);
					};
					EmitEffect("Prefabs/PAR_BlastHitA", 0.1f, 1.2f, 1.3f, (float)secondTimes[i], (float)(secondTimes[i] + 0.3 - secondTimes[i]), finish);
				}
				double[] thirdTimes = new double[] {4.2, 4.4, 4.6, 4.8, 5, 5.2};
				for (int i = 0; i < thirdTimes.Length; i++) {
					finish = (System.Action)delegate {
						EmitSound("Boss/mge_gun_shot_r_d", 0);
					};
					EmitEffect("Prefabs/PAR_BlastHitA", -0.1f, 1.2f, 1.3f, (float)thirdTimes[i], (float)(thirdTimes[i] + 0.3 - thirdTimes[i]), finish);
				}
				finish = (System.Action)delegate {
					EmitSound("Boss/mge_gun_shot_l_d", 0);
				};
				EmitEffect("Prefabs/PAR_BlastHitA", 0.1f, 1.2f, 1.3f, 6.3f, 0.3f, finish);
				break;
			}
			case "MGE_combo_03": {
				EmitSound("Boss/mge_spin_gun_a", 1);
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_BlastHitA", 0.2f, 1, 1.2f, 6.5f, 0.3f, finish);
				EmitSound("Boss/mge_hissatu_gun_shot", 6.5f);
				EmitSound("Boss/mge_horusutar_a", 9.5f);
				break;
			}
			case "TGR_attack_01": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0, 1, 1.8f, 1.5f, 0.4f, finish);
				EmitSound("Boss/tgr_trvdmg_zan_tsuki", 1.5f);
				break;
			}
			case "TGR_attack_02": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0, 1, 1.6f, 0.7f, 0.4f, finish);
				EmitSound("Boss/tgr_trvdmg_zan_lite_c", 0.7f);
				break;
			}
			case "TGR_attack_03": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0, 1, 2.7f, 0.7f, 0.4f, finish);
				EmitSound("Boss/tgr_trvdmg_zan_lite_e", 0.7f);
				break;
			}
			case "TGR_attack_04": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0.1f, 0.8f, 1.4f, 0.8f, 0.4f, finish);
				EmitSound("Boss/tgr_trvdmg_zan_lite_f", 0.8f);
				break;
			}
			case "TGR_attack_05": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0, 0.9f, 2f, 2, 0.4f, finish);
				EmitSound("Boss/tgr_trvdmg_zan_lite_e", 2);
				break;
			}
			case "TGR_attack_06": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0, 1, 1.6f, 2.1f, 0.4f, finish);
				EmitSound("Boss/tgr_trvdmg_zan_lite_c", 2.1f);
				break;
			}
			case "TGR_attack_07": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0.05f, 1.1f, 5.2f, 2.4f, 0.2f, finish);
				EmitSound("Boss/tgr_trvdmg_zan_lite_f", 2.4f);
				break;
			}
			case "TGR_combo_01": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_StarHitA", 0	, 1, 1.8f, 0.7f, 0.3f, finish);
				EmitSound("Boss/gen_trvdmg_dageki_d", 0.7f);
				finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_StarHitA", 0, 1, 2.2f, 1, 0.3f, finish);
				EmitSound("Boss/gen_trvdmg_dageki_d", 1);
				finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0	, 1, 2.6f, 1.5f, 0.3f, finish);
				EmitSound("Boss/tgr_trvdmg_zan_heavy_b", 1.5f);
				break;
			}
			case "TGR_combo_02": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0	, 1, 1.8f, 0.4f, 0.3f, finish);
				EmitSound("Boss/tgr_trvdmg_zan_lite_e", 0.4f);
				finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0	, 1, 1.8f, 0.7f, 0.3f, finish);
				EmitSound("Boss/tgr_trvdmg_zan_heavy_b", 0.7f);
				finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_StarHitA", 0	, 1.2f, 3.2f, 1.1f, 0.3f, finish);
				EmitSound("Boss/gen_trvdmg_dageki_d", 1.1f);
				break;
			}
			case "TYG_attack_01": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_StarHitA", -0.3f, 1, 1, 2.2f, 0.5f, finish);
				EmitSound("Boss/tyg_bat_homerun_b", 2.2f);
				break;
			}
			case "TYG_attack_02": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_StarHitA", 0.1f, 1.1f, 1.2f, 1.8f, 0.5f, finish);
				EmitSound("Boss/tyg_trvdmg_big_b", 1.8f);
				break;
			}
			case "TYG_attack_03": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_StarHitA", 0	, 0.9f, 1.2f, 0.7f, 0.5f, finish);
				EmitSound("Boss/tyg_trvdmg_dalow_a", 0.7f);
				break;
			}
			case "TYG_attack_04": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_StarHitA", 0	, 0.8f, 4.2f, 1.2f, 0.5f, finish);
				EmitSound("Boss/tyg_trvdmg_big_a", 1.2f);
				break;
			}
			case "TYG_attack_05": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_StarHitA", 0	, 0.9f, 4.2f, 1.8f, 1, finish);
				EmitSound("Boss/tyg_trvdmg_big_b", 1.8f);
				break;
			}
			case "TYG_attack_06": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_StarHitA", 1.3f, 0.5f, 1.5f, 0.2f, 0.8f, finish);
				EmitSound("Boss/tyg_trvdmg_ashibarai", 0.2f);
				break;
			}
			// Four hits, with r1 growing by 0.05 each time. The second number is 1.0, 0.95, 0.90
			// and 0.85, and the third is 1.1 + t: 1.3, 1.9, 2.5 and 3.1.
			case "TYG_combo_01": {
				double r1 = 0;
				double[] hitTimes = new double[] {0.2, 0.8, 1.4, 2};
				System.Action finish;
				for (int i = 0; i < hitTimes.Length; i++) {
					finish = (System.Action)delegate {
						EmitSound("Boss/tyg_trvdmg_big_a", 0);
					};
					EmitEffect("Prefabs/PAR_StarHitA", 0, (float)(1 - r1), (float)(1.1 + hitTimes[i]), (float)hitTimes[i], (float)(hitTimes[i] + 0.3 - hitTimes[i]), finish);
					r1 += 0.05;
				}
				finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_StarHitA", 0, 0.8f, 4.1f, 3.0f, 0.3f, finish);
				EmitSound("Boss/tyg_trvdmg_big_b", 3.0f);
				break;
			}
			case "SKE_win": {
				break;
			}
			case "SKE_attack_01": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0, 1, 1.5f, 0.4f, 0.3f, finish);
				EmitSound("Boss/ske_sword_hit_totrv_big_c", 0.4f);
				break;
			}
			// Three hits with a negative third number, -1 - t, giving -1.3, -1.5 and -1.9. A last
			// hit follows at 1.2 with -2.5.
			case "SKE_attack_02": {
				double[] hitTimes = new double[] {0.3, 0.5, 0.9};
				System.Action finish;
				for (int i = 0; i < hitTimes.Length; i++) {
					finish = (System.Action)delegate {
						EmitSound("Boss/ske_gun_shot_a", 0);
					};
					EmitEffect("Prefabs/PAR_StarHitA", 0, 1, (float)(-1 - hitTimes[i]), (float)hitTimes[i], (float)(hitTimes[i] + 0.3 - hitTimes[i]), finish);
				}
				finish = (System.Action)delegate {
					EmitSound("Boss/ske_gun_shot_b", 0);
				};
				EmitEffect("Prefabs/PAR_StarHitA", 0, 1, -2.5f, 1.2f, -0.2f, finish);
				break;
			}
			case "SKE_attack_03": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_StarHitA", 0	, 1.1f, 2.5f, 0.4f, 0.6f, finish);
				EmitSound("Boss/ske_down_metal_a", 0.4f);
				break;
			}
			case "SKE_attack_04": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0, 1.2f, 6, 0.6f, 0.4f, finish);
				EmitSound("Boss/ske_sword_hit_totrv_big_b", 0.6f);
				break;
			}
			case "SKE_attack_05": {
				double[] hitTimes = new double[] {0.3, 0.6, 0.8};
				for (int i = 0; i < hitTimes.Length; i++) {
					System.Action finish = (System.Action)delegate {
						EmitSound("Boss/ske_gun_shot_a", 0);
					};
					EmitEffect("Prefabs/PAR_StarHitA", 0, 1.4f, 1, (float)hitTimes[i], (float)(hitTimes[i] + 0.5 - hitTimes[i]), finish);
				}
				break;
			}
			case "SKE_combo_01": {
				double[] hitTimes = new double[] {0.4, 0.6};
				System.Action finish;
				for (int i = 0; i < hitTimes.Length; i++) {
					finish = (System.Action)delegate {
						EmitSound("Boss/ske_sword_hit_totrv_big_c", 0);
					};
					EmitEffect("Prefabs/PAR_MissleHitA", 0, 0.9f, 2, (float)hitTimes[i], (float)(hitTimes[i] + 0.3 - hitTimes[i]), finish);
				}
				finish = (System.Action)delegate {
					EmitSound("Boss/ske_sword_hit_totrv_big_a", 0);
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0, 1, 3, 1, 0.3f, finish);
				break;
			}
			case "MGN_attack_01": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0, 1, 1.5f, 0.2f, 0.5f, finish);
				EmitSound("Boss/mgn_bk_hit_to_trv", 0.2f);
				break;
			}
			case "MGN_attack_02": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0, 1, 1.5f, 0.2f, 0.5f, finish);
				EmitSound("Boss/mgn_bk_hit_to_trv", 0.2f);
				finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0	, 1, 2.5f, 1.1f, 0.5f, finish);
				EmitSound("Boss/mgn_bk_hit_to_trv_2_a", 1.1f);
				break;
			}
			// Hits at 0.6 or earlier use the first sound, a third number of 1.5 + t and a fifth of
			// 0.3, giving 1.7 and 2.1. Later hits use the second sound, 1.9 + 2t and 0.5, giving
			// 3.7, 4.9 and 5.9.
			case "MGN_attack_03": {
				double[] hitTimes = new double[] {0.2, 0.6, 0.9, 1.5, 2};
				for (int i = 0; i < hitTimes.Length; i++) {
					if (hitTimes[i] <= 0.6) {
						System.Action finish = (System.Action)delegate {
							EmitSound("Boss/mgn_bk_hit_to_trv", 0);
						};
						EmitEffect("Prefabs/PAR_MissleHitA", 0, 1, (float)(1.5 + hitTimes[i]), (float)hitTimes[i], (float)(hitTimes[i] + 0.3 - hitTimes[i]), finish);
					} else {
						System.Action finish = (System.Action)delegate {
							EmitSound("Boss/mgn_bk_hit_to_trv_2_a", 0);
						};
						EmitEffect("Prefabs/PAR_MissleHitA", 0, 1, (float)(1.9 + (hitTimes[i] * 2)), (float)hitTimes[i], (float)(hitTimes[i] + 0.5 - hitTimes[i]), finish);
					}
				}
				break;
			}
			case "MGN_attack_04": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0, 1, 1.7f, 0.2f, 0.3f, finish);
				EmitSound("Boss/mgn_bk_hit_to_trv", 0.2f);
				finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0	, 1, 4.5f, 1.2f, 0.3f, finish);
				EmitSound("Boss/mgn_combo_ground_a", 1.2f);
				finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0, 1, 6, 1.7f, 0.3f, finish);
				EmitSound("Boss/mgn_bk_hit_to_trv_2_a", 1.7f);
				break;
			}
			case "MGN_attack_05": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_MissleHitA", 0, 1, 1.5f, 1.2f, 0.5f, finish);
				EmitSound("Boss/mgn_bk_hit_to_trv", 1.2f);
				break;
			}
		}
	}
	
	/// <summary>
	/// Hit effects for helper attacks, keyed by the same motion name that __hlptest__ plays. Only
	/// numbers 1 to 7 of the ken, gun and nage prefixes have cases. This overload places the effect
	/// on a named bone; where an offset is needed, it is set on the returned EffectPlayer right
	/// after the call. In every case the effect delay matches the EmitSound delay.
	/// </summary>
	public void helpEFFSE(string motName) {
		switch (motName) {
			case "mot_ken_kati_N_1": {
				System.Action finish = (System.Action)delegate {
				};
				EffectPlayer playerPEBA1 = EmitEffect("Prefabs/PAR_MissleHitA", 0, "SholderL", false, 0.2f, 0.6f, finish);
				playerPEBA1.OffsetOnBone = new Vector3(-0.3f, 0, 0);
				EmitSound("PvP/tkl_trvdmg_zanmini_a", 0.2f);
				break;
			}
			case "mot_ken_kati_N_2": {
				System.Action finish = (System.Action)delegate {
				};
				EffectPlayer playerPEBA1 = EmitEffect("Prefabs/PAR_MissleHitA", 0, "SholderR", false, 0.2f, 0.6f, finish);
				playerPEBA1.OffsetOnBone = new Vector3(0.3f, 0, 0);
				EmitSound("PvP/tkl_trvdmg_zanmini_b", 0.2f);
				break;
			}
			case "mot_ken_kati_N_3": {
				System.Action finish = (System.Action)delegate {
				};
				EffectPlayer playerPEBA1 = EmitEffect("Prefabs/PAR_MissleHitA", 0, "Head", false, 0.2f, 0.6f, finish);
				playerPEBA1.OffsetOnBone = new Vector3(0, -0.1f, 0.3f);
				EmitSound("PvP/tkl_trvdmg_zanmini_a", 0.2f);
				break;
			}
			case "mot_ken_kati_N_4": {
				System.Action finish = (System.Action)delegate {
				};
				EffectPlayer playerPEBA1 = EmitEffect("Prefabs/PAR_MissleHitA", 0, "Waist", false, 0.2f, 0.6f, finish);
				playerPEBA1.OffsetOnBone = new Vector3(0, 0.5f, 0);
				EmitSound("PvP/tkl_trvdmg_zanmini_b", 0.2f);
				break;
			}
			case "mot_ken_kati_N_5": {
				System.Action finish = (System.Action)delegate {
				};
				EffectPlayer playerPEBA1 = EmitEffect("Prefabs/PAR_MissleHitA", 0, "Head", false, 0.2f, 0.6f, finish);
				playerPEBA1.OffsetOnBone = new Vector3(0, 0, 0.3f);
				EmitSound("PvP/tkl_trvdmg_zanmini_a", 0.2f);
				break;
			}
			case "mot_ken_kati_N_6": {
				System.Action finish = (System.Action)delegate {
				};
				EffectPlayer playerPEBA1 = EmitEffect("Prefabs/PAR_MissleHitA", 0, "Head", false, 0.2f, 0.6f, finish);
				EmitSound("PvP/tkl_trvdmg_zanmini_b", 0.2f);
				break;
			}
			case "mot_ken_kati_N_7": {
				System.Action finish = (System.Action)delegate {
				};
				EffectPlayer playerPEBA1 = EmitEffect("Prefabs/PAR_MissleHitA", 0, "Head", false, 0.3f, 0.6f, finish);
				EmitSound("PvP/tkl_trvdmg_zanmini_a", 0.3f);
				break;
			}
			case "mot_gun_kati_N_1": {
				System.Action finish = (System.Action)delegate {
				};
				EffectPlayer playerPEBA1 = EmitEffect("Prefabs/PAR_BlastHitA", 0, "Waist", false, 0.2f, 0.6f, finish);
				playerPEBA1.OffsetOnBone = new Vector3(0, 0, 0.5f);
				EmitSound("PvP/savor_trv_guardok_", 0.2f);
				break;
			}
			case "mot_gun_kati_N_2": {
				System.Action finish = (System.Action)delegate {
				};
				EffectPlayer playerPEBA1 = EmitEffect("Prefabs/PAR_BlastHitA", 0, "Waist", false, 0.2f, 0.6f, finish);
				playerPEBA1.OffsetOnBone = new Vector3(0, 0, 0.3f);
				EmitSound("PvP/savor_trv_guardok_b", 0.2f);
				break;
			}
			case "mot_gun_kati_N_3": {
				System.Action finish = (System.Action)delegate {
				};
				EffectPlayer playerPEBA2 = EmitEffect("Prefabs/PAR_BlastHitA", 0, "Neck", false, 0.2f, 0.6f, finish);
				playerPEBA2.OffsetOnBone = new Vector3(0, -0.1f, 0);
				EmitSound("PvP/savor_trv_guardok_", 0.2f);
				break;
			}
			case "mot_gun_kati_N_4": {
				System.Action finish = (System.Action)delegate {
				};
				EffectPlayer playerPEBA2 = EmitEffect("Prefabs/PAR_BlastHitA", 0, "Neck", false, 0.2f, 0.6f, finish);
				playerPEBA2.OffsetOnBone = new Vector3(0, 0, 0.1f);
				EmitSound("PvP/savor_trv_guardok_b", 0.2f);
				break;
			}
			case "mot_gun_kati_N_5": {
				System.Action finish = (System.Action)delegate {
				};
				EffectPlayer playerPEBA3 = EmitEffect("Prefabs/PAR_BlastHitA", 0, "Waist", false, 0.3f, 0.6f, finish);
				playerPEBA3.OffsetOnBone = new Vector3(0, 0, 0.3f);
				EmitSound("PvP/savor_trv_guardok_", 0.3f);
				break;
			}
			case "mot_gun_kati_N_6": {
				System.Action finish = (System.Action)delegate {
				};
				EffectPlayer playerPEBA1 = EmitEffect("Prefabs/PAR_BlastHitA", 0, "Waist", false, 0.4f, 0.5f, finish);
				playerPEBA1.OffsetOnBone = new Vector3(0, 0, 0.3f);
				EmitSound("PvP/savor_trv_guardok_b", 0.4f);
				break;
			}
			case "mot_gun_kati_N_7": {
				System.Action finish = (System.Action)delegate {
				};
				EffectPlayer playerPEBA1 = EmitEffect("Prefabs/PAR_BlastHitA", 0, "Waist", false, 0.3f, 0.6f, finish);
				playerPEBA1.OffsetOnBone = new Vector3(0, 0, 0.5f);
				EmitSound("PvP/savor_trv_guardok_", 0.3f);
				break;
			}
			case "mot_nage_kati_N_1": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_StarHitA", 0, "Head", false, 0.2f, 0.3f, finish);
				EmitSound("PvP/en_zakoA_dmg_savors", 0.2f);
				break;
			}
			case "mot_nage_kati_N_2": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_StarHitA", 0, "Head", false, 0.3f, 0.6f, finish);
				EmitSound("PvP/en_zakoA_dmg_savorb", 0.3f);
				break;
			}
			case "mot_nage_kati_N_3": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_StarHitA", 0, "Head", false, 0.2f, 0.6f, finish);
				EmitSound("PvP/en_zakoA_dmg_savors", 0.2f);
				break;
			}
			case "mot_nage_kati_N_4": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_StarHitA", 0, "KneeL", false, 0.2f, 0.6f, finish);
				EmitSound("PvP/en_zakoA_dmg_savorb", 0.2f);
				break;
			}
			case "mot_nage_kati_N_5": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_StarHitA", 0, "Waist", false, 0.2f, 0.6f, finish);
				EmitSound("PvP/en_zakoA_dmg_savors", 0.2f);
				break;
			}
			case "mot_nage_kati_N_6": {
				System.Action finish = (System.Action)delegate {
				};
				EmitEffect("Prefabs/PAR_StarHitA", 0, "Head", false, 0.2f, 0.6f, finish);
				EmitSound("PvP/en_zakoA_dmg_savorb", 0.2f);
				break;
			}
			case "mot_nage_kati_N_7": {
				System.Action finish = (System.Action)delegate {
				};
				// Only this case passes true for the flag argument.
				EmitEffect("Prefabs/PAR_StarHitA", 0, "Waist", true, 0.2f, 0.3f, finish);
				EmitSound("PvP/en_zakoA_dmg_savors", 0.2f);
				break;
			}
		}
	}
}
