/*
 * Defines paired hit-reaction coroutines for a PvP exchange. Each motionN spawns a particle effect
 * on a bone of the losing side's character model, and each matching motionN_se plays a sound after
 * yielding a value. All of them are iterator methods, so nothing in their bodies runs until a
 * caller enumerates them, and every float they yield is handed back to that caller. Each effect
 * routine finishes after a single yield of 0. Each sound routine yields first and calls startSound
 * only when advanced a second time; its yielded value equals the first float its paired effect
 * routine passes to Play.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class NMHPVPMotions : NMHPVPMotionsBase {
	/// <summary>
	/// The effect is created on the first MoveNext, not when motion0 is called. Play gets the
	/// prefab path and two floats whose meaning belongs to EffectPlayer. The bone, model, Sticky
	/// flag and offset are assigned after Play, in the same order as every sibling routine.
	/// </summary>
	public IEnumerable<float> motion0(NMHPVPMotionsBase.Env env) {
		EffectPlayer ef = env.createEffectPlayer();
		ef.Play("Effects/Prefabs/PAR_MissleHitA",0.2F,0.6F);
		ef.BoneName = "SholderR";
		// The target model comes from env.loser(), so the effect lands on the losing character's
		// model.
		ef.Model = env.loser().charModel;
		ef.Sticky = false;
		// The offset moves the effect away from the SholderR bone by 0.3 on x only.
		ef.OffsetOnBone = new Vector3(0.3F,0.0F,0.0F);
		// One yield of 0 makes this a single-step routine; the enumerator is done after the second
		// MoveNext.
		yield return 0F;
	}
	/// <summary>
	/// The first MoveNext returns 0.2, the same value motion0 passes first to Play. The sound
	/// starts only on the next MoveNext, and yield break then ends the sequence.
	/// </summary>
	public IEnumerable<float> motion0_se(NMHPVPMotionsBase.Env env) {
		yield return 0.2F;
		env.startSound("Sounds/PvP/tkl_trvdmg_zanmini_b");
		yield break;
	}
	public IEnumerable<float> motion1(NMHPVPMotionsBase.Env env) {
		EffectPlayer ef = env.createEffectPlayer();
		ef.Play("Effects/Prefabs/PAR_MissleHitA",0.2F,0.6F);
		ef.BoneName = "Head";
		ef.Model = env.loser().charModel;
		ef.Sticky = false;
		ef.OffsetOnBone = new Vector3(0.0F,-0.1F,0.3F);
		yield return 0F;
	}
	public IEnumerable<float> motion1_se(NMHPVPMotionsBase.Env env) {
		yield return 0.2F;
		env.startSound("Sounds/PvP/tkl_trvdmg_zanmini_a");
		yield break;
	}
	public IEnumerable<float> motion2(NMHPVPMotionsBase.Env env) {
		EffectPlayer ef = env.createEffectPlayer();
		ef.Play("Effects/Prefabs/PAR_MissleHitA",0.2F,0.6F);
		ef.BoneName = "Waist";
		ef.Model = env.loser().charModel;
		ef.Sticky = false;
		ef.OffsetOnBone = new Vector3(0.0F,1.0F,0.0F);
		yield return 0F;
	}
	public IEnumerable<float> motion2_se(NMHPVPMotionsBase.Env env) {
		yield return 0.2F;
		env.startSound("Sounds/PvP/tkl_trvdmg_zanmini_b");
		yield break;
	}
	public IEnumerable<float> motion3(NMHPVPMotionsBase.Env env) {
		EffectPlayer ef = env.createEffectPlayer();
		ef.Play("Effects/Prefabs/PAR_MissleHitA",0.2F,0.6F);
		ef.BoneName = "Head";
		ef.Model = env.loser().charModel;
		ef.Sticky = false;
		ef.OffsetOnBone = new Vector3(0.0F,0.0F,0.3F);
		yield return 0F;
	}
	public IEnumerable<float> motion3_se(NMHPVPMotionsBase.Env env) {
		yield return 0.2F;
		env.startSound("Sounds/PvP/tkl_trvdmg_zanmini_a");
		yield break;
	}
	public IEnumerable<float> motion4(NMHPVPMotionsBase.Env env) {
		EffectPlayer ef = env.createEffectPlayer();
		ef.Play("Effects/Prefabs/PAR_MissleHitA",0.2F,0.6F);
		ef.BoneName = "Head";
		ef.Model = env.loser().charModel;
		ef.Sticky = false;
		ef.OffsetOnBone = new Vector3(0.0F,0.0F,0.0F);
		yield return 0F;
	}
	public IEnumerable<float> motion4_se(NMHPVPMotionsBase.Env env) {
		yield return 0.2F;
		env.startSound("Sounds/PvP/tkl_trvdmg_zanmini_b");
		yield break;
	}
	public IEnumerable<float> motion5(NMHPVPMotionsBase.Env env) {
		EffectPlayer ef = env.createEffectPlayer();
		// This matches motion4, both on Head with a zero offset, except that the first Play
		// argument is 0.3 instead of 0.2.
		ef.Play("Effects/Prefabs/PAR_MissleHitA",0.3F,0.6F);
		ef.BoneName = "Head";
		ef.Model = env.loser().charModel;
		ef.Sticky = false;
		ef.OffsetOnBone = new Vector3(0.0F,0.0F,0.0F);
		yield return 0F;
	}
	public IEnumerable<float> motion5_se(NMHPVPMotionsBase.Env env) {
		// Yields 0.3 to stay aligned with the 0.3 passed to Play in motion5.
		yield return 0.3F;
		env.startSound("Sounds/PvP/tyg_bat_homerun_b");
		yield break;
	}
	public IEnumerable<float> motion6(NMHPVPMotionsBase.Env env) {
		EffectPlayer ef = env.createEffectPlayer();
		// From here the prefab is PAR_BlastHitA. Bones and offsets vary per motion, while the Play
		// arguments stay 0.2 and 0.6 through motion9.
		ef.Play("Effects/Prefabs/PAR_BlastHitA",0.2F,0.6F);
		ef.BoneName = "Waist";
		ef.Model = env.loser().charModel;
		ef.Sticky = false;
		ef.OffsetOnBone = new Vector3(0.0F,0.0F,0.5F);
		yield return 0F;
	}
	public IEnumerable<float> motion6_se(NMHPVPMotionsBase.Env env) {
		yield return 0.2F;
		// motion6, motion8 and motion10 use this clip, while motion7 and motion9 use the one
		// ending in _b.
		env.startSound("Sounds/PvP/savor_trv_guardok_");
		yield break;
	}
	public IEnumerable<float> motion7(NMHPVPMotionsBase.Env env) {
		EffectPlayer ef = env.createEffectPlayer();
		ef.Play("Effects/Prefabs/PAR_BlastHitA",0.2F,0.6F);
		ef.BoneName = "Waist";
		ef.Model = env.loser().charModel;
		ef.Sticky = false;
		ef.OffsetOnBone = new Vector3(0.0F,0.0F,0.3F);
		yield return 0F;
	}
	public IEnumerable<float> motion7_se(NMHPVPMotionsBase.Env env) {
		yield return 0.2F;
		env.startSound("Sounds/PvP/savor_trv_guardok_b");
		yield break;
	}
	public IEnumerable<float> motion8(NMHPVPMotionsBase.Env env) {
		EffectPlayer ef = env.createEffectPlayer();
		ef.Play("Effects/Prefabs/PAR_BlastHitA",0.2F,0.6F);
		ef.BoneName = "Neck";
		ef.Model = env.loser().charModel;
		ef.Sticky = false;
		ef.OffsetOnBone = new Vector3(0.0F,-0.1F,0.0F);
		yield return 0F;
	}
	public IEnumerable<float> motion8_se(NMHPVPMotionsBase.Env env) {
		yield return 0.2F;
		env.startSound("Sounds/PvP/savor_trv_guardok_");
		yield break;
	}
	public IEnumerable<float> motion9(NMHPVPMotionsBase.Env env) {
		EffectPlayer ef = env.createEffectPlayer();
		ef.Play("Effects/Prefabs/PAR_BlastHitA",0.2F,0.6F);
		ef.BoneName = "Neck";
		ef.Model = env.loser().charModel;
		ef.Sticky = false;
		ef.OffsetOnBone = new Vector3(0.0F,0.0F,0.1F);
		yield return 0F;
	}
	public IEnumerable<float> motion9_se(NMHPVPMotionsBase.Env env) {
		yield return 0.2F;
		env.startSound("Sounds/PvP/savor_trv_guardok_b");
		yield break;
	}
	public IEnumerable<float> motion10(NMHPVPMotionsBase.Env env) {
		EffectPlayer ef = env.createEffectPlayer();
		// As in motion5, the first Play argument rises to 0.3, and motion10_se yields the same
		// 0.3.
		ef.Play("Effects/Prefabs/PAR_BlastHitA",0.3F,0.6F);
		ef.BoneName = "Waist";
		ef.Model = env.loser().charModel;
		ef.Sticky = false;
		ef.OffsetOnBone = new Vector3(0.0F,0.0F,0.3F);
		yield return 0F;
	}
	public IEnumerable<float> motion10_se(NMHPVPMotionsBase.Env env) {
		yield return 0.3F;
		env.startSound("Sounds/PvP/savor_trv_guardok_");
		yield break;
	}
	public IEnumerable<float> motion11(NMHPVPMotionsBase.Env env) {
		EffectPlayer ef = env.createEffectPlayer();
		// This is the only routine here that passes 0.4 and 0.5 to Play. It targets Neck with -0.1
		// on y and 0.3 on z.
		ef.Play("Effects/Prefabs/PAR_BlastHitA",0.4F,0.5F);
		ef.BoneName = "Neck";
		ef.Model = env.loser().charModel;
		ef.Sticky = false;
		ef.OffsetOnBone = new Vector3(0.0F,-0.1F,0.3F);
		yield return 0F;
	}
}
