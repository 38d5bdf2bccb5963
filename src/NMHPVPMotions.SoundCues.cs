/*
 * Each nested generator is a short cue tied to one Env. Its enumerator either yields one float and
 * then starts a named sound, or builds an EffectPlayer on the loser's model and then yields the
 * default float. Each GetEnumerator makes a new Enumerator holding the same env, so every
 * enumeration starts over and acts again. All enumerators share one state scheme. A new enumerator
 * falls to the default branch, does the first step and arms state 2; state 2 does the second step,
 * sets 1 and returns false; state 1 keeps returning false. A sound cue needs two MoveNext calls
 * before its sound starts, while an effect cue acts on the first.
 */
using Boo.Lang;
public partial class NMHPVPMotions : NMHPVPMotionsBase
{
[System.Serializable]
internal sealed class Sasu2Sound : GenericGenerator<float>
{
/// <summary>
/// Env given at construction; it is only stored and passed on to each new enumerator, so every
/// enumeration of one cue uses the same Env object.
/// </summary>
internal NMHPVPMotionsBase.Env env;
public Sasu2Sound(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
/// <summary>
/// Returns a fresh enumerator on each call rather than a shared one, so enumerating this cue twice
/// starts the sound twice.
/// </summary>
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.Sasu2Sound.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
/// <summary>
/// The enumerator's own reference to that Env; it is read only in the second step, when the sound
/// starts.
/// </summary>
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
/// <summary>
/// Worked trace: a new enumerator, whose _state is not yet 1 or 2, takes the default branch, yields
/// 1f, sets _state to 2 and returns true. The second call starts sfx_sasu2, sets _state to 1 and
/// returns false. The third and later calls hit case 1 and return false. If the caller stops after
/// the first value, the sound is never started.
/// </summary>
public override bool MoveNext()
{
switch (_state)
{
// State 1 is the finished state: once it is set, each further call returns false with no side
// effect.
case 1:
	return false;
case 2:
	env.startSound("Sounds/PvP/sfx_sasu2");
	// The return value of YieldDefault is dropped. The call only moves _state to 1 so later calls
	// stop at case 1, and false ends the enumeration right after the sound starts.
	base.YieldDefault(1);
	return false;
default:
	// Makes 1f the current value and arms state 2, so the sound waits for the caller's next
	// MoveNext.
	return base.Yield(2, 1f);
}
}
}
}
[System.Serializable]
internal sealed class DownCarpetSound : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public DownCarpetSound(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.DownCarpetSound.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
/// <summary>
/// Same two-call scheme as Sasu2Sound. The first call yields 3.2f, the largest value among the
/// sound cues, and enm_Down_CarpetB starts on the second call.
/// </summary>
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	env.startSound("Sounds/PvP/enm_Down_CarpetB");
	base.YieldDefault(1);
	return false;
default:
	return base.Yield(2, 3.2f);
}
}
}
}
[System.Serializable]
internal sealed class NeckStarHitEffect : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public NeckStarHitEffect(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.NeckStarHitEffect.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
/// <summary>
/// Holds the EffectPlayer built on the first call. It stays referenced after the enumeration ends,
/// and a new enumeration gets its own player.
/// </summary>
internal EffectPlayer effect;
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
/// <summary>
/// Effect cues do their work first. The default branch creates and sets up the player, then
/// YieldDefault(2) yields the default float 0f and returns true. The next call sets _state to 1 and
/// returns false, so an effect cue gives exactly one value with the action before it, unlike a
/// sound cue.
/// </summary>
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	base.YieldDefault(1);
	return false;
default:
	// A new player is made on every enumeration, and nothing here stops an earlier one, so
	// repeated enumerations produce separate players.
	effect = env.createEffectPlayer();
	effect.Play("Effects/Prefabs/PAR_StarHitA", 0.1f, 0.3f);
	effect.BoneName = "Neck";
	// The model is read from env.loser() once, at the moment of this call.
	effect.Model = env.loser().charModel;
	effect.Sticky = false;
	// Offset of 0.2 along z from the Neck bone, with Sticky false; HeadMissileHitEffect instead
	// uses Sticky true and a zero offset.
	effect.OffsetOnBone = new UnityEngine.Vector3(0f, 0f, 0.2f);
	return base.YieldDefault(2);
}
}
}
}
[System.Serializable]
internal sealed class WaistMissileHitEffect : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public WaistMissileHitEffect(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.WaistMissileHitEffect.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal EffectPlayer effect;
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	base.YieldDefault(1);
	return false;
default:
	effect = env.createEffectPlayer();
	// Same PAR_MissleHitA prefab as the head, hip and other waist cues; the two numeric Play
	// arguments, the bone, Sticky and the offset are all that set these cues apart.
	effect.Play("Effects/Prefabs/PAR_MissleHitA", 0.6f, 0.5f);
	effect.BoneName = "Waist";
	effect.Model = env.loser().charModel;
	effect.Sticky = false;
	// A 0.1 z offset, half the one NeckStarHitEffect uses; this is the only missile cue with a
	// nonzero offset.
	effect.OffsetOnBone = new UnityEngine.Vector3(0f, 0f, 0.1f);
	return base.YieldDefault(2);
}
}
}
}
[System.Serializable]
internal sealed class BikeHitSound : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public BikeHitSound(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.BikeHitSound.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	env.startSound("Sounds/PvP/enm_BykeHikare_a");
	base.YieldDefault(1);
	return false;
default:
	// 0.1f, the smallest nonzero value among the sound cues, is yielded before enm_BykeHikare_a
	// starts on the following call.
	return base.Yield(2, 0.1f);
}
}
}
}
[System.Serializable]
internal sealed class Sasu4Sound : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public Sasu4Sound(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.Sasu4Sound.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	env.startSound("Sounds/PvP/sfx_sasu4");
	base.YieldDefault(1);
	return false;
default:
	// Yields 0.6f on the first call; sfx_sasu4 starts only on the second MoveNext.
	return base.Yield(2, 0.6f);
}
}
}
}
[System.Serializable]
internal sealed class DownSound : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public DownSound(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.DownSound.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	env.startSound("Sounds/PvP/enm_Down_A");
	base.YieldDefault(1);
	return false;
default:
	// Yields 2f, the same value BallHitSound yields, before enm_Down_A starts on the next call.
	return base.Yield(2, 2f);
}
}
}
}
[System.Serializable]
internal sealed class HeadMissileHitEffect : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public HeadMissileHitEffect(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.HeadMissileHitEffect.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal EffectPlayer effect;
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	base.YieldDefault(1);
	return false;
default:
	effect = env.createEffectPlayer();
	effect.Play("Effects/Prefabs/PAR_MissleHitA", 1.1f, 0.5f);
	effect.BoneName = "Head";
	effect.Model = env.loser().charModel;
	// Sticky is true here with a zero offset, while WaistMissileHitEffect uses false and a 0.1 z
	// offset on the same prefab.
	effect.Sticky = true;
	effect.OffsetOnBone = new UnityEngine.Vector3(0f, 0f, 0f);
	return base.YieldDefault(2);
}
}
}
}
[System.Serializable]
internal sealed class HandBombThrowSound : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public HandBombThrowSound(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.HandBombThrowSound.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	env.startSound("Sounds/PvP/sff_handbomb_throw_a");
	base.YieldDefault(1);
	return false;
default:
	// The throw sound sits behind a yielded 0.7f; if the caller stops enumerating after that
	// value, sff_handbomb_throw_a is never started.
	return base.Yield(2, 0.7f);
}
}
}
}
[System.Serializable]
internal sealed class Finisher2Sound : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public Finisher2Sound(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.Finisher2Sound.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	env.startSound("Sounds/PvP/sfx_todome2_tk1_X");
	base.YieldDefault(1);
	return false;
default:
	// Yields 1.1f, then sfx_todome2_tk1_X starts on the second call and the enumeration ends.
	return base.Yield(2, 1.1f);
}
}
}
}
[System.Serializable]
internal sealed class AnkleStarHitEffect : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public AnkleStarHitEffect(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.AnkleStarHitEffect.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal EffectPlayer effect;
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	base.YieldDefault(1);
	return false;
default:
	effect = env.createEffectPlayer();
	// Same star prefab and Play arguments, 0.2f and 0.3f, as WaistStarHitEffect. This cue targets
	// AnkleR, is not sticky and keeps a zero offset.
	effect.Play("Effects/Prefabs/PAR_StarHitA", 0.2f, 0.3f);
	effect.BoneName = "AnkleR";
	effect.Model = env.loser().charModel;
	effect.Sticky = false;
	effect.OffsetOnBone = new UnityEngine.Vector3(0f, 0f, 0f);
	return base.YieldDefault(2);
}
}
}
}
[System.Serializable]
internal sealed class StickyWaistMissileHitEffect : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public StickyWaistMissileHitEffect(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.StickyWaistMissileHitEffect.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal EffectPlayer effect;
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	base.YieldDefault(1);
	return false;
default:
	effect = env.createEffectPlayer();
	// Differs from MidWaistMissileHitEffect and LateWaistMissileHitEffect only in its Play
	// arguments: 1f and 0.5f here, against 1.5f and 0.5f, and 1.8f and 0.3f. All three are sticky
	// on Waist with no offset.
	effect.Play("Effects/Prefabs/PAR_MissleHitA", 1f, 0.5f);
	effect.BoneName = "Waist";
	effect.Model = env.loser().charModel;
	effect.Sticky = true;
	effect.OffsetOnBone = new UnityEngine.Vector3(0f, 0f, 0f);
	return base.YieldDefault(2);
}
}
}
}
[System.Serializable]
internal sealed class LateWaistMissileHitEffect : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public LateWaistMissileHitEffect(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.LateWaistMissileHitEffect.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal EffectPlayer effect;
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	base.YieldDefault(1);
	return false;
default:
	effect = env.createEffectPlayer();
	// 1.8f and 0.3f are the Play arguments that set this cue apart from the other two sticky Waist
	// missile cues.
	effect.Play("Effects/Prefabs/PAR_MissleHitA", 1.8f, 0.3f);
	effect.BoneName = "Waist";
	effect.Model = env.loser().charModel;
	effect.Sticky = true;
	effect.OffsetOnBone = new UnityEngine.Vector3(0f, 0f, 0f);
	return base.YieldDefault(2);
}
}
}
}
[System.Serializable]
internal sealed class KickHitSound : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public KickHitSound(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.KickHitSound.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	env.startSound("Sounds/PvP/KICK_HIT_B");
	base.YieldDefault(1);
	return false;
default:
	// Yields 0.2f, the same as LightDamageSound, then KICK_HIT_B starts on the next call.
	return base.Yield(2, 0.2f);
}
}
}
}
[System.Serializable]
internal sealed class SlamSound : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public SlamSound(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.SlamSound.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	env.startSound("Sounds/PvP/tkl_sfx_tatakitsuke_a");
	base.YieldDefault(1);
	return false;
default:
	// Yields 0.9f; tkl_sfx_tatakitsuke_a starts on the second MoveNext.
	return base.Yield(2, 0.9f);
}
}
}
}
[System.Serializable]
internal sealed class NeckSliceSound : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public NeckSliceSound(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.NeckSliceSound.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	env.startSound("Sounds/PvP/slice2_neck");
	base.YieldDefault(1);
	return false;
default:
	// Yields 1f, as Sasu2Sound does, before slice2_neck starts.
	return base.Yield(2, 1f);
}
}
}
}
[System.Serializable]
internal sealed class Finisher3Sound : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public Finisher3Sound(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.Finisher3Sound.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	env.startSound("Sounds/PvP/sfx_todome3_X");
	base.YieldDefault(1);
	return false;
default:
	// Yields 1.8f, then sfx_todome3_X starts on the second call.
	return base.Yield(2, 1.8f);
}
}
}
}
[System.Serializable]
internal sealed class WaistStarHitEffect : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public WaistStarHitEffect(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.WaistStarHitEffect.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal EffectPlayer effect;
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	base.YieldDefault(1);
	return false;
default:
	effect = env.createEffectPlayer();
	effect.Play("Effects/Prefabs/PAR_StarHitA", 0.2f, 0.3f);
	effect.BoneName = "Waist";
	effect.Model = env.loser().charModel;
	// Sticky is true on Waist here, while AnkleStarHitEffect uses the same prefab and Play
	// arguments with Sticky false.
	effect.Sticky = true;
	effect.OffsetOnBone = new UnityEngine.Vector3(0f, 0f, 0f);
	return base.YieldDefault(2);
}
}
}
}
[System.Serializable]
internal sealed class HipMissileHitEffect : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public HipMissileHitEffect(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.HipMissileHitEffect.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal EffectPlayer effect;
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	base.YieldDefault(1);
	return false;
default:
	effect = env.createEffectPlayer();
	effect.Play("Effects/Prefabs/PAR_MissleHitA", 2f, 0.3f);
	// HipL and AnkleR are the only side-specific bones among the effect cues; this cue's Play
	// arguments are 2f and 0.3f.
	effect.BoneName = "HipL";
	effect.Model = env.loser().charModel;
	effect.Sticky = true;
	effect.OffsetOnBone = new UnityEngine.Vector3(0f, 0f, 0f);
	return base.YieldDefault(2);
}
}
}
}
[System.Serializable]
internal sealed class LightDamageSound : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public LightDamageSound(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.LightDamageSound.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	env.startSound("Sounds/PvP/tgr_trvdmg_da_lite2_b");
	base.YieldDefault(1);
	return false;
default:
	// Yields 0.2f; tgr_trvdmg_da_lite2_b starts on the next call.
	return base.Yield(2, 0.2f);
}
}
}
}
[System.Serializable]
internal sealed class BallHitSound : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public BallHitSound(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.BallHitSound.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	env.startSound("Sounds/PvP/Ball_HIT");
	base.YieldDefault(1);
	return false;
default:
	// Yields 2f, as DownSound does, before Ball_HIT starts on the second call.
	return base.Yield(2, 2f);
}
}
}
}
[System.Serializable]
internal sealed class MidWaistMissileHitEffect : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public MidWaistMissileHitEffect(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.MidWaistMissileHitEffect.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal EffectPlayer effect;
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	base.YieldDefault(1);
	return false;
default:
	effect = env.createEffectPlayer();
	// Play arguments 1.5f and 0.5f; bone, Sticky and offset match StickyWaistMissileHitEffect.
	effect.Play("Effects/Prefabs/PAR_MissleHitA", 1.5f, 0.5f);
	effect.BoneName = "Waist";
	effect.Model = env.loser().charModel;
	effect.Sticky = true;
	effect.OffsetOnBone = new UnityEngine.Vector3(0f, 0f, 0f);
	return base.YieldDefault(2);
}
}
}
}
[System.Serializable]
internal sealed class EnGardeSound : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public EnGardeSound(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.EnGardeSound.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	env.startSound("Sounds/PvP/JST_sfx_ungardsign");
	base.YieldDefault(1);
	return false;
default:
	// Yields 0f, which equals the default value the effect cues yield, so a caller cannot tell
	// this first value from theirs; JST_sfx_ungardsign still starts only on the second call.
	return base.Yield(2, 0f);
}
}
}
}
[System.Serializable]
internal sealed class SwishFinisherSound : GenericGenerator<float>
{
internal NMHPVPMotionsBase.Env env;
public SwishFinisherSound(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.SwishFinisherSound.Enumerator(env);
}
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	env.startSound("Sounds/PvP/tkl_BKswish_todome_d");
	base.YieldDefault(1);
	return false;
default:
	// Yields 1.5f; tkl_BKswish_todome_d starts on the following MoveNext.
	return base.Yield(2, 1.5f);
}
}
}
}
[System.Serializable]
internal sealed partial class NextMotionCue : GenericGenerator<float>
{
/// <summary>
/// Stored and handed to the enumerator like the other cues' env, though the enumerator below never
/// reads it.
/// </summary>
internal NMHPVPMotionsBase.Env env;
public NextMotionCue(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
/// <summary>
/// A fresh enumerator per call, as for every other cue here.
/// </summary>
public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
{
return new NMHPVPMotions.NextMotionCue.Enumerator(env);
}
/// <summary>
/// Its body is lost: this one takes a single step, as the effect cues do, and ends on the next
/// call.
/// </summary>
[System.Serializable]
internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
{
internal NMHPVPMotionsBase.Env env;
public Enumerator(NMHPVPMotionsBase.Env env)
{
this.env = env;
}
public override bool MoveNext()
{
switch (_state)
{
case 1:
	return false;
case 2:
	base.YieldDefault(1);
	return false;
default:
	// The default branch starts no sound and creates no effect; the yielded 0f and arming of state
	// 2 are the only things the first call does.
	return base.YieldDefault(2);
}
}
}
}
}
