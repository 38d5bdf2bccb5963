/*
 * Builds one-shot cue sequences for a PvP motion, each a Boo float generator that either starts
 * one sound or spawns one effect through the shared Env. Every generator class keeps only the Env
 * it was built with and hands it to a fresh Enumerator on each GetEnumerator call, so every
 * enumeration starts from the beginning with its own state. Sound enumerators yield one float on
 * the first MoveNext and start their sound only on the second call, which also ends the sequence.
 * Effect enumerators work the other way round: they create and configure an EffectPlayer on the
 * first call, yield the default value, and end on the second. The inherited integer _state is the
 * only progress marker: 2 means the single element has been yielded and 1 means finished.
 */
using System;
using Boo.Lang;
using UnityEngine;

public partial class NMHPVPMotions : NMHPVPMotionsBase
{
    internal sealed partial class MatXSoundGenerator : GenericGenerator<float>
    {
        /// <summary>
        /// Env reference kept only to pass on to each new Enumerator; the generator itself never
        /// calls it.
        /// </summary>
        internal Env environment;

        /// <summary>
        /// Stores env without checking it, so a null env only fails later, when an enumerator's
        /// second MoveNext calls startSound on it.
        /// </summary>
        public MatXSoundGenerator(Env env)
        {
            environment = env;
        }

        /// <summary>
        /// Returns a new Enumerator on each call, all sharing the same Env, so enumerating this
        /// generator twice starts the sound twice, with each pass keeping its own _state.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
        {
            return new Enumerator(environment);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Copy of the generator's Env, used by MoveNext to start the sound.
            /// </summary>
            internal Env environment;

            public Enumerator(Env env)
            {
                environment = env;
            }

            /// <summary>
            /// Three-step state machine on _state. First call: _state is neither 1 nor 2, so it
            /// falls to default, and Yield(2, 1.0f) records state 2 with Current 1.0f and returns
            /// true. Second call: case 2 starts the sound, YieldDefault(1) moves to state 1, and
            /// false ends the sequence. Any later call hits case 1 and returns false without
            /// replaying the sound.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    // Finished state; it stops repeated MoveNext calls after the end from starting
                    // the sound again.
                    case 1:
                        return false;
                    case 2:
                        // Runs only after the caller has received the yielded 1.0f and called
                        // MoveNext again, so whatever the caller does with that value comes before
                        // the sound.
                        environment.startSound("Sounds/PvP/sfx_prowres_mat_X");
                        // Its return value is discarded. The call only moves _state to 1 and
                        // resets Current before false is returned.
                        YieldDefault(1);
                        return false;
                    default:
                        // Handles the initial state and any value other than 1 or 2, which yields
                        // the sequence's only element.
                        return Yield(2, 1.0f);
                }
            }
        }
    }

    /// <summary>
    /// Same two-call sound pattern as the generator above, but the single element yielded before
    /// the sound is 1.5f.
    /// </summary>
    [Serializable]
    internal sealed class DownCarpetSoundGenerator : GenericGenerator<float>
    {
        internal Env environment;

        /// <summary>
        /// Keeps env unchecked; it is first used on the enumerator's second MoveNext.
        /// </summary>
        public DownCarpetSoundGenerator(Env env)
        {
            environment = env;
        }

        /// <summary>
        /// Each call makes an independent Enumerator over the same Env.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
        {
            return new Enumerator(environment);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
        {
            internal Env environment;

            public Enumerator(Env env)
            {
                environment = env;
            }

            /// <summary>
            /// Trace: the first call yields 1.5f and sets state 2. The second starts the carpet
            /// sound, sets state 1 and returns false. Any further call returns false.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        environment.startSound("Sounds/PvP/enm_Down_CarpetA");
                        YieldDefault(1);
                        return false;
                    default:
                        // 1.5f is the only value this sequence ever yields, and it is handed out
                        // before the sound starts.
                        return Yield(2, 1.5f);
                }
            }
        }
    }

    /// <summary>
    /// Effect cue: unlike the sound generators, the work happens on the first MoveNext, and the
    /// later call only ends the sequence.
    /// </summary>
    [Serializable]
    internal sealed class WaistStarHitEffectGenerator : GenericGenerator<float>
    {
        internal Env environment;

        public WaistStarHitEffectGenerator(Env env)
        {
            environment = env;
        }

        /// <summary>
        /// A fresh Enumerator per call means a fresh EffectPlayer per enumeration.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
        {
            return new Enumerator(environment);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Player created on the first MoveNext. It is null before that call and stays
            /// referenced by the enumerator after the sequence ends.
            /// </summary>
            internal EffectPlayer effectPlayer;

            internal Env environment;

            public Enumerator(Env env)
            {
                environment = env;
            }

            /// <summary>
            /// Trace: the first call runs default, creates and configures the player, then
            /// YieldDefault(2) returns true with Current at the default float, 0. The second call
            /// sees state 2, sets state 1 and returns false. Later calls return false and create no
            /// further player.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // The element was already yielded by the default branch, so this step only
                        // marks the sequence finished.
                        YieldDefault(1);
                        return false;
                    default:
                        // Creating the player here means each enumeration builds its own effect
                        // rather than reusing one.
                        effectPlayer = environment.createEffectPlayer();
                        // Play is called first, and bone, model, stickiness and offset are
                        // assigned to the same player afterwards.
                        effectPlayer.Play("Effects/Prefabs/PAR_StarHitA", 1.3f, 0.4f);
                        effectPlayer.BoneName = "Waist";
                        // Uses the charModel of whatever Env.loser() returns at the moment of this
                        // first MoveNext, together with the Waist bone named above.
                        effectPlayer.Model = environment.loser().charModel;
                        effectPlayer.Sticky = true;
                        effectPlayer.OffsetOnBone = new Vector3(0f, 0f, 0f);
                        // Yields exactly one element, the default 0f, so the effect is already set
                        // up before the caller sees anything.
                        return YieldDefault(2);
                }
            }
        }
    }

    /// <summary>
    /// Sound cue that yields 0f before its sound. The sound still waits for the caller's second
    /// MoveNext.
    /// </summary>
    [Serializable]
    internal sealed class MidSoundGenerator : GenericGenerator<float>
    {
        internal Env environment;

        /// <summary>
        /// Env is stored unchecked, as in the other generators.
        /// </summary>
        public MidSoundGenerator(Env env)
        {
            environment = env;
        }

        public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
        {
            return new Enumerator(environment);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
        {
            internal Env environment;

            public Enumerator(Env env)
            {
                environment = env;
            }

            /// <summary>
            /// Same trace as the other sound enumerators: state goes from initial to 2 on the
            /// yield, then to 1 when the sound starts and false is returned.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        environment.startSound("Sounds/PvP/sfx_proresmae_mid");
                        YieldDefault(1);
                        return false;
                    default:
                        // A yielded 0f still counts as an element: MoveNext returns true, so the
                        // sound is deferred to the next call rather than started now.
                        return Yield(2, 0f);
                }
            }
        }
    }

    /// <summary>
    /// Sound cue yielding 1.35f before its sound, following the same two-call pattern.
    /// </summary>
    [Serializable]
    internal sealed class MatX3SoundGenerator : GenericGenerator<float>
    {
        internal Env environment;

        public MatX3SoundGenerator(Env env)
        {
            environment = env;
        }

        public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
        {
            return new Enumerator(environment);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
        {
            internal Env environment;

            public Enumerator(Env env)
            {
                environment = env;
            }

            /// <summary>
            /// The first call yields 1.35f. The second starts the X3 sound and ends the sequence.
            /// Calls after that return false.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // Reached only through state 2, so this sound starts at most once per
                        // enumeration.
                        environment.startSound("Sounds/PvP/sfx_prowres_mat_X3");
                        YieldDefault(1);
                        return false;
                    default:
                        return Yield(2, 1.35f);
                }
            }
        }
    }

    /// <summary>
    /// Same shape as the waist star-hit cue, but attached to the losing character's Head bone and
    /// played with 2.2f and 0.5f instead of 1.3f and 0.4f.
    /// </summary>
    [Serializable]
    internal sealed class HeadStarHitEffectGenerator : GenericGenerator<float>
    {
        internal Env environment;

        public HeadStarHitEffectGenerator(Env env)
        {
            environment = env;
        }

        public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
        {
            return new Enumerator(environment);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
        {
            internal EffectPlayer effectPlayer;

            internal Env environment;

            public Enumerator(Env env)
            {
                environment = env;
            }

            /// <summary>
            /// The first call creates and attaches the effect and yields 0f. The second returns
            /// false. Later calls stay false.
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
                        effectPlayer = environment.createEffectPlayer();
                        // Same prefab and two-float Play overload as the waist cue. Only the
                        // numbers and the bone name assigned next differ.
                        effectPlayer.Play("Effects/Prefabs/PAR_StarHitA", 2.2f, 0.5f);
                        effectPlayer.BoneName = "Head";
                        // loser() is read at the first MoveNext, not at construction, so the model
                        // is whatever Env reports at that time.
                        effectPlayer.Model = environment.loser().charModel;
                        effectPlayer.Sticky = true;
                        effectPlayer.OffsetOnBone = new Vector3(0f, 0f, 0f);
                        return YieldDefault(2);
                }
            }
        }
    }

    /// <summary>
    /// Sound cue with a 0f yield before its sound, structured like the mid sound generator.
    /// </summary>
    [Serializable]
    internal sealed class LongSoundGenerator : GenericGenerator<float>
    {
        internal Env environment;

        public LongSoundGenerator(Env env)
        {
            environment = env;
        }

        public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
        {
            return new Enumerator(environment);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
        {
            internal Env environment;

            public Enumerator(Env env)
            {
                environment = env;
            }

            /// <summary>
            /// Trace: the first call yields 0f with state 2. The second starts the long sound, sets
            /// state 1 and returns false.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        environment.startSound("Sounds/PvP/sfx_proresmae_lng");
                        YieldDefault(1);
                        return false;
                    default:
                        // Returning true here is what delays the sound until the caller's next
                        // MoveNext.
                        return Yield(2, 0f);
                }
            }
        }
    }

    /// <summary>
    /// Sound cue yielding 2.2f before the X4 sound.
    /// </summary>
    [Serializable]
    internal sealed class MatX4SoundGenerator : GenericGenerator<float>
    {
        internal Env environment;

        public MatX4SoundGenerator(Env env)
        {
            environment = env;
        }

        public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
        {
            return new Enumerator(environment);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
        {
            internal Env environment;

            public Enumerator(Env env)
            {
                environment = env;
            }

            /// <summary>
            /// The first call yields 2.2f and sets state 2. The second starts the sound and returns
            /// false. Further calls hit case 1.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        environment.startSound("Sounds/PvP/sfx_prowres_mat_X4");
                        YieldDefault(1);
                        return false;
                    default:
                        // 2.2f is handed to the caller before the sound starts, as in the other
                        // sound cues.
                        return Yield(2, 2.2f);
                }
            }
        }
    }

    /// <summary>
    /// Sound cue yielding 2.5f, the largest value any generator here yields before its sound.
    /// </summary>
    [Serializable]
    internal sealed class KyupiinSoundGenerator : GenericGenerator<float>
    {
        internal Env environment;

        public KyupiinSoundGenerator(Env env)
        {
            environment = env;
        }

        public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
        {
            return new Enumerator(environment);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
        {
            internal Env environment;

            public Enumerator(Env env)
            {
                environment = env;
            }

            /// <summary>
            /// Same state flow: the default branch yields 2.5f, case 2 starts the sound and ends
            /// the sequence, and case 1 keeps it ended.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // Reached only on the second MoveNext of an enumeration.
                        environment.startSound("Sounds/PvP/JST_sfx_kyupiin");
                        YieldDefault(1);
                        return false;
                    default:
                        return Yield(2, 2.5f);
                }
            }
        }
    }

    /// <summary>
    /// Lightning effect cue that is not attached to any model. Play takes a Vector3, and afterwards
    /// only OffsetOnBone is set, with no bone name, model or Sticky.
    /// </summary>
    [Serializable]
    internal sealed class NearLightningEffectGenerator : GenericGenerator<float>
    {
        internal Env environment;

        public NearLightningEffectGenerator(Env env)
        {
            environment = env;
        }

        public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
        {
            return new Enumerator(environment);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
        {
            internal EffectPlayer effectPlayer;

            internal Env environment;

            public Enumerator(Env env)
            {
                environment = env;
            }

            /// <summary>
            /// The first call creates and plays the strike and yields 0f. The second call returns
            /// false. Each enumeration creates one player.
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
                        effectPlayer = environment.createEffectPlayer();
                        // Differs from the four numbered lightning generators below only in the
                        // Vector3's z component, 0.6f here against 0.8f there.
                        effectPlayer.Play("Effects/Prefabs/LightningStrike", new Vector3(0f, 1.2f, 0.6f), 0.0f, 0.5f);
                        effectPlayer.OffsetOnBone = new Vector3(0f, 0f, 0f);
                        return YieldDefault(2);
                }
            }
        }
    }

    /// <summary>
    /// Sound cue yielding 0f before the hajikare sound.
    /// </summary>
    [Serializable]
    internal sealed class HajikareSoundGenerator : GenericGenerator<float>
    {
        internal Env environment;

        public HajikareSoundGenerator(Env env)
        {
            environment = env;
        }

        public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
        {
            return new Enumerator(environment);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
        {
            internal Env environment;

            public Enumerator(Env env)
            {
                environment = env;
            }

            /// <summary>
            /// The first call yields 0f and sets state 2. The second starts the sound, sets state 1
            /// and returns false.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        environment.startSound("Sounds/PvP/savor_trv_hajikare");
                        YieldDefault(1);
                        return false;
                    default:
                        return Yield(2, 0f);
                }
            }
        }
    }

    /// <summary>
    /// First of four numbered lightning generators whose code is identical. Each enumeration of any
    /// of them creates a separate strike with the same arguments.
    /// </summary>
    [Serializable]
    internal sealed class LightningEffectGenerator1 : GenericGenerator<float>
    {
        internal Env environment;

        public LightningEffectGenerator1(Env env)
        {
            environment = env;
        }

        public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
        {
            return new Enumerator(environment);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
        {
            internal EffectPlayer effectPlayer;

            internal Env environment;

            public Enumerator(Env env)
            {
                environment = env;
            }

            /// <summary>
            /// The first call creates the strike and yields 0f. The second only sets state 1 and
            /// returns false.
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
                        effectPlayer = environment.createEffectPlayer();
                        // Same Vector3 (0, 1.2, 0.8) and trailing floats as generators 2 to 4.
                        effectPlayer.Play("Effects/Prefabs/LightningStrike", new Vector3(0f, 1.2f, 0.8f), 0.0f, 0.5f);
                        effectPlayer.OffsetOnBone = new Vector3(0f, 0f, 0f);
                        return YieldDefault(2);
                }
            }
        }
    }

    /// <summary>
    /// First of four numbered sound generators with identical code. Each yields 0f and then starts
    /// the same tubazerieye sound.
    /// </summary>
    [Serializable]
    internal sealed class TubazerieyeSoundGenerator1 : GenericGenerator<float>
    {
        internal Env environment;

        public TubazerieyeSoundGenerator1(Env env)
        {
            environment = env;
        }

        public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
        {
            return new Enumerator(environment);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
        {
            internal Env environment;

            public Enumerator(Env env)
            {
                environment = env;
            }

            /// <summary>
            /// The first call yields 0f with state 2. The second starts the sound and returns
            /// false. Later calls stay false.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        environment.startSound("Sounds/PvP/savor_tubazerieye");
                        YieldDefault(1);
                        return false;
                    default:
                        return Yield(2, 0f);
                }
            }
        }
    }

    /// <summary>
    /// Second lightning generator. Its code matches generator 1 line for line.
    /// </summary>
    [Serializable]
    internal sealed class LightningEffectGenerator2 : GenericGenerator<float>
    {
        internal Env environment;

        public LightningEffectGenerator2(Env env)
        {
            environment = env;
        }

        public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
        {
            return new Enumerator(environment);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
        {
            internal EffectPlayer effectPlayer;

            internal Env environment;

            public Enumerator(Env env)
            {
                environment = env;
            }

            /// <summary>
            /// The strike is created on the first call, and the second call ends the sequence.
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
                        effectPlayer = environment.createEffectPlayer();
                        effectPlayer.Play("Effects/Prefabs/LightningStrike", new Vector3(0f, 1.2f, 0.8f), 0.0f, 0.5f);
                        effectPlayer.OffsetOnBone = new Vector3(0f, 0f, 0f);
                        return YieldDefault(2);
                }
            }
        }
    }

    /// <summary>
    /// Second tubazerieye generator, identical to the first. Enumerating both starts the sound once
    /// per enumeration.
    /// </summary>
    [Serializable]
    internal sealed class TubazerieyeSoundGenerator2 : GenericGenerator<float>
    {
        internal Env environment;

        public TubazerieyeSoundGenerator2(Env env)
        {
            environment = env;
        }

        public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
        {
            return new Enumerator(environment);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
        {
            internal Env environment;

            public Enumerator(Env env)
            {
                environment = env;
            }

            /// <summary>
            /// The sound starts on the second MoveNext, after the single 0f element.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        environment.startSound("Sounds/PvP/savor_tubazerieye");
                        YieldDefault(1);
                        return false;
                    default:
                        return Yield(2, 0f);
                }
            }
        }
    }

    /// <summary>
    /// Third lightning generator, identical to the first two.
    /// </summary>
    [Serializable]
    internal sealed class LightningEffectGenerator3 : GenericGenerator<float>
    {
        internal Env environment;

        public LightningEffectGenerator3(Env env)
        {
            environment = env;
        }

        public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
        {
            return new Enumerator(environment);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
        {
            internal EffectPlayer effectPlayer;

            internal Env environment;

            public Enumerator(Env env)
            {
                environment = env;
            }

            /// <summary>
            /// Creates the strike on the first call, then ends on the next.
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
                        effectPlayer = environment.createEffectPlayer();
                        effectPlayer.Play("Effects/Prefabs/LightningStrike", new Vector3(0f, 1.2f, 0.8f), 0.0f, 0.5f);
                        effectPlayer.OffsetOnBone = new Vector3(0f, 0f, 0f);
                        return YieldDefault(2);
                }
            }
        }
    }

    /// <summary>
    /// Third tubazerieye generator, with the same single 0f yield and the same sound.
    /// </summary>
    [Serializable]
    internal sealed class TubazerieyeSoundGenerator3 : GenericGenerator<float>
    {
        internal Env environment;

        public TubazerieyeSoundGenerator3(Env env)
        {
            environment = env;
        }

        public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
        {
            return new Enumerator(environment);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
        {
            internal Env environment;

            public Enumerator(Env env)
            {
                environment = env;
            }

            /// <summary>
            /// The 0f element comes first, and the sound follows on the next call.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        environment.startSound("Sounds/PvP/savor_tubazerieye");
                        YieldDefault(1);
                        return false;
                    default:
                        return Yield(2, 0f);
                }
            }
        }
    }

    /// <summary>
    /// Fourth lightning generator, identical to the other three numbered ones.
    /// </summary>
    [Serializable]
    internal sealed class LightningEffectGenerator4 : GenericGenerator<float>
    {
        internal Env environment;

        public LightningEffectGenerator4(Env env)
        {
            environment = env;
        }

        public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
        {
            return new Enumerator(environment);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
        {
            internal EffectPlayer effectPlayer;

            internal Env environment;

            public Enumerator(Env env)
            {
                environment = env;
            }

            /// <summary>
            /// The first call creates the strike and yields 0f. The second sets state 1 and returns
            /// false.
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
                        effectPlayer = environment.createEffectPlayer();
                        effectPlayer.Play("Effects/Prefabs/LightningStrike", new Vector3(0f, 1.2f, 0.8f), 0.0f, 0.5f);
                        effectPlayer.OffsetOnBone = new Vector3(0f, 0f, 0f);
                        return YieldDefault(2);
                }
            }
        }
    }

    /// <summary>
    /// Fourth tubazerieye generator, identical to the other three.
    /// </summary>
    [Serializable]
    internal sealed class TubazerieyeSoundGenerator4 : GenericGenerator<float>
    {
        internal Env environment;

        public TubazerieyeSoundGenerator4(Env env)
        {
            environment = env;
        }

        public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
        {
            return new Enumerator(environment);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
        {
            internal Env environment;

            public Enumerator(Env env)
            {
                environment = env;
            }

            /// <summary>
            /// Same two-call flow: yield 0f, then start the sound and end the sequence.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // Starts at most once per enumeration, because _state moves to 1 right
                        // after.
                        environment.startSound("Sounds/PvP/savor_tubazerieye");
                        YieldDefault(1);
                        return false;
                    default:
                        return Yield(2, 0f);
                }
            }
        }
    }
}
