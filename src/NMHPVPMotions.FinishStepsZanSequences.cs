/*
 * Adds step methods that act on the character reported by env.getWinnerIndex or env.getLoserIndex,
 * and nested builders that assemble ordered step lists. Character steps get an index, then either
 * resolve a Chara through getChar to equip or unequip an item, or pass the index straight to
 * playCharMotion. Camera steps call playCameraMotion with a clip path. These steps run their side
 * effect at call time and return null, while the effect and sound steps instead return a newly
 * built generator object that receives the same Env. The builders share a SequenceClosure and the
 * owning NMHPVPMotions, and each Invoke shown replaces the closure's steps with a fresh ordered
 * list of MotionEvent entries built from the owner's members.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public partial class NMHPVPMotions : NMHPVPMotionsBase {

    /// <summary>
    /// Gets the winner index, resolves it with getChar and equips Message.CHOISE_TOU at
    /// AttachPosition.RIGHT_HAND. If getChar yields null, the step does nothing. The method has no
    /// yield, so the equip happens when the method is called. The null return then carries no float
    /// values.
    /// </summary>
    internal IEnumerable<float> nih(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getWinnerIndex();
        chara = env.getChar(index);
        // The null test is the only guard in this step: with no Chara, the equip is skipped and
        // nothing else is attempted.
        if( chara != null ) chara.equip(Message.CHOISE_TOU, AttachPosition.RIGHT_HAND);
        return null;
    }


    /// <summary>
    /// Same winner lookup and null guard as nih. It differs only in attaching CHOISE_TOU at
    /// AttachPosition.LEFT_HAND.
    /// </summary>
    internal IEnumerable<float> nii(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getWinnerIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.equip(Message.CHOISE_TOU, AttachPosition.LEFT_HAND);
        return null;
    }


    /// <summary>
    /// Resolves the loser index through getChar and, when a Chara exists, calls unequip with no
    /// arguments. A missing Chara leaves the step as a no-op that returns null.
    /// </summary>
    internal IEnumerable<float> nij(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getLoserIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.unequip();
        return null;
    }


    /// <summary>
    /// Passes the winner index straight to playCharMotion, with no getChar lookup, to start the
    /// clip at Assets_3d/mot_nage_EX_N_6. Like every playCharMotion call here, it passes false as
    /// the third argument.
    /// </summary>
    internal IEnumerable<float> nik(NMHPVPMotionsBase.Env env) {
        int index;
        index = env.getWinnerIndex();
        env.playCharMotion(index, "Assets_3d/mot_nage_EX_N_6", false);
        return null;
    }


    /// <summary>
    /// Loser counterpart of nik: the loser index gets the clip Assets_3d/mot_nage_EX_Y_6 with the
    /// same false flag.
    /// </summary>
    internal IEnumerable<float> nil(NMHPVPMotionsBase.Env env) {
        int index;
        index = env.getLoserIndex();
        env.playCharMotion(index, "Assets_3d/mot_nage_EX_Y_6", false);
        return null;
    }


    /// <summary>
    /// Starts the camera clip Assets_3d/cam_nage_EX_6. No character index is involved, so this step
    /// does not depend on who won.
    /// </summary>
    internal IEnumerable<float> nim(NMHPVPMotionsBase.Env env) {
        env.playCameraMotion("Assets_3d/cam_nage_EX_6");
        return null;
    }


    /// <summary>
    /// Returns a new HeadStarHitEffectGenerator built from env as this step's float sequence.
    /// Whatever values or work the step produces come from that object rather than from this
    /// method.
    /// </summary>
    internal IEnumerable<float> nin(NMHPVPMotionsBase.Env env) => new HeadStarHitEffectGenerator(env);


    /// <summary>
    /// Returns a new LongSoundGenerator over env in place of null, so the step's output is whatever
    /// that object enumerates.
    /// </summary>
    internal IEnumerable<float> nio(NMHPVPMotionsBase.Env env) => new LongSoundGenerator(env);


    /// <summary>
    /// Returns a new MatX4SoundGenerator over env as the step's sequence.
    /// </summary>
    internal IEnumerable<float> nip(NMHPVPMotionsBase.Env env) => new MatX4SoundGenerator(env);


    /// <summary>
    /// Returns a new KyupiinSoundGenerator over env as the step's sequence.
    /// </summary>
    internal IEnumerable<float> niq(NMHPVPMotionsBase.Env env) => new KyupiinSoundGenerator(env);


    /// <summary>
    /// Winner-side unequip with the usual null guard. Together with nis, it clears the items of
    /// both indexes that env reports.
    /// </summary>
    internal IEnumerable<float> nir(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getWinnerIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.unequip();
        return null;
    }


    /// <summary>
    /// Loser-side unequip. It is the same lookup as nij, guarded against a null Chara.
    /// </summary>
    internal IEnumerable<float> nis(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getLoserIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.unequip();
        return null;
    }


    /// <summary>
    /// Starts Assets_3d/mot_win on the winner index. The character used is decided entirely by
    /// getWinnerIndex at call time.
    /// </summary>
    internal IEnumerable<float> nit(NMHPVPMotionsBase.Env env) {
        int index;
        index = env.getWinnerIndex();
        env.playCharMotion(index, "Assets_3d/mot_win", false);
        return null;
    }


    /// <summary>
    /// Camera clip Assets_3d/cam_win, called with the path as its only argument.
    /// </summary>
    internal IEnumerable<float> niu(NMHPVPMotionsBase.Env env) {
        env.playCameraMotion("Assets_3d/cam_win");
        return null;
    }


    /// <summary>
    /// Unequips the winner when getChar returns a Chara. Its body is identical to nir's.
    /// </summary>
    internal IEnumerable<float> niv(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getWinnerIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.unequip();
        return null;
    }


    /// <summary>
    /// Plays Assets_3d/mot_win on the winner again, matching nit step for step.
    /// </summary>
    internal IEnumerable<float> niw(NMHPVPMotionsBase.Env env) {
        int index;
        index = env.getWinnerIndex();
        env.playCharMotion(index, "Assets_3d/mot_win", false);
        return null;
    }


    /// <summary>
    /// Plays Assets_3d/cam_win, matching niu.
    /// </summary>
    internal IEnumerable<float> nix(NMHPVPMotionsBase.Env env) {
        env.playCameraMotion("Assets_3d/cam_win");
        return null;
    }


    /// <summary>
    /// Equips Message.CHOISE_ZAN on the winner through the equip overload that takes no
    /// AttachPosition. The CHOISE_TOU and CHOISE_SHA steps always pass a hand.
    /// </summary>
    internal IEnumerable<float> niy(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getWinnerIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.equip(Message.CHOISE_ZAN);
        return null;
    }


    /// <summary>
    /// Winner plays Assets_3d/mot_win_gun with the false flag.
    /// </summary>
    internal IEnumerable<float> niz(NMHPVPMotionsBase.Env env) {
        int index;
        index = env.getWinnerIndex();
        env.playCharMotion(index, "Assets_3d/mot_win_gun", false);
        return null;
    }


    /// <summary>
    /// Camera clip Assets_3d/cam_win_gun.
    /// </summary>
    internal IEnumerable<float> nja(NMHPVPMotionsBase.Env env) {
        env.playCameraMotion("Assets_3d/cam_win_gun");
        return null;
    }


    /// <summary>
    /// Winner equips Message.CHOISE_SHA at the right hand when a Chara is found.
    /// </summary>
    internal IEnumerable<float> njb(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getWinnerIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.equip(Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
        return null;
    }


    /// <summary>
    /// Left-hand counterpart of njb. It shares the same lookup and guard.
    /// </summary>
    internal IEnumerable<float> njc(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getWinnerIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.equip(Message.CHOISE_SHA, AttachPosition.LEFT_HAND);
        return null;
    }


    /// <summary>
    /// Winner plays Assets_3d/mot_win_nage.
    /// </summary>
    internal IEnumerable<float> njd(NMHPVPMotionsBase.Env env) {
        int index;
        index = env.getWinnerIndex();
        env.playCharMotion(index, "Assets_3d/mot_win_nage", false);
        return null;
    }


    /// <summary>
    /// Camera clip Assets_3d/cam_win_nage.
    /// </summary>
    internal IEnumerable<float> nje(NMHPVPMotionsBase.Env env) {
        env.playCameraMotion("Assets_3d/cam_win_nage");
        return null;
    }


    /// <summary>
    /// Same body as nih: winner, CHOISE_TOU, right hand, skipped when getChar returns null.
    /// </summary>
    internal IEnumerable<float> njf(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getWinnerIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.equip(Message.CHOISE_TOU, AttachPosition.RIGHT_HAND);
        return null;
    }


    /// <summary>
    /// Same body as nii: winner, CHOISE_TOU, left hand.
    /// </summary>
    internal IEnumerable<float> njg(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getWinnerIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.equip(Message.CHOISE_TOU, AttachPosition.LEFT_HAND);
        return null;
    }


    /// <summary>
    /// Plays Assets_3d/mot_dead on the loser index, not the winner.
    /// </summary>
    internal IEnumerable<float> njh(NMHPVPMotionsBase.Env env) {
        int index;
        index = env.getLoserIndex();
        env.playCharMotion(index, "Assets_3d/mot_dead", false);
        return null;
    }


    /// <summary>
    /// Camera clip Assets_3d/cam_dead.
    /// </summary>
    internal IEnumerable<float> nji(NMHPVPMotionsBase.Env env) {
        env.playCameraMotion("Assets_3d/cam_dead");
        return null;
    }


    /// <summary>
    /// Loser unequip, guarded. It runs ahead of the loser's mot_dead clip in njk, if the steps are
    /// run in declaration order.
    /// </summary>
    internal IEnumerable<float> njj(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getLoserIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.unequip();
        return null;
    }


    /// <summary>
    /// Loser plays Assets_3d/mot_dead.
    /// </summary>
    internal IEnumerable<float> njk(NMHPVPMotionsBase.Env env) {
        int index;
        index = env.getLoserIndex();
        env.playCharMotion(index, "Assets_3d/mot_dead", false);
        return null;
    }


    /// <summary>
    /// Camera clip Assets_3d/cam_dead.
    /// </summary>
    internal IEnumerable<float> njl(NMHPVPMotionsBase.Env env) {
        env.playCameraMotion("Assets_3d/cam_dead");
        return null;
    }


    /// <summary>
    /// Winner unequip, guarded. The next two steps then play the death clip on the loser, so the
    /// unequip and the motion target different indexes.
    /// </summary>
    internal IEnumerable<float> njm(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getWinnerIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.unequip();
        return null;
    }


    /// <summary>
    /// Plays Assets_3d/mot_dead on the loser index.
    /// </summary>
    internal IEnumerable<float> njn(NMHPVPMotionsBase.Env env) {
        int index;
        index = env.getLoserIndex();
        env.playCharMotion(index, "Assets_3d/mot_dead", false);
        return null;
    }


    /// <summary>
    /// Camera clip Assets_3d/cam_dead.
    /// </summary>
    internal IEnumerable<float> njo(NMHPVPMotionsBase.Env env) {
        env.playCameraMotion("Assets_3d/cam_dead");
        return null;
    }


    /// <summary>
    /// Winner unequip, identical to njm.
    /// </summary>
    internal IEnumerable<float> njp(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getWinnerIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.unequip();
        return null;
    }


    /// <summary>
    /// Loser plays Assets_3d/mot_dead.
    /// </summary>
    internal IEnumerable<float> njq(NMHPVPMotionsBase.Env env) {
        int index;
        index = env.getLoserIndex();
        env.playCharMotion(index, "Assets_3d/mot_dead", false);
        return null;
    }


    /// <summary>
    /// Camera clip Assets_3d/cam_dead.
    /// </summary>
    internal IEnumerable<float> njr(NMHPVPMotionsBase.Env env) {
        env.playCameraMotion("Assets_3d/cam_dead");
        return null;
    }


    /// <summary>
    /// Winner unequip before the clips that follow.
    /// </summary>
    internal IEnumerable<float> njs(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getWinnerIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.unequip();
        return null;
    }


    /// <summary>
    /// Winner plays Assets_3d/mot_ken_aiko_Y, and nju gives the loser the _N clip.
    /// </summary>
    internal IEnumerable<float> njt(NMHPVPMotionsBase.Env env) {
        int index;
        index = env.getWinnerIndex();
        env.playCharMotion(index, "Assets_3d/mot_ken_aiko_Y", false);
        return null;
    }


    /// <summary>
    /// Loser plays Assets_3d/mot_ken_aiko_N.
    /// </summary>
    internal IEnumerable<float> nju(NMHPVPMotionsBase.Env env) {
        int index;
        index = env.getLoserIndex();
        env.playCharMotion(index, "Assets_3d/mot_ken_aiko_N", false);
        return null;
    }


    /// <summary>
    /// Camera clip Assets_3d/cam_aiko.
    /// </summary>
    internal IEnumerable<float> njv(NMHPVPMotionsBase.Env env) {
        env.playCameraMotion("Assets_3d/cam_aiko");
        return null;
    }


    /// <summary>
    /// Second camera clip, Assets_3d/cam_aiko_2. It is a separate step from njv, so each clip
    /// starts whenever its own step is called.
    /// </summary>
    internal IEnumerable<float> njw(NMHPVPMotionsBase.Env env) {
        env.playCameraMotion("Assets_3d/cam_aiko_2");
        return null;
    }


    /// <summary>
    /// Returns a new NearLightningEffectGenerator over env as the step's sequence.
    /// </summary>
    internal IEnumerable<float> njx(NMHPVPMotionsBase.Env env) => new NearLightningEffectGenerator(env);


    /// <summary>
    /// Returns a new HajikareSoundGenerator over env as the step's sequence.
    /// </summary>
    internal IEnumerable<float> njy(NMHPVPMotionsBase.Env env) => new HajikareSoundGenerator(env);


    /// <summary>
    /// Winner equips CHOISE_ZAN without a hand argument. With nka, both indexes get the same item.
    /// </summary>
    internal IEnumerable<float> njz(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getWinnerIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.equip(Message.CHOISE_ZAN);
        return null;
    }


    /// <summary>
    /// Loser equips CHOISE_ZAN, the only loser-side equip in these steps. A null Chara skips it.
    /// </summary>
    internal IEnumerable<float> nka(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getLoserIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.equip(Message.CHOISE_ZAN);
        return null;
    }


    /// <summary>
    /// Winner plays Assets_3d/mot_ken_tuba_Y.
    /// </summary>
    internal IEnumerable<float> nkb(NMHPVPMotionsBase.Env env) {
        int index;
        index = env.getWinnerIndex();
        env.playCharMotion(index, "Assets_3d/mot_ken_tuba_Y", false);
        return null;
    }


    /// <summary>
    /// Loser plays Assets_3d/mot_ken_tuba_N.
    /// </summary>
    internal IEnumerable<float> nkc(NMHPVPMotionsBase.Env env) {
        int index;
        index = env.getLoserIndex();
        env.playCharMotion(index, "Assets_3d/mot_ken_tuba_N", false);
        return null;
    }


    /// <summary>
    /// Camera clip Assets_3d/cam_tuba.
    /// </summary>
    internal IEnumerable<float> nkd(NMHPVPMotionsBase.Env env) {
        env.playCameraMotion("Assets_3d/cam_tuba");
        return null;
    }


    /// <summary>
    /// Returns LightningEffectGenerator1. The block nkg to nlc repeats this group with generator
    /// classes 2 to 4 and otherwise identical steps.
    /// </summary>
    internal IEnumerable<float> nke(NMHPVPMotionsBase.Env env) => new LightningEffectGenerator1(env);


    /// <summary>
    /// Returns TubazerieyeSoundGenerator1 over env.
    /// </summary>
    internal IEnumerable<float> nkf(NMHPVPMotionsBase.Env env) => new TubazerieyeSoundGenerator1(env);


    /// <summary>
    /// Starts the second repeat: the winner equips CHOISE_ZAN, the same as njz.
    /// </summary>
    internal IEnumerable<float> nkg(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getWinnerIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.equip(Message.CHOISE_ZAN);
        return null;
    }


    /// <summary>
    /// Loser equips CHOISE_ZAN, the same as nka.
    /// </summary>
    internal IEnumerable<float> nkh(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getLoserIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.equip(Message.CHOISE_ZAN);
        return null;
    }


    /// <summary>
    /// Winner plays Assets_3d/mot_ken_tuba_Y.
    /// </summary>
    internal IEnumerable<float> nki(NMHPVPMotionsBase.Env env) {
        int index;
        index = env.getWinnerIndex();
        env.playCharMotion(index, "Assets_3d/mot_ken_tuba_Y", false);
        return null;
    }


    /// <summary>
    /// Loser plays Assets_3d/mot_ken_tuba_N.
    /// </summary>
    internal IEnumerable<float> nkj(NMHPVPMotionsBase.Env env) {
        int index;
        index = env.getLoserIndex();
        env.playCharMotion(index, "Assets_3d/mot_ken_tuba_N", false);
        return null;
    }


    /// <summary>
    /// Camera clip Assets_3d/cam_tuba.
    /// </summary>
    internal IEnumerable<float> nkk(NMHPVPMotionsBase.Env env) {
        env.playCameraMotion("Assets_3d/cam_tuba");
        return null;
    }


    /// <summary>
    /// Returns LightningEffectGenerator2, the only difference from nke's group.
    /// </summary>
    internal IEnumerable<float> nkl(NMHPVPMotionsBase.Env env) => new LightningEffectGenerator2(env);


    /// <summary>
    /// Returns TubazerieyeSoundGenerator2 over env.
    /// </summary>
    internal IEnumerable<float> nkm(NMHPVPMotionsBase.Env env) => new TubazerieyeSoundGenerator2(env);


    /// <summary>
    /// Third repeat begins: winner CHOISE_ZAN equip.
    /// </summary>
    internal IEnumerable<float> nkn(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getWinnerIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.equip(Message.CHOISE_ZAN);
        return null;
    }


    /// <summary>
    /// Loser CHOISE_ZAN equip.
    /// </summary>
    internal IEnumerable<float> nko(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getLoserIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.equip(Message.CHOISE_ZAN);
        return null;
    }


    /// <summary>
    /// Winner plays Assets_3d/mot_ken_tuba_Y.
    /// </summary>
    internal IEnumerable<float> nkp(NMHPVPMotionsBase.Env env) {
        int index;
        index = env.getWinnerIndex();
        env.playCharMotion(index, "Assets_3d/mot_ken_tuba_Y", false);
        return null;
    }


    /// <summary>
    /// Loser plays Assets_3d/mot_ken_tuba_N.
    /// </summary>
    internal IEnumerable<float> nkq(NMHPVPMotionsBase.Env env) {
        int index;
        index = env.getLoserIndex();
        env.playCharMotion(index, "Assets_3d/mot_ken_tuba_N", false);
        return null;
    }


    /// <summary>
    /// Camera clip Assets_3d/cam_tuba.
    /// </summary>
    internal IEnumerable<float> nkr(NMHPVPMotionsBase.Env env) {
        env.playCameraMotion("Assets_3d/cam_tuba");
        return null;
    }


    /// <summary>
    /// Returns LightningEffectGenerator3 over env.
    /// </summary>
    internal IEnumerable<float> nks(NMHPVPMotionsBase.Env env) => new LightningEffectGenerator3(env);


    /// <summary>
    /// Returns TubazerieyeSoundGenerator3 over env.
    /// </summary>
    internal IEnumerable<float> nkt(NMHPVPMotionsBase.Env env) => new TubazerieyeSoundGenerator3(env);


    /// <summary>
    /// Fourth repeat begins: winner CHOISE_ZAN equip.
    /// </summary>
    internal IEnumerable<float> nku(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getWinnerIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.equip(Message.CHOISE_ZAN);
        return null;
    }


    /// <summary>
    /// Loser CHOISE_ZAN equip.
    /// </summary>
    internal IEnumerable<float> nkv(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getLoserIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.equip(Message.CHOISE_ZAN);
        return null;
    }


    /// <summary>
    /// Winner plays Assets_3d/mot_ken_tuba_Y.
    /// </summary>
    internal IEnumerable<float> nkw(NMHPVPMotionsBase.Env env) {
        int index;
        index = env.getWinnerIndex();
        env.playCharMotion(index, "Assets_3d/mot_ken_tuba_Y", false);
        return null;
    }


    /// <summary>
    /// Loser plays Assets_3d/mot_ken_tuba_N.
    /// </summary>
    internal IEnumerable<float> nkx(NMHPVPMotionsBase.Env env) {
        int index;
        index = env.getLoserIndex();
        env.playCharMotion(index, "Assets_3d/mot_ken_tuba_N", false);
        return null;
    }


    /// <summary>
    /// Camera clip Assets_3d/cam_tuba.
    /// </summary>
    internal IEnumerable<float> nky(NMHPVPMotionsBase.Env env) {
        env.playCameraMotion("Assets_3d/cam_tuba");
        return null;
    }


    /// <summary>
    /// Returns LightningEffectGenerator4 over env.
    /// </summary>
    internal IEnumerable<float> nkz(NMHPVPMotionsBase.Env env) => new LightningEffectGenerator4(env);


    /// <summary>
    /// Returns TubazerieyeSoundGenerator4 over env.
    /// </summary>
    internal IEnumerable<float> nla(NMHPVPMotionsBase.Env env) => new TubazerieyeSoundGenerator4(env);


    /// <summary>
    /// Winner equips CHOISE_ZAN again after the fourth group, guarded against a null Chara.
    /// </summary>
    internal IEnumerable<float> nlb(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getWinnerIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.equip(Message.CHOISE_ZAN);
        return null;
    }


    /// <summary>
    /// Loser equips CHOISE_ZAN, guarded. It is the last step method before the builder classes.
    /// </summary>
    internal IEnumerable<float> nlc(NMHPVPMotionsBase.Env env) {
        int index;
        NMHPVPMotionsBase.Chara chara;
        index = env.getLoserIndex();
        chara = env.getChar(index);
        if( chara != null ) chara.equip(Message.CHOISE_ZAN);
        return null;
    }


    /// <summary>
    /// Shared holder whose steps field receives the step list. Every builder below writes into the
    /// same steps field of the holder it was given. If several builders share one holder, the list
    /// built last replaces the earlier ones.
    /// </summary>
    [Serializable]
    internal class SequenceClosure {
        /// <summary>
        /// Has no initializer and the constructor assigns nothing, so it stays null until some
        /// builder's Invoke runs. Code that reads it earlier gets null.
        /// </summary>
        internal List<NMHPVPMotionsBase.MotionEvent> steps;

        public SequenceClosure() {
        }
    }

    /// <summary>
    /// Builds the four-step default list. Its two fields are set once in the constructor and never
    /// reassigned here.
    /// </summary>
    [Serializable]
    internal class DefaultSequence {
        /// <summary>
        /// Closure that Invoke writes into. Sharing one instance across builders makes them
        /// overwrite each other's result.
        /// </summary>
        internal NMHPVPMotions.SequenceClosure locals;
        /// <summary>
        /// Source of the members wrapped in each MotionEvent.
        /// </summary>
        internal NMHPVPMotions owner;

        /// <summary>
        /// Takes the closure first and the owner second, which is the order most builders here use.
        /// </summary>
        public DefaultSequence(NMHPVPMotions.SequenceClosure a, NMHPVPMotions b) {
            locals = a;
            owner = b;
        }

        /// <summary>
        /// After a call, locals.steps holds four entries in the order mse, msf, msh, msi, and the
        /// same list object is returned. Edits a caller makes to the returned list show up in
        /// locals.steps until the next Invoke replaces it.
        /// </summary>
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            // A new list is created instead of clearing the old one. Lists returned by earlier
            // calls keep their entries after a later Invoke.
            locals.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mse));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.msf));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.msh));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.msi));
            return locals.steps;
        }
    }

    /// <summary>
    /// Same shape as DefaultSequence: one closure and one owner reference fixed by the constructor.
    /// </summary>
    [Serializable]
    internal class IdlingNonStyleSequence {
        internal NMHPVPMotions.SequenceClosure locals;
        internal NMHPVPMotions owner;

        public IdlingNonStyleSequence(NMHPVPMotions.SequenceClosure a, NMHPVPMotions b) {
            locals = a;
            owner = b;
        }

        /// <summary>
        /// Three-step list. Like the others, it overwrites the holder's steps on every call.
        /// </summary>
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            locals.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.msj));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.msk));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.msl));
            return locals.steps;
        }
    }

    /// <summary>
    /// Produces three steps in the order msm, msn, mso.
    /// </summary>
    [Serializable]
    internal class IdlingAssassinSequence {
        internal NMHPVPMotions.SequenceClosure locals;
        internal NMHPVPMotions owner;

        public IdlingAssassinSequence(NMHPVPMotions.SequenceClosure a, NMHPVPMotions b) {
            locals = a;
            owner = b;
        }

        /// <summary>
        /// Builds a new list and replaces locals.steps, so the previous result is no longer
        /// reachable through the closure.
        /// </summary>
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            locals.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.msm));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.msn));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mso));
            return locals.steps;
        }
    }

    /// <summary>
    /// Produces four steps in the order msp, msq, msr, mss.
    /// </summary>
    [Serializable]
    internal class IdlingHitmanSequence {
        internal NMHPVPMotions.SequenceClosure locals;
        internal NMHPVPMotions owner;

        public IdlingHitmanSequence(NMHPVPMotions.SequenceClosure a, NMHPVPMotions b) {
            locals = a;
            owner = b;
        }

        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            locals.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.msp));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.msq));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.msr));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mss));
            return locals.steps;
        }
    }

    /// <summary>
    /// Produces four steps in the order mst, msu, msv, msw. The fields are declared owner first.
    /// </summary>
    [Serializable]
    internal class IdlingGrapplerSequence {
        internal NMHPVPMotions owner;
        internal NMHPVPMotions.SequenceClosure locals;

        /// <summary>
        /// Unlike most builders, this constructor takes the owner first and the closure second.
        /// Because the types differ, a swapped call fails to compile rather than mixing them up.
        /// </summary>
        public IdlingGrapplerSequence(NMHPVPMotions a, NMHPVPMotions.SequenceClosure b) {
            owner = a;
            locals = b;
        }

        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            locals.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mst));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.msu));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.msv));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.msw));
            return locals.steps;
        }
    }

    /// <summary>
    /// Produces eight steps, msx through mte, in member-name order.
    /// </summary>
    [Serializable]
    internal class ZanCombo1Sequence {
        internal NMHPVPMotions.SequenceClosure locals;
        internal NMHPVPMotions owner;

        public ZanCombo1Sequence(NMHPVPMotions.SequenceClosure a, NMHPVPMotions b) {
            locals = a;
            owner = b;
        }

        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            locals.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.msx));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.msy));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.msz));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mta));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mtb));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mtc));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mtd));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mte));
            return locals.steps;
        }
    }

    /// <summary>
    /// Eight steps, from mtg to mtn.
    /// </summary>
    [Serializable]
    internal class ZanCombo2Sequence {
        internal NMHPVPMotions.SequenceClosure locals;
        internal NMHPVPMotions owner;

        public ZanCombo2Sequence(NMHPVPMotions.SequenceClosure a, NMHPVPMotions b) {
            locals = a;
            owner = b;
        }

        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            locals.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mtg));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mth));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mti));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mtj));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mtk));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mtl));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mtm));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mtn));
            return locals.steps;
        }
    }

    /// <summary>
    /// Eight steps, from mtp to mtw. Like IdlingGrapplerSequence, it stores and accepts the owner
    /// first.
    /// </summary>
    [Serializable]
    internal class ZanCombo3Sequence {
        internal NMHPVPMotions owner;
        internal NMHPVPMotions.SequenceClosure locals;

        /// <summary>
        /// The owner comes first here, so construct this class as (owner, closure), not in the
        /// closure-first order of its neighbours.
        /// </summary>
        public ZanCombo3Sequence(NMHPVPMotions a, NMHPVPMotions.SequenceClosure b) {
            owner = a;
            locals = b;
        }

        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            locals.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mtp));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mtq));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mtr));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mts));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mtt));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mtu));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mtv));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mtw));
            return locals.steps;
        }
    }

    /// <summary>
    /// Eight steps, from mty to muf.
    /// </summary>
    [Serializable]
    internal class ZanCombo4Sequence {
        internal NMHPVPMotions.SequenceClosure locals;
        internal NMHPVPMotions owner;

        public ZanCombo4Sequence(NMHPVPMotions.SequenceClosure a, NMHPVPMotions b) {
            locals = a;
            owner = b;
        }

        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            locals.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mty));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mtz));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mua));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mub));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.muc));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mud));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mue));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.muf));
            return locals.steps;
        }
    }

    /// <summary>
    /// Eight steps, from muh to muo.
    /// </summary>
    [Serializable]
    internal class ZanCombo5Sequence {
        internal NMHPVPMotions.SequenceClosure locals;
        internal NMHPVPMotions owner;

        public ZanCombo5Sequence(NMHPVPMotions.SequenceClosure a, NMHPVPMotions b) {
            locals = a;
            owner = b;
        }

        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            locals.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.muh));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mui));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.muj));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.muk));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mul));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mum));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mun));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.muo));
            return locals.steps;
        }
    }

    /// <summary>
    /// Eight steps, from muq to mux.
    /// </summary>
    [Serializable]
    internal class ZanCombo6Sequence {
        internal NMHPVPMotions.SequenceClosure locals;
        internal NMHPVPMotions owner;

        public ZanCombo6Sequence(NMHPVPMotions.SequenceClosure a, NMHPVPMotions b) {
            locals = a;
            owner = b;
        }

        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            locals.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.muq));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mur));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mus));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mut));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.muu));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.muv));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.muw));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mux));
            return locals.steps;
        }
    }

    /// <summary>
    /// Eight steps, from muz to mvg.
    /// </summary>
    [Serializable]
    internal class ZanCombo7Sequence {
        internal NMHPVPMotions.SequenceClosure locals;
        internal NMHPVPMotions owner;

        public ZanCombo7Sequence(NMHPVPMotions.SequenceClosure a, NMHPVPMotions b) {
            locals = a;
            owner = b;
        }

        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            locals.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.muz));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mva));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mvb));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mvc));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mvd));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mve));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mvf));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mvg));
            return locals.steps;
        }
    }

    /// <summary>
    /// Nine steps, from mvi to mvq. It is one longer than the Zan builders.
    /// </summary>
    [Serializable]
    internal class ShaCombo1Sequence {
        internal NMHPVPMotions.SequenceClosure locals;
        internal NMHPVPMotions owner;

        public ShaCombo1Sequence(NMHPVPMotions.SequenceClosure a, NMHPVPMotions b) {
            locals = a;
            owner = b;
        }

        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            locals.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mvi));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mvj));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mvk));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mvl));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mvm));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mvn));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mvo));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mvp));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mvq));
            return locals.steps;
        }
    }

    /// <summary>
    /// Nine steps, from mvs to mwa.
    /// </summary>
    [Serializable]
    internal class ShaCombo2Sequence {
        internal NMHPVPMotions.SequenceClosure locals;
        internal NMHPVPMotions owner;

        public ShaCombo2Sequence(NMHPVPMotions.SequenceClosure a, NMHPVPMotions b) {
            locals = a;
            owner = b;
        }

        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            locals.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mvs));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mvt));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mvu));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mvv));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mvw));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mvx));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mvy));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mvz));
            locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwa));
            return locals.steps;
        }
    }

    [Serializable]
    internal partial class ShaCombo3Sequence {
        /// <summary>
        /// Closure shared with the other builders. Whatever list this type stores in it replaces
        /// theirs.
        /// </summary>
        internal NMHPVPMotions.SequenceClosure locals;
        /// <summary>
        /// Owner whose members supply this type's steps.
        /// </summary>
        internal NMHPVPMotions owner;

        /// <summary>
        /// Closure-first order, like ShaCombo1Sequence and ShaCombo2Sequence. Both references are
        /// stored as given, with no null check.
        /// </summary>
        public ShaCombo3Sequence(NMHPVPMotions.SequenceClosure a, NMHPVPMotions b) {
            locals = a;
            owner = b;
        }
    }
}
