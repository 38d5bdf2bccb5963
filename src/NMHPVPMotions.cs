/*
 * Registers the fight's animation play sets and two helpers that play a fixed motion key on one
 * fighter. Each set pairs a name with a Style and a Message kind, and the sets for combo choices
 * also get a guard on cond.combo. A set's body is a lambda that builds a new builder object and
 * calls its Invoke only when bodyGenerator itself is run. Every such lambda captures the same
 * SequenceClosure and this instance, so any state a builder keeps in that holder is seen by every
 * later body. Registration also touches shared state: two motions keys, playSetData, playSetNames
 * and the static animSetSerialNo counter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sequence = System.Collections.Generic.IEnumerable<float>;

[System.Serializable]
public partial class NMHPVPMotions : NMHPVPMotionsBase {

  /// <summary>
  /// Registers every play set for this fight. Each set is built, added to playSetData, and its name
  /// is added to playSetNames. The static animSetSerialNo is then bumped once, so the counter rises
  /// by one per set; initTable sets it to 0 before it calls this method.
  /// </summary>
  public override void initTableSub(){
    // Each set's body is built by its builder class (the *Sequences.cs pieces, in the order of the sets
    // below); all of them keep their list in this one holder.
    var locals = new SequenceClosure();

    // Both keys get a new, empty MotionEvent list, replacing whatever list was stored under them
    // before. They are the same keys that playWinnerDeadMotion and playLoserWinMotion pass to
    // playCharMotion.
    motions["Assets_3d/mot_dead"] = new List<MotionEvent>();
    motions["Assets_3d/mot_win"] = new List<MotionEvent>();

    // Every block follows the same pattern. The name given to PlaySetData and the one added to
    // playSetNames are the same literal, and specname is that literal without its colon-and-number
    // suffix. Keep all three in step when adding or renaming a set.
    var ps = new PlaySetData("default:23" , Style.NONE, Message.NO_MSG);
    ps.specname = "default";
    // The lambda runs nothing now. Each later call to bodyGenerator constructs a fresh
    // DefaultSequence and returns its Invoke result. The shared locals holder is not recreated, so
    // values a body leaves there carry over to later bodies.
    ps.bodyGenerator = () => {
      return new DefaultSequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("default:23");
    // Because the counter is static, it is shared by all instances. Running initTableSub a second
    // time without a reset adds to the earlier count instead of restarting it.
    NMHPVPMotions.animSetSerialNo++;

    // The IDLING sets come as one Style.NONE entry plus one each for ASSASSIN, HITMAN and
    // GRAPPLER. The same four-way split recurs below for HISSATSU_TAME, WIN_FINISH, LOSE_FINISH
    // and TSUBAZERI.
    ps = new PlaySetData("idling/non-style:31" , Style.NONE, Message.IDLING);
    ps.specname = "idling/non-style";
    ps.bodyGenerator = () => {
      return new IdlingNonStyleSequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("idling/non-style:31");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("idling/assassin:36" , Style.ASSASSIN, Message.IDLING);
    ps.specname = "idling/assassin";
    ps.bodyGenerator = () => {
      // Only the assassin idling set wraps its body. On failure it logs the motion keys and
      // rethrows, so the caller still sees the failure.
      try {
      return new IdlingAssassinSequence(locals, this).Invoke();
      } catch (System.Exception e) {
        // The key list is copied into a new List before joining, so the log line is built from a
        // snapshot of motions.Keys taken when the failure is caught.
        Debug.Log(string.Join(",", new List<string>(motions.Keys).ToArray()));
        throw e;
      }
    };
    playSetData.Add(ps);
    this.playSetNames.Add("idling/assassin:36");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("idling/hitman:41" , Style.HITMAN, Message.IDLING);
    ps.specname = "idling/hitman";
    ps.bodyGenerator = () => {
      return new IdlingHitmanSequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("idling/hitman:41");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("idling/grappler:47" , Style.GRAPPLER, Message.IDLING);
    ps.specname = "idling/grappler";
    ps.bodyGenerator = () => {
      // This builder takes this before locals, while most others take locals first. The argument
      // order differs from builder to builder, so copy it from the builder's own constructor
      // rather than from a neighbouring block.
      return new IdlingGrapplerSequence(this, locals).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("idling/grappler:47");
    NMHPVPMotions.animSetSerialNo++;

    // The seven CHOISE_ZAN sets share Style.NONE and the same Message. They differ only in their
    // guards, which split cond.combo into ranges.
    ps = new PlaySetData("zan/combo1:57",  Style.NONE, Message.CHOISE_ZAN);
    ps.specname = "zan/combo1";
    ps.bodyGenerator = () => {
      return new ZanCombo1Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("zan/combo1:57");
    NMHPVPMotions.animSetSerialNo++;
    // The guard is set on ps after the set has already been added and counted. Nothing in between
    // reads it, so the order of these lines does not change the result here.
    ps.guard = cond => cond.combo <= 1;

    ps = new PlaySetData("zan/combo2:68",  Style.NONE, Message.CHOISE_ZAN);
    ps.specname = "zan/combo2";
    ps.bodyGenerator = () => {
      return new ZanCombo2Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("zan/combo2:68");
    NMHPVPMotions.animSetSerialNo++;
    // For a whole-number combo, each value matches exactly one of the seven zan guards. A combo of
    // 0 or below takes combo1, 2 through 6 each take their own set, and 7, 9 or any higher value
    // takes combo7.
    ps.guard = cond => cond.combo == 2;

    ps = new PlaySetData("zan/combo3:79",  Style.NONE, Message.CHOISE_ZAN);
    ps.specname = "zan/combo3";
    ps.bodyGenerator = () => {
      return new ZanCombo3Sequence(this, locals).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("zan/combo3:79");
    NMHPVPMotions.animSetSerialNo++;
    ps.guard = cond => cond.combo == 3;

    ps = new PlaySetData("zan/combo4:90",  Style.NONE, Message.CHOISE_ZAN);
    ps.specname = "zan/combo4";
    ps.bodyGenerator = () => {
      return new ZanCombo4Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("zan/combo4:90");
    NMHPVPMotions.animSetSerialNo++;
    ps.guard = cond => cond.combo == 4;

    ps = new PlaySetData("zan/combo5:101",  Style.NONE, Message.CHOISE_ZAN);
    ps.specname = "zan/combo5";
    ps.bodyGenerator = () => {
      return new ZanCombo5Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("zan/combo5:101");
    NMHPVPMotions.animSetSerialNo++;
    ps.guard = cond => cond.combo == 5;

    ps = new PlaySetData("zan/combo6:112",  Style.NONE, Message.CHOISE_ZAN);
    ps.specname = "zan/combo6";
    ps.bodyGenerator = () => {
      return new ZanCombo6Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("zan/combo6:112");
    NMHPVPMotions.animSetSerialNo++;
    ps.guard = cond => cond.combo == 6;

    ps = new PlaySetData("zan/combo7:123",  Style.NONE, Message.CHOISE_ZAN);
    ps.specname = "zan/combo7";
    ps.bodyGenerator = () => {
      return new ZanCombo7Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("zan/combo7:123");
    NMHPVPMotions.animSetSerialNo++;
    // The open upper bound makes combo7 the catch-all for long chains. For example, a combo of 12
    // still has a set to match.
    ps.guard = cond => cond.combo >= 7;

    // The CHOISE_SHA sets repeat the zan guard layout exactly: at most 1, then 2 through 6 one by
    // one, then 7 or more.
    ps = new PlaySetData("sha/combo1:134",  Style.NONE, Message.CHOISE_SHA);
    ps.specname = "sha/combo1";
    ps.bodyGenerator = () => {
      return new ShaCombo1Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("sha/combo1:134");
    NMHPVPMotions.animSetSerialNo++;
    // Like zan/combo1, this guard also accepts zero and negative combo values, not only 1.
    ps.guard = cond => cond.combo <= 1;

    ps = new PlaySetData("sha/combo2:146",  Style.NONE, Message.CHOISE_SHA);
    ps.specname = "sha/combo2";
    ps.bodyGenerator = () => {
      return new ShaCombo2Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("sha/combo2:146");
    NMHPVPMotions.animSetSerialNo++;
    ps.guard = cond => cond.combo == 2;

    ps = new PlaySetData("sha/combo3:158",  Style.NONE, Message.CHOISE_SHA);
    ps.specname = "sha/combo3";
    ps.bodyGenerator = () => {
      return new ShaCombo3Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("sha/combo3:158");
    NMHPVPMotions.animSetSerialNo++;
    ps.guard = cond => cond.combo == 3;

    ps = new PlaySetData("sha/combo4:170",  Style.NONE, Message.CHOISE_SHA);
    ps.specname = "sha/combo4";
    ps.bodyGenerator = () => {
      return new ShaCombo4Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("sha/combo4:170");
    NMHPVPMotions.animSetSerialNo++;
    ps.guard = cond => cond.combo == 4;

    ps = new PlaySetData("sha/combo5:182",  Style.NONE, Message.CHOISE_SHA);
    ps.specname = "sha/combo5";
    ps.bodyGenerator = () => {
      return new ShaCombo5Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("sha/combo5:182");
    NMHPVPMotions.animSetSerialNo++;
    ps.guard = cond => cond.combo == 5;

    ps = new PlaySetData("sha/combo6:194",  Style.NONE, Message.CHOISE_SHA);
    ps.specname = "sha/combo6";
    ps.bodyGenerator = () => {
      return new ShaCombo6Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("sha/combo6:194");
    NMHPVPMotions.animSetSerialNo++;
    ps.guard = cond => cond.combo == 6;

    ps = new PlaySetData("sha/combo7:206",  Style.NONE, Message.CHOISE_SHA);
    ps.specname = "sha/combo7";
    ps.bodyGenerator = () => {
      return new ShaCombo7Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("sha/combo7:206");
    NMHPVPMotions.animSetSerialNo++;
    // Any edit to a guard range should be mirrored in the zan and tou blocks. Otherwise one choice
    // can cover a combo value that another leaves without a set.
    ps.guard = cond => cond.combo >= 7;

    // The CHOISE_TOU sets follow the same seven-way split on cond.combo as zan and sha.
    ps = new PlaySetData("tou/combo1:218",  Style.NONE, Message.CHOISE_TOU);
    ps.specname = "tou/combo1";
    ps.bodyGenerator = () => {
      return new TouCombo1Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("tou/combo1:218");
    NMHPVPMotions.animSetSerialNo++;
    // Together with the guards below, this covers every whole-number combo once for tou, the same
    // way zan and sha are covered.
    ps.guard = cond => cond.combo <= 1;

    ps = new PlaySetData("tou/combo2:229",  Style.NONE, Message.CHOISE_TOU);
    ps.specname = "tou/combo2";
    ps.bodyGenerator = () => {
      return new TouCombo2Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("tou/combo2:229");
    NMHPVPMotions.animSetSerialNo++;
    ps.guard = cond => cond.combo == 2;

    ps = new PlaySetData("tou/combo3:240",  Style.NONE, Message.CHOISE_TOU);
    ps.specname = "tou/combo3";
    ps.bodyGenerator = () => {
      return new TouCombo3Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("tou/combo3:240");
    NMHPVPMotions.animSetSerialNo++;
    ps.guard = cond => cond.combo == 3;

    ps = new PlaySetData("tou/combo4:251",  Style.NONE, Message.CHOISE_TOU);
    ps.specname = "tou/combo4";
    ps.bodyGenerator = () => {
      return new TouCombo4Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("tou/combo4:251");
    NMHPVPMotions.animSetSerialNo++;
    ps.guard = cond => cond.combo == 4;

    ps = new PlaySetData("tou/combo5:262",  Style.NONE, Message.CHOISE_TOU);
    ps.specname = "tou/combo5";
    ps.bodyGenerator = () => {
      return new TouCombo5Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("tou/combo5:262");
    NMHPVPMotions.animSetSerialNo++;
    ps.guard = cond => cond.combo == 5;

    ps = new PlaySetData("tou/combo6:273",  Style.NONE, Message.CHOISE_TOU);
    ps.specname = "tou/combo6";
    ps.bodyGenerator = () => {
      return new TouCombo6Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("tou/combo6:273");
    NMHPVPMotions.animSetSerialNo++;
    ps.guard = cond => cond.combo == 6;

    ps = new PlaySetData("tou/combo7:284",  Style.NONE, Message.CHOISE_TOU);
    ps.specname = "tou/combo7";
    ps.bodyGenerator = () => {
      return new TouCombo7Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("tou/combo7:284");
    NMHPVPMotions.animSetSerialNo++;
    // From here to the end, no set gets a guard, so these sets are distinguished only by Style and
    // Message.
    ps.guard = cond => cond.combo >= 7;

    // HISSATSU_TAME has one set per Style: NONE, ASSASSIN, HITMAN and GRAPPLER.
    ps = new PlaySetData("3ren-tame/default:297",  Style.NONE, Message.HISSATSU_TAME);
    ps.specname = "3ren-tame/default";
    ps.bodyGenerator = () => {
      return new TameDefaultSequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-tame/default:297");
    NMHPVPMotions.animSetSerialNo++;

    // The registered name and specname are spelled "assasin1". Anything that looks this set up by
    // name must use that exact spelling.
    ps = new PlaySetData("3ren-tame/assasin1:306",  Style.ASSASSIN, Message.HISSATSU_TAME);
    ps.specname = "3ren-tame/assasin1";
    ps.bodyGenerator = () => {
      return new TameAssassinSequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-tame/assasin1:306");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("3ren-tame/hitman1:315",  Style.HITMAN, Message.HISSATSU_TAME);
    ps.specname = "3ren-tame/hitman1";
    ps.bodyGenerator = () => {
      return new TameHitmanSequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-tame/hitman1:315");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("3ren-tame/grappler1:325",  Style.GRAPPLER, Message.HISSATSU_TAME);
    ps.specname = "3ren-tame/grappler1";
    ps.bodyGenerator = () => {
      return new TameGrapplerSequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-tame/grappler1:325");
    NMHPVPMotions.animSetSerialNo++;

    // HISSATSU has one Style.NONE set, then six sets each for ASSASSIN, HITMAN and GRAPPLER. With
    // no guards, several sets share the same Style and Message here.
    ps = new PlaySetData("3ren-hissatsu/default:336",  Style.NONE, Message.HISSATSU);
    ps.specname = "3ren-hissatsu/default";
    ps.bodyGenerator = () => {
      return new HissatsuDefaultSequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-hissatsu/default:336");
    NMHPVPMotions.animSetSerialNo++;

    // The assassin sets are numbered 1 to 6 in their names, and each one uses its own builder
    // class.
    ps = new PlaySetData("3ren-hissatsu/assassin1:345",  Style.ASSASSIN, Message.HISSATSU);
    ps.specname = "3ren-hissatsu/assassin1";
    ps.bodyGenerator = () => {
      return new HissatsuAssassin1Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-hissatsu/assassin1:345");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("3ren-hissatsu/assassin2:356",  Style.ASSASSIN, Message.HISSATSU);
    ps.specname = "3ren-hissatsu/assassin2";
    ps.bodyGenerator = () => {
      // Here too the constructor takes this before locals.
      return new HissatsuAssassin2Sequence(this, locals).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-hissatsu/assassin2:356");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("3ren-hissatsu/assassin3:368",  Style.ASSASSIN, Message.HISSATSU);
    ps.specname = "3ren-hissatsu/assassin3";
    ps.bodyGenerator = () => {
      return new HissatsuAssassin3Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-hissatsu/assassin3:368");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("3ren-hissatsu/assassin4:378",  Style.ASSASSIN, Message.HISSATSU);
    ps.specname = "3ren-hissatsu/assassin4";
    ps.bodyGenerator = () => {
      return new HissatsuAssassin4Sequence(this, locals).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-hissatsu/assassin4:378");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("3ren-hissatsu/assassin5:392",  Style.ASSASSIN, Message.HISSATSU);
    ps.specname = "3ren-hissatsu/assassin5";
    ps.bodyGenerator = () => {
      return new HissatsuAssassin5Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-hissatsu/assassin5:392");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("3ren-hissatsu/assassin6:404",  Style.ASSASSIN, Message.HISSATSU);
    ps.specname = "3ren-hissatsu/assassin6";
    ps.bodyGenerator = () => {
      return new HissatsuAssassin6Sequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-hissatsu/assassin6:404");
    NMHPVPMotions.animSetSerialNo++;

    // The hitman sets 1 to 6 each build a different builder (StrikeSequence, then MotionSequence1
    // to MotionSequence5). The numbers in the builder names do not line up with the numbers in the
    // set names.
    ps = new PlaySetData("3ren-hissatsu/hitman1:417",  Style.HITMAN, Message.HISSATSU);
    ps.specname = "3ren-hissatsu/hitman1";
    ps.bodyGenerator = () => {
      return new StrikeSequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-hissatsu/hitman1:417");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("3ren-hissatsu/hitman2:431",  Style.HITMAN, Message.HISSATSU);
    ps.specname = "3ren-hissatsu/hitman2";
    ps.bodyGenerator = () => {
      return new MotionSequence1(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-hissatsu/hitman2:431");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("3ren-hissatsu/hitman3:444",  Style.HITMAN, Message.HISSATSU);
    ps.specname = "3ren-hissatsu/hitman3";
    ps.bodyGenerator = () => {
      return new MotionSequence2(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-hissatsu/hitman3:444");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("3ren-hissatsu/hitman4:458",  Style.HITMAN, Message.HISSATSU);
    ps.specname = "3ren-hissatsu/hitman4";
    ps.bodyGenerator = () => {
      return new MotionSequence3(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-hissatsu/hitman4:458");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("3ren-hissatsu/hitman5:472",  Style.HITMAN, Message.HISSATSU);
    ps.specname = "3ren-hissatsu/hitman5";
    ps.bodyGenerator = () => {
      return new MotionSequence4(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-hissatsu/hitman5:472");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("3ren-hissatsu/hitman6:488",  Style.HITMAN, Message.HISSATSU);
    ps.specname = "3ren-hissatsu/hitman6";
    ps.bodyGenerator = () => {
      return new MotionSequence5(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-hissatsu/hitman6:488");
    NMHPVPMotions.animSetSerialNo++;

    // The grappler sets 1 to 6 use MotionSequence6 to MotionSequence11, in that order.
    ps = new PlaySetData("3ren-hissatsu/grappler1:504",  Style.GRAPPLER, Message.HISSATSU);
    ps.specname = "3ren-hissatsu/grappler1";
    ps.bodyGenerator = () => {
      return new MotionSequence6(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-hissatsu/grappler1:504");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("3ren-hissatsu/grappler2:516",  Style.GRAPPLER, Message.HISSATSU);
    ps.specname = "3ren-hissatsu/grappler2";
    ps.bodyGenerator = () => {
      return new MotionSequence7(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-hissatsu/grappler2:516");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("3ren-hissatsu/grappler3:529",  Style.GRAPPLER, Message.HISSATSU);
    ps.specname = "3ren-hissatsu/grappler3";
    ps.bodyGenerator = () => {
      return new MotionSequence8(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-hissatsu/grappler3:529");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("3ren-hissatsu/grappler4:540",  Style.GRAPPLER, Message.HISSATSU);
    ps.specname = "3ren-hissatsu/grappler4";
    ps.bodyGenerator = () => {
      // This builder is also constructed with this before locals.
      return new MotionSequence9(this, locals).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-hissatsu/grappler4:540");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("3ren-hissatsu/grappler5:552",  Style.GRAPPLER, Message.HISSATSU);
    ps.specname = "3ren-hissatsu/grappler5";
    ps.bodyGenerator = () => {
      return new MotionSequence10(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-hissatsu/grappler5:552");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("3ren-hissatsu/grappler6:563",  Style.GRAPPLER, Message.HISSATSU);
    ps.specname = "3ren-hissatsu/grappler6";
    ps.bodyGenerator = () => {
      return new MotionSequence11(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("3ren-hissatsu/grappler6:563");
    NMHPVPMotions.animSetSerialNo++;

    // WIN_FINISH has one set for each of the four Styles.
    ps = new PlaySetData("finish-win/default:580", Style.NONE, Message.WIN_FINISH);
    ps.specname = "finish-win/default";
    ps.bodyGenerator = () => {
      return new MotionSequence12(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("finish-win/default:580");
    // The space before the semicolon changes nothing. The counter rises by one here, as in every
    // other block.
    NMHPVPMotions.animSetSerialNo++ ;

    ps = new PlaySetData("finish-win/assassin:586", Style.ASSASSIN, Message.WIN_FINISH);
    ps.specname = "finish-win/assassin";
    ps.bodyGenerator = () => {
      return new MotionSequence13(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("finish-win/assassin:586");
    NMHPVPMotions.animSetSerialNo++ ;

    ps = new PlaySetData("finish-win/hitman:592", Style.HITMAN, Message.WIN_FINISH);
    ps.specname = "finish-win/hitman";
    ps.bodyGenerator = () => {
      // MotionSequence14 is another builder that takes this first.
      return new MotionSequence14(this, locals).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("finish-win/hitman:592");
    NMHPVPMotions.animSetSerialNo++ ;

    ps = new PlaySetData("finish-win/grappler:599",  Style.GRAPPLER, Message.WIN_FINISH);
    ps.specname = "finish-win/grappler";
    ps.bodyGenerator = () => {
      return new MotionSequence15(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("finish-win/grappler:599");
    NMHPVPMotions.animSetSerialNo++;

    // LOSE_FINISH mirrors WIN_FINISH, with one set for each of the four Styles.
    ps = new PlaySetData("finish-lose/default:609",  Style.NONE, Message.LOSE_FINISH);
    ps.specname = "finish-lose/default";
    ps.bodyGenerator = () => {
      return new MotionSequence16(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("finish-lose/default:609");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("finish-lose/assassin:615",  Style.ASSASSIN, Message.LOSE_FINISH);
    ps.specname = "finish-lose/assassin";
    ps.bodyGenerator = () => {
      return new MotionSequence17(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("finish-lose/assassin:615");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("finish-lose/hitman:621",  Style.HITMAN, Message.LOSE_FINISH);
    ps.specname = "finish-lose/hitman";
    ps.bodyGenerator = () => {
      return new MotionSequence18(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("finish-lose/hitman:621");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("finish-lose/grappler:627",  Style.GRAPPLER, Message.LOSE_FINISH);
    ps.specname = "finish-lose/grappler";
    ps.bodyGenerator = () => {
      return new MotionSequence19(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("finish-lose/grappler:627");
    NMHPVPMotions.animSetSerialNo++;

    // TIE is the only Message kind registered with a single set, and it has no Style-specific
    // variant.
    ps = new PlaySetData("aiko/default:636",  Style.NONE, Message.TIE);
    ps.specname = "aiko/default";
    ps.bodyGenerator = () => {
      // Whatever choice RandomBranchSequence makes happens inside its Invoke, and so again on each
      // call to bodyGenerator, not once at registration.
      return new RandomBranchSequence(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("aiko/default:636");
    NMHPVPMotions.animSetSerialNo++;

    // TSUBAZERI has one set for each of the four Styles and is the last group registered.
    ps = new PlaySetData("tsubazeri/default:682",  Style.NONE, Message.TSUBAZERI);
    ps.specname = "tsubazeri/default";
    ps.bodyGenerator = () => {
      return new MotionSequence20(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("tsubazeri/default:682");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("tsubazeri/assassin:692",  Style.ASSASSIN, Message.TSUBAZERI);
    ps.specname = "tsubazeri/assassin";
    ps.bodyGenerator = () => {
      return new MotionSequence21(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("tsubazeri/assassin:692");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("tsubazeri/hitman:702",  Style.HITMAN, Message.TSUBAZERI);
    ps.specname = "tsubazeri/hitman";
    ps.bodyGenerator = () => {
      return new MotionSequence22(locals, this).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("tsubazeri/hitman:702");
    NMHPVPMotions.animSetSerialNo++;

    ps = new PlaySetData("tsubazeri/grappler:712",  Style.GRAPPLER, Message.TSUBAZERI);
    ps.specname = "tsubazeri/grappler";
    ps.bodyGenerator = () => {
      // MotionSequence23 takes this before locals.
      return new MotionSequence23(this, locals).Invoke();
    };
    playSetData.Add(ps);
    this.playSetNames.Add("tsubazeri/grappler:712");
    // After the last increment, a single run of this method has added 62 sets to playSetData and
    // 62 names to playSetNames, and has raised animSetSerialNo by 62.
    NMHPVPMotions.animSetSerialNo++;
  }

  /// <summary>
  /// Looks up the winner's index through env and plays the "Assets_3d/mot_dead" key on that
  /// character. The false argument is passed through as written.
  /// </summary>
  internal Sequence playWinnerDeadMotion(Env env){
    int wi = env.getWinnerIndex();
    // This key is given an empty event list at the top of initTableSub, so that entry holds no
    // MotionEvent items of its own.
    env.playCharMotion(wi, "Assets_3d/mot_dead", false);
    // The method returns null rather than an empty sequence. A caller has to check for null before
    // using foreach on the result, or the loop throws a NullReferenceException.
    return null;
  }

  /// <summary>
  /// Plays the "Assets_3d/mot_win" key on the character at the loser index, and likewise returns
  /// null. None of the sets registered in initTableSub use this method or playWinnerDeadMotion.
  /// </summary>
  internal Sequence playLoserWinMotion(Env env){
    // Mirrors playWinnerDeadMotion, but takes the loser's index from env instead of the winner's.
    int li = env.getLoserIndex();
    env.playCharMotion(li, "Assets_3d/mot_win", false);
    // As with the winner helper, the result is null, not an empty IEnumerable<float>, so callers
    // must not enumerate it unchecked.
    return null;
  }
}
