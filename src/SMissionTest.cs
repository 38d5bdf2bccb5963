/*
 * Drives a scripted mission preview as a coroutine state machine built on ScenePlayer.Player.
 * InitialState names __start__, and every public __X__ coroutine ends by calling changeCurrent to
 * hand control to the next state. __start__ loads and arms the player in slot 0, may start random
 * area music, then moves to __main__. __main__ waits for a touch and routes to one event state
 * chosen by the public event flags, falling back to __Enemy__. Event states spawn extra models at
 * the shared chrPos point, play paired motions and let missionEFFSE schedule hits, coins and
 * sounds keyed on the player's motion name. Stage speed and Time.timeScale are global values these
 * states set and restore.
 */
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang.PatternMatching;

[System.Serializable]
public class SMissionTest : ScenePlayer.Player
{
	/// <summary>
	/// Shared spawn point for the player and for every model loaded in the event states. It is held
	/// as doubles and cast to float each time a Vector3 is built.
	/// </summary>
	protected double[] chrPos = new double[] { 18.86, 0, 13.36 };
	/// <summary>
	/// When true, __start__ picks one of six area BGM tracks at random and loops it.
	/// </summary>
	public bool bgmSwich;
	/// <summary>
	/// Chooses which of two player models __start__ loads into slot 0: chrPLCM001 when true,
	/// chrPLCW001 when false.
	/// </summary>
	public bool chrMan = true;
	/// <summary>
	/// Picks the weapon set, intro pose, attack clip family (attack, gun, nage) and win pose. A
	/// value outside ASSASSIN, HITMAN and GRAPPLER falls back to the ASSASSIN assets everywhere
	/// except the intro switch in __start__, which throws.
	/// </summary>
	public Style chrStyle = Style.ASSASSIN;
	/// <summary>
	/// Event flags that __main__ reads after each tap, in the order they are declared here; the
	/// first true one picks the next state. Nothing in this class clears them, so a flag left on
	/// repeats its event on every tap.
	/// </summary>
	public bool eventFever;
	public bool eventLevelup;
	public bool eventDo100;
	public bool eventNoenergy;
	public bool eventCarOK;
	public bool eventNekoOK;
	public bool eventHatoOK;
	public bool eventCarNG;
	public bool eventNekoNG;
	public bool eventHatoNG;
	/// <summary>
	/// Attack variant for __Enemy__, which runs when no flag is set. It is clamped into 1..3 and
	/// written back, so 0 becomes 1 and 7 becomes 3.
	/// </summary>
	public int eventEnemy;

	/// <summary>
	/// Reduces an asset path to the first six characters of its file name without extension;
	/// callers compare the result with "chrPLC" to choose LoadComponentModel over LoadStandalone.
	/// For example, "Character/chrPLCM001" gives "chrPLCM001" and then "chrPLC", so the component
	/// loader is used. "Animal/CAT001" gives "CAT001", which differs, so the standalone loader is
	/// used.
	/// </summary>
	private static string ModelPrefix(string path)
	{
		// With no slash LastIndexOf returns -1, so +1 starts at 0 and the whole path is kept.
		string name = path.Substring(path.LastIndexOf("/") + 1);
		// Only text from the last dot on is removed; a name without a dot stays whole.
		int dot = name.LastIndexOf(".");
		if (dot >= 0)
			name = name.Substring(0, dot);
		return RuntimeServices.Mid(name, 0, 6);
	}

	/// <summary>
	/// First state. It runs the stage at speed 5 for one frame while the player's run loop and
	/// camera start, then stops the stage, plays the style's intro pose and hands over to __main__.
	/// </summary>
	public IEnumerator __start__()
	{
		// Stage speed is shared with later states: 5 keeps the scene moving, and several states
		// set 0 to halt it.
		GetStageControl().speed = 5;
		if (bgmSwich)
		{
			// The integer overload of Random.Range excludes its upper bound, so areaNo is 0 to 5
			// and maps to m_area1 through m_area6.
			int areaNo = UnityEngine.Random.Range(0, 6);
			if (areaNo == 0)
				BgmStart("Mission/BGM/m_area1", true);
			else if (areaNo == 1)
				BgmStart("Mission/BGM/m_area2", true);
			else if (areaNo == 2)
				BgmStart("Mission/BGM/m_area3", true);
			else if (areaNo == 3)
				BgmStart("Mission/BGM/m_area4", true);
			else if (areaNo == 4)
				BgmStart("Mission/BGM/m_area5", true);
			else if (areaNo == 5)
				BgmStart("Mission/BGM/m_area6", true);
			else
				BgmStart("Mission/BGM/m_area1", true);
		}
		if (chrMan)
		{
			// The player model goes into slot 0, which every later player motion and player-aimed
			// effect uses.
			if (ModelPrefix("Character/chrPLCM001") == "chrPLC")
				LoadComponentModel(0, "Character/chrPLCM001");
			else
				LoadStandalone(0, "Character/chrPLCM001");
		}
		else
		{
			if (ModelPrefix("Character/chrPLCW001") == "chrPLC")
				LoadComponentModel(0, "Character/chrPLCW001");
			else
				LoadStandalone(0, "Character/chrPLCW001");
		}
		// Placement and the 90-degree turn about Y follow the load, so getChar(0) returns the
		// model just loaded.
		getChar(0).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);
		getChar(0).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		// HITMAN and GRAPPLER equip the same object in both hand slots, WPN_R and WPN_L. ASSASSIN
		// and any other value get one right-hand object.
		switch (chrStyle)
		{
			case Style.ASSASSIN:
				LoadAndEquip(0, "WPN_R", "Weapon/Weapon_PLC/OBJ1001_n");
				break;
			case Style.HITMAN:
				LoadAndEquip(0, "WPN_R", "Weapon/Weapon_PLC/OBJ2001_n");
				LoadAndEquip(0, "WPN_L", "Weapon/Weapon_PLC/OBJ2001_n");
				break;
			case Style.GRAPPLER:
				LoadAndEquip(0, "WPN_R", "Weapon/Weapon_PLC/OBJ3003_n");
				LoadAndEquip(0, "WPN_L", "Weapon/Weapon_PLC/OBJ3003_n");
				break;
			default:
				LoadAndEquip(0, "WPN_R", "Weapon/Weapon_PLC/OBJ1001_n");
				break;
		}
		// Most event states return the player to this run loop and camera before they leave.
		PlayMotion(0, "mot_mission_run_loop", true);
		PlayCamera("cam_mission_loop");
		// Yielding null gives one frame of running at speed 5 before the stage is halted.
		yield return null;
		GetStageControl().speed = 0;
		switch (chrStyle)
		{
			case Style.ASSASSIN: PlayMotion(0, "ken_intro", true); break;
			case Style.HITMAN: PlayMotion(0, "gun_intro", true); break;
			case Style.GRAPPLER: PlayMotion(0, "nage_intro", true); break;
			// Unlike the other style switches, an unmatched style here throws a Boo MatchError
			// instead of using the ASSASSIN assets.
			default: throw new MatchError("`chrStyle` failed to match `" + chrStyle + "`");
		}
		// Every transition in this class first clears effects when eraseAllEffectAtGo is on.
		if (eraseAllEffectAtGo)
			EraseAllEffects();
		// The first argument matches the name of the coroutine to run next; each state returns to
		// __main__ this way.
		changeCurrent("__main__", "main");
	}

	/// <summary>
	/// Names __start__ as the state the player begins in.
	/// </summary>
	protected override string InitialState()
	{
		return "__start__";
	}

	/// <summary>
	/// Hub state. It waits for a tap, restarts the stage if an earlier state left it at speed 0,
	/// then dispatches to one event state.
	/// </summary>
	public IEnumerator __main__()
	{
		MonoBehaviour.print("tap wait");
		// Polls inp_touch once per frame, with no timeout.
		while (!inp_touch)
			yield return null;
		// __start__, __Do100__ and __noenergy__ leave the speed at 0. This line restores 5 only in
		// that case, so any other speed is kept.
		if (GetStageControl().speed == 0)
			GetStageControl().speed = 5;
		// Flags are checked in priority order, and each branch exits with yield break, so one tap
		// requests at most one transition.
		if (eventFever)
		{
			if (eraseAllEffectAtGo)
				EraseAllEffects();
			changeCurrent("__Fever__", "Fever");
			yield break;
		}
		if (eventLevelup)
		{
			if (eraseAllEffectAtGo)
				EraseAllEffects();
			changeCurrent("__Levelup__", "Levelup");
			yield break;
		}
		if (eventDo100)
		{
			if (eraseAllEffectAtGo)
				EraseAllEffects();
			changeCurrent("__Do100__", "Do100");
			yield break;
		}
		if (eventNoenergy)
		{
			if (eraseAllEffectAtGo)
				EraseAllEffects();
			changeCurrent("__noenergy__", "noenergy");
			yield break;
		}
		if (eventCarOK)
		{
			if (eraseAllEffectAtGo)
				EraseAllEffects();
			changeCurrent("__CarOK__", "CarOK");
			yield break;
		}
		if (eventNekoOK)
		{
			if (eraseAllEffectAtGo)
				EraseAllEffects();
			changeCurrent("__NekoOK__", "NekoOK");
			yield break;
		}
		if (eventHatoOK)
		{
			if (eraseAllEffectAtGo)
				EraseAllEffects();
			changeCurrent("__HatoOK__", "HatoOK");
			yield break;
		}
		if (eventCarNG)
		{
			if (eraseAllEffectAtGo)
				EraseAllEffects();
			changeCurrent("__CarNG__", "CarNG");
			yield break;
		}
		if (eventNekoNG)
		{
			if (eraseAllEffectAtGo)
				EraseAllEffects();
			changeCurrent("__NekoNG__", "NekoNG");
			yield break;
		}
		if (eventHatoNG)
		{
			if (eraseAllEffectAtGo)
				EraseAllEffects();
			changeCurrent("__HatoNG__", "HatoNG");
			yield break;
		}
		// With no flag set, control falls through to the enemy encounter driven by eventEnemy.
		if (eraseAllEffectAtGo)
			EraseAllEffects();
		changeCurrent("__Enemy__", "Enemy");
	}

	/// <summary>
	/// Keeps the run loop and camera going and shows the fever effect on the SpineA bone, lifted
	/// 0.5 up. It then waits 1.5 s, the same figure passed as the effect's last float, before
	/// returning to __main__.
	/// </summary>
	public IEnumerator __Fever__()
	{
		PlayMotion(0, "mot_mission_run_loop", true);
		PlayCamera("cam_mission_loop");
		EffectPlayer old = EmitEffect("Prefabs/Eff_Mission_Fever", 0, "SpineA", false, 0f, 1.5f, () => { });
		old.OffsetOnBone = new Vector3(0, 0.5f, 0);
		yield return new WaitForSeconds(1.5f);
		if (eraseAllEffectAtGo)
			EraseAllEffects();
		changeCurrent("__main__", "main");
	}

	/// <summary>
	/// Encounter with a random enemy in slot 1, followed by a level-up effect. Up to the removal of
	/// slot 1 it matches __Do100__; only the ending differs.
	/// </summary>
	public IEnumerator __Levelup__()
	{
		// Range(0, 2) yields 0 or 1, choosing ENA001 or ENC002 with equal odds.
		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			if (ModelPrefix("Character/Enemy/ENA001") == "chrPLC")
				LoadComponentModel(1, "Character/Enemy/ENA001");
			else
				LoadStandalone(1, "Character/Enemy/ENA001");
		}
		else
		{
			if (ModelPrefix("Character/Enemy/ENC002") == "chrPLC")
				LoadComponentModel(1, "Character/Enemy/ENC002");
			else
				LoadStandalone(1, "Character/Enemy/ENC002");
		}
		getChar(1).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		getChar(1).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);
		// Range(0, 3) is 0 to 2, so rndMot is 1 to 3 and gives the clip number. For example, 2
		// with HITMAN plays mot_mission_gun_2_N for the player and mot_mission_gun_2_Y for the
		// enemy.
		int rndMot = UnityEngine.Random.Range(0, 3) + 1;
		switch (chrStyle)
		{
			case Style.ASSASSIN:
				PlayMotion(0, "mot_mission_attack_" + rndMot + "_N", false);
				PlayMotion(1, "mot_mission_attack_" + rndMot + "_Y", false);
				// Passing the player's _N clip name lets missionEFFSE find the matching hit, coin
				// and sound schedule.
				missionEFFSE("mot_mission_attack_" + rndMot + "_N");
				break;
			case Style.HITMAN:
				PlayMotion(0, "mot_mission_gun_" + rndMot + "_N", false);
				PlayMotion(1, "mot_mission_gun_" + rndMot + "_Y", false);
				missionEFFSE("mot_mission_gun_" + rndMot + "_N");
				// Only gun variant 1 switches camera; the other picks keep the current one.
				if (rndMot == 1)
					PlayCamera("cam_mission_neko");
				break;
			case Style.GRAPPLER:
				PlayMotion(0, "mot_mission_nage_" + rndMot + "_N", false);
				PlayMotion(1, "mot_mission_nage_" + rndMot + "_Y", false);
				missionEFFSE("mot_mission_nage_" + rndMot + "_N");
				break;
			default:
				PlayMotion(0, "mot_mission_attack_" + rndMot + "_N", false);
				PlayMotion(1, "mot_mission_attack_" + rndMot + "_Y", false);
				missionEFFSE("mot_mission_attack_" + rndMot + "_N");
				break;
		}
		// The 2 s wait lets the paired clips and scheduled effects play before slot 1 is
		// destroyed.
		yield return new WaitForSeconds(2f);
		destroyChar(1);
		PlayMotion(0, "mot_mission_run_loop", true);
		PlayCamera("cam_mission_loop");
		// cmd is passed as the callback here; its body is empty.
		EffectPlayer old = EmitEffect("Prefabs/Eff_Mission_LevelUP", 0, "Root", false, 0f, 1.5f, cmd);
		old.OffsetOnBone = new Vector3(0, 0.5f, 0);
		yield return new WaitForSeconds(1.5f);
		if (eraseAllEffectAtGo)
			EraseAllEffects();
		changeCurrent("__main__", "main");
	}

	/// <summary>
	/// Same random enemy encounter as __Levelup__, but it ends by halting the stage and playing the
	/// style's win pose. The stage stays stopped until the next tap, when __main__ restores speed
	/// 5.
	/// </summary>
	public IEnumerator __Do100__()
	{
		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			if (ModelPrefix("Character/Enemy/ENA001") == "chrPLC")
				LoadComponentModel(1, "Character/Enemy/ENA001");
			else
				LoadStandalone(1, "Character/Enemy/ENA001");
		}
		else
		{
			if (ModelPrefix("Character/Enemy/ENC002") == "chrPLC")
				LoadComponentModel(1, "Character/Enemy/ENC002");
			else
				LoadStandalone(1, "Character/Enemy/ENC002");
		}
		getChar(1).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		getChar(1).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);
		int rndMot = UnityEngine.Random.Range(0, 3) + 1;
		switch (chrStyle)
		{
			case Style.ASSASSIN:
				PlayMotion(0, "mot_mission_attack_" + rndMot + "_N", false);
				PlayMotion(1, "mot_mission_attack_" + rndMot + "_Y", false);
				missionEFFSE("mot_mission_attack_" + rndMot + "_N");
				break;
			case Style.HITMAN:
				PlayMotion(0, "mot_mission_gun_" + rndMot + "_N", false);
				PlayMotion(1, "mot_mission_gun_" + rndMot + "_Y", false);
				missionEFFSE("mot_mission_gun_" + rndMot + "_N");
				if (rndMot == 1)
					PlayCamera("cam_mission_neko");
				break;
			case Style.GRAPPLER:
				PlayMotion(0, "mot_mission_nage_" + rndMot + "_N", false);
				PlayMotion(1, "mot_mission_nage_" + rndMot + "_Y", false);
				missionEFFSE("mot_mission_nage_" + rndMot + "_N");
				break;
			default:
				PlayMotion(0, "mot_mission_attack_" + rndMot + "_N", false);
				PlayMotion(1, "mot_mission_attack_" + rndMot + "_Y", false);
				missionEFFSE("mot_mission_attack_" + rndMot + "_N");
				break;
		}
		yield return new WaitForSeconds(2f);
		destroyChar(1);
		PlayMotion(0, "mot_mission_run_loop", true);
		PlayCamera("cam_mission_loop");
		// __main__ checks for this speed of 0 to restart the stage after the tap.
		GetStageControl().speed = 0;
		switch (chrStyle)
		{
			case Style.ASSASSIN: PlayMotion(0, "mot_win", false); break;
			case Style.HITMAN: PlayMotion(0, "mot_win_gun", false); break;
			case Style.GRAPPLER: PlayMotion(0, "mot_win_nage", false); break;
			default: PlayMotion(0, "mot_win", false); break;
		}
		if (eraseAllEffectAtGo)
			EraseAllEffects();
		changeCurrent("__main__", "main");
	}

	/// <summary>
	/// Failure sequence. It halts the stage, plays the start clip for 0.5 s, switches to the
	/// looping failed clip and returns to __main__ at once, so the loop keeps playing during the
	/// tap wait.
	/// </summary>
	public IEnumerator __noenergy__()
	{
		GetStageControl().speed = 0;
		PlayMotion(0, "mot_mission_failed_start", false);
		yield return new WaitForSeconds(0.5f);
		PlayMotion(0, "mot_mission_failed_loop", true);
		if (eraseAllEffectAtGo)
			EraseAllEffects();
		changeCurrent("__main__", "main");
	}

	public IEnumerator __CarOK__()
	{
		// Time.timeScale is global, and WaitForSeconds counts scaled time, so the 0.5 s wait below
		// lasts about 1 s of real time before normal speed returns.
		Time.timeScale = 0.5f;
		if (ModelPrefix("Car/CAR002") == "chrPLC")
			LoadComponentModel(2, "Car/CAR002");
		else
			LoadStandalone(2, "Car/CAR002");
		// The car in slot 2 shares the player's spawn point and turn, and plays its own clip
		// beside the player's.
		getChar(2).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		getChar(2).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);
		PlayMotion(0, "mot_mission_car_ok", false);
		PlayMotion(2, "mot_car", false);
		missionEFFSE("mot_mission_car_ok");
		PlayCamera("cam_mission_car");
		yield return new WaitForSeconds(0.5f);
		// Restored before the remaining 1.5 s wait, so __main__ and later states run at normal
		// speed; if this coroutine stopped earlier, the global scale would stay at 0.5.
		Time.timeScale = 1f;
		yield return new WaitForSeconds(1.5f);
		// Slot 2 is destroyed here; __CarNG__ loads into the same slot.
		destroyChar(2);
		PlayMotion(0, "mot_mission_run_loop", true);
		PlayCamera("cam_mission_loop");
		if (eraseAllEffectAtGo)
			EraseAllEffects();
		changeCurrent("__main__", "main");
	}

	/// <summary>
	/// Same timing as __CarOK__, using model CAR007 and the _ng player clip. Its missionEFFSE entry
	/// adds a hit and an Ouch effect and uses the smaller coin.
	/// </summary>
	public IEnumerator __CarNG__()
	{
		Time.timeScale = 0.5f;
		if (ModelPrefix("Car/CAR007") == "chrPLC")
			LoadComponentModel(2, "Car/CAR007");
		else
			LoadStandalone(2, "Car/CAR007");
		getChar(2).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		getChar(2).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);
		PlayMotion(0, "mot_mission_car_ng", false);
		PlayMotion(2, "mot_car", false);
		missionEFFSE("mot_mission_car_ng");
		PlayCamera("cam_mission_car");
		yield return new WaitForSeconds(0.5f);
		Time.timeScale = 1f;
		yield return new WaitForSeconds(1.5f);
		destroyChar(2);
		PlayMotion(0, "mot_mission_run_loop", true);
		PlayCamera("cam_mission_loop");
		if (eraseAllEffectAtGo)
			EraseAllEffects();
		changeCurrent("__main__", "main");
	}

	/// <summary>
	/// Slow-motion cat sequence, with the cat in slot 3 and the neko camera, following the same
	/// half-speed timing as the car states.
	/// </summary>
	public IEnumerator __NekoOK__()
	{
		Time.timeScale = 0.5f;
		if (ModelPrefix("Animal/CAT001") == "chrPLC")
			LoadComponentModel(3, "Animal/CAT001");
		else
			LoadStandalone(3, "Animal/CAT001");
		getChar(3).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		getChar(3).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);
		PlayMotion(0, "mot_mission_neko_ok", false);
		PlayMotion(3, "mot_neko_ok", false);
		missionEFFSE("mot_mission_neko_ok");
		PlayCamera("cam_mission_neko");
		yield return new WaitForSeconds(0.5f);
		Time.timeScale = 1f;
		yield return new WaitForSeconds(1.5f);
		destroyChar(3);
		PlayMotion(0, "mot_mission_run_loop", true);
		PlayCamera("cam_mission_loop");
		if (eraseAllEffectAtGo)
			EraseAllEffects();
		changeCurrent("__main__", "main");
	}

	/// <summary>
	/// Adds a second model in slot 4 to the cat sequence. Both extra slots are destroyed after the
	/// two waits.
	/// </summary>
	public IEnumerator __NekoNG__()
	{
		Time.timeScale = 0.5f;
		if (ModelPrefix("Animal/CAT001") == "chrPLC")
			LoadComponentModel(3, "Animal/CAT001");
		else
			LoadStandalone(3, "Animal/CAT001");
		getChar(3).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		getChar(3).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);
		if (ModelPrefix("Animal/TGR010") == "chrPLC")
			LoadComponentModel(4, "Animal/TGR010");
		else
			LoadStandalone(4, "Animal/TGR010");
		getChar(4).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		getChar(4).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);
		PlayMotion(0, "mot_mission_neko_ng", false);
		PlayMotion(3, "mot_neko_ng", false);
		PlayMotion(4, "mot_tora", false);
		missionEFFSE("mot_mission_neko_ng");
		PlayCamera("cam_mission_neko");
		yield return new WaitForSeconds(0.5f);
		Time.timeScale = 1f;
		yield return new WaitForSeconds(1.5f);
		destroyChar(3);
		destroyChar(4);
		PlayMotion(0, "mot_mission_run_loop", true);
		PlayCamera("cam_mission_loop");
		if (eraseAllEffectAtGo)
			EraseAllEffects();
		changeCurrent("__main__", "main");
	}

	/// <summary>
	/// Pigeon sequence in slot 5 with the hato camera, using the same half-speed timing as the car
	/// and cat states.
	/// </summary>
	public IEnumerator __HatoOK__()
	{
		Time.timeScale = 0.5f;
		if (ModelPrefix("Animal/PGA001") == "chrPLC")
			LoadComponentModel(5, "Animal/PGA001");
		else
			LoadStandalone(5, "Animal/PGA001");
		getChar(5).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		getChar(5).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);
		PlayMotion(0, "mot_mission_hato_ok", false);
		PlayMotion(5, "mot_hato_ok", false);
		missionEFFSE("mot_mission_hato_ok");
		PlayCamera("cam_mission_hato");
		yield return new WaitForSeconds(0.5f);
		Time.timeScale = 1f;
		yield return new WaitForSeconds(1.5f);
		destroyChar(5);
		PlayMotion(0, "mot_mission_run_loop", true);
		PlayCamera("cam_mission_loop");
		if (eraseAllEffectAtGo)
			EraseAllEffects();
		changeCurrent("__main__", "main");
	}

	/// <summary>
	/// Two pigeons: slot 5 plays the same mot_hato_ok clip as __HatoOK__, while slot 4 plays
	/// mot_hato_ng. Slot 4 is shared with __NekoNG__, and each of the two destroys it before
	/// returning to __main__.
	/// </summary>
	public IEnumerator __HatoNG__()
	{
		Time.timeScale = 0.5f;
		if (ModelPrefix("Animal/PGA001") == "chrPLC")
			LoadComponentModel(5, "Animal/PGA001");
		else
			LoadStandalone(5, "Animal/PGA001");
		getChar(5).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		getChar(5).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);
		if (ModelPrefix("Animal/PGA002") == "chrPLC")
			LoadComponentModel(4, "Animal/PGA002");
		else
			LoadStandalone(4, "Animal/PGA002");
		getChar(4).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		getChar(4).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);
		PlayMotion(0, "mot_mission_hato_ng", false);
		PlayMotion(5, "mot_hato_ok", false);
		PlayMotion(4, "mot_hato_ng", false);
		missionEFFSE("mot_mission_hato_ng");
		PlayCamera("cam_mission_hato");
		yield return new WaitForSeconds(0.5f);
		Time.timeScale = 1f;
		yield return new WaitForSeconds(1.5f);
		destroyChar(5);
		destroyChar(4);
		PlayMotion(0, "mot_mission_run_loop", true);
		PlayCamera("cam_mission_loop");
		if (eraseAllEffectAtGo)
			EraseAllEffects();
		changeCurrent("__main__", "main");
	}

	/// <summary>
	/// Default encounter when no flag is set. It matches the enemy part of __Levelup__, except that
	/// the clip number comes from eventEnemy instead of a random pick.
	/// </summary>
	public IEnumerator __Enemy__()
	{
		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			if (ModelPrefix("Character/Enemy/ENA001") == "chrPLC")
				LoadComponentModel(1, "Character/Enemy/ENA001");
			else
				LoadStandalone(1, "Character/Enemy/ENA001");
		}
		else
		{
			if (ModelPrefix("Character/Enemy/ENC002") == "chrPLC")
				LoadComponentModel(1, "Character/Enemy/ENC002");
			else
				LoadStandalone(1, "Character/Enemy/ENC002");
		}
		getChar(1).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		getChar(1).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);
		// Clamping writes back into the public field, so the corrected value persists for later
		// taps.
		if (eventEnemy < 1)
			eventEnemy = 1;
		if (eventEnemy > 3)
			eventEnemy = 3;
		switch (chrStyle)
		{
			case Style.ASSASSIN:
				PlayMotion(0, "mot_mission_attack_" + eventEnemy + "_N", false);
				PlayMotion(1, "mot_mission_attack_" + eventEnemy + "_Y", false);
				missionEFFSE("mot_mission_attack_" + eventEnemy + "_N");
				break;
			case Style.HITMAN:
				PlayMotion(0, "mot_mission_gun_" + eventEnemy + "_N", false);
				PlayMotion(1, "mot_mission_gun_" + eventEnemy + "_Y", false);
				missionEFFSE("mot_mission_gun_" + eventEnemy + "_N");
				// As in the random encounters, gun variant 1 uses the neko camera.
				if (eventEnemy == 1)
					PlayCamera("cam_mission_neko");
				break;
			case Style.GRAPPLER:
				PlayMotion(0, "mot_mission_nage_" + eventEnemy + "_N", false);
				PlayMotion(1, "mot_mission_nage_" + eventEnemy + "_Y", false);
				missionEFFSE("mot_mission_nage_" + eventEnemy + "_N");
				break;
			default:
				PlayMotion(0, "mot_mission_attack_" + eventEnemy + "_N", false);
				PlayMotion(1, "mot_mission_attack_" + eventEnemy + "_Y", false);
				missionEFFSE("mot_mission_attack_" + eventEnemy + "_N");
				break;
		}
		yield return new WaitForSeconds(2f);
		destroyChar(1);
		PlayMotion(0, "mot_mission_run_loop", true);
		PlayCamera("cam_mission_loop");
		if (eraseAllEffectAtGo)
			EraseAllEffects();
		changeCurrent("__main__", "main");
	}

	/// <summary>
	/// Schedules effects and sounds for one player clip, keyed by its full name; a name that
	/// matches no case does nothing. Enemy clips aim at slot 1, and the car, cat and pigeon clips
	/// aim at slot 0. Every case emits a coin effect and the money_augument sound with the same
	/// float, e.g. 0.7 for mot_mission_attack_1_N.
	/// </summary>
	public void missionEFFSE(string motname)
	{
		// Holds each returned coin or Ouch player just long enough to set its bone offset to zero.
		EffectPlayer old;
		switch (motname)
		{
			case "mot_mission_attack_1_N":
				EmitEffect("Prefabs/PAR_MissleHitA", 1, "Waist", true, 0.7f, 0.3f, () => { });
				EmitSound("Mission/tyg_ballbuster", 0.7f);

				old = EmitEffect("Prefabs/Eff_Mission_Coin_M", 1, "Waist", false, 0.7f, 1.5f, () => { });
				old.OffsetOnBone = new Vector3(0, 0, 0);
				EmitSound("money_augument", 0.7f);
				break;

			case "mot_mission_attack_2_N":
				EmitEffect("Prefabs/PAR_MissleHitA", 1, "HeadT", true, 0.6f, 0.4f, () => { });
				EmitSound("Mission/coconut_hithead", 0.6f);

				old = EmitEffect("Prefabs/Eff_Mission_Coin_M", 1, "HeadT", false, 0.6f, 1.5f, () => { });
				old.OffsetOnBone = new Vector3(0, 0, 0);
				EmitSound("money_augument", 0.6f);
				break;

			case "mot_mission_attack_3_N":
				EmitEffect("Prefabs/PAR_MissleHitA", 1, "HeadT", true, 0.5f, 0.5f, () => { });
				EmitSound("Mission/ena_krtn_pole_a", 0.5f);
				EmitSound("Mission/comic_bane_biyoon1", 1f);

				old = EmitEffect("Prefabs/Eff_Mission_Coin_M", 1, "HeadT", false, 0.5f, 1.5f, () => { });
				old.OffsetOnBone = new Vector3(0, 0, 0);
				EmitSound("money_augument", 0.5f);
				break;

			case "mot_mission_gun_1_N":
				EmitSound("Mission/comic_bane_short", 0.5f);
				// Two blast hits, at 0.7 and 0.8. The sixth argument, se + 0.3 - se, works out to
				// about 0.3 for both.
				foreach (double se in new double[] { 0.7, 0.8 })
				{
					EmitEffect("Prefabs/PAR_BlastHitA", 1, "Waist", false, (float)se, (float)(se + 0.3 - se), () => { });
					EmitSound("Mission/zakocommon_trvdmg_bullet", (float)se);
				}

				old = EmitEffect("Prefabs/Eff_Mission_Coin_M", 1, "Waist", false, 0.8f, 1.5f, () => { });
				old.OffsetOnBone = new Vector3(0, 0, 0);
				EmitSound("money_augument", 0.8f);
				break;

			case "mot_mission_gun_2_N":
				EmitEffect("Prefabs/PAR_BlastHitA", 1, "Waist", false, 0.6f, 0.3f, () => { });
				EmitSound("Mission/zakocommon_trvdmg_bullet", 0.6f);
				EmitSound("Mission/sfx_huttobi5", 0.7f);

				old = EmitEffect("Prefabs/Eff_Mission_Coin_M", 1, "Waist", false, 0.6f, 1.5f, () => { });
				old.OffsetOnBone = new Vector3(0, 0, 0);
				EmitSound("money_augument", 0.6f);
				break;

			case "mot_mission_gun_3_N":
				EmitEffect("Prefabs/PAR_BlastHitA", 1, "SpineB", false, 0.6f, 0.3f, () => { });
				EmitSound("Mission/zakocommon_trvdmg_bullet", 0.5f);
				EmitSound("Mission/enm_grd_ironpole_Rtk", 0.6f);

				old = EmitEffect("Prefabs/Eff_Mission_Coin_M", 1, "SpineB", false, 0.6f, 1.5f, () => { });
				old.OffsetOnBone = new Vector3(0, 0, 0);
				EmitSound("money_augument", 0.6f);
				break;

			case "mot_mission_nage_1_N":
				EmitEffect("Prefabs/PAR_StarHitA", 1, "HeadT", true, 0.7f, 0.3f, () => { });
				EmitSound("Mission/container_hit", 0.7f);

				old = EmitEffect("Prefabs/Eff_Mission_Coin_M", 1, "HeadT", false, 0.7f, 1.5f, () => { });
				old.OffsetOnBone = new Vector3(0, 0, 0);
				EmitSound("money_augument", 0.7f);
				break;

			case "mot_mission_nage_2_N":
				EmitEffect("Prefabs/PAR_StarHitA", 1, "HeadT", true, 0.7f, 0.3f, () => { });
				EmitSound("Mission/ena_krtn_pole_a", 0.7f);

				old = EmitEffect("Prefabs/Eff_Mission_Coin_M", 1, "HeadT", false, 0.7f, 1.5f, () => { });
				old.OffsetOnBone = new Vector3(0, 0, 0);
				EmitSound("money_augument", 0.7f);
				break;

			case "mot_mission_nage_3_N":
				EmitEffect("Prefabs/PAR_StarHitA", 1, "Neck", true, 0.6f, 0.4f, () => { });
				EmitSound("Mission/tkl_sfx_gekitotu_lite", 0.6f);
				EmitSound("Mission/landmine_erasebomb_a", 0.8f);

				old = EmitEffect("Prefabs/Eff_Mission_Coin_M", 1, "Neck", false, 0.6f, 1.6f, () => { });
				old.OffsetOnBone = new Vector3(0, 0, 0);
				EmitSound("money_augument", 0.6f);
				break;

			// The _ok clips get the large coin and the mission_point sound. The _ng clips get the
			// small coin, a hit effect and an Ouch effect on Root.
			case "mot_mission_car_ok":
				EmitSound("Mission/Jingle_Hakken", 0.15f);
				EmitSound("Mission/mission_point", 0.5f);

				old = EmitEffect("Prefabs/Eff_Mission_Coin_L", 0, "Waist", false, 0.5f, 1.5f, () => { });
				old.OffsetOnBone = new Vector3(0, 0, 0);
				EmitSound("money_augument", 0.5f);
				break;

			case "mot_mission_car_ng":
				EmitSound("Mission/Jingle_Hakken", 0.15f);

				EmitEffect("Prefabs/PAR_StarHitA", 0, "Waist", true, 0.5f, 0.5f, () => { });
				EmitSound("Mission/kick_the_dustbox_a", 0.5f);
				EmitSound("Mission/gs_caraway", 0.6f);

				old = EmitEffect("Prefabs/Eff_Mission_Coin_S", 0, "Waist", false, 0.5f, 1.5f, () => { });
				old.OffsetOnBone = new Vector3(0, 0, 0);

				old = EmitEffect("Prefabs/Eff_Ouch", 0, "Root", false, 0.5f, 1.5f, () => { });
				old.OffsetOnBone = new Vector3(0, 0, 0);
				EmitSound("money_augument", 0.5f);
				break;

			case "mot_mission_neko_ok":
				EmitSound("Mission/neko_catch_b", 0.15f);
				EmitSound("Mission/mission_point", 0.5f);

				// The cat and pigeon coins attach to the player's WPN_R and WPN_L bones rather
				// than Waist.
				old = EmitEffect("Prefabs/Eff_Mission_Coin_L", 0, "WPN_R", false, 0.7f, 1.5f, () => { });
				old.OffsetOnBone = new Vector3(0, 0, 0);
				EmitSound("money_augument", 0.7f);
				break;

			case "mot_mission_neko_ng":
				EmitSound("Mission/neko_catch_b", 0.15f);

				EmitEffect("Prefabs/PAR_MissleHitA", 0, "Waist", true, 0.5f, 0.5f, () => { });
				EmitSound("Mission/slotability_tiger_bout_d", 0.5f);

				old = EmitEffect("Prefabs/Eff_Mission_Coin_S", 0, "Waist", false, 0.7f, 1.5f, () => { });
				old.OffsetOnBone = new Vector3(0, 0, 0);

				old = EmitEffect("Prefabs/Eff_Ouch", 0, "Root", false, 0.7f, 1.5f, () => { });
				old.OffsetOnBone = new Vector3(0, 0, 0);
				EmitSound("money_augument", 0.7f);
				break;

			case "mot_mission_hato_ok":
				EmitSound("Mission/Hato_Naki_C", 0.15f);
				EmitSound("Mission/mission_point", 0.5f);

				old = EmitEffect("Prefabs/Eff_Mission_Coin_L", 0, "WPN_L", false, 0.7f, 1.5f, () => { });
				old.OffsetOnBone = new Vector3(0, 0, 0);
				EmitSound("money_augument", 0.7f);
				break;

			case "mot_mission_hato_ng":
				EmitSound("Mission/Hato_Naki_C", 0.15f);

				EmitEffect("Prefabs/PAR_MissleHitA", 0, "Neck", true, 0.6f, 0.4f, () => { });
				EmitSound("Mission/Hato_Osoi_Fly_C", 0.6f);

				old = EmitEffect("Prefabs/Eff_Mission_Coin_S", 0, "Waist", false, 0.7f, 1.5f, () => { });
				old.OffsetOnBone = new Vector3(0, 0, 0);

				old = EmitEffect("Prefabs/Eff_Ouch", 0, "Root", false, 0.7f, 1.5f, () => { });
				old.OffsetOnBone = new Vector3(0, 0, 0);
				EmitSound("money_augument", 0.7f);
				break;
		}
	}

	/// <summary>
	/// Empty method passed as the EmitEffect callback in __Levelup__; any code added here runs
	/// wherever that callback is invoked.
	/// </summary>
	internal void cmd()
	{
	}
}
