/*
 * Scripts the sound and particle cues for each pairing of PvP moves (Kick, Quake, Sun), with
 * separate winner and loser variants. Each method is a lazy iterator over an Env. Sound methods
 * yield one float first and call env.startSound only when enumeration resumes. Effect methods
 * create an EffectPlayer from env, start it, attach it to a bone of the loser's character model,
 * and then yield 0. Nothing runs until the returned sequence is enumerated, and every method is
 * virtual, so a subclass can replace a single cue.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class NMHPVPMotions : NMHPVPMotionsBase
{
	//////////////////////////////////////////////////////////////////////////////////////
	// PvP - Kick + Kick

	public virtual IEnumerable<float> PvP_Kick_Kick_0_Winner(	Env env	) {
		// Every sound method here follows this pattern. The first MoveNext yields 0.2 to the
		// enumerating caller, and startSound runs only on the second MoveNext, so a caller that
		// reads just one value never plays the sound. The sibling methods differ only in the
		// yielded number and the clip path.
		yield return 0.2f; env.startSound( "Sounds/PvP/sfx_rejetcs" );
	}

	public virtual IEnumerable<float> PvP_Kick_Kick_0_Loser(	Env env	) {
		yield return 0.5f; env.startSound( "Sounds/PvP/sfx_rejetcs" );
	}

	public virtual IEnumerable<float> PvP_Kick_Kick_1_Winner(	Env env	) {
		yield return 0.8f; env.startSound( "Sounds/PvP/sfx_rejetcs" );
	}

	//////////////////////////////////////////////////////////////////////////////////////
	// PvP - Kick + Quake

	public virtual IEnumerable<float> PvP_Kick_Quake_0_Winner(	Env env	) {
		yield return 2f; env.startSound( "Sounds/PvP/sfx_huttobi63" );
	}

	public virtual IEnumerable<float> PvP_Kick_Quake_0_Loser(	Env env	) {
		// Every effect method here follows this pattern. All of its setup runs on the first
		// MoveNext, before the yield, so the effect already exists and is configured when the
		// caller receives 0.
		EffectPlayer Effect = env.createEffectPlayer();
		// Play is called before the bone, model, stickiness and offset are assigned, but those
		// assignments still finish within the same enumeration step.
		Effect.Play( "Effects/Prefabs/PAR_BlastHitA", 2.1f, 0.3f );
		Effect.BoneName = "ElbowR";
		// The loser's model is the target in every effect method, Winner variants included, so
		// changing it here changes only this cue.
		Effect.Model = env.loser().charModel;				// Set the model.
		Effect.Sticky = false;
		Effect.OffsetOnBone = new Vector3(0,0,0);			// Align it to the center of this character's bone joint.
		yield return 0;
	}

	//////////////////////////////////////////////////////////////////////////////////////
	// PvP - Quake + Kick

	public virtual IEnumerable<float> PvP_Quake_Kick_0_Winner(	Env env	) {
		EffectPlayer Effect = env.createEffectPlayer();
		Effect.Play( "Effects/Prefabs/PAR_StarHitA", 2.2f, 0.3f );
		Effect.BoneName = "Head";
		Effect.Model = env.loser().charModel;				// Set the model.
		// Sticky varies between these effect methods: it is true here but false in
		// PvP_Kick_Quake_0_Loser and PvP_Sun_Quake_1_Winner. Set it per cue rather than assuming a
		// shared value.
		Effect.Sticky = true;
		Effect.OffsetOnBone = new Vector3(0,0,0);			// Align it to the center of this character's bone joint.
		yield return 0;
	}

	public virtual IEnumerable<float> PvP_Quake_Kick_0_Winner_1(	Env env	) {
		// Although the yielded value is 0f, it still splits the method, so this sound plays only
		// when the caller advances past the zero, not on the initial call.
		yield return 0f; env.startSound( "Sounds/PvP/gen_boneori_tukami" );
	}

	public virtual IEnumerable<float> PvP_Quake_Kick_0_Loser(	Env env	) {
		yield return 0.2f; env.startSound( "Sounds/PvP/gen_boneori_girigirii" );
	}

	//////////////////////////////////////////////////////////////////////////////////////
	// PvP - Quake + Quake

	public virtual IEnumerable<float> PvP_Quake_Quake_0_Winner(	Env env	) {
		yield return 1.1f; env.startSound( "Sounds/PvP/enm_Down_A" );
	}

	//////////////////////////////////////////////////////////////////////////////////////
	// PvP - Quake + Quake

	public virtual IEnumerable<float> PvP_Quake_Quake_1_0_Winner(	Env env	) {
		yield return 2.1f; env.startSound( "Sounds/PvP/gen_boneori_boki" );
	}

	public virtual IEnumerable<float> PvP_Quake_Quake_1_0_Loser(	Env env	) {
		// Yields 2.2, while the matching Winner cue yields 2.1 before its own sound.
		yield return 2.2f; env.startSound( "Sounds/PvP/sfx_rejetcs2" );
	}

	public virtual IEnumerable<float> PvP_Quake_Quake_1_1_Winner(	Env env	) {
		EffectPlayer Effect = env.createEffectPlayer();
		Effect.Play( "Effects/Prefabs/PAR_StarHitA", 1f, 0.5f );
		Effect.BoneName = "Head";
		Effect.Model = env.loser().charModel;				// Set the model.
		Effect.Sticky = true;
		Effect.OffsetOnBone = new Vector3(0,0,0);			// Align it to the center of this character's bone joint.
		yield return 0;
	}

	//////////////////////////////////////////////////////////////////////////////////////
	// PvP - Sun + Quake

	public virtual IEnumerable<float> PvP_Sun_Quake_0_Winner(	Env env	) {
		yield return 0f; env.startSound( "Sounds/PvP/sfx_proresmae_sht" );
	}

	public virtual IEnumerable<float> PvP_Sun_Quake_1_0_Winner(	Env env	) {
		yield return 0.8f; env.startSound( "Sounds/PvP/sfx_proresmat" );
	}

	public virtual IEnumerable<float> PvP_Sun_Quake_Winner(	Env env	) {
		yield return 1.5f; env.startSound( "Sounds/PvP/tyg_down_a" );
	}

	public virtual IEnumerable<float> PvP_Sun_Quake_1_Winner(	Env env	) {
		EffectPlayer Effect = env.createEffectPlayer();
		Effect.Play( "Effects/Prefabs/PAR_StarHitA", 0.5f, 0.5f );
		Effect.BoneName = "Head";
		Effect.Model = env.loser().charModel;				// Set the model.
		Effect.Sticky = false;
		Effect.OffsetOnBone = new Vector3(0,0,0);			// Align it to the center of this character's bone joint.
		yield return 0;
	}

	public virtual IEnumerable<float> PvP_Sun_Quake_1_1_Winner(	Env env	) {
		EffectPlayer Effect = env.createEffectPlayer();
		Effect.Play( "Effects/Prefabs/PAR_StarHitA", 1.8f, 0.5f );
		// This is the only cue that binds to the Neck bone; the other effect methods here use Head
		// or ElbowR.
		Effect.BoneName = "Neck";
		Effect.Model = env.loser().charModel;				// Set the model.
		Effect.Sticky = true;
		Effect.OffsetOnBone = new Vector3(0,0,0);			// Align it to the center of this character's bone joint.
		yield return 0;
	}

	//////////////////////////////////////////////////////////////////////////////////////
	// PvP - Sun + Kick

	public virtual IEnumerable<float> PvP_Sun_Kick_0_Winner(	Env env	) {
		yield return 0.5f; env.startSound( "Sounds/PvP/gen_trvdmg_dageki_a" );
	}

	public virtual IEnumerable<float> PvP_Sun_Kick_0_Loser(	Env env	) {
		yield return 1.2f; env.startSound( "Sounds/PvP/enm_Down_B" );
	}

	public virtual IEnumerable<float> PvP_Sun_Kick_1_Winner(	Env env	) {
		// This cue yields 1.8 before its sound, the largest value in the Sun + Kick group.
		yield return 1.8f; env.startSound( "Sounds/PvP/sfx_ryuha4_tubaKick" );
	}
	//////////////////////////////////////////////////////////////////////////////////////
	// PvP - Sun + Sun

	public virtual IEnumerable<float> PvP_Sun_Sun_0_0_Winner(	Env env	) {
		EffectPlayer Effect = env.createEffectPlayer();
		Effect.Play( "Effects/Prefabs/PAR_StarHitA", 1.5f, 0.6f );
		Effect.BoneName = "Head";
		Effect.Model = env.loser().charModel;				// Set the model.
		Effect.Sticky = true;
		Effect.OffsetOnBone = new Vector3(0,0,0);			// Align it to the center of this character's bone joint.
		yield return 0;
	}

	//////////////////////////////////////////////////////////////////////////////////////
	// PvP - Sun + Sun

	public virtual IEnumerable<float> PvP_Sun_Sun_Loser(	Env env	) {
		yield return 0f; env.startSound( "Sounds/PvP/sfx_proresmae_mid" );
	}

	public virtual IEnumerable<float> PvP_Sun_Sun_Loser_1(	Env env	) {
		// Reuses the clip from PvP_Sun_Quake_1_0_Winner but yields 1.5 instead of 0.8 before
		// playing it.
		yield return 1.5f; env.startSound( "Sounds/PvP/sfx_proresmat" );
	}

	/// <summary>
	/// Named _0 yet declared after _1. Declaration order has no effect here, because each cue is a
	/// separate method.
	/// </summary>
	public virtual IEnumerable<float> PvP_Sun_Sun_Loser_0(	Env env	) {
		EffectPlayer Effect = env.createEffectPlayer();
		Effect.Play( "Effects/Prefabs/PAR_StarHitA", 1f, 0.5f );
		Effect.BoneName = "Head";
		Effect.Model = env.loser().charModel;				// Set the model.
		Effect.Sticky = true;
		Effect.OffsetOnBone = new Vector3(0,0,0);			// Align it to the center of this character's bone joint.
		yield return 0;
	}

	//////////////////////////////////////////////////////////////////////////////////////
	// PvP - Sun + Sun

	public virtual IEnumerable<float> PvP_Sun_Sun_1_Winner(	Env env	) {
		// Reuses the clip and the zero value from PvP_Sun_Quake_0_Winner, so both cues play the
		// same sound as soon as enumeration resumes.
		yield return 0f; env.startSound( "Sounds/PvP/sfx_proresmae_sht" );
	}

}
