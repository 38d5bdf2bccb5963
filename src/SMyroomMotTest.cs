/*
 * Builds a "myroom" test scene: the background level is loaded additively, then one player
 * character (male when chrMan is set, female otherwise) is spawned in slot 0, armed and looped in
 * a sofa motion chosen by chrStyle. InitialState makes the base player begin in __start__, which
 * does all setup in one pass and then hands control to __main__. __main__ waits for a touch and
 * then re-enters itself, so the scene keeps waiting for touches.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;

[Serializable]
public class SMyroomMotTest : ScenePlayer.Player {
    public bool chrMan = true;
    public Style chrStyle = Style.ASSASSIN;
    protected Style preChrStyle = Style.ASSASSIN;

    public IEnumerator __start__() {
        Application.LoadLevelAdditive("bgsetting_myroom");
        if (chrMan) {
            string chrName = "Character/chrPLCM001";
            // Reduces the path to the first six characters of its bare file name:
            // "Character/chrPLCM001" becomes "chrPLCM001" (no extension to strip), then "chrPLC",
            // so the component-model loader is taken.
            var chrIdx = chrName.LastIndexOf("/");
            if (chrIdx >= 0) chrName = chrName.Substring(checked(chrIdx + 1));
            chrIdx = chrName.LastIndexOf(".");
            if (chrIdx >= 0) chrName = chrName.Substring(0, chrIdx);
            chrName = RuntimeServices.Mid(chrName, 0, 6);
            if (chrName == "chrPLC")
                LoadComponentModel(0, "Character/chrPLCM001");
            else
                LoadStandalone(0, "Character/chrPLCM001");
        }
        else {
            string chrName2 = "Character/chrPLCW001";
            var chrIdx2 = chrName2.LastIndexOf("/");
            if (chrIdx2 >= 0) chrName2 = chrName2.Substring(checked(chrIdx2 + 1));
            chrIdx2 = chrName2.LastIndexOf(".");
            if (chrIdx2 >= 0) chrName2 = chrName2.Substring(0, chrIdx2);
            chrName2 = RuntimeServices.Mid(chrName2, 0, 6);
            if (chrName2 == "chrPLC")
                LoadComponentModel(0, "Character/chrPLCW001");
            else
                LoadStandalone(0, "Character/chrPLCW001");
        }
        Style sv0 = chrStyle;
        // Only the weapon and motion depend on chrStyle; the character model was already chosen by
        // chrMan alone.
        if (sv0 == Style.ASSASSIN) {
            LoadAndEquip(0, "WPN_R", "Weapon/Weapon_PLC/OBJ1001_n");
            if (chrMan) PlayMotion(0, "mot_myroom_sofa_ken", true);
            else PlayMotion(0, "mot_myroom_female_sofa_ken", true);
        } else if (sv0 == Style.HITMAN) {
            LoadAndEquip(0, "WPN_R", "Weapon/Weapon_PLC/OBJ2001_n");
            // HITMAN and GRAPPLER load the same model into both the right and left hand slots.
            LoadAndEquip(0, "WPN_L", "Weapon/Weapon_PLC/OBJ2001_n");
            if (chrMan) PlayMotion(0, "mot_myroom_sofa_gun", true);
            else PlayMotion(0, "mot_myroom_female_sofa_gun", true);
        } else if (sv0 == Style.GRAPPLER) {
            LoadAndEquip(0, "WPN_R", "Weapon/Weapon_PLC/OBJ3003_n");
            LoadAndEquip(0, "WPN_L", "Weapon/Weapon_PLC/OBJ3003_n");
            if (chrMan) PlayMotion(0, "mot_myroom_sofa_loop", true);
            else PlayMotion(0, "mot_myroom_female_sofa_nage", true);
        } else {
            // Any style not matched above reuses the ASSASSIN weapon and motion.
            LoadAndEquip(0, "WPN_R", "Weapon/Weapon_PLC/OBJ1001_n");
            if (chrMan) PlayMotion(0, "mot_myroom_sofa_ken", true);
            else PlayMotion(0, "mot_myroom_female_sofa_ken", true);
        }
        if (eraseAllEffectAtGo) EraseAllEffects();
        // Setup finishes without yielding, then switches to the touch-waiting state.
        changeCurrent("__main__", "main");
        return null;
    }

    /// <summary>
    /// Names __start__ as the first state the base player runs.
    /// </summary>
    protected override String InitialState() {
        return "__start__";
    }

    public IEnumerator __main__() {
        // Waiting one frame first means inp_touch is checked no earlier than the next frame.
        yield return null;
        while (!inp_touch) yield return null;
        if (eraseAllEffectAtGo) EraseAllEffects();
        // Re-entering __main__ after a touch restarts the same wait, so this state repeats.
        changeCurrent("__main__", "main");
        yield break;
    }
}
