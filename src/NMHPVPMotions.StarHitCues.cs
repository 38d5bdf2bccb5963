/*
 * Each nested class here is a one-shot hit cue built as a Boo generator of floats: the outer class
 * stores an Env, and every GetEnumerator call creates a new Enumerator over that same Env. Sound
 * cues first yield a float delay, and when advanced again they call startSound on the Env and
 * finish. Effect cues do their work on the first MoveNext. They create an EffectPlayer from the
 * Env, start a prefab, and usually pin it to a named bone on the model of the character that
 * loser() returns. They then yield 0 once before finishing. The _state field carries each cue
 * between calls, so it must be advanced in order and can only run once per enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
public partial class NMHPVPMotions : NMHPVPMotionsBase
{
	internal sealed partial class GuardOkSound : Boo.Lang.GenericGenerator<float>
	{
		/// <summary>
		/// The only input to the cue. It is handed unchanged to each enumerator, and all audio goes
		/// through its startSound method.
		/// </summary>
		internal NMHPVPMotionsBase.Env motionEnv;

		public GuardOkSound(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		/// <summary>
		/// A fresh enumerator starts in its initial state, so enumerating this generator twice
		/// plays the sound twice. Each enumeration keeps its own _state and does not share it with
		/// the others.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.GuardOkSound.Enumerator(motionEnv);
		}
		/// <summary>
		/// A two-step state machine shared in shape by every sound cue in this file. _state is 1
		/// once the cue is finished and 2 once the delay has been yielded. Any other value, such as
		/// the initial one, means the cue has not started yet.
		/// </summary>
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal NMHPVPMotionsBase.Env motionEnv;
			/// <summary>
			/// The enumerator holds its own reference to the Env passed in by GetEnumerator, so
			/// each enumerator can be driven on its own.
			/// </summary>
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			/// <summary>
			/// Trace of one run. On the first call, _state is neither 1 nor 2, so Yield(2, 0.4)
			/// sets the state to 2 and returns true with Current at 0.4. On the second call, the
			/// sound starts and the state becomes 1, and the call returns false. Every later call
			/// returns false.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				// The finished state. Returning false here without side effects means the sound is
				// never started more than once per enumerator, however often MoveNext is called.
				case 1:
					return false;
				// The call that plays the sound also ends the sequence. YieldDefault is used only
				// to move _state to 1 and clear Current. Its return value is thrown away, and
				// false is returned instead.
				case 2:
					motionEnv.startSound("Sounds/PvP/savor_trv_guardok_b");
					YieldDefault(1);
					return false;
				}
				// Only the first call reaches this line. The 0.4 becomes Current, so the caller
				// sees the delay before the sound has been started.
				return Yield(2, (float) 0.4);
			}
		}
	}
	/// <summary>
	/// An effect cue that plays the blast-hit prefab on the loser's waist bone, pushed 0.5 along
	/// the bone's local z axis. It is the only blast-hit cue in this file.
	/// </summary>
	[System.Serializable()]
	internal sealed class OffsetWaistBlastHitEffect : Boo.Lang.GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env motionEnv;
		public OffsetWaistBlastHitEffect(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.OffsetWaistBlastHitEffect.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Holds the player created in the first step, so it stays reachable from the
			/// enumerator after MoveNext returns.
			/// </summary>
			internal EffectPlayer effect;
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			/// <summary>
			/// Unlike the sound cues, the effect is started on the very first call, with no delay.
			/// Trace: first call, create and play, then YieldDefault(2) returns true with Current
			/// 0. Second call, the state becomes 1 and false is returned. Later calls also return
			/// false.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				// The second call only marks the cue finished. Nothing is played or released here.
				case 2:
					YieldDefault(1);
					return false;
				}
				// A new EffectPlayer is made on every run of the cue, so two overlapping runs each
				// drive their own player.
				effect = motionEnv.createEffectPlayer();
				// The double literal 0.6000000000000001 becomes exactly the same float as 0.6 once
				// it is cast, so it behaves as 0.6.
				effect.Play("Effects/Prefabs/PAR_BlastHitA", (float) 0.3, (float) 0.6000000000000001);
				effect.BoneName = "Waist";
				// loser() is evaluated when this step runs, not when the generator is built. The
				// effect therefore lands on whichever character loser() reports at hit time.
				effect.Model = motionEnv.loser().charModel;
				effect.Sticky = false;
				// Only the z component is nonzero. The other waist effects in this file use a zero
				// offset, except the missile hit.
				effect.OffsetOnBone = new UnityEngine.Vector3((float) (((double) (0))), (float) (((double) (0))), (float) (0.5));
				// Yields default(float), which is 0, and moves to state 2 so the next call
				// finishes the cue.
				return YieldDefault(2);
			}
		}
	}
	/// <summary>
	/// A sound cue that yields 0.3 and then plays the bowl strike clip. Its state handling matches
	/// GuardOkSound.
	/// </summary>
	[System.Serializable()]
	internal sealed class BowlStrikeSound : Boo.Lang.GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env motionEnv;
		public BowlStrikeSound(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.BowlStrikeSound.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					// The clip is named by a resource path string. A wrong path is not caught by
					// the compiler.
					motionEnv.startSound("Sounds/PvP/bowl_strike");
					YieldDefault(1);
					return false;
				}
				// First call only. 0.3 is the delay exposed through Current.
				return Yield(2, (float) 0.3);
			}
		}
	}
	/// <summary>
	/// A non-sticky star-hit on the loser's head bone. It uses the timing pair (0.2, 0.3), where
	/// the other StarHitA cues on bones use a second value of 0.6.
	/// </summary>
	[System.Serializable()]
	internal sealed class HeadStarHitEffect1 : Boo.Lang.GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env motionEnv;
		public HeadStarHitEffect1(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.HeadStarHitEffect1.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal EffectPlayer effect;
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					YieldDefault(1);
					return false;
				}
				effect = motionEnv.createEffectPlayer();
				// The two floats passed to Play are the only difference between this cue and
				// HeadStarHitEffect2.
				effect.Play("Effects/Prefabs/PAR_StarHitA", (float) 0.2, (float) 0.3);
				effect.BoneName = "Head";
				effect.Model = motionEnv.loser().charModel;
				effect.Sticky = false;
				// A zero offset places the effect at the head bone's own position.
				effect.OffsetOnBone = new UnityEngine.Vector3((float) (0), (float) (0), (float) (0));
				return YieldDefault(2);
			}
		}
	}
	/// <summary>
	/// Sound routine: waits 0.2, then plays the savors damage sound. SaberDamageSSound2 and
	/// SaberDamageSSound3 are identical to this one.
	/// </summary>
	[System.Serializable()]
	internal sealed class SaberDamageSSound1 : Boo.Lang.GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env motionEnv;
		public SaberDamageSSound1(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.SaberDamageSSound1.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			/// <summary>
			/// Same three-state flow as the other sound cues. The first call yields 0.2, the second
			/// plays the clip and ends, and every later call returns false.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					motionEnv.startSound("Sounds/PvP/en_zakoA_dmg_savors");
					YieldDefault(1);
					return false;
				}
				// The delay is 0.2 here, while SaberDamageBSound1 uses 0.3.
				return Yield(2, (float) 0.2);
			}
		}
	}
	/// <summary>
	/// Same as HeadStarHitEffect1, except the timing pair is (0.3, 0.6).
	/// </summary>
	[System.Serializable()]
	internal sealed class HeadStarHitEffect2 : Boo.Lang.GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env motionEnv;
		public HeadStarHitEffect2(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.HeadStarHitEffect2.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal EffectPlayer effect;
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			/// <summary>
			/// Effect flow. The prefab starts on the first call, 0 is yielded, and the second call
			/// ends the cue.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					YieldDefault(1);
					return false;
				}
				effect = motionEnv.createEffectPlayer();
				// This is the only head cue with (0.3, 0.6). After the float cast, the second
				// value is 0.6.
				effect.Play("Effects/Prefabs/PAR_StarHitA", (float) 0.3, (float) 0.6000000000000001);
				effect.BoneName = "Head";
				effect.Model = motionEnv.loser().charModel;
				effect.Sticky = false;
				effect.OffsetOnBone = new UnityEngine.Vector3((float) (0), (float) (0), (float) (0));
				return YieldDefault(2);
			}
		}
	}
	/// <summary>
	/// Sound routine: waits 0.3, then plays the savorb damage sound. SaberDamageBSound2 and
	/// SaberDamageBSound3 use the same sound with a 0.2 wait.
	/// </summary>
	[System.Serializable()]
	internal sealed class SaberDamageBSound1 : Boo.Lang.GenericGenerator<float>
	{
		/// <summary>
		/// The delay differs between the B-sound cues, so a change to the clip path must be made in
		/// all three classes if they are to stay alike.
		/// </summary>
		internal NMHPVPMotionsBase.Env motionEnv;
		public SaberDamageBSound1(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.SaberDamageBSound1.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					// The clip differs from the S-sound cues only by its last letter, savorb
					// against savors. They are two separate assets.
					motionEnv.startSound("Sounds/PvP/en_zakoA_dmg_savorb");
					YieldDefault(1);
					return false;
				}
				// First call only. It yields the 0.3 delay before the damage clip.
				return Yield(2, (float) 0.3);
			}
		}
	}
	/// <summary>
	/// A non-sticky star-hit on the loser's waist bone with the (0.2, 0.6) pair. It is otherwise
	/// the same as HeadStarHitEffect3, apart from the bone name.
	/// </summary>
	[System.Serializable()]
	internal sealed class WaistStarHitEffect2 : Boo.Lang.GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env motionEnv;
		public WaistStarHitEffect2(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.WaistStarHitEffect2.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal EffectPlayer effect;
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					YieldDefault(1);
					return false;
				}
				effect = motionEnv.createEffectPlayer();
				// The same prefab and timing as the neck, knee and third head cues. Only the bone
				// name tells these apart.
				effect.Play("Effects/Prefabs/PAR_StarHitA", (float) 0.2, (float) 0.6000000000000001);
				// The bone is looked up by this exact string on the model. It is the same name
				// that the blast and missile waist cues use.
				effect.BoneName = "Waist";
				effect.Model = motionEnv.loser().charModel;
				effect.Sticky = false;
				effect.OffsetOnBone = new UnityEngine.Vector3((float) (0), (float) (0), (float) (0));
				return YieldDefault(2);
			}
		}
	}
	/// <summary>
	/// The clip path and the 0.2 delay are repeated literally in three classes. Editing one class
	/// changes only the cue that uses that class.
	/// </summary>
	[System.Serializable()]
	internal sealed class SaberDamageSSound2 : Boo.Lang.GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env motionEnv;
		public SaberDamageSSound2(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.SaberDamageSSound2.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					motionEnv.startSound("Sounds/PvP/en_zakoA_dmg_savors");
					YieldDefault(1);
					return false;
				}
				// First call only. It yields 0.2, and the clip starts on the next call.
				return Yield(2, (float) 0.2);
			}
		}
	}
	/// <summary>
	/// A non-sticky star-hit on the loser's left knee, with the (0.2, 0.6) pair.
	/// </summary>
	[System.Serializable()]
	internal sealed class LeftKneeStarHitEffect : Boo.Lang.GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env motionEnv;
		public LeftKneeStarHitEffect(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.LeftKneeStarHitEffect.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal EffectPlayer effect;
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					YieldDefault(1);
					return false;
				}
				effect = motionEnv.createEffectPlayer();
				effect.Play("Effects/Prefabs/PAR_StarHitA", (float) 0.2, (float) 0.6000000000000001);
				// This is the only cue that targets "KneeL". The string must match a bone name on
				// the loser's model exactly.
				effect.BoneName = "KneeL";
				// The model is taken from loser() when this step runs, so the knee belongs to the
				// character losing at that moment.
				effect.Model = motionEnv.loser().charModel;
				effect.Sticky = false;
				effect.OffsetOnBone = new UnityEngine.Vector3((float) (0), (float) (0), (float) (0));
				return YieldDefault(2);
			}
		}
	}
	/// <summary>
	/// Same sound as SaberDamageBSound1, with a shorter wait of 0.2.
	/// </summary>
	[System.Serializable()]
	internal sealed class SaberDamageBSound2 : Boo.Lang.GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env motionEnv;
		public SaberDamageBSound2(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.SaberDamageBSound2.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			/// <summary>
			/// The first call yields 0.2 and the second call plays savorb. This matches
			/// SaberDamageBSound3 call for call.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					motionEnv.startSound("Sounds/PvP/en_zakoA_dmg_savorb");
					YieldDefault(1);
					return false;
				}
				return Yield(2, (float) 0.2);
			}
		}
	}
	/// <summary>
	/// A non-sticky star-hit on the loser's neck bone, with the (0.2, 0.6) pair and no offset.
	/// </summary>
	[System.Serializable()]
	internal sealed class NeckStarHitEffect2 : Boo.Lang.GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env motionEnv;
		public NeckStarHitEffect2(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.NeckStarHitEffect2.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal EffectPlayer effect;
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					YieldDefault(1);
					return false;
				}
				effect = motionEnv.createEffectPlayer();
				effect.Play("Effects/Prefabs/PAR_StarHitA", (float) 0.2, (float) 0.6000000000000001);
				// "Neck" is the only thing that separates this cue from WaistStarHitEffect2 and
				// LeftKneeStarHitEffect.
				effect.BoneName = "Neck";
				effect.Model = motionEnv.loser().charModel;
				effect.Sticky = false;
				effect.OffsetOnBone = new UnityEngine.Vector3((float) (0), (float) (0), (float) (0));
				return YieldDefault(2);
			}
		}
	}
	/// <summary>
	/// Same behaviour as SaberDamageSSound1.
	/// </summary>
	[System.Serializable()]
	internal sealed class SaberDamageSSound3 : Boo.Lang.GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env motionEnv;
		public SaberDamageSSound3(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.SaberDamageSSound3.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			/// <summary>
			/// The first call yields 0.2. The second plays savors and ends the cue.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					motionEnv.startSound("Sounds/PvP/en_zakoA_dmg_savors");
					YieldDefault(1);
					return false;
				}
				return Yield(2, (float) 0.2);
			}
		}
	}
	/// <summary>
	/// Same as StickyHeadStarHitEffect, except Sticky is false.
	/// </summary>
	[System.Serializable()]
	internal sealed class HeadStarHitEffect3 : Boo.Lang.GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env motionEnv;
		public HeadStarHitEffect3(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.HeadStarHitEffect3.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal EffectPlayer effect;
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					YieldDefault(1);
					return false;
				}
				effect = motionEnv.createEffectPlayer();
				// The same prefab call as StickyHeadStarHitEffect. The only difference is the
				// Sticky assignment a few lines below.
				effect.Play("Effects/Prefabs/PAR_StarHitA", (float) 0.2, (float) 0.6000000000000001);
				effect.BoneName = "Head";
				effect.Model = motionEnv.loser().charModel;
				// With Sticky false, this cue differs from StickyHeadStarHitEffect in that one
				// flag.
				effect.Sticky = false;
				effect.OffsetOnBone = new UnityEngine.Vector3((float) (0), (float) (0), (float) (0));
				return YieldDefault(2);
			}
		}
	}
	/// <summary>
	/// The third B-sound cue. It has the 0.2 delay and the savorb clip, the same as
	/// SaberDamageBSound2.
	/// </summary>
	[System.Serializable()]
	internal sealed class SaberDamageBSound3 : Boo.Lang.GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env motionEnv;
		public SaberDamageBSound3(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.SaberDamageBSound3.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					motionEnv.startSound("Sounds/PvP/en_zakoA_dmg_savorb");
					YieldDefault(1);
					return false;
				}
				// First call only. The clip starts on the second call, and that call returns
				// false.
				return Yield(2, (float) 0.2);
			}
		}
	}
	/// <summary>
	/// A star-hit on the loser's head that sets Sticky to true. No other effect cue in this file
	/// does.
	/// </summary>
	[System.Serializable()]
	internal sealed class StickyHeadStarHitEffect : Boo.Lang.GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env motionEnv;
		public StickyHeadStarHitEffect(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.StickyHeadStarHitEffect.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal EffectPlayer effect;
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					YieldDefault(1);
					return false;
				}
				effect = motionEnv.createEffectPlayer();
				// The timing pair matches the other (0.2, 0.6) star-hits. What differs is the
				// stickiness, not the timing.
				effect.Play("Effects/Prefabs/PAR_StarHitA", (float) 0.2, (float) 0.6000000000000001);
				effect.BoneName = "Head";
				effect.Model = motionEnv.loser().charModel;
				// This is the single line where this cue departs from HeadStarHitEffect3.
				effect.Sticky = true;
				effect.OffsetOnBone = new UnityEngine.Vector3((float) (0), (float) (0), (float) (0));
				return YieldDefault(2);
			}
		}
	}
	/// <summary>
	/// A sound cue that yields 0.2 and then plays the bomb clip. It has no effect part.
	/// </summary>
	[System.Serializable()]
	internal sealed class BombSound : Boo.Lang.GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env motionEnv;
		public BombSound(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.BombSound.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					// Like every sound cue here, it goes through motionEnv.startSound and not
					// through an EffectPlayer.
					motionEnv.startSound("Sounds/PvP/gs_bomb");
					YieldDefault(1);
					return false;
				}
				return Yield(2, (float) 0.2);
			}
		}
	}
	/// <summary>
	/// Yields 0, so the sound plays on the very next MoveNext after the first. The routines DoppelSound2,
	/// DoppelSound3 and DoppelSound4 are identical to this one.
	/// </summary>
	[System.Serializable()]
	internal sealed class DoppelSound1 : Boo.Lang.GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env motionEnv;
		public DoppelSound1(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.DoppelSound1.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					motionEnv.startSound("Sounds/PvP/mam_doppel_sfx");
					YieldDefault(1);
					return false;
				}
				// (float)(double)0 is just 0f. The cue still takes two MoveNext calls, because the
				// clip plays on the second call even though the delay is zero.
				return Yield(2, (float) (((double) (0))));
			}
		}
	}
	/// <summary>
	/// The second of four identical doppel cues. Each class keeps its own copy of the path and the
	/// zero delay.
	/// </summary>
	[System.Serializable()]
	internal sealed class DoppelSound2 : Boo.Lang.GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env motionEnv;
		public DoppelSound2(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.DoppelSound2.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					motionEnv.startSound("Sounds/PvP/mam_doppel_sfx");
					YieldDefault(1);
					return false;
				}
				// A zero delay, so the clip follows on the next call to MoveNext.
				return Yield(2, (float) (((double) (0))));
			}
		}
	}
	/// <summary>
	/// The third identical doppel cue. Separate classes let each one be started as its own
	/// generator.
	/// </summary>
	[System.Serializable()]
	internal sealed class DoppelSound3 : Boo.Lang.GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env motionEnv;
		public DoppelSound3(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.DoppelSound3.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					motionEnv.startSound("Sounds/PvP/mam_doppel_sfx");
					YieldDefault(1);
					return false;
				}
				// First call only. It yields 0, and the doppel clip plays on the second call.
				return Yield(2, (float) (((double) (0))));
			}
		}
	}
	/// <summary>
	/// The fourth identical doppel cue. Its state flow and clip are the same as DoppelSound1.
	/// </summary>
	[System.Serializable()]
	internal sealed class DoppelSound4 : Boo.Lang.GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env motionEnv;
		public DoppelSound4(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.DoppelSound4.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					motionEnv.startSound("Sounds/PvP/mam_doppel_sfx");
					YieldDefault(1);
					return false;
				}
				// The zero delay is the same as in the other three doppel cues.
				return Yield(2, (float) (((double) (0))));
			}
		}
	}
	/// <summary>
	/// A star-hit that is not tied to a bone or a model. It is the only effect cue here that uses
	/// the Play overload taking a Vector3 in addition to the two floats.
	/// </summary>
	[System.Serializable()]
	internal sealed class PlacedStarHitEffect : Boo.Lang.GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env motionEnv;
		public PlacedStarHitEffect(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.PlacedStarHitEffect.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal EffectPlayer effect;
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					YieldDefault(1);
					return false;
				}
				effect = motionEnv.createEffectPlayer();
				// No BoneName, Model or Sticky is set, so unlike every other effect cue here, this
				// one does not reference loser() at all. The Vector3 (0, 0.5, 0) and the floats 1
				// and 0.5 go straight to Play.
				effect.Play("Effects/Prefabs/PAR_StarHitA", new UnityEngine.Vector3((float) (((double) (0))), (float) (0.5), (float) (((double) (0)))), (float) (1), (float) (0.5));
				// OffsetOnBone is set to zero even though no bone is named here.
				effect.OffsetOnBone = new UnityEngine.Vector3((float) (0), (float) (0), (float) (0));
				return YieldDefault(2);
			}
		}
	}
	/// <summary>
	/// A missile-hit prefab on the loser's waist bone, offset on all three axes.
	/// </summary>
	[System.Serializable()]
	internal sealed class OffsetWaistMissileHitEffect : Boo.Lang.GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env motionEnv;
		public OffsetWaistMissileHitEffect(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.OffsetWaistMissileHitEffect.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal EffectPlayer effect;
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					YieldDefault(1);
					return false;
				}
				effect = motionEnv.createEffectPlayer();
				// "PAR_MissleHitA" is the asset path exactly as spelled. Correcting the spelling
				// here alone would point at a different resource. This cue's pair is (1, 0.5).
				effect.Play("Effects/Prefabs/PAR_MissleHitA", (float) (1), (float) 0.5);
				effect.BoneName = "Waist";
				effect.Model = motionEnv.loser().charModel;
				effect.Sticky = false;
				// This is the only offset in the file with all three components nonzero: 0.1, 0.2
				// and 0.1 in the bone's space.
				effect.OffsetOnBone = new UnityEngine.Vector3((float) (0.1), (float) (0.2), (float) (0.1));
				return YieldDefault(2);
			}
		}
	}
	/// <summary>
	/// A sound cue that yields 0.2 and then plays the bone-break clip.
	/// </summary>
	[System.Serializable()]
	internal sealed class BoneBreakSound : Boo.Lang.GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env motionEnv;
		public BoneBreakSound(NMHPVPMotionsBase.Env env)
		{
			motionEnv = env;
		}
		public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
		{
			return new NMHPVPMotions.BoneBreakSound.Enumerator(motionEnv);
		}
		[System.Serializable()]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal NMHPVPMotionsBase.Env motionEnv;
			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				motionEnv = env;
			}
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					// It runs once per enumerator. After this call the state is 1, so further
					// calls do not replay the clip.
					motionEnv.startSound("Sounds/PvP/gen_boneori_power");
					YieldDefault(1);
					return false;
				}
				// First call only. 0.2 is exposed as Current before the clip starts.
				return Yield(2, (float) 0.2);
			}
		}
	}
}
