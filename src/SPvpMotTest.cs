/*
 * Runs a scripted two-character PvP motion test as a chain of coroutine states. __start__ loads a
 * model and weapons for each side, __main__ plays three scripted rounds, and __extra1p__ or
 * __extra2p__ plays a finisher before going back to __main__. The public fields are the inputs:
 * janken and jankenStyle pick each round's winner and style, Sex and Style pick model and weapons,
 * Weapon sets the hits per won round and Extra picks the finisher number. Motion, camera and
 * effect names are built by joining a style, a role tag and a number, and moteffect maps each
 * attacking motion name to timed particle effects and sounds. The round and finisher states wait
 * one frame at a time until IsCameraPlaying is false before the next step, and every state ends by
 * calling changeCurrent with the next state's method name.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// [System.Serializable] lets Unity serialize the public fields below when an instance is held in a
/// serialized field.
/// </summary>
[System.Serializable]
public class SPvpMotTest: ScenePlayer.Player
{
    //じゃんけんen（0:指定しない 1:グー、2:チョキ、3:パー） 
    public int[] janken;
    /// <summary>
    /// Per-round style override, read next to janken. An empty entry falls back to the winning
    /// side's Style1p or Style2p, so a round can show another style's hits while the weapons loaded
    /// in __start__ stay as they are. It also needs at least three entries.
    /// </summary>
    public string[] jankenStyle;
    /// <summary>
    /// 0 makes __start__ load Character/chrPLCM001 for character index 0, and any other value loads
    /// Character/chrPLCW001.
    /// </summary>
    public int Sex1p;
    /// <summary>
    /// Same choice as Sex1p, applied to character index 1.
    /// </summary>
    public int Sex2p;
    /// <summary>
    /// Only "ken", "gun" and "nage" match a case in __start__. Any other value is overwritten there
    /// with "ken", so names built from it afterwards use one of those three unless it is
    /// reassigned.
    /// </summary>
    public string Style1p = "ken";
    /// <summary>
    /// Same rules as Style1p for 2P. It also names the idle motion that index 1 plays at the start
    /// of __main__.
    /// </summary>
    public string Style2p = "ken";
    /// <summary>
    /// Number of hits in a round that 1P wins. __main__ clamps it into 1..5, writes the clamped
    /// value back to this field, then loops that many times.
    /// </summary>
    public int Weapon1p = 1; 
    /// <summary>
    /// Same as Weapon1p, for rounds that 2P wins.
    /// </summary>
    public int Weapon2p = 1; 
    /// <summary>
    /// Finisher number for 1P. A value of 0 or less skips the finisher after a 3-0 sweep.
    /// __extra1p__ clamps it into 1..6 to match the mot_*_EX_N_1..6 cases in moteffect.
    /// </summary>
    public int Extra1p = 1;
    /// <summary>
    /// Same as Extra1p for 2P. It is checked only when 1P did not sweep all three rounds.
    /// </summary>
    public int Extra2p = 1;

    /// <summary>
    /// Defaults to three rounds of hand 1 with no style overrides. With the default Weapon1p 1 and
    /// Extra1p 1, a run of __main__ plays one 1P hit per round (suffixes 1, 2, 3), sweeps 3-0 and
    /// goes on to __extra1p__.
    /// </summary>
    public SPvpMotTest()
    {
        janken = new int[]{1,1,1};
        jankenStyle = new string[]{string.Empty, string.Empty, string.Empty};
    }
    
    /// <summary>
    /// Loads assets for both characters in one pass: the model by Sex and then the weapons by
    /// Style, for index 0 and then index 1. It contains no yield, so it is an ordinary method
    /// rather than an iterator and returns null.
    /// </summary>
    public IEnumerator __start__()
    {
        SPvpMotTest m = this;
        //1P
        if(Sex1p==0)
        {
            // Reduces the resource path to a bare file name before testing its prefix.
            // "Character/chrPLCM001" loses everything up to the last '/' and becomes "chrPLCM001",
            // and with no '.' present the dot step leaves it unchanged.
            var cpn=("Character/chrPLCM001");
            var _slash=cpn.LastIndexOf("/");
            if(_slash>=0)
                cpn=cpn.Substring(_slash+1);
            var __dot=cpn.LastIndexOf(".");
            if (__dot>=0)
                cpn=cpn.Substring(0,__dot);
            // Compares the first six characters, taken with the Boo runtime's Mid(cpn, 0, 6), to
            // "chrPLC". For this literal they match, so LoadComponentModel is called;
            // LoadStandalone is the branch for names without that prefix. Either loader gets the
            // full path, not the trimmed name.
            if(((string)Boo.Lang.Runtime.RuntimeServices.Mid(cpn, 0, 6))=="chrPLC")
                m.LoadComponentModel(0, "Character/chrPLCM001");
            else m.LoadStandalone(0, "Character/chrPLCM001");
        }
        else 
        {
            // Same trimming for the path used when Sex1p is nonzero. "chrPLCW001" also starts with
            // "chrPLC", so LoadComponentModel runs here too.
            var __cpn=("Character/chrPLCW001");
            var __slash=__cpn.LastIndexOf("/");
            if(__slash>=0)
                __cpn=__cpn.Substring(__slash+1);
            var ___dot=__cpn.LastIndexOf(".");
            if (___dot>=0)
                __cpn=__cpn.Substring(0,___dot);
            if(((string)Boo.Lang.Runtime.RuntimeServices.Mid(__cpn, 0, 6))=="chrPLC")
                m.LoadComponentModel(0, "Character/chrPLCW001");
            else m.LoadStandalone(0, "Character/chrPLCW001");
        } 

        // Attaches weapons by style to the "WPN_R" and "WPN_L" slots. ken uses the right slot
        // only, while gun and nage load the same object into both slots.
        switch(Style1p)
        {
            case "ken":
                m.LoadAndEquip(0, "WPN_R", "Weapon/Weapon_PLC/OBJ1001_n");
                break;
            case "gun":
                m.LoadAndEquip(0, "WPN_R", "Weapon/Weapon_PLC/OBJ2001_n");
                m.LoadAndEquip(0, "WPN_L", "Weapon/Weapon_PLC/OBJ2001_n");
                break;
            case "nage":
                m.LoadAndEquip(0, "WPN_R", "Weapon/Weapon_PLC/OBJ3001_n");
                m.LoadAndEquip(0, "WPN_L", "Weapon/Weapon_PLC/OBJ3001_n");
                break;
            default:
                // Resets the field itself, not just the choice made here, so __main__ and the
                // finisher build "mot_ken_..." names instead of names for an unrecognised style.
                Style1p = "ken";
                m.LoadAndEquip(0, "WPN_R", "Weapon/Weapon_PLC/OBJ1001_n");
                break;
        } 
        //2P
        if(Sex2p==0)
        {
            // 2P repeats the 1P steps with character index 1. Model choice and name trimming work
            // the same way.
            var cpn=("Character/chrPLCM001");
            var _slash=cpn.LastIndexOf("/");
            if(_slash>=0)
                cpn=cpn.Substring(_slash+1);
            var __dot=cpn.LastIndexOf(".");
            if (__dot>=0)
                cpn=cpn.Substring(0,__dot);
            if(((string)Boo.Lang.Runtime.RuntimeServices.Mid(cpn, 0, 6))=="chrPLC")
                m.LoadComponentModel(1, "Character/chrPLCM001");
            else m.LoadStandalone(1, "Character/chrPLCM001");
        }
        else
        {
            var __cpn=("Character/chrPLCW001");
            var __slash=__cpn.LastIndexOf("/");
            if(__slash>=0)
                __cpn=__cpn.Substring(__slash+1);
            var ___dot=__cpn.LastIndexOf(".");
            if (___dot>=0)
                __cpn=__cpn.Substring(0,___dot);
            if(((string)Boo.Lang.Runtime.RuntimeServices.Mid(__cpn, 0, 6))=="chrPLC")
                m.LoadComponentModel(1, "Character/chrPLCW001");
            else m.LoadStandalone(1, "Character/chrPLCW001");
        } 

        // Same style table as for 1P, with the unknown-style fallback writing "ken" into Style2p.
        switch(Style2p)
        {
            case "ken":
                m.LoadAndEquip(1, "WPN_R", "Weapon/Weapon_PLC/OBJ1001_n");
                break;
            case "gun":
                m.LoadAndEquip(1, "WPN_R", "Weapon/Weapon_PLC/OBJ2001_n");
                m.LoadAndEquip(1, "WPN_L", "Weapon/Weapon_PLC/OBJ2001_n");
                break;
            case "nage":
                m.LoadAndEquip(1, "WPN_R", "Weapon/Weapon_PLC/OBJ3001_n");
                m.LoadAndEquip(1, "WPN_L", "Weapon/Weapon_PLC/OBJ3001_n");
                break;
            default:
                Style2p = "ken";
                m.LoadAndEquip(1, "WPN_R", "Weapon/Weapon_PLC/OBJ1001_n");
                break;
        } 
        // EraseAllEffects runs only when the inherited eraseAllEffectAtGo flag is set.
        // changeCurrent then gets the __main__ method name with "main", the same pair every state
        // uses to go on to the round sequence.
        if(this.eraseAllEffectAtGo) this.EraseAllEffects();	changeCurrent("__main__", "main"); return null;
    }

    /// <summary>
    /// Returns the __start__ method's name, the same way changeCurrent is given method names
    /// elsewhere in this class.
    /// </summary>
    protected override string InitialState() { return "__start__"; }
    
    /* state main */
    public IEnumerator __main__()
    {
        //初期化　-----------------------------------------
        int win1p = 0;	//1p勝ち数
        int win2p = 0;	//2p勝ち数
        // Starts at 1 and rises once per 1P hit, so the first value shown is 2. It is local, so it
        // restarts each time __main__ is entered, but it carries across the three rounds of one
        // run.
        int combo = 1;	
        
        // Disables character 0 and shows 2P's idle, for example "mot_ken_idol_1", under the idle
        // camera. This idle motion passes true as the third argument, unlike the round motions,
        // which pass false.
        enableChar(0, false);
        PlayMotion(1, ("mot_"+Style2p)+"_idol_1", true);
        PlayCamera("cam_idol");
        // Yields one frame before the first poll of inp_touch, then polls once per frame until it
        // is true.
        yield return null;

        while(!inp_touch)
            yield return null;

        // Character 0 is enabled again only after the touch, just before the first round.
        enableChar(0, true);
        
        //カウント
        for(int round = 0; round<3; ++round)
        {
            // One iteration per round, so janken and jankenStyle must each hold at least three
            // entries.
            int hand = janken[round];
            if(hand==1)   //グー
            {
                win1p+=1;
                //高速連打
                if(Weapon1p>5) Weapon1p=5;
                // The 1..5 clamp together with round 0..2 keeps the motion suffix (hit + 1) +
                // round within 1..7, the range of kati_N cases in moteffect. For example, round 2
                // with Weapon1p 5 gives suffixes 3, 4, 5, 6, 7.
                if(Weapon1p<1) Weapon1p=1;
                string style = jankenStyle[round];
                // An empty override means the round uses 1P's own style.
                if(jankenStyle[round]==string.Empty)
                    style=Style1p;
                int hits = Weapon1p; 
                for (int hit = 0; hit < hits; hit += 1)
                {
                    // Index 0 plays the _kati_N_ motion and index 1 the _kati_Y_ motion with the
                    // same suffix. The suffix is integer addition done before concatenation, so
                    // hit 0 in round 1 gives "mot_ken_kati_N_2", not "mot_ken_kati_N_11".
                    PlayMotion(0, (((("mot_"+style)+"_kati_N_")+((hit + 1) + round))), false);
                    PlayMotion(1, (((("mot_"+style)+"_kati_Y_")+((hit + 1) + round))), false);
                    PlayCamera((((("cam_"+style)+"_kati_N_")+((hit + 1) + round))));
                    
                    //モーションイベント
                    moteffect((((("mot_"+style)+"_kati_N_")+((hit + 1) + round))), 1);
                    // moteffect above is given the _kati_N_ name with y = 1, the index playing
                    // _kati_Y_. This loop then holds the coroutine one frame at a time until
                    // IsCameraPlaying is false, so each hit's camera ends before the next hit
                    // starts.
                    while(IsCameraPlaying)
                    {
                        yield return null;
                    }
                    // Only 1P hits raise the combo counter; 2P's branch leaves the counter and the
                    // combo UI untouched.
                    combo+=1;
                    // combo starts at 1, so after the increment this always holds, and the combo
                    // logo and number are updated on every 1P hit.
                    if(combo>1)
                    {
                        BossUI.enable("/LogoCombo/Combo");
                        BossUI.SetText("/LogoCombo/ComboNum", (""+combo));
                    }
                }
            }
            else if(hand==2) //チョキ
            {
                // 2P's win mirrors 1P's using Weapon2p and Style2p, with the roles swapped. Index
                // 0 plays _kati_Y_, index 1 plays _kati_N_, and moteffect gets y = 0.
                win2p+=1;
                //高速キック
                if(Weapon2p>5) Weapon2p=5;
                // Same 1..5 clamp as for 1P, keeping the suffixes within 1..7.
                if(Weapon2p<1) Weapon2p=1;
                string style = jankenStyle[round];
                // An empty override falls back to Style2p.
                if(jankenStyle[round]==string.Empty)
                    style=Style2p;
                int hits = Weapon2p; 
                for (int hit = 0; hit < hits; hit += 1)
                {
                    // The camera and moteffect still use the _kati_N_ name, as in 1P's branch, so
                    // one effect table serves both sides and only the y argument changes.
                    PlayMotion(0, (((("mot_"+style)+"_kati_Y_")+((hit + 1) + round))), false);
                    PlayMotion(1, (((("mot_"+style)+"_kati_N_")+((hit + 1) + round))), false);
                    PlayCamera((((("cam_"+style)+"_kati_N_")+((hit + 1) + round))));
                    
                    //モーションイベント
                    moteffect((((("mot_"+style)+"_kati_N_")+((hit + 1) + round))), 0);
                    // Waits for each hit's camera before the next hit starts.
                    while(IsCameraPlaying)
                    {
                        yield return null;
                    }
                }
            }
            else //あいこ
            {
                // Any hand other than 1 or 2 lands here. The tie motions and camera are fixed
                // names that depend on neither style nor the round.
                PlayMotion(0, "mot_ken_aiko_Y", false);
                PlayMotion(1, "mot_ken_aiko_N", false);
                PlayCamera("cam_aiko");

                //モーションイベント
                System.Action effectDone = new System.Action(OnClashEffectDone);
                // This EmitEffect overload takes no bone name. OnClashEffectDone, an empty method,
                // is passed as its callback.
                EmitEffect("Prefabs/LightningStrike", 0, 1.2f, 0.6f, 0, 0.5f, effectDone);
                EmitSound("PvP/savor_trv_hajikare", 0);
                while(IsCameraPlaying)
                {
                    yield return null;
                }
            }
            // One extra frame between rounds, after the camera wait.
            yield return null;
        }  
        // Hides the whole combo logo once after all three rounds, even when no 1P hit ever enabled
        // it.
        BossUI.disable("/LogoCombo");

        //MOT終了する場合のみ必殺技
        if(win1p==3 && Extra1p>0)
        {
            // Reached only when all three janken entries were 1 and Extra1p is positive. If
            // Extra1p is 0 or less, the 2P test also fails, because win2p is 0 after a 1P sweep,
            // and the else branch restarts __main__. yield break ends this coroutine once
            // changeCurrent has been called.
            if(eraseAllEffectAtGo) EraseAllEffects();	changeCurrent("__extra1p__", "extra1p"); yield break;
        }
        else if(win2p==3 && Extra2p>0)
        {
            // Reached when all three entries were 2 and Extra2p is positive.
            if(eraseAllEffectAtGo) EraseAllEffects();	changeCurrent("__extra2p__", "extra2p"); yield break;
        }
        else
        {
            // Any split result, including ties, starts __main__ again. That run waits for another
            // touch before replaying the same janken script.
            if(eraseAllEffectAtGo) EraseAllEffects();	changeCurrent("__main__", "main"); yield break;
        }
    }
    
    /* state extra1p */
    public IEnumerator __extra1p__()
    {
        // Clamps the finisher number into 1..6 and writes it back to the field. For example, 9
        // becomes 6, which with Style1p "ken" gives "mot_ken_EX_N_6".
        if(Extra1p>6)
            Extra1p=6;
        if(Extra1p<1)
            Extra1p=1;
        
        // The Hissatu logo stays enabled only for the charge (_tame_) motions and camera, and is
        // disabled once that camera stops.
        BossUI.enable("/Hissatu/Hissatuwaza");
        // Both characters play motions named from the attacker's Style1p: index 0 with _N and
        // index 1 with _Y.
        PlayMotion(0, ("mot_"+Style1p)+"_tame_N", false);
        PlayMotion(1, ("mot_"+Style1p)+"_tame_Y", false);
        PlayCamera(("cam_"+Style1p)+"_tame");
        
        EmitSound("PvP/mam_doppel_sfx", 0);
        while(IsCameraPlaying)
        {
            yield return null;
        }
        BossUI.disable("/Hissatu/Hissatuwaza");
        
        // In the second phase the finisher names carry the clamped number directly, for example
        // "mot_gun_EX_N_3" and camera "cam_gun_EX_3". moteffect gets the index-0 name with y = 1.
        PlayMotion(0, (("mot_"+Style1p)+"_EX_N_")+Extra1p, false);
        PlayMotion(1, (("mot_"+Style1p)+"_EX_Y_")+Extra1p, false);
        PlayCamera(("cam_"+Style1p)+"_EX_"+Extra1p);
        
        //モーションイベント
        moteffect((("mot_"+Style1p)+"_EX_N_")+Extra1p, 1);
        while(IsCameraPlaying)
        {
            yield return null;
        }
        // Returns to __main__ after the finisher, so the test cycles back to waiting for a touch.
        if(eraseAllEffectAtGo) EraseAllEffects();	changeCurrent("__main__", "main"); yield break;
    }

    /* state extra2p */
    public IEnumerator __extra2p__()
    {
        // Same 1..6 clamp as the 1P finisher, applied to Extra2p.
        if(Extra2p>6)
            Extra2p=6;
        if(Extra2p<1)
            Extra2p=1;
        
        // Mirrors __extra1p__ with Style2p and Extra2p. Index 0 still plays the _N motions and
        // index 1 the _Y motions, while moteffect gets y = 0.
        BossUI.enable("/Hissatu/Hissatuwaza");
        PlayMotion(0, ("mot_"+Style2p)+"_tame_N", false);
        PlayMotion(1, ("mot_"+Style2p)+"_tame_Y", false);
        PlayCamera(("cam_"+Style2p)+"_tame");
        
        EmitSound("PvP/mam_doppel_sfx", 0);
        while(IsCameraPlaying)
        {
            yield return null;
        }
        BossUI.disable("/Hissatu/Hissatuwaza");
        
        PlayMotion(0, (("mot_"+Style2p)+"_EX_N_")+Extra2p, false);
        PlayMotion(1, (("mot_"+Style2p)+"_EX_Y_")+Extra2p, false);
        PlayCamera(("cam_"+Style2p)+"_EX_"+Extra2p);
        
        //モーションイベント
        moteffect(("mot_"+Style2p)+"_EX_N_"+Extra2p, 0);
        while(IsCameraPlaying)
        {
            yield return null;
        }
        // Back to __main__, as in the 1P finisher.
        if(eraseAllEffectAtGo) EraseAllEffects();	changeCurrent("__main__", "main"); yield break;
    }
    
    /// <summary>
    /// Matches the motion name exactly against kati_N_1..7 and EX_N_1..6 for ken, gun and nage, and
    /// emits that name's effects and sounds. y is always the second EmitEffect argument; in
    /// __main__ it equals the index playing the _kati_Y_ motion. A name with no matching branch,
    /// such as one built from an unrecognised jankenStyle entry, emits nothing.
    /// </summary>
    public void moteffect(string motname, int y)//モーション情報
    {
        SPvpMotTest i = this;
        string __switch1 = motname;
        System.Action bteffect;
        EffectPlayer c0;
        // Used only by the mot_gun_EX_N_1 branch.
        int hitCount;
        // In each branch, bteffect is an empty delegate handed to EmitEffect as its callback, so
        // nothing runs when it is invoked. The returned EffectPlayer is kept in c0 only where an
        // OffsetOnBone shift is applied.
        if(__switch1=="mot_ken_kati_N_1")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            // The fifth EmitEffect argument matches the time given to EmitSound in this branch
            // (0.2f). OffsetOnBone then shifts the effect relative to the SholderL bone.
            c0 = i.EmitEffect("Prefabs/PAR_MissleHitA", y, "SholderL", false, 0.2f, 0.6f, bteffect);
            c0.OffsetOnBone = new Vector3(-0.3f, 0, 0);
            //------------------------------------------------------------
            i.EmitSound("PvP/tkl_trvdmg_zanmini_a", 0.2f);
            //------------------------------------------------------------
        }
        else if(__switch1 =="mot_ken_kati_N_2")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            // Mirror of hit 1 on the other shoulder: SholderR with a +0.3 x offset instead of
            // -0.3, paired with the _b sound.
            c0 = i.EmitEffect("Prefabs/PAR_MissleHitA", y, "SholderR", false, 0.2f, 0.6f, bteffect);
            c0.OffsetOnBone = new Vector3(0.3f, 0, 0);
            //------------------------------------------------------------
            i.EmitSound("PvP/tkl_trvdmg_zanmini_b", 0.2f);
            //------------------------------------------------------------
        }
        else if(__switch1 =="mot_ken_kati_N_3")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            // Hits 3 to 5 keep alternating the _a and _b sounds as hits 1 and 2 do, moving to Head
            // and Waist with their own offsets.
            c0 = i.EmitEffect("Prefabs/PAR_MissleHitA", y, "Head", false, 0.2f, 0.6f, bteffect);
            c0.OffsetOnBone = new Vector3(0, -0.1f, 0.3f);
            //------------------------------------------------------------
            i.EmitSound("PvP/tkl_trvdmg_zanmini_a", 0.2f);
            //------------------------------------------------------------
        }
        else if(__switch1 =="mot_ken_kati_N_4")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            c0 = i.EmitEffect("Prefabs/PAR_MissleHitA", y, "Waist", false, 0.2f, 0.6f, bteffect);
            c0.OffsetOnBone = new Vector3(0, 0.5f, 0);
            //------------------------------------------------------------
            i.EmitSound("PvP/tkl_trvdmg_zanmini_b", 0.2f);
            //------------------------------------------------------------
        }
        else if(__switch1 =="mot_ken_kati_N_5")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            c0 = i.EmitEffect("Prefabs/PAR_MissleHitA", y, "Head", false, 0.2f, 0.6f, bteffect);
            c0.OffsetOnBone = new Vector3(0, 0, 0.3f); 
            //------------------------------------------------------------
            i.EmitSound("PvP/tkl_trvdmg_zanmini_a", 0.2f);
            //------------------------------------------------------------
        }
        else if(__switch1 =="mot_ken_kati_N_6")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            // Hits 6 and 7 apply no OffsetOnBone, so the returned EffectPlayer is not kept.
            i.EmitEffect("Prefabs/PAR_MissleHitA", y, "Head", false, 0.2f, 0.6f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/tkl_trvdmg_zanmini_b", 0.2f);
            //------------------------------------------------------------
        }
        else if(__switch1 =="mot_ken_kati_N_7")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            // The last ken kati hit is timed at 0.3f for both effect and sound, instead of 0.2f.
            i.EmitEffect("Prefabs/PAR_MissleHitA", y, "Head", false, 0.3f, 0.6f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/tkl_trvdmg_zanmini_a", 0.3f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_ken_EX_N_1")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            // The ken finishers spread several sounds over the motion. Here the effect at 1f lines
            // up with the second sound, while the first and last sounds fall before and after it.
            c0 = i.EmitEffect("Prefabs/PAR_MissleHitA", y, "Waist", false, 1f, 0.5f, bteffect);
            c0.OffsetOnBone = new Vector3(0.1f, 0.2f, 0.1f);
            //------------------------------------------------------------
            i.EmitSound("PvP/gen_boneori_power", 0.2f);
            i.EmitSound("PvP/sfx_sasu2", 1f);
            i.EmitSound("PvP/enm_Down_CarpetB", 3.2f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_ken_EX_N_2")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            // Two effects at different times and bones: a star hit on Neck at 0.1f and a missile
            // hit on Waist at 0.6f, each with its own OffsetOnBone.
            c0 = i.EmitEffect("Prefabs/PAR_StarHitA", y, "Neck", false, 0.1f, 0.3f, bteffect);
            c0.OffsetOnBone = new Vector3(0, 0, 0.2f);
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            c0 = i.EmitEffect("Prefabs/PAR_MissleHitA", y, "Waist", false, 0.6f, 0.5f, bteffect);
            c0.OffsetOnBone = new Vector3(0, 0, 0.1f);
            //------------------------------------------------------------
            i.EmitSound("PvP/enm_BykeHikare_a", 0.1f);
            i.EmitSound("PvP/sfx_sasu4", 0.6f);
            i.EmitSound("PvP/enm_Down_A", 2f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_ken_EX_N_3")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            // From here on some effects pass true as the fourth argument. All kati hits pass false
            // except mot_nage_kati_N_7.
            i.EmitEffect("Prefabs/PAR_MissleHitA", y, "Head", true, 1.1f, 0.5f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/sff_handbomb_throw_a", 0.7f);
            i.EmitSound("PvP/sfx_todome2_tk1_X", 1.1f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_ken_EX_N_4")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            // Three effects at 0.2f, 1f and 1.8f alongside four sounds; the sound at 0.9f has no
            // effect at its time.
            i.EmitEffect("Prefabs/PAR_StarHitA", y, "AnkleR", false, 0.2f, 0.3f, bteffect);
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_MissleHitA", y, "Waist", true, 1f, 0.5f, bteffect);
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_MissleHitA", y, "Waist", true, 1.8f, 0.3f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/KICK_HIT_B", 0.2f);
            i.EmitSound("PvP/tkl_sfx_tatakitsuke_a", 0.9f);
            i.EmitSound("PvP/slice2_neck", 1f);
            i.EmitSound("PvP/sfx_todome3_X", 1.8f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_ken_EX_N_5")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_StarHitA", y, "Waist", true, 0.2f, 0.3f, bteffect);
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_MissleHitA", y, "HipL", true, 2f, 0.3f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/tgr_trvdmg_da_lite2_b", 0.2f);
            i.EmitSound("PvP/Ball_HIT", 2f);
            i.EmitSound("PvP/Ball_HIT_Success", 2.1f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_ken_EX_N_6")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_MissleHitA", y, "Waist", true, 1.5f, 0.5f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/JST_sfx_ungardsign", 0);
            i.EmitSound("PvP/tkl_BKswish_todome_d", 1.5f);
            i.EmitSound("PvP/sfx_todome", 1.5f);
            i.EmitSound("PvP/tgr_die_down", 2.1f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_gun_kati_N_1")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            // Gun kati hits use the blast prefab on Waist or Neck. Each is shifted with
            // OffsetOnBone and timed to match its guardok sound.
            c0 = i.EmitEffect("Prefabs/PAR_BlastHitA", y, "Waist", false, 0.2f, 0.6f, bteffect);
            c0.OffsetOnBone = new Vector3(0, 0, 0.5f);
            //------------------------------------------------------------
            i.EmitSound("PvP/savor_trv_guardok_", 0.2f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_gun_kati_N_2")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            c0 = i.EmitEffect("Prefabs/PAR_BlastHitA", y, "Waist", false, 0.2f, 0.6f, bteffect);
            c0.OffsetOnBone = new Vector3(0, 0, 0.3f);
            //------------------------------------------------------------
            i.EmitSound("PvP/savor_trv_guardok_b", 0.2f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_gun_kati_N_3")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            c0 = i.EmitEffect("Prefabs/PAR_BlastHitA", y, "Neck", false, 0.2f, 0.6f, bteffect);
            c0.OffsetOnBone = new Vector3(0, -0.1f, 0);
            //------------------------------------------------------------
            i.EmitSound("PvP/savor_trv_guardok_", 0.2f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_gun_kati_N_4")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            c0 = i.EmitEffect("Prefabs/PAR_BlastHitA", y, "Neck", false, 0.2f, 0.6f, bteffect);
            c0.OffsetOnBone = new Vector3(0, 0, 0.1f);
            //------------------------------------------------------------
            i.EmitSound("PvP/savor_trv_guardok_b", 0.2f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_gun_kati_N_5")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            c0 = i.EmitEffect("Prefabs/PAR_BlastHitA", y, "Waist", false, 0.3f, 0.6f, bteffect);
            c0.OffsetOnBone = new Vector3(0, 0, 0.3f);
            //------------------------------------------------------------
            i.EmitSound("PvP/savor_trv_guardok_", 0.3f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_gun_kati_N_6")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            // Hit 6 is timed at 0.4f and is the one gun kati hit with 0.5f instead of 0.6f as the
            // sixth argument.
            c0 = i.EmitEffect("Prefabs/PAR_BlastHitA", y, "Waist", false, 0.4f, 0.5f, bteffect);
            c0.OffsetOnBone = new Vector3(0, 0, 0.3f);
            //------------------------------------------------------------
            i.EmitSound("PvP/savor_trv_guardok_b", 0.4f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_gun_kati_N_7")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            c0 = i.EmitEffect("Prefabs/PAR_BlastHitA", y, "Waist", false, 0.3f, 0.6f, bteffect);
            c0.OffsetOnBone = new Vector3(0, 0, 0.5f);
            //------------------------------------------------------------
            i.EmitSound("PvP/savor_trv_guardok_", 0.3f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_gun_EX_N_1")
        {
            //------------------------------------------------------------
            hitCount = 0;
            // index and hitCount advance together, so hitCount % 2 alternates sides: 0.3 on
            // SholderR, 0.5 on SholderL, 0.7 on SholderR, and so on, ending with 1.3 on SholderL.
            int index = 0;
            
            // Six emission times, each getting one effect and one sound.
            double[] times = new double[]{0.3, 0.5, 0.7, 0.9, 1.1, 1.3};
            // checked makes the increment throw OverflowException on overflow; with six entries
            // the counter stops at 6.
            for (int count = times.Length; index < count; index = checked(index + 1))
            {
                if(hitCount%2==0)
                {
                    bteffect = new System.Action(delegate()
                    {
                    });
                    // The sixth argument, times[index] + 0.3 - times[index], works out to about
                    // 0.3 for every entry; it is computed in double and then cast to float.
                    i.EmitEffect("Prefabs/PAR_BlastHitA", y, "SholderR", false, (float)times[index], (float)(times[index] + 0.3 - times[index]), bteffect);
                }
                else 
                {
                    bteffect = new System.Action(delegate()
                    {
                    });
                    i.EmitEffect("Prefabs/PAR_BlastHitA", y, "SholderL", false, (float)times[index], (float)(times[index] + 0.3 - times[index]), bteffect);
                }	
                //------------------------------------------------------------
                i.EmitSound("PvP/sfx_rejetcs", (float)times[index]);
                hitCount += 1;
            }
        }
        else if(__switch1=="mot_gun_EX_N_2")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            // A star hit at 0.2f and a blast at 1.1f, each with a sound at the same time, then a
            // final sound at 1.7f with no effect.
            i.EmitEffect("Prefabs/PAR_StarHitA", y, "Waist", true, 0.2f, 0.3f, bteffect);
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_BlastHitA", y, "SholderL", false, 1.1f, 0.5f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/tgr_trvdmg_da_lite2_b", 0.2f);
            i.EmitSound("PvP/sfx_rejects2_X", 1.1f);
            i.EmitSound("PvP/tyg_down_b", 1.7f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_gun_EX_N_3")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            // Knee blasts at 0.2f and 0.5f, then a waist blast at 1.5f passing true, each paired
            // with a sound at the same time.
            i.EmitEffect("Prefabs/PAR_BlastHitA", y, "KneeL", false, 0.2f, 0.3f, bteffect);
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_BlastHitA", y, "KneeR", false, 0.5f, 0.3f, bteffect);
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_BlastHitA", y, "Waist", true, 1.5f, 0.5f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/sfx_rejetcs", 0.2f);
            i.EmitSound("PvP/sfx_rejetcs", 0.5f);
            i.EmitSound("PvP/sfx_huttobi5", 1.5f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_gun_EX_N_4")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            // Knee blasts at 0.1f and 0.4f and a head blast at 2.2f, with sounds at the same three
            // times.
            i.EmitEffect("Prefabs/PAR_BlastHitA", y, "KneeR", false, 0.1f, 0.3f, bteffect);
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_BlastHitA", y, "KneeL", false, 0.4f, 0.3f, bteffect);
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_BlastHitA", y, "Head", false, 2.2f, 0.3f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/sfx_rejetcs", 0.1f);
            i.EmitSound("PvP/sfx_rejetcs", 0.4f);
            i.EmitSound("PvP/JST_PoundHitFloor", 2.2f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_gun_EX_N_5")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            // Three waist blasts at 0.2f, 0.5f and 0.8f, then a star hit at 2f passing true, each
            // with a sound at the same time.
            i.EmitEffect("Prefabs/PAR_BlastHitA", y, "Waist", false, 0.2f, 0.3f, bteffect);
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_BlastHitA", y, "Waist", false, 0.5f, 0.3f, bteffect);
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_BlastHitA", y, "Waist", false, 0.8f, 0.3f, bteffect);
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_StarHitA", y, "Waist", true, 2f, 0.5f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/sfx_rejetcs", 0.2f);
            i.EmitSound("PvP/sfx_rejetcs", 0.5f);
            i.EmitSound("PvP/sfx_rejetcs", 0.8f);
            i.EmitSound("PvP/sfx_huttobi63", 2f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_gun_EX_N_6")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            // Five sounds, starting at 0, but effects only at 2.1f and 2.2f.
            i.EmitEffect("Prefabs/PAR_BlastHitA", y, "ElbowR", false, 2.1f, 0.3f, bteffect);
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_StarHitA", y, "Head", true, 2.2f, 0.3f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/gen_boneori_tukami", 0);
            i.EmitSound("PvP/gen_boneori_girigirii", 0.2f);
            i.EmitSound("PvP/enm_Down_A", 1.1f);
            i.EmitSound("PvP/gen_boneori_boki", 2.1f);
            i.EmitSound("PvP/sfx_rejetcs2", 2.2f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_nage_kati_N_1")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            // Nage kati hits use the star prefab with no offsets and alternate the savors and
            // savorb sounds. Hit 2 is timed at 0.3f and the others at 0.2f.
            i.EmitEffect("Prefabs/PAR_StarHitA", y, "Head", false, 0.2f, 0.3f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/en_zakoA_dmg_savors", 0.2f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_nage_kati_N_2")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_StarHitA", y, "Head", false, 0.3f, 0.6f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/en_zakoA_dmg_savorb", 0.3f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_nage_kati_N_3")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_StarHitA", y, "Head", false, 0.2f, 0.6f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/en_zakoA_dmg_savors", 0.2f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_nage_kati_N_4")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_StarHitA", y, "KneeL", false, 0.2f, 0.6f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/en_zakoA_dmg_savorb", 0.2f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_nage_kati_N_5")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_StarHitA", y, "Waist", false, 0.2f, 0.6f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/en_zakoA_dmg_savors", 0.2f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_nage_kati_N_6")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_StarHitA", y, "Head", false, 0.2f, 0.6f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/en_zakoA_dmg_savorb", 0.2f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_nage_kati_N_7")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_StarHitA", y, "Waist", true, 0.2f, 0.3f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/en_zakoA_dmg_savors", 0.2f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_nage_EX_N_1")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            // Each nage finisher starts a sound at time 0 ahead of its effect, except EX_N_2,
            // whose first sound is at 0.5f.
            i.EmitEffect("Prefabs/PAR_StarHitA", y, "Head", true, 1f, 0.5f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/sfx_proresmae_sht", 0);
            i.EmitSound("PvP/sfx_proresmat", 0.8f);
            i.EmitSound("PvP/tyg_down_a", 1.5f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_nage_EX_N_2")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_StarHitA", y, "Head", false, 0.5f, 0.5f, bteffect);
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_StarHitA", y, "Neck", true, 1.8f, 0.5f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/gen_trvdmg_dageki_a", 0.5f);
            i.EmitSound("PvP/enm_Down_B", 1.2f);
            i.EmitSound("PvP/sfx_ryuha4_tubaKick", 1.8f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_nage_EX_N_3")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_StarHitA", y, "Head", true, 1.5f, 0.6f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/sfx_proresmae_mid", 0);
            i.EmitSound("PvP/sfx_proresmat", 1.5f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_nage_EX_N_4")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            i.EmitEffect("Prefabs/PAR_StarHitA", y, "Head", true, 1f, 0.5f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/sfx_proresmae_sht", 0);
            i.EmitSound("PvP/sfx_prowres_mat_X", 1f);
            i.EmitSound("PvP/enm_Down_CarpetA", 1.5f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_nage_EX_N_5")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            // The effect is at 1.3f while its paired sound is at 1.35f.
            i.EmitEffect("Prefabs/PAR_StarHitA", y, "Waist", true, 1.3f, 0.4f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/sfx_proresmae_mid", 0);
            i.EmitSound("PvP/sfx_prowres_mat_X3", 1.35f);
            //------------------------------------------------------------
        }
        else if(__switch1=="mot_nage_EX_N_6")
        {
            //------------------------------------------------------------
            bteffect = new System.Action(delegate()
            {
            });
            // Last entry in the table; any other name passes through every test without emitting
            // anything.
            i.EmitEffect("Prefabs/PAR_StarHitA", y, "Head", true, 2.2f, 0.5f, bteffect);
            //------------------------------------------------------------
            i.EmitSound("PvP/sfx_proresmae_lng", 0);
            i.EmitSound("PvP/sfx_prowres_mat_X4", 2.2f);
            i.EmitSound("PvP/JST_sfx_kyupiin", 2.5f);
            //------------------------------------------------------------
        }
    }
    /// <summary>
    /// Empty method. It is the callback passed to the tie effect in __main__, so invoking it does
    /// nothing.
    /// </summary>
    internal void OnClashEffectDone()
    {
    }
}
