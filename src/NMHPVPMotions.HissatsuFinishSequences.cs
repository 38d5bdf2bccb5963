/*
 * Builds ordered lists of MotionEvent steps from members of an NMHPVPMotions instance, and defines
 * small Boo generator state machines that wait, play a sound or start a hit effect. Each sequence
 * class holds a SequenceClosure and the motions instance. Its Invoke puts a fresh list into
 * closure.steps, fills it in play order and returns it. StrikeSequence also creates per-delay step
 * objects and passes their Invoke methods in as delegates, so those steps run later, not while the
 * list is built. In the generator classes, GetEnumerator makes a new Enumerator, and MoveNext
 * moves _state from 0 to 2 to 1, yielding one value before it ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class NMHPVPMotions : NMHPVPMotionsBase {
    internal partial class RejectSoundStep {
        internal sealed partial class Generator : Boo.Lang.GenericGenerator<float> {
            internal sealed partial class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, IEnumerator {
                // 指定の待ち時間の後に効果音
                public override bool MoveNext() {
                    // _state starts at 0, so the first MoveNext takes the default branch and
                    // yields the wait. The second call, with _state 2, starts the sound and ends.
                    // Any later call, with _state 1, returns false without doing anything.
                    switch (_state) {
                    case 1:
                        // State 1 is the finished state. Returning false here without touching env
                        // means a drained enumerator never starts the sound a second time.
                        return false;
                    case 2:
                        // This runs only on the second MoveNext, after the wait value has been
                        // handed out. If the consumer waits out that value before calling MoveNext
                        // again, the sound lands after the delay. If MoveNext is never called
                        // again, no sound plays.
                        env.startSound("Sounds/PvP/sfx_rejetcs");
                        // YieldDefault(1) moves _state to 1 so that later calls end at once. The
                        // method still returns false, so this call ends the enumeration and no
                        // second value is produced.
                        YieldDefault(1);
                        return false;
                    default:
                        // The wait is the entry of owner.times at index owner.index, cast to float. The
                        // index is read when this first call runs, not when the generator is
                        // built.
                        return Yield(2, (float)owner.times[owner.index]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// This builds the ordered step list for a strike. Fixed opening and closing steps surround six
    /// delayed steps, each of which is followed by a RejectSoundStep.
    /// </summary>
    [Serializable]
    internal class StrikeSequence {
        /// <summary>
        /// The shared holder whose steps field Invoke overwrites. It must be non-null before Invoke
        /// runs, because the first statement of Invoke writes through it.
        /// </summary>
        internal NMHPVPMotions.SequenceClosure closure;
        /// <summary>
        /// The source of the fixed opening steps ndx, ndy and ndz and the closing steps nea, neb
        /// and nec.
        /// </summary>
        internal NMHPVPMotions motions;
        /// <summary>
        /// Both references are stored as given and neither is checked, so a null argument only
        /// shows up as an exception when Invoke runs.
        /// </summary>
        public StrikeSequence(NMHPVPMotions.SequenceClosure closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        /// <summary>
        /// The list always has 18 entries: 3 opening steps, then 6 blast steps each followed by its
        /// sound step, then 3 closing steps. If entries are added to or removed from the delays
        /// array, the middle part grows or shrinks by two per entry.
        /// </summary>
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            // This replaces the list held in the shared closure. Every sequence class writes the
            // same closure.steps field, so the most recent Invoke on that closure decides what it
            // holds. The returned list is that same object.
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            // The opening steps go first, in the order ndx, ndy, ndz. Moving these Add calls
            // changes the order in which they play.
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ndx));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ndy));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ndz));
            // count rises once per pass, just as i does, so it always has the same value and
            // parity as i. It only chooses the shoulder side.
            int count = 0;
            // A new array is built on each Invoke, and each step object is given this array
            // together with its own index. Six entries give six loop passes and so six
            // blast-and-sound pairs.
            double[] delays = new double[]{0.3, 0.5, 0.7, 0.9, 1.1, 1.3};
            for (int i = 0; i < delays.Length; i++) {
                // Even indices (0.3, 0.7, 1.1) get a RightShoulderBlastStep and odd indices (0.5, 0.9,
                // 1.3) get a LeftShoulderBlastStep. The same array and index are handed over, so each
                // step reads its own delay from delays[i].
                if (count % 2 == 0) {
                    // Invoke is passed as a method group, not called here, so the step object is
                    // built now but does its work only when the event invokes the delegate. For
                    // example, with i = 2 and count = 2, this branch builds a
                    // RightShoulderBlastStep for index 2, whose entry is 0.7.
                    closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(new NMHPVPMotions.RightShoulderBlastStep(delays, i).Invoke));
                } else {
                    // For example, with i = 1 and count = 1, this branch builds a
                    // LeftShoulderBlastStep for index 1, whose entry is 0.5. With i = 5 it uses
                    // index 5, whose entry is 1.3.
                    closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(new NMHPVPMotions.LeftShoulderBlastStep(delays, i).Invoke));
                }
                // Each blast step is followed at once by a RejectSoundStep for the same index, so the
                // order alternates blast, sound, blast, sound across the whole run.
                closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(new NMHPVPMotions.RejectSoundStep(delays, i).Invoke));
                // The increment comes after both Add calls, so the side chosen for index i always
                // follows the parity of i. The sound step added in the same pass keeps the same
                // index.
                count++;
            }
            // The closing steps come after the last sound step (index 5), in the order nea, neb,
            // nec.
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nea));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.neb));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nec));
            // Anything that changes the returned list also changes closure.steps, until a later
            // Invoke on this closure replaces that field.
            return closure.steps;
        }
    }

    /// <summary>
    /// Sequence classes 1 to 23 each rebuild closure.steps from a fixed, ordered set of motion
    /// members and return it. Changing the order of the Add calls changes the order in which the
    /// steps play.
    /// </summary>
    [Serializable]
    internal class MotionSequence1 {
        internal NMHPVPMotions.SequenceClosure closure;
        internal NMHPVPMotions motions;
        public MotionSequence1(NMHPVPMotions.SequenceClosure closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        /// <summary>
        /// Produces 11 steps, ned through nen, in that order. Earlier contents of closure.steps are
        /// dropped, not appended to, so calling Invoke twice gives 11 entries, not 22.
        /// </summary>
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            // A list from an earlier Invoke that a caller still holds keeps its old entries; only
            // the closure field is pointed at the new list.
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ned));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nee));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nef));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.neg));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.neh));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nei));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nej));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nek));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nel));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nem));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nen));
            return closure.steps;
        }
    }

    /// <summary>
    /// Works like MotionSequence1, with 12 steps from neo to nfa in the order listed, where nev is
    /// followed directly by nex.
    /// </summary>
    [Serializable]
    internal class MotionSequence2 {
        internal NMHPVPMotions.SequenceClosure closure;
        internal NMHPVPMotions motions;
        public MotionSequence2(NMHPVPMotions.SequenceClosure closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        /// <summary>
        /// As with every Invoke here, the last call on a given closure decides what closure.steps
        /// holds, whichever sequence class made that call.
        /// </summary>
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.neo));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nep));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.neq));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ner));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nes));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.net));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.neu));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nev));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nex));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ney));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nez));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfa));
            return closure.steps;
        }
    }

    /// <summary>
    /// Works like MotionSequence1, with 12 steps, nfb through nfm, in alphabetical order of the
    /// member names.
    /// </summary>
    [Serializable]
    internal class MotionSequence3 {
        internal NMHPVPMotions.SequenceClosure closure;
        internal NMHPVPMotions motions;
        public MotionSequence3(NMHPVPMotions.SequenceClosure closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfb));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfc));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfd));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfe));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nff));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfg));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfh));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfi));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfj));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfk));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfl));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfm));
            return closure.steps;
        }
    }

    /// <summary>
    /// Works like MotionSequence1, with 14 steps, nfn through nga. This is the longest of the
    /// numbered sequences in this file.
    /// </summary>
    [Serializable]
    internal class MotionSequence4 {
        internal NMHPVPMotions.SequenceClosure closure;
        internal NMHPVPMotions motions;
        public MotionSequence4(NMHPVPMotions.SequenceClosure closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        /// <summary>
        /// For example, after Invoke, closure.steps.Count is 14, index 0 holds the event for nfn
        /// and index 13 holds the event for nga.
        /// </summary>
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfn));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfo));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfp));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfq));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfr));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfs));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nft));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfu));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfv));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfw));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfx));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfy));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nfz));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nga));
            return closure.steps;
        }
    }

    /// <summary>
    /// Works like MotionSequence1, with 12 steps, ngb through ngm, in the order listed.
    /// </summary>
    [Serializable]
    internal class MotionSequence5 {
        internal NMHPVPMotions.SequenceClosure closure;
        internal NMHPVPMotions motions;
        public MotionSequence5(NMHPVPMotions.SequenceClosure closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngb));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngc));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngd));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nge));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngf));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngg));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngh));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngi));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngj));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngk));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngl));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngm));
            return closure.steps;
        }
    }

    /// <summary>
    /// Works like MotionSequence1, with 10 steps, ngn through ngw.
    /// </summary>
    [Serializable]
    internal class MotionSequence6 {
        internal NMHPVPMotions.SequenceClosure closure;
        internal NMHPVPMotions motions;
        public MotionSequence6(NMHPVPMotions.SequenceClosure closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngn));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngo));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngp));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngq));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngr));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngs));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngt));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngu));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngv));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngw));
            return closure.steps;
        }
    }

    /// <summary>
    /// Works like MotionSequence1, with 11 steps, ngx through nhh. The series runs from ngz
    /// straight on to nha.
    /// </summary>
    [Serializable]
    internal class MotionSequence7 {
        internal NMHPVPMotions.SequenceClosure closure;
        internal NMHPVPMotions motions;
        public MotionSequence7(NMHPVPMotions.SequenceClosure closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngx));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngy));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.ngz));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nha));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhb));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhc));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhd));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhe));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhf));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhg));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhh));
            return closure.steps;
        }
    }

    /// <summary>
    /// Works like MotionSequence1, with 9 steps, nhi through nhq.
    /// </summary>
    [Serializable]
    internal class MotionSequence8 {
        internal NMHPVPMotions.SequenceClosure closure;
        internal NMHPVPMotions motions;
        public MotionSequence8(NMHPVPMotions.SequenceClosure closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhi));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhj));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhk));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhl));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhm));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhn));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nho));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhp));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhq));
            return closure.steps;
        }
    }

    /// <summary>
    /// Builds 10 steps, nhr through nia. Unlike the sequences before it, its fields and constructor
    /// put motions before closure.
    /// </summary>
    [Serializable]
    internal class MotionSequence9 {
        internal NMHPVPMotions motions;
        internal NMHPVPMotions.SequenceClosure closure;
        /// <summary>
        /// The argument order is (motions, closure), the reverse of most sequence classes here, so
        /// calls copied from another sequence class need their arguments swapped.
        /// </summary>
        public MotionSequence9(NMHPVPMotions motions, NMHPVPMotions.SequenceClosure closure) {
            this.motions = motions;
            this.closure = closure;
        }
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhr));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhs));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nht));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhu));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhv));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhw));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhx));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhy));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nhz));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nia));
            return closure.steps;
        }
    }

    /// <summary>
    /// Works like MotionSequence1, with 9 steps, nib through nij.
    /// </summary>
    [Serializable]
    internal class MotionSequence10 {
        internal NMHPVPMotions.SequenceClosure closure;
        internal NMHPVPMotions motions;
        public MotionSequence10(NMHPVPMotions.SequenceClosure closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nib));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nic));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nid));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nie));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nif));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nig));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nih));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nii));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nij));
            return closure.steps;
        }
    }

    /// <summary>
    /// Works like MotionSequence1, with 9 steps, nik through nis.
    /// </summary>
    [Serializable]
    internal class MotionSequence11 {
        internal NMHPVPMotions.SequenceClosure closure;
        internal NMHPVPMotions motions;
        public MotionSequence11(NMHPVPMotions.SequenceClosure closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nik));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nil));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nim));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nin));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nio));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nip));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.niq));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nir));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nis));
            return closure.steps;
        }
    }

    /// <summary>
    /// A short sequence of 3 steps: nit, niu, niv.
    /// </summary>
    [Serializable]
    internal class MotionSequence12 {
        internal NMHPVPMotions.SequenceClosure closure;
        internal NMHPVPMotions motions;
        public MotionSequence12(NMHPVPMotions.SequenceClosure closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nit));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.niu));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.niv));
            return closure.steps;
        }
    }

    /// <summary>
    /// A short sequence of 3 steps: niw, nix, niy.
    /// </summary>
    [Serializable]
    internal class MotionSequence13 {
        internal NMHPVPMotions.SequenceClosure closure;
        internal NMHPVPMotions motions;
        public MotionSequence13(NMHPVPMotions.SequenceClosure closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.niw));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nix));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.niy));
            return closure.steps;
        }
    }

    /// <summary>
    /// Builds 4 steps: niz, nja, njb, njc. Like MotionSequence9, its constructor takes motions
    /// first and closure second.
    /// </summary>
    [Serializable]
    internal class MotionSequence14 {
        internal NMHPVPMotions motions;
        internal NMHPVPMotions.SequenceClosure closure;
        public MotionSequence14(NMHPVPMotions motions, NMHPVPMotions.SequenceClosure closure) {
            this.motions = motions;
            this.closure = closure;
        }
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.niz));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nja));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.njb));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.njc));
            return closure.steps;
        }
    }

    /// <summary>
    /// Builds 4 steps, njd through njg, with the usual (closure, motions) constructor.
    /// </summary>
    [Serializable]
    internal class MotionSequence15 {
        internal NMHPVPMotions.SequenceClosure closure;
        internal NMHPVPMotions motions;
        public MotionSequence15(NMHPVPMotions.SequenceClosure closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.njd));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nje));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.njf));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.njg));
            return closure.steps;
        }
    }

    /// <summary>
    /// A short sequence of 3 steps: njh, nji, njj.
    /// </summary>
    [Serializable]
    internal class MotionSequence16 {
        internal NMHPVPMotions.SequenceClosure closure;
        internal NMHPVPMotions motions;
        public MotionSequence16(NMHPVPMotions.SequenceClosure closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.njh));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nji));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.njj));
            return closure.steps;
        }
    }

    /// <summary>
    /// A short sequence of 3 steps: njk, njl, njm.
    /// </summary>
    [Serializable]
    internal class MotionSequence17 {
        internal NMHPVPMotions.SequenceClosure closure;
        internal NMHPVPMotions motions;
        public MotionSequence17(NMHPVPMotions.SequenceClosure closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.njk));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.njl));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.njm));
            return closure.steps;
        }
    }

    /// <summary>
    /// A short sequence of 3 steps: njn, njo, njp.
    /// </summary>
    [Serializable]
    internal class MotionSequence18 {
        internal NMHPVPMotions.SequenceClosure closure;
        internal NMHPVPMotions motions;
        public MotionSequence18(NMHPVPMotions.SequenceClosure closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.njn));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.njo));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.njp));
            return closure.steps;
        }
    }

    /// <summary>
    /// A short sequence of 3 steps: njq, njr, njs.
    /// </summary>
    [Serializable]
    internal class MotionSequence19 {
        internal NMHPVPMotions.SequenceClosure closure;
        internal NMHPVPMotions motions;
        public MotionSequence19(NMHPVPMotions.SequenceClosure closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.njq));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.njr));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.njs));
            return closure.steps;
        }
    }

    // 途中の一手は2通りからランダムに選ぶ
    [Serializable]
    internal class RandomBranchSequence {
        internal NMHPVPMotions.SequenceClosure closure;
        internal NMHPVPMotions motions;
        public RandomBranchSequence(NMHPVPMotions.SequenceClosure closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        /// <summary>
        /// Always produces 7 steps: njt, nju, one of njv or njw, then njx, njy, njz and nka. Only
        /// index 2 differs from one call to the next.
        /// </summary>
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.njt));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nju));
            // The integer overload of UnityEngine.Random.Range excludes its upper bound, so it
            // returns 0 or 1 with equal odds. 0 picks njv and 1 picks njw. The pick is made once,
            // when the list is built, so the same list always replays the same branch.
            if (UnityEngine.Random.Range(0, 2) == 0) {
                closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.njv));
            } else {
                closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.njw));
            }
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.njx));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.njy));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.njz));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nka));
            return closure.steps;
        }
    }

    /// <summary>
    /// Works like MotionSequence1, with 7 steps, nkb through nkh.
    /// </summary>
    [Serializable]
    internal class MotionSequence20 {
        internal NMHPVPMotions.SequenceClosure closure;
        internal NMHPVPMotions motions;
        public MotionSequence20(NMHPVPMotions.SequenceClosure closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nkb));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nkc));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nkd));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nke));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nkf));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nkg));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nkh));
            return closure.steps;
        }
    }

    /// <summary>
    /// Works like MotionSequence1, with 7 steps, nki through nko.
    /// </summary>
    [Serializable]
    internal class MotionSequence21 {
        internal NMHPVPMotions.SequenceClosure closure;
        internal NMHPVPMotions motions;
        public MotionSequence21(NMHPVPMotions.SequenceClosure closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nki));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nkj));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nkk));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nkl));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nkm));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nkn));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nko));
            return closure.steps;
        }
    }

    /// <summary>
    /// Works like MotionSequence1, with 7 steps, nkp through nkv.
    /// </summary>
    [Serializable]
    internal class MotionSequence22 {
        internal NMHPVPMotions.SequenceClosure closure;
        internal NMHPVPMotions motions;
        public MotionSequence22(NMHPVPMotions.SequenceClosure closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nkp));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nkq));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nkr));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nks));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nkt));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nku));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nkv));
            return closure.steps;
        }
    }

    /// <summary>
    /// Builds 7 steps, nkw through nlc. This is the third class here whose constructor takes
    /// motions before closure.
    /// </summary>
    [Serializable]
    internal class MotionSequence23 {
        internal NMHPVPMotions motions;
        internal NMHPVPMotions.SequenceClosure closure;
        public MotionSequence23(NMHPVPMotions motions, NMHPVPMotions.SequenceClosure closure) {
            this.motions = motions;
            this.closure = closure;
        }
        public List<NMHPVPMotionsBase.MotionEvent> Invoke() {
            closure.steps = new List<NMHPVPMotionsBase.MotionEvent>();
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nkw));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nkx));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nky));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nkz));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nla));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nlb));
            closure.steps.Add(new NMHPVPMotionsBase.MotionEvent(motions.nlc));
            return closure.steps;
        }
    }

    /// <summary>
    /// A generator that starts the star hit effect once per enumeration, yields a single default
    /// value and then ends.
    /// </summary>
    [Serializable]
    internal sealed class StarHitEffect : Boo.Lang.GenericGenerator<float> {
        internal NMHPVPMotionsBase.Env env;
        public StarHitEffect(NMHPVPMotionsBase.Env env) {
            this.env = env;
        }
        /// <summary>
        /// Each call returns a new Enumerator starting at _state 0, so enumerating the same
        /// generator again creates and starts a second effect player.
        /// </summary>
        public override IEnumerator<float> GetEnumerator() {
            return new NMHPVPMotions.StarHitEffect.Enumerator(env);
        }
        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, IEnumerator {
            internal EffectPlayer effectPlayer;
            internal NMHPVPMotionsBase.Env env;
            public Enumerator(NMHPVPMotionsBase.Env env) {
                this.env = env;
            }
            public override bool MoveNext() {
                // The first call (_state 0) creates and starts the effect and yields 0, the
                // default float. The second call (_state 2) moves to state 1 and returns false.
                // Any call after that returns false at once.
                switch (_state) {
                case 1:
                    return false;
                case 2:
                    YieldDefault(1);
                    return false;
                default:
                    // The player is created and started in the same call that yields, so the
                    // effect begins before the consumer sees the first value.
                    effectPlayer = env.createEffectPlayer();
                    // This Play overload takes the prefab path, a Vector3 and two floats.
                    // MissileHitEffect uses an overload with only the path and two floats.
                    effectPlayer.Play("Effects/Prefabs/PAR_StarHitA", new Vector3(0f, 1.1f, 0.8f), 4.5f, 3.5f);
                    // OffsetOnBone is set after Play, to the zero vector. No bone name or model is
                    // assigned here, unlike in MissileHitEffect.
                    effectPlayer.OffsetOnBone = new Vector3(0f, 0f, 0f);
                    // YieldDefault(2) yields 0 and moves to state 2. Unlike DelayedDamageSound,
                    // nothing is timed before the next call, so the second MoveNext only finishes
                    // the enumeration.
                    return YieldDefault(2);
                }
            }
        }
    }

    /// <summary>
    /// A generator that starts the missile hit effect on the character model from env.loser(), at
    /// bone "SholderL", then yields once and ends.
    /// </summary>
    [Serializable]
    internal sealed class MissileHitEffect : Boo.Lang.GenericGenerator<float> {
        internal NMHPVPMotionsBase.Env env;
        public MissileHitEffect(NMHPVPMotionsBase.Env env) {
            this.env = env;
        }
        public override IEnumerator<float> GetEnumerator() {
            // A fresh Enumerator per call, so each enumeration creates its own player and sets it
            // up again.
            return new NMHPVPMotions.MissileHitEffect.Enumerator(env);
        }
        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, IEnumerator {
            internal EffectPlayer effectPlayer;
            internal NMHPVPMotionsBase.Env env;
            public Enumerator(NMHPVPMotionsBase.Env env) {
                this.env = env;
            }
            public override bool MoveNext() {
                // This uses the same three states as StarHitEffect: start the effect and yield in
                // state 0, finish in state 2, and return false in state 1.
                switch (_state) {
                case 1:
                    return false;
                case 2:
                    YieldDefault(1);
                    return false;
                default:
                    effectPlayer = env.createEffectPlayer();
                    // Play gets only the prefab path and two floats. Bone name, model, stickiness
                    // and offset are set afterwards on the same player, in that order.
                    effectPlayer.Play("Effects/Prefabs/PAR_MissleHitA", 0.2f, 0.6f);
                    effectPlayer.BoneName = "SholderL";
                    // env.loser() is called when this first MoveNext runs, so the model is
                    // whatever loser() returns at that moment, not when the generator was
                    // constructed.
                    effectPlayer.Model = env.loser().charModel;
                    effectPlayer.Sticky = false;
                    // The offset is -0.3 on x, whereas StarHitEffect uses a zero offset.
                    effectPlayer.OffsetOnBone = new Vector3(-0.3f, 0f, 0f);
                    // Yields 0 once and moves to state 2, so the next MoveNext ends the
                    // enumeration without further effect calls.
                    return YieldDefault(2);
                }
            }
        }
    }

    /// <summary>
    /// A generator that yields a wait of 0.2, then plays the damage sound and ends. This is the
    /// reverse of the effect classes, which act first and yield afterwards.
    /// </summary>
    [Serializable]
    internal sealed class DelayedDamageSound : Boo.Lang.GenericGenerator<float> {
        internal NMHPVPMotionsBase.Env env;
        public DelayedDamageSound(NMHPVPMotionsBase.Env env) {
            this.env = env;
        }
        /// <summary>
        /// Each call returns a new Enumerator, so every enumeration yields the wait again and plays
        /// the sound once.
        /// </summary>
        public override IEnumerator<float> GetEnumerator() {
            return new NMHPVPMotions.DelayedDamageSound.Enumerator(env);
        }
        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, IEnumerator {
            internal NMHPVPMotionsBase.Env env;
            public Enumerator(NMHPVPMotionsBase.Env env) {
                this.env = env;
            }
            public override bool MoveNext() {
                // State 0 yields the wait, state 2 plays the sound and finishes, and state 1
                // returns false with no side effects.
                switch (_state) {
                case 1:
                    return false;
                case 2:
                    // Runs only on the second MoveNext, after 0.2 has been yielded. If the
                    // consumer stops after the first value, the sound is never started.
                    env.startSound("Sounds/PvP/tkl_trvdmg_zanmini_a");
                    // Moving to state 1 stops a further MoveNext from starting the sound twice.
                    // The false return ends the enumeration on this same call.
                    YieldDefault(1);
                    return false;
                default:
                    // This is a fixed wait of 0.2. Unlike RejectSoundStep, it does not read any
                    // table.
                    return Yield(2, 0.2f);
                }
            }
        }
    }
}
