/*
 * Sets up timed sound and effect cues for a PvP motion, each a Boo generator of floats with a
 * nested enumerator stepped by MoveNext. A sound cue's first step yields a float delay and moves
 * to state 2. Its second step starts a clip through env.startSound and ends the sequence. An
 * effect cue's first step creates an EffectPlayer through env, plays a prefab and attaches it to a
 * named bone on the losing character's model. The env given to a generator's constructor is passed
 * unchanged to every enumerator it creates, so all runs of a cue share it.
 */
using System;
using System.Collections.Generic;

using Boo.Lang;
using UnityEngine;

public partial class NMHPVPMotions : NMHPVPMotionsBase
{
	internal sealed partial class FinisherSound : GenericGenerator<float>
	{
		/// <summary>
		/// Only read by GetEnumerator, which hands this reference to each new Enumerator.
		/// </summary>
		internal NMHPVPMotionsBase.Env env;

		public FinisherSound(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		/// <summary>
		/// The enumerator is built from env; each call returns a fresh enumerator, so the cue can be
		/// run more than once.
		/// </summary>
		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		/// <summary>
		/// The run's position lives in _state inside this object, so one enumerator can start its
		/// sound at most once.
		/// </summary>
		[Serializable]
		internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Same env reference as the owning generator; it is read on the second step, when the
			/// clip is started.
			/// </summary>
			internal NMHPVPMotionsBase.Env env;

			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				this.env = env;
			}

			/// <summary>
			/// Trace: a fresh enumerator falls into the default branch, yields 1.5 and returns
			/// true. The second call, now in state 2, starts sfx_todome, moves to state 1 and
			/// returns false. Any later call hits case 1 and keeps returning false.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						env.startSound("Sounds/PvP/sfx_todome");
						// The true result of YieldDefault is dropped here: the call only moves to
						// state 1 and resets Current, and the explicit false ends enumeration
						// right after the sound starts.
						YieldDefault(1);
						return false;
					default:
						// The 1.5 becomes Current. The sound plays only on the next MoveNext, so
						// the caller's handling of this value decides when it is heard.
						return Yield(2, 1.5f);
				}
			}
		}
	}

	/// <summary>
	/// Sound cue for tgr_die_down. Its 2.1 delay is the longest among these sound cues except
	/// PoundHitFloorSound's 2.2.
	/// </summary>
	[Serializable]
	internal sealed class DieDownSound : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public DieDownSound(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		public override IEnumerator<float> GetEnumerator()
		{
			// State lives in the Enumerator, so two enumerators from one DieDownSound step
			// independently, yet both start their sounds through the same env.
			return new Enumerator(env);
		}

		[Serializable]
		internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal NMHPVPMotionsBase.Env env;

			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				this.env = env;
			}

			/// <summary>
			/// Same two-step shape as FinisherSound: yield the delay, then play the sound and stop.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						// Runs on the second step only; a consumer that stops after the first
						// MoveNext never hears this clip.
						env.startSound("Sounds/PvP/tgr_die_down");
						YieldDefault(1);
						return false;
					default:
						return Yield(2, 2.1f);
				}
			}
		}
	}

	/// <summary>
	/// Effect cue: the first MoveNext spawns the StarHit prefab on the loser's waist and returns
	/// true; the second ends the sequence without touching the player again.
	/// </summary>
	[Serializable]
	internal sealed class WaistStarHitEffect3 : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public WaistStarHitEffect3(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		[Serializable]
		internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Keeps the player created on the first step; the second step leaves it unchanged.
			/// </summary>
			internal EffectPlayer effect;
			internal NMHPVPMotionsBase.Env env;

			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				this.env = env;
			}

			/// <summary>
			/// Trace: the first call builds and configures the player, moves to state 2 and returns
			/// true with the default float as Current. The second call moves to state 1 and returns
			/// false; later calls return false from case 1.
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
					default:
						// The player and the loser are looked up when the cue first runs, not when
						// it is constructed, so the model is whichever one env reports as loser at
						// that moment.
						effect = env.createEffectPlayer();
						effect.Play("Effects/Prefabs/PAR_StarHitA", 0.2f, 0.3f);
						// BoneName, Model, Sticky and the offset are assigned after Play but
						// within the same call, so all are in place before control returns to the
						// caller.
						effect.BoneName = "Waist";
						effect.Model = env.loser().charModel;
						effect.Sticky = true;
						effect.OffsetOnBone = new Vector3(0f, 0f, 0f);
						return YieldDefault(2);
				}
			}
		}
	}

	/// <summary>
	/// Same two-step pattern with the BlastHit prefab, Play arguments 1.1 and 0.5, targeting the
	/// SholderL bone on the loser's model.
	/// </summary>
	[Serializable]
	internal sealed class LeftShoulderBlastHitEffect : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public LeftShoulderBlastHitEffect(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		[Serializable]
		internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Holds the player built on the first step; the second step does not read it.
			/// </summary>
			internal EffectPlayer effect;
			internal NMHPVPMotionsBase.Env env;

			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				this.env = env;
			}

			/// <summary>
			/// Same shape as WaistStarHitEffect3: configure the effect on the first step, then finish
			/// on the second.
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
					default:
						// Each enumerator creates its own EffectPlayer, so running this cue twice
						// produces two separate players.
						effect = env.createEffectPlayer();
						effect.Play("Effects/Prefabs/PAR_BlastHitA", 1.1f, 0.5f);
						effect.BoneName = "SholderL";
						effect.Model = env.loser().charModel;
						// Unlike WaistStarHitEffect3 and StickyWaistBlastHitEffect, this effect is not sticky.
						effect.Sticky = false;
						effect.OffsetOnBone = new Vector3(0f, 0f, 0f);
						return YieldDefault(2);
				}
			}
		}
	}

	/// <summary>
	/// Yields 0.2 before starting tgr_trvdmg_da_lite2_b, the same delay RejectSound1 uses with a
	/// different clip.
	/// </summary>
	[Serializable]
	internal sealed class LightDamageSound2 : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public LightDamageSound2(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		[Serializable]
		internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal NMHPVPMotionsBase.Env env;

			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				this.env = env;
			}

			/// <summary>
			/// Trace with 0.2: the first call yields 0.2 and returns true; the second starts the
			/// clip, moves to state 1 and returns false.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						env.startSound("Sounds/PvP/tgr_trvdmg_da_lite2_b");
						YieldDefault(1);
						return false;
					default:
						return Yield(2, 0.2f);
				}
			}
		}
	}

	/// <summary>
	/// Plays sfx_rejects2_X after a 1.1 delay. Its clip path differs from the one shared by the
	/// RejectSound cues.
	/// </summary>
	[Serializable]
	internal sealed class Rejects2XSound : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public Rejects2XSound(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		[Serializable]
		internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal NMHPVPMotionsBase.Env env;

			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				this.env = env;
			}

			/// <summary>
			/// Case 1 is the terminal state: once the sound has started, repeated MoveNext calls
			/// return false and never replay it.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						env.startSound("Sounds/PvP/sfx_rejects2_X");
						YieldDefault(1);
						return false;
					default:
						return Yield(2, 1.1f);
				}
			}
		}
	}

	/// <summary>
	/// Yields 1.7, then starts tyg_down_b on the following step.
	/// </summary>
	[Serializable]
	internal sealed class DownBSound : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public DownBSound(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		[Serializable]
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
						// Changing this string only changes which resource startSound receives;
						// the delay step before it does not depend on it.
						env.startSound("Sounds/PvP/tyg_down_b");
						YieldDefault(1);
						return false;
					default:
						return Yield(2, 1.7f);
				}
			}
		}
	}

	/// <summary>
	/// Effect cue on the left knee; it pairs with RightKneeBlastHitEffect1 and
	/// RightKneeBlastHitEffect2 on the right knee and LeftKneeBlastHitEffect2 on the left.
	/// </summary>
	[Serializable]
	internal sealed class LeftKneeBlastHitEffect1 : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public LeftKneeBlastHitEffect1(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		[Serializable]
		internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Set once in the default branch and kept for the life of the enumerator.
			/// </summary>
			internal EffectPlayer effect;
			internal NMHPVPMotionsBase.Env env;

			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				this.env = env;
			}

			/// <summary>
			/// Play gets 0.2 and 0.3 here. The four knee cues share the 0.3 second argument and
			/// differ only in the first one: 0.2, 0.5, 0.1 and 0.4.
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
					default:
						effect = env.createEffectPlayer();
						effect.Play("Effects/Prefabs/PAR_BlastHitA", 0.2f, 0.3f);
						effect.BoneName = "KneeL";
						effect.Model = env.loser().charModel;
						// Knee effects are not sticky, unlike the waist cues that pass true.
						effect.Sticky = false;
						effect.OffsetOnBone = new Vector3(0f, 0f, 0f);
						return YieldDefault(2);
				}
			}
		}
	}

	/// <summary>
	/// Right-knee counterpart of LeftKneeBlastHitEffect1, with a first Play argument of 0.5 instead
	/// of 0.2.
	/// </summary>
	[Serializable]
	internal sealed class RightKneeBlastHitEffect1 : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public RightKneeBlastHitEffect1(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		[Serializable]
		internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal EffectPlayer effect;
			internal NMHPVPMotionsBase.Env env;

			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				this.env = env;
			}

			/// <summary>
			/// The one true step returns the default float as Current, not a delay. All effect
			/// timing is therefore carried by the Play arguments.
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
					default:
						// A new EffectPlayer is made per enumerator, and the loser is looked up
						// again at this point, not carried over from an earlier run.
						effect = env.createEffectPlayer();
						effect.Play("Effects/Prefabs/PAR_BlastHitA", 0.5f, 0.3f);
						effect.BoneName = "KneeR";
						effect.Model = env.loser().charModel;
						effect.Sticky = false;
						effect.OffsetOnBone = new Vector3(0f, 0f, 0f);
						return YieldDefault(2);
				}
			}
		}
	}

	/// <summary>
	/// Sticky waist effect. Besides WaistStarHitEffect3 and LateWaistStarHitEffect, this is one of
	/// the few cues that sets Sticky to true.
	/// </summary>
	[Serializable]
	internal sealed class StickyWaistBlastHitEffect : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public StickyWaistBlastHitEffect(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		[Serializable]
		internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Holds the player from the first step; the second step only advances the state.
			/// </summary>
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
						YieldDefault(1);
						return false;
					default:
						effect = env.createEffectPlayer();
						// Play arguments 1.5 and 0.5 are larger than those of the other BlastHit
						// waist cues, which use 0.2, 0.5 or 0.8 with 0.3.
						effect.Play("Effects/Prefabs/PAR_BlastHitA", 1.5f, 0.5f);
						effect.BoneName = "Waist";
						effect.Model = env.loser().charModel;
						effect.Sticky = true;
						effect.OffsetOnBone = new Vector3(0f, 0f, 0f);
						return YieldDefault(2);
				}
			}
		}
	}

	/// <summary>
	/// RejectSound1, RejectSound2, RejectSound3 and RejectSound4 play the same clip and differ only
	/// in the yielded delay (0.2, 0.5, 0.1, 0.4).
	/// </summary>
	[Serializable]
	internal sealed class RejectSound1 : GenericGenerator<float>
	{
		/// <summary>
		/// Passed to the Enumerator unchanged; the generator keeps no other state.
		/// </summary>
		internal NMHPVPMotionsBase.Env env;

		public RejectSound1(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		[Serializable]
		internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal NMHPVPMotionsBase.Env env;

			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				this.env = env;
			}

			/// <summary>
			/// Trace: the first call yields 0.2 and returns true; the second starts sfx_rejetcs and
			/// returns false.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						// The four RejectSound cues pass this identical path string, so editing
						// one of them makes it play a different clip from the others.
						env.startSound("Sounds/PvP/sfx_rejetcs");
						YieldDefault(1);
						return false;
					default:
						return Yield(2, 0.2f);
				}
			}
		}
	}

	/// <summary>
	/// Same clip as RejectSound1, with a 0.5 delay.
	/// </summary>
	[Serializable]
	internal sealed class RejectSound2 : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public RejectSound2(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		[Serializable]
		internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal NMHPVPMotionsBase.Env env;

			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				this.env = env;
			}

			/// <summary>
			/// Trace with 0.5: Current holds 0.5 after the first call, and the clip starts on the
			/// second, which returns false.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						env.startSound("Sounds/PvP/sfx_rejetcs");
						YieldDefault(1);
						return false;
					default:
						return Yield(2, 0.5f);
				}
			}
		}
	}

	/// <summary>
	/// Sound cue with a 1.5 delay, the same value as FinisherSound.
	/// </summary>
	[Serializable]
	internal sealed class BlownAwaySound : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public BlownAwaySound(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		[Serializable]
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
						// sfx_huttobi5 starts on the second call, after Current has held 1.5.
						env.startSound("Sounds/PvP/sfx_huttobi5");
						YieldDefault(1);
						return false;
					default:
						return Yield(2, 1.5f);
				}
			}
		}
	}

	/// <summary>
	/// Second right-knee cue. Its first Play argument of 0.1 is the smallest of the four knee cues.
	/// </summary>
	[Serializable]
	internal sealed class RightKneeBlastHitEffect2 : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public RightKneeBlastHitEffect2(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		[Serializable]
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
						YieldDefault(1);
						return false;
					default:
						effect = env.createEffectPlayer();
						// Same prefab and second argument as RightKneeBlastHitEffect1; only the
						// 0.1 differs from its 0.5.
						effect.Play("Effects/Prefabs/PAR_BlastHitA", 0.1f, 0.3f);
						effect.BoneName = "KneeR";
						effect.Model = env.loser().charModel;
						effect.Sticky = false;
						effect.OffsetOnBone = new Vector3(0f, 0f, 0f);
						return YieldDefault(2);
				}
			}
		}
	}

	/// <summary>
	/// Second left-knee cue, with a first Play argument of 0.4 against 0.2 in
	/// LeftKneeBlastHitEffect1.
	/// </summary>
	[Serializable]
	internal sealed class LeftKneeBlastHitEffect2 : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public LeftKneeBlastHitEffect2(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		[Serializable]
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
						YieldDefault(1);
						return false;
					default:
						effect = env.createEffectPlayer();
						// Play arguments 0.4 and 0.3, then the KneeL bone and non-sticky
						// placement, as in the other knee cues.
						effect.Play("Effects/Prefabs/PAR_BlastHitA", 0.4f, 0.3f);
						effect.BoneName = "KneeL";
						effect.Model = env.loser().charModel;
						effect.Sticky = false;
						effect.OffsetOnBone = new Vector3(0f, 0f, 0f);
						return YieldDefault(2);
				}
			}
		}
	}

	/// <summary>
	/// Head effect with a 2.2 first timing argument, matching the 2.2 delay on PoundHitFloorSound.
	/// </summary>
	[Serializable]
	internal sealed class HeadBlastHitEffect : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public HeadBlastHitEffect(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		[Serializable]
		internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal EffectPlayer effect;
			internal NMHPVPMotionsBase.Env env;

			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				this.env = env;
			}

			/// <summary>
			/// As in every effect cue here, Current on the single true step is the default float,
			/// 0, so a consumer reading Current gets no delay from it.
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
					default:
						effect = env.createEffectPlayer();
						effect.Play("Effects/Prefabs/PAR_BlastHitA", 2.2f, 0.3f);
						// The only cue here that targets the Head bone; it is not sticky.
						effect.BoneName = "Head";
						effect.Model = env.loser().charModel;
						effect.Sticky = false;
						effect.OffsetOnBone = new Vector3(0f, 0f, 0f);
						return YieldDefault(2);
				}
			}
		}
	}

	/// <summary>
	/// Same clip as RejectSound1, with a 0.1 delay.
	/// </summary>
	[Serializable]
	internal sealed class RejectSound3 : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public RejectSound3(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		[Serializable]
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
						env.startSound("Sounds/PvP/sfx_rejetcs");
						YieldDefault(1);
						return false;
					default:
						// 0.1 is the smallest delay that any sound cue here yields.
						return Yield(2, 0.1f);
				}
			}
		}
	}

	/// <summary>
	/// Same clip as RejectSound1, with a 0.4 delay.
	/// </summary>
	[Serializable]
	internal sealed class RejectSound4 : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public RejectSound4(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		[Serializable]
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
						env.startSound("Sounds/PvP/sfx_rejetcs");
						YieldDefault(1);
						return false;
					default:
						// At 0.4 this falls between RejectSound1's 0.2 and RejectSound2's 0.5.
						return Yield(2, 0.4f);
				}
			}
		}
	}

	/// <summary>
	/// Longest delay among these sound cues: 2.2 is yielded before JST_PoundHitFloor starts.
	/// </summary>
	[Serializable]
	internal sealed class PoundHitFloorSound : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public PoundHitFloorSound(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		[Serializable]
		internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal NMHPVPMotionsBase.Env env;

			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				this.env = env;
			}

			/// <summary>
			/// Trace: the first call yields 2.2 and returns true; the second starts the clip and
			/// returns false; later calls stay in case 1.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						env.startSound("Sounds/PvP/JST_PoundHitFloor");
						YieldDefault(1);
						return false;
					default:
						return Yield(2, 2.2f);
				}
			}
		}
	}

	/// <summary>
	/// Non-sticky waist effect. WaistBlastHitEffect1, WaistBlastHitEffect2 and WaistBlastHitEffect3
	/// differ only in the first timing argument (0.2, 0.5, 0.8).
	/// </summary>
	[Serializable]
	internal sealed class WaistBlastHitEffect1 : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public WaistBlastHitEffect1(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		[Serializable]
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
						YieldDefault(1);
						return false;
					default:
						effect = env.createEffectPlayer();
						effect.Play("Effects/Prefabs/PAR_BlastHitA", 0.2f, 0.3f);
						effect.BoneName = "Waist";
						effect.Model = env.loser().charModel;
						// Passing false here is what separates this cue from
						// StickyWaistBlastHitEffect, which uses the same prefab and bone.
						effect.Sticky = false;
						effect.OffsetOnBone = new Vector3(0f, 0f, 0f);
						return YieldDefault(2);
				}
			}
		}
	}

	/// <summary>
	/// Middle of the three waist BlastHit cues; only its first Play argument of 0.5 changes.
	/// </summary>
	[Serializable]
	internal sealed class WaistBlastHitEffect2 : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public WaistBlastHitEffect2(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		[Serializable]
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
						YieldDefault(1);
						return false;
					default:
						effect = env.createEffectPlayer();
						// 0.5 here versus 0.2 in WaistBlastHitEffect1 and 0.8 in
						// WaistBlastHitEffect3, all with 0.3 as the second argument.
						effect.Play("Effects/Prefabs/PAR_BlastHitA", 0.5f, 0.3f);
						effect.BoneName = "Waist";
						effect.Model = env.loser().charModel;
						effect.Sticky = false;
						effect.OffsetOnBone = new Vector3(0f, 0f, 0f);
						return YieldDefault(2);
				}
			}
		}
	}

	/// <summary>
	/// Last of the three non-sticky waist cues, with a first Play argument of 0.8.
	/// </summary>
	[Serializable]
	internal sealed class WaistBlastHitEffect3 : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public WaistBlastHitEffect3(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		[Serializable]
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
						YieldDefault(1);
						return false;
					default:
						effect = env.createEffectPlayer();
						// Everything but the 0.8 matches WaistBlastHitEffect1 and
						// WaistBlastHitEffect2, so these three differ only in that first argument.
						effect.Play("Effects/Prefabs/PAR_BlastHitA", 0.8f, 0.3f);
						effect.BoneName = "Waist";
						effect.Model = env.loser().charModel;
						effect.Sticky = false;
						effect.OffsetOnBone = new Vector3(0f, 0f, 0f);
						return YieldDefault(2);
				}
			}
		}
	}

	/// <summary>
	/// Sticky waist effect using the StarHit prefab, as WaistStarHitEffect3 does, but with longer
	/// timing arguments (2 and 0.5).
	/// </summary>
	[Serializable]
	internal sealed class LateWaistStarHitEffect : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public LateWaistStarHitEffect(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		[Serializable]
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
						YieldDefault(1);
						return false;
					default:
						effect = env.createEffectPlayer();
						// 2 and 0.5 here against 0.2 and 0.3 on WaistStarHitEffect3; the prefab,
						// bone and stickiness are the same.
						effect.Play("Effects/Prefabs/PAR_StarHitA", 2f, 0.5f);
						effect.BoneName = "Waist";
						effect.Model = env.loser().charModel;
						effect.Sticky = true;
						effect.OffsetOnBone = new Vector3(0f, 0f, 0f);
						return YieldDefault(2);
				}
			}
		}
	}

	[Serializable]
	internal sealed partial class EmptyCue : GenericGenerator<float>
	{
		/// <summary>
		/// Handed to the Enumerator, which stores it but does not use it in MoveNext.
		/// </summary>
		internal NMHPVPMotionsBase.Env env;

		public EmptyCue(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		/// <summary>
		/// This generator hands enumeration to its Enumerator, which receives the same env.
		/// </summary>
		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(env);
		}

		/// <summary>
		/// EmptyCue's enumerator. Its body is lost; this one takes the single step of the effect cues
		/// above and ends on the next call.
		/// </summary>
		[Serializable]
		internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal NMHPVPMotionsBase.Env env;

			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				this.env = env;
			}

			/// <summary>
			/// Trace: the first call moves to state 2 and returns true with Current at the default
			/// float; the second moves to state 1 and returns false. No sound or effect is started,
			/// so the cue only takes up one step.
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
					default:
						// Here the true result of YieldDefault is returned, which gives the single
						// step. In case 2 that result is dropped, so enumeration ends.
						return YieldDefault(2);
				}
			}
		}
	}
}
