using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

public partial class NMHPVPMotions : NMHPVPMotionsBase {
    internal partial class bfp {
        internal sealed partial class bfq : GenericGenerator<float> {
            internal sealed partial class bfr : GenericGeneratorEnumerator<float>, IEnumerator {
                // 指定の待ち時間の後に効果音
                public override bool MoveNext() {
                    // The step runs in two calls. The first call yields a wait and moves to state
                    // 2. The second call plays the sound and ends, so the sound never plays before
                    // the wait has been handed out.
                    switch (_state) {
                    case 1:
                        return false;
                    case 2:
                        nos.startSound("Sounds/PvP/sfx_rejetcs");
                        // This sets state 1 so that any further MoveNext returns false without
                        // playing the sound again.
                        YieldDefault(1);
                        return false;
                    default:
                        // The wait is the entry of nou.noo at index nou.nop, cast to float. The
                        // index is read when this first call runs, not when the generator is
                        // built.
                        return Yield(2, (float)nou.noo[nou.nop]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// This builds the ordered step list for a strike. Fixed opening and closing steps surround six
    /// delayed steps, each of which is followed by a bfp step.
    /// </summary>
    [Serializable]
    internal class StrikeSequence {
        internal NMHPVPMotions.bdx closure;
        internal NMHPVPMotions motions;
        public StrikeSequence(NMHPVPMotions.bdx closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            // This replaces the list held in the shared closure. Every sequence class writes the
            // same closure.nld field, so the most recent Invoke on that closure decides what it
            // holds. The returned list is that same object.
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.ndx));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ndy));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ndz));
            // count rises in step with i, so the branch below depends only on whether the index is
            // even or odd.
            int count = 0;
            // There are six delays, so the loop adds six pairs. With 3 steps before and 3 after,
            // one Invoke always yields 3 + 12 + 3 = 18 steps.
            double[] delays = new double[]{0.3, 0.5, 0.7, 0.9, 1.1, 1.3};
            for (int i = 0; i < delays.Length; i++) {
                // Even indices (0.3, 0.7, 1.1) get a bfj step and odd indices (0.5, 0.9, 1.3) get
                // a bfm step. The same array and index are handed over, so each step reads its own
                // delay from delays[i].
                if (count % 2 == 0) {
                    closure.nld.Add(new CompilerGenerated.bzj(new NMHPVPMotions.bfj(delays, i).Invoke));
                } else {
                    closure.nld.Add(new CompilerGenerated.bzj(new NMHPVPMotions.bfm(delays, i).Invoke));
                }
                // Each bfj or bfm step is followed at once by a bfp step for the same index, so
                // the order alternates step, bfp, step, bfp across the whole run.
                closure.nld.Add(new CompilerGenerated.bzj(new NMHPVPMotions.bfp(delays, i).Invoke));
                count++;
            }
            // These closing steps come after all twelve delayed steps.
            closure.nld.Add(new CompilerGenerated.bzj(motions.nea));
            closure.nld.Add(new CompilerGenerated.bzj(motions.neb));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nec));
            return closure.nld;
        }
    }

    /// <summary>
    /// Sequence classes 1 to 23 each rebuild closure.nld from a fixed, ordered set of motion
    /// members and return it. Changing the order of the Add calls changes the order in which the
    /// steps play.
    /// </summary>
    [Serializable]
    internal class MotionSequence1 {
        internal NMHPVPMotions.bdx closure;
        internal NMHPVPMotions motions;
        public MotionSequence1(NMHPVPMotions.bdx closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.ned));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nee));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nef));
            closure.nld.Add(new CompilerGenerated.bzj(motions.neg));
            closure.nld.Add(new CompilerGenerated.bzj(motions.neh));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nei));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nej));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nek));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nel));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nem));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nen));
            return closure.nld;
        }
    }

    [Serializable]
    internal class MotionSequence2 {
        internal NMHPVPMotions.bdx closure;
        internal NMHPVPMotions motions;
        public MotionSequence2(NMHPVPMotions.bdx closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.neo));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nep));
            closure.nld.Add(new CompilerGenerated.bzj(motions.neq));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ner));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nes));
            closure.nld.Add(new CompilerGenerated.bzj(motions.net));
            closure.nld.Add(new CompilerGenerated.bzj(motions.neu));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nev));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nex));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ney));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nez));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfa));
            return closure.nld;
        }
    }

    [Serializable]
    internal class MotionSequence3 {
        internal NMHPVPMotions.bdx closure;
        internal NMHPVPMotions motions;
        public MotionSequence3(NMHPVPMotions.bdx closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfb));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfc));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfd));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfe));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nff));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfg));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfh));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfi));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfj));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfk));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfl));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfm));
            return closure.nld;
        }
    }

    [Serializable]
    internal class MotionSequence4 {
        internal NMHPVPMotions.bdx closure;
        internal NMHPVPMotions motions;
        public MotionSequence4(NMHPVPMotions.bdx closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfn));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfo));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfp));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfq));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfr));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfs));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nft));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfu));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfv));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfw));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfx));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfy));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nfz));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nga));
            return closure.nld;
        }
    }

    [Serializable]
    internal class MotionSequence5 {
        internal NMHPVPMotions.bdx closure;
        internal NMHPVPMotions motions;
        public MotionSequence5(NMHPVPMotions.bdx closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngb));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngc));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngd));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nge));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngf));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngg));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngh));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngi));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngj));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngk));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngl));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngm));
            return closure.nld;
        }
    }

    [Serializable]
    internal class MotionSequence6 {
        internal NMHPVPMotions.bdx closure;
        internal NMHPVPMotions motions;
        public MotionSequence6(NMHPVPMotions.bdx closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngn));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngo));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngp));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngq));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngr));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngs));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngt));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngu));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngv));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngw));
            return closure.nld;
        }
    }

    [Serializable]
    internal class MotionSequence7 {
        internal NMHPVPMotions.bdx closure;
        internal NMHPVPMotions motions;
        public MotionSequence7(NMHPVPMotions.bdx closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngx));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngy));
            closure.nld.Add(new CompilerGenerated.bzj(motions.ngz));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nha));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhb));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhc));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhd));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhe));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhf));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhg));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhh));
            return closure.nld;
        }
    }

    [Serializable]
    internal class MotionSequence8 {
        internal NMHPVPMotions.bdx closure;
        internal NMHPVPMotions motions;
        public MotionSequence8(NMHPVPMotions.bdx closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhi));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhj));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhk));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhl));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhm));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhn));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nho));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhp));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhq));
            return closure.nld;
        }
    }

    [Serializable]
    internal class MotionSequence9 {
        internal NMHPVPMotions motions;
        internal NMHPVPMotions.bdx closure;
        /// <summary>
        /// This constructor takes motions first and closure second, unlike most of the sequence
        /// classes. Callers must pass the arguments in this order.
        /// </summary>
        public MotionSequence9(NMHPVPMotions motions, NMHPVPMotions.bdx closure) {
            this.motions = motions;
            this.closure = closure;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhr));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhs));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nht));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhu));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhv));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhw));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhx));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhy));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nhz));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nia));
            return closure.nld;
        }
    }

    [Serializable]
    internal class MotionSequence10 {
        internal NMHPVPMotions.bdx closure;
        internal NMHPVPMotions motions;
        public MotionSequence10(NMHPVPMotions.bdx closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.nib));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nic));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nid));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nie));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nif));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nig));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nih));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nii));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nij));
            return closure.nld;
        }
    }

    [Serializable]
    internal class MotionSequence11 {
        internal NMHPVPMotions.bdx closure;
        internal NMHPVPMotions motions;
        public MotionSequence11(NMHPVPMotions.bdx closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.nik));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nil));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nim));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nin));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nio));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nip));
            closure.nld.Add(new CompilerGenerated.bzj(motions.niq));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nir));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nis));
            return closure.nld;
        }
    }

    [Serializable]
    internal class MotionSequence12 {
        internal NMHPVPMotions.bdx closure;
        internal NMHPVPMotions motions;
        public MotionSequence12(NMHPVPMotions.bdx closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.nit));
            closure.nld.Add(new CompilerGenerated.bzj(motions.niu));
            closure.nld.Add(new CompilerGenerated.bzj(motions.niv));
            return closure.nld;
        }
    }

    [Serializable]
    internal class MotionSequence13 {
        internal NMHPVPMotions.bdx closure;
        internal NMHPVPMotions motions;
        public MotionSequence13(NMHPVPMotions.bdx closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.niw));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nix));
            closure.nld.Add(new CompilerGenerated.bzj(motions.niy));
            return closure.nld;
        }
    }

    [Serializable]
    internal class MotionSequence14 {
        internal NMHPVPMotions motions;
        internal NMHPVPMotions.bdx closure;
        /// <summary>
        /// The arguments are in the order motions then closure, as in MotionSequence9.
        /// </summary>
        public MotionSequence14(NMHPVPMotions motions, NMHPVPMotions.bdx closure) {
            this.motions = motions;
            this.closure = closure;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.niz));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nja));
            closure.nld.Add(new CompilerGenerated.bzj(motions.njb));
            closure.nld.Add(new CompilerGenerated.bzj(motions.njc));
            return closure.nld;
        }
    }

    [Serializable]
    internal class MotionSequence15 {
        internal NMHPVPMotions.bdx closure;
        internal NMHPVPMotions motions;
        public MotionSequence15(NMHPVPMotions.bdx closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.njd));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nje));
            closure.nld.Add(new CompilerGenerated.bzj(motions.njf));
            closure.nld.Add(new CompilerGenerated.bzj(motions.njg));
            return closure.nld;
        }
    }

    [Serializable]
    internal class MotionSequence16 {
        internal NMHPVPMotions.bdx closure;
        internal NMHPVPMotions motions;
        public MotionSequence16(NMHPVPMotions.bdx closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.njh));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nji));
            closure.nld.Add(new CompilerGenerated.bzj(motions.njj));
            return closure.nld;
        }
    }

    [Serializable]
    internal class MotionSequence17 {
        internal NMHPVPMotions.bdx closure;
        internal NMHPVPMotions motions;
        public MotionSequence17(NMHPVPMotions.bdx closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.njk));
            closure.nld.Add(new CompilerGenerated.bzj(motions.njl));
            closure.nld.Add(new CompilerGenerated.bzj(motions.njm));
            return closure.nld;
        }
    }

    [Serializable]
    internal class MotionSequence18 {
        internal NMHPVPMotions.bdx closure;
        internal NMHPVPMotions motions;
        public MotionSequence18(NMHPVPMotions.bdx closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.njn));
            closure.nld.Add(new CompilerGenerated.bzj(motions.njo));
            closure.nld.Add(new CompilerGenerated.bzj(motions.njp));
            return closure.nld;
        }
    }

    [Serializable]
    internal class MotionSequence19 {
        internal NMHPVPMotions.bdx closure;
        internal NMHPVPMotions motions;
        public MotionSequence19(NMHPVPMotions.bdx closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.njq));
            closure.nld.Add(new CompilerGenerated.bzj(motions.njr));
            closure.nld.Add(new CompilerGenerated.bzj(motions.njs));
            return closure.nld;
        }
    }

    // 途中の一手は2通りからランダムに選ぶ
    [Serializable]
    internal class RandomBranchSequence {
        internal NMHPVPMotions.bdx closure;
        internal NMHPVPMotions motions;
        public RandomBranchSequence(NMHPVPMotions.bdx closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        /// <summary>
        /// The list always holds seven steps. Only the third one varies.
        /// </summary>
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.njt));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nju));
            // Range with int arguments excludes the upper bound, so the result is 0 or 1 and each
            // branch is taken about half the time. A new choice is made on every Invoke, so the
            // same sequence can differ between plays.
            if (UnityEngine.Random.Range(0, 2) == 0) {
                closure.nld.Add(new CompilerGenerated.bzj(motions.njv));
            } else {
                closure.nld.Add(new CompilerGenerated.bzj(motions.njw));
            }
            // The steps after the branch are the same whichever branch was taken.
            closure.nld.Add(new CompilerGenerated.bzj(motions.njx));
            closure.nld.Add(new CompilerGenerated.bzj(motions.njy));
            closure.nld.Add(new CompilerGenerated.bzj(motions.njz));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nka));
            return closure.nld;
        }
    }

    [Serializable]
    internal class MotionSequence20 {
        internal NMHPVPMotions.bdx closure;
        internal NMHPVPMotions motions;
        public MotionSequence20(NMHPVPMotions.bdx closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.nkb));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nkc));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nkd));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nke));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nkf));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nkg));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nkh));
            return closure.nld;
        }
    }

    [Serializable]
    internal class MotionSequence21 {
        internal NMHPVPMotions.bdx closure;
        internal NMHPVPMotions motions;
        public MotionSequence21(NMHPVPMotions.bdx closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.nki));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nkj));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nkk));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nkl));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nkm));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nkn));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nko));
            return closure.nld;
        }
    }

    [Serializable]
    internal class MotionSequence22 {
        internal NMHPVPMotions.bdx closure;
        internal NMHPVPMotions motions;
        public MotionSequence22(NMHPVPMotions.bdx closure, NMHPVPMotions motions) {
            this.closure = closure;
            this.motions = motions;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.nkp));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nkq));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nkr));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nks));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nkt));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nku));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nkv));
            return closure.nld;
        }
    }

    [Serializable]
    internal class MotionSequence23 {
        internal NMHPVPMotions motions;
        internal NMHPVPMotions.bdx closure;
        /// <summary>
        /// The arguments are in the order motions then closure, as in MotionSequence9 and
        /// MotionSequence14.
        /// </summary>
        public MotionSequence23(NMHPVPMotions motions, NMHPVPMotions.bdx closure) {
            this.motions = motions;
            this.closure = closure;
        }
        public List<CompilerGenerated.bzj> Invoke() {
            closure.nld = new List<CompilerGenerated.bzj>();
            closure.nld.Add(new CompilerGenerated.bzj(motions.nkw));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nkx));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nky));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nkz));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nla));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nlb));
            closure.nld.Add(new CompilerGenerated.bzj(motions.nlc));
            return closure.nld;
        }
    }

    /// <summary>
    /// This is a one-shot hit effect at a fixed position. As a generator it can be enumerated
    /// again, and each new enumerator plays the effect once more.
    /// </summary>
    [Serializable]
    internal sealed class StarHitEffect : GenericGenerator<float> {
        internal NMHPVPMotionsBase.Env env;
        public StarHitEffect(NMHPVPMotionsBase.Env env) {
            this.env = env;
        }
        public override IEnumerator<float> GetEnumerator() {
            // The env is passed to the new enumerator, so each enumeration starts from state 0.
            return new NMHPVPMotions.StarHitEffect.Enumerator(env);
        }
        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<float>, IEnumerator {
            internal EffectPlayer effectPlayer;
            internal NMHPVPMotionsBase.Env env;
            public Enumerator(NMHPVPMotionsBase.Env env) {
                this.env = env;
            }
            /// <summary>
            /// The effect is started on the first call, which yields a default value once. The
            /// second call finishes, and any later call also returns false.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                case 1:
                    return false;
                case 2:
                    YieldDefault(1);
                    return false;
                default:
                    // A new effect player is made each time this enumerator starts. Nothing here
                    // stops or releases it.
                    effectPlayer = env.createEffectPlayer();
                    // The position is given as a fixed vector with two extra float arguments. No
                    // model or bone is set, so the offset below is zero.
                    effectPlayer.Play("Effects/Prefabs/PAR_StarHitA", new Vector3(0f, 1.1f, 0.8f), 4.5f, 3.5f);
                    effectPlayer.OffsetOnBone = new Vector3(0f, 0f, 0f);
                    return YieldDefault(2);
                }
            }
        }
    }

    /// <summary>
    /// This is a one-shot missile hit effect on a bone of the losing side's model. Each enumeration
    /// plays it again.
    /// </summary>
    [Serializable]
    internal sealed class MissileHitEffect : GenericGenerator<float> {
        internal NMHPVPMotionsBase.Env env;
        public MissileHitEffect(NMHPVPMotionsBase.Env env) {
            this.env = env;
        }
        public override IEnumerator<float> GetEnumerator() {
            return new NMHPVPMotions.MissileHitEffect.Enumerator(env);
        }
        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<float>, IEnumerator {
            internal EffectPlayer effectPlayer;
            internal NMHPVPMotionsBase.Env env;
            public Enumerator(NMHPVPMotionsBase.Env env) {
                this.env = env;
            }
            /// <summary>
            /// This works like the star effect: it plays on the first call, yields once, and ends
            /// on the second call.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                case 1:
                    return false;
                case 2:
                    YieldDefault(1);
                    return false;
                default:
                    effectPlayer = env.createEffectPlayer();
                    // The effect is played before its bone, model and offset are assigned. Those
                    // settings are applied to a player that is already running.
                    effectPlayer.Play("Effects/Prefabs/PAR_MissleHitA", 0.2f, 0.6f);
                    effectPlayer.BoneName = "SholderL";
                    // The effect is attached to the model of whichever side env.loser() returns at
                    // the moment this runs.
                    effectPlayer.Model = env.loser().charModel;
                    effectPlayer.Sticky = false;
                    // This is an offset of -0.3 on x from the bone named above.
                    effectPlayer.OffsetOnBone = new Vector3(-0.3f, 0f, 0f);
                    return YieldDefault(2);
                }
            }
        }
    }

    /// <summary>
    /// This is a damage sound that plays after a 0.2 wait. Each enumeration plays it once.
    /// </summary>
    [Serializable]
    internal sealed class DelayedDamageSound : GenericGenerator<float> {
        internal NMHPVPMotionsBase.Env env;
        public DelayedDamageSound(NMHPVPMotionsBase.Env env) {
            this.env = env;
        }
        public override IEnumerator<float> GetEnumerator() {
            return new NMHPVPMotions.DelayedDamageSound.Enumerator(env);
        }
        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<float>, IEnumerator {
            internal NMHPVPMotionsBase.Env env;
            public Enumerator(NMHPVPMotionsBase.Env env) {
                this.env = env;
            }
            /// <summary>
            /// The sound is delayed. The first call yields 0.2 and the second call plays the sound
            /// and ends, so the sound follows the wait.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                case 1:
                    return false;
                case 2:
                    // This plays only once per enumerator, because state 1 follows immediately.
                    env.startSound("Sounds/PvP/tkl_trvdmg_zanmini_a");
                    YieldDefault(1);
                    return false;
                default:
                    // This is a fixed wait of 0.2. Unlike the bfr step, it does not read any
                    // table.
                    return Yield(2, 0.2f);
                }
            }
        }
    }
}
