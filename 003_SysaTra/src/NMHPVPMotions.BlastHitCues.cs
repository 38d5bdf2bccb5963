using System;
using System.Collections.Generic;

using Boo.Lang;
using UnityEngine;

public partial class NMHPVPMotions : NMHPVPMotionsBase
{
	internal sealed partial class bml : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env nxt;

		public bml(NMHPVPMotionsBase.Env env)
		{
			nxt = env;
		}

		/// <summary>
		/// The enumerator is built from nxt; each call returns a fresh enumerator, so the cue can be
		/// run more than once.
		/// </summary>
		public override IEnumerator<float> GetEnumerator()
		{
			return new Enumerator(nxt);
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
			/// Two-step state machine: the first call (state 0) yields 1.5 and moves to state 2;
			/// the next call plays the sound and finishes. So the sound fires one step after the
			/// 1.5 value is handed out.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					// State 1 is the finished state; any call after completion keeps returning
					// false.
					case 1:
						return false;
					case 2:
						env.startSound("Sounds/PvP/sfx_todome");
						// The state is set to 1 before returning false, so a further MoveNext does
						// not replay the sound.
						YieldDefault(1);
						return false;
					default:
						// Initial state. The float passed to Yield is this cue's delay value;
						// every sound cue in this file follows the same shape with a different
						// number.
						return Yield(2, 1.5f);
				}
			}
		}
	}

	/// <summary>
	/// Sound cue. It plays tgr_die_down one step after yielding 2.1.
	/// </summary>
	[Serializable]
	internal sealed class bmn : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bmn(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		/// <summary>
		/// Each enumeration gets its own enumerator sharing this env, so state never leaks between
		/// runs.
		/// </summary>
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
			/// Same two-step shape as bml: yield the delay, then play the sound and stop.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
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
	/// Effect cue. Unlike the sound cues, the work happens on the first step with no delay yielded
	/// ahead of it.
	/// </summary>
	[Serializable]
	internal sealed class bmp : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bmp(NMHPVPMotionsBase.Env env)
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
			/// Kept as a field so the player created on the first step stays reachable from the
			/// enumerator after MoveNext returns.
			/// </summary>
			internal EffectPlayer effect;
			internal NMHPVPMotionsBase.Env env;

			public Enumerator(NMHPVPMotionsBase.Env env)
			{
				this.env = env;
			}

			/// <summary>
			/// The first call creates and configures the effect, then yields the default float (0).
			/// The second call only ends the sequence, so the effect starts immediately rather than
			/// after a wait.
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
						// A new player is created every time the cue runs; two runs give two
						// independent effects.
						effect = env.createEffectPlayer();
						// Play runs before the bone, model and sticky settings are assigned. All
						// of these happen within the same MoveNext, so no step of the sequence
						// runs between them.
						effect.Play("Effects/Prefabs/PAR_StarHitA", 0.2f, 0.3f);
						effect.BoneName = "Waist";
						// The loser is looked up when the cue fires, not when the generator is
						// built, so it reflects the state of the battle at that moment.
						effect.Model = env.loser().charModel;
						effect.Sticky = true;
						// A zero offset places the effect exactly at the bone.
						effect.OffsetOnBone = new Vector3(0f, 0f, 0f);
						// State 2 goes on to end the sequence on the next call.
						return YieldDefault(2);
				}
			}
		}
	}

	[Serializable]
	internal sealed class bmr : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bmr(NMHPVPMotionsBase.Env env)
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
			/// Same shape as bmp: configure the effect on the first step, then finish on the
			/// second.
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
						// This uses the same prefab as several other cues. Only the two timing
						// arguments, the bone and Sticky differ between them.
						effect.Play("Effects/Prefabs/PAR_BlastHitA", 1.1f, 0.5f);
						effect.BoneName = "SholderL";
						effect.Model = env.loser().charModel;
						// Unlike bmp and bnd, this effect is not sticky.
						effect.Sticky = false;
						effect.OffsetOnBone = new Vector3(0f, 0f, 0f);
						return YieldDefault(2);
				}
			}
		}
	}

	/// <summary>
	/// Sound cue with a short 0.2 delay.
	/// </summary>
	[Serializable]
	internal sealed class bmt : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bmt(NMHPVPMotionsBase.Env env)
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
						// The sound is played only on the second step, after the 0.2 value has
						// been yielded.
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
	/// Sound cue with a 1.1 delay.
	/// </summary>
	[Serializable]
	internal sealed class bmv : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bmv(NMHPVPMotionsBase.Env env)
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
	/// Sound cue with a 1.7 delay.
	/// </summary>
	[Serializable]
	internal sealed class bmx : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bmx(NMHPVPMotionsBase.Env env)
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
	/// Effect cue on the left knee; it pairs with bnb and bnl on the right knee and bnn on the
	/// left.
	/// </summary>
	[Serializable]
	internal sealed class bmz : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bmz(NMHPVPMotionsBase.Env env)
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
	/// Effect cue on the right knee with a 0.5 first timing argument.
	/// </summary>
	[Serializable]
	internal sealed class bnb : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bnb(NMHPVPMotionsBase.Env env)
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
	/// Sticky waist effect. Besides bmp and bod, this is one of the few cues that sets Sticky to
	/// true.
	/// </summary>
	[Serializable]
	internal sealed class bnd : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bnd(NMHPVPMotionsBase.Env env)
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
	/// bnf, bnh, bnr and bnt play the same clip and differ only in the yielded delay (0.2, 0.5,
	/// 0.1, 0.4).
	/// </summary>
	[Serializable]
	internal sealed class bnf : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bnf(NMHPVPMotionsBase.Env env)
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
						return Yield(2, 0.2f);
				}
			}
		}
	}

	/// <summary>
	/// Same clip as bnf, with a 0.5 delay.
	/// </summary>
	[Serializable]
	internal sealed class bnh : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bnh(NMHPVPMotionsBase.Env env)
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
						return Yield(2, 0.5f);
				}
			}
		}
	}

	/// <summary>
	/// Sound cue with a 1.5 delay, the same value as bml.
	/// </summary>
	[Serializable]
	internal sealed class bnj : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bnj(NMHPVPMotionsBase.Env env)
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
	/// Right-knee effect with the smallest first timing argument in this file (0.1).
	/// </summary>
	[Serializable]
	internal sealed class bnl : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bnl(NMHPVPMotionsBase.Env env)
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
	/// Left-knee effect with a 0.4 first timing argument.
	/// </summary>
	[Serializable]
	internal sealed class bnn : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bnn(NMHPVPMotionsBase.Env env)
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
	/// Head effect with a 2.2 first timing argument, matching the 2.2 delay on the bnv sound cue.
	/// </summary>
	[Serializable]
	internal sealed class bnp : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bnp(NMHPVPMotionsBase.Env env)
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
						effect.Play("Effects/Prefabs/PAR_BlastHitA", 2.2f, 0.3f);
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
	/// Same clip as bnf, with a 0.1 delay.
	/// </summary>
	[Serializable]
	internal sealed class bnr : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bnr(NMHPVPMotionsBase.Env env)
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
						return Yield(2, 0.1f);
				}
			}
		}
	}

	/// <summary>
	/// Same clip as bnf, with a 0.4 delay.
	/// </summary>
	[Serializable]
	internal sealed class bnt : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bnt(NMHPVPMotionsBase.Env env)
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
						return Yield(2, 0.4f);
				}
			}
		}
	}

	/// <summary>
	/// Sound cue with a 2.2 delay.
	/// </summary>
	[Serializable]
	internal sealed class bnv : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bnv(NMHPVPMotionsBase.Env env)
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
	/// Non-sticky waist effect. bnx, bnz and bob differ only in the first timing argument (0.2,
	/// 0.5, 0.8).
	/// </summary>
	[Serializable]
	internal sealed class bnx : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bnx(NMHPVPMotionsBase.Env env)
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
						effect.Sticky = false;
						effect.OffsetOnBone = new Vector3(0f, 0f, 0f);
						return YieldDefault(2);
				}
			}
		}
	}

	/// <summary>
	/// Waist effect with a 0.5 first timing argument.
	/// </summary>
	[Serializable]
	internal sealed class bnz : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bnz(NMHPVPMotionsBase.Env env)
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
	/// Waist effect with a 0.8 first timing argument.
	/// </summary>
	[Serializable]
	internal sealed class bob : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bob(NMHPVPMotionsBase.Env env)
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
	/// Sticky waist effect using the StarHit prefab, as bmp does, but with longer timing arguments
	/// (2 and 0.5).
	/// </summary>
	[Serializable]
	internal sealed class bod : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bod(NMHPVPMotionsBase.Env env)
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
	internal sealed partial class bof : GenericGenerator<float>
	{
		internal NMHPVPMotionsBase.Env env;

		public bof(NMHPVPMotionsBase.Env env)
		{
			this.env = env;
		}

		/// <summary>
		/// This generator hands enumeration to bog, which receives the same env, rather than to a
		/// nested Enumerator.
		/// </summary>
		public override IEnumerator<float> GetEnumerator()
		{
			return new bog(env);
		}

		/// <summary>
		/// bof's enumerator. Its body is lost; this one takes the single step of the effect cues
		/// above and ends on the next call.
		/// </summary>
		[Serializable]
		internal sealed class bog : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
		{
			internal NMHPVPMotionsBase.Env env;

			public bog(NMHPVPMotionsBase.Env env)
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
						return YieldDefault(2);
				}
			}
		}
	}
}
