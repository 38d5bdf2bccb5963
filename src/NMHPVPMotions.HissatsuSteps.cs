/*
 * Supplies the single steps of scripted special-move scenes between a winning and a losing
 * character, each step a method that takes the shared Env. Most steps act as soon as they are
 * called and return null. They read the winner or loser index from Env, then equip or unequip that
 * character, or start a character or camera motion by asset path. The remaining steps are
 * iterators that only pass on the floats produced by env.delay, and they act lazily: Env is not
 * asked for a delay until the returned sequence is first advanced. In file order, a set's equip,
 * unequip, motion and camera steps are mostly followed by a run of delay steps, and the winner
 * always gets the _N_ motion of a set while the loser gets the _Y_ motion of the same set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
// The delay steps below hand on the float waits of Env.delay.
using IEnumerator = System.Collections.Generic.IEnumerator<float>;

public partial class NMHPVPMotions : NMHPVPMotionsBase {
	/// <summary>
	/// Has no yield, so it is an ordinary method: the camera motion starts the moment it is called,
	/// and the caller gets null rather than an empty sequence. A foreach over that result would
	/// throw, so whatever runs the steps has to test for null first.
	/// </summary>
	internal IEnumerable<float> ncm(Env env) {
		env.playCameraMotion ("Assets_3d/cam_ken_EX_3");
		return null;
	}
	/// <summary>
	/// Contains yield, so the compiler turns it into a lazy iterator. Calling it only builds the
	/// sequence, and env.delay(0) runs on the first MoveNext. Whatever env.delay(0) produces is
	/// passed through unchanged.
	/// </summary>
	internal IEnumerable<float> ncn(Env env) {
		{
			IEnumerator wait = env.delay (0);
			// Re-yields each float from the inner enumerator one by one. This hands the whole wait
			// to the caller of this step, as though env.delay's sequence were returned directly,
			// but the call is still deferred.
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nco(Env env) {
		{
			IEnumerator wait = env.delay (0);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> ncp(Env env) {
		{
			// Same forwarding pattern, with an argument of 20 instead of 0. Only the argument
			// differs between the delay steps, so changing a timing means changing that number
			// alone.
			IEnumerator wait = env.delay (20);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// Winner lookup in two stages: index from Env, then Chara from that index. The equip call runs
	/// only when getChar returns a Chara, so a null result skips the step quietly instead of
	/// throwing.
	/// </summary>
	internal IEnumerable<float> ncq(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		// Single-argument equip overload with CHOISE_ZAN. No AttachPosition is passed, unlike the
		// gun and nage steps further down.
		if(winChara != null) winChara.equip (Message.CHOISE_ZAN);
		return null;
	}
	/// <summary>
	/// Mirror of the winner step for the loser. The same null guard applies, and unequip takes no
	/// arguments, so no item or hand is named.
	/// </summary>
	internal IEnumerable<float> ncr(Env env) {
		int loser = env.getLoserIndex ();
		Chara loseChara = env.getChar (loser);
		if(loseChara != null) loseChara.unequip ();
		return null;
	}
	/// <summary>
	/// Passes the winner index straight to playCharMotion with no null check of its own. Any
	/// handling of an index without a character lies inside Env.
	/// </summary>
	internal IEnumerable<float> ncs(Env env) {
		int winner = env.getWinnerIndex ();
		// Winner side of set 4 in the ken family; the loser step that follows uses the matching
		// _Y_4 path.
		env.playCharMotion (winner, "Assets_3d/mot_ken_EX_N_4", false);
		return null;
	}
	/// <summary>
	/// Loser counterpart. If the pair is renumbered, its set number has to stay in step with the
	/// winner's _N_ path, or the two characters play motions from different sets.
	/// </summary>
	internal IEnumerable<float> nct(Env env) {
		int loser = env.getLoserIndex ();
		env.playCharMotion (loser, "Assets_3d/mot_ken_EX_Y_4", false);
		return null;
	}
	/// <summary>
	/// Camera for ken set 4, started immediately like the character motions. Returns null, so it
	/// adds no wait of its own.
	/// </summary>
	internal IEnumerable<float> ncu(Env env) {
		env.playCameraMotion ("Assets_3d/cam_ken_EX_4");
		return null;
	}
	/// <summary>
	/// Starts the delays after cam_ken_EX_4: 51, 51, 88, 41, 54, 0 and 100 across this step and the
	/// next six. Their total is 385, if a caller runs them one after another.
	/// </summary>
	internal IEnumerable<float> ncv(Env env) {
		{
			IEnumerator wait = env.delay (51);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> ncw(Env env) {
		{
			IEnumerator wait = env.delay (51);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// The longest wait in the run that follows cam_ken_EX_4, at 88.
	/// </summary>
	internal IEnumerable<float> ncx(Env env) {
		{
			IEnumerator wait = env.delay (88);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> ncy(Env env) {
		{
			IEnumerator wait = env.delay (41);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> ncz(Env env) {
		{
			IEnumerator wait = env.delay (54);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// Passes 0 to env.delay, and the forwarding loop yields exactly what that call produces for 0.
	/// </summary>
	internal IEnumerable<float> nda(Env env) {
		{
			IEnumerator wait = env.delay (0);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// Last delay in the run that follows cam_ken_EX_4, with an argument of 100.
	/// </summary>
	internal IEnumerable<float> ndb(Env env) {
		{
			IEnumerator wait = env.delay (100);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// Same equip on the winner as in set 4, done again before set 5. A step body can be reused,
	/// but each set keeps its own method.
	/// </summary>
	internal IEnumerable<float> ndc(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		if(winChara != null) winChara.equip (Message.CHOISE_ZAN);
		return null;
	}
	internal IEnumerable<float> ndd(Env env) {
		int loser = env.getLoserIndex ();
		Chara loseChara = env.getChar (loser);
		if(loseChara != null) loseChara.unequip ();
		return null;
	}
	/// <summary>
	/// Set 5 in the ken family: winner motion _N_5 here, loser _Y_5 next, then cam_ken_EX_5.
	/// </summary>
	internal IEnumerable<float> nde(Env env) {
		int winner = env.getWinnerIndex ();
		env.playCharMotion (winner, "Assets_3d/mot_ken_EX_N_5", false);
		return null;
	}
	internal IEnumerable<float> ndf(Env env) {
		int loser = env.getLoserIndex ();
		env.playCharMotion (loser, "Assets_3d/mot_ken_EX_Y_5", false);
		return null;
	}
	internal IEnumerable<float> ndg(Env env) {
		env.playCameraMotion ("Assets_3d/cam_ken_EX_5");
		return null;
	}
	/// <summary>
	/// Delays after cam_ken_EX_5 are 110, 110, 131 and 113 in this step and the next three.
	/// </summary>
	internal IEnumerable<float> ndh(Env env) {
		{
			IEnumerator wait = env.delay (110);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> ndi(Env env) {
		{
			IEnumerator wait = env.delay (110);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// The 131 in this run is larger than the other three delays after set 5.
	/// </summary>
	internal IEnumerable<float> ndj(Env env) {
		{
			IEnumerator wait = env.delay (131);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> ndk(Env env) {
		{
			IEnumerator wait = env.delay (113);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// Winner equip before ken set 6, with the same single-argument overload and null guard as in
	/// sets 4 and 5.
	/// </summary>
	internal IEnumerable<float> ndl(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		if(winChara != null) winChara.equip (Message.CHOISE_ZAN);
		return null;
	}
	internal IEnumerable<float> ndm(Env env) {
		int loser = env.getLoserIndex ();
		Chara loseChara = env.getChar (loser);
		if(loseChara != null) loseChara.unequip ();
		return null;
	}
	/// <summary>
	/// Ken set 6, the last ken set in this file. From here the motion paths switch to the gun
	/// family.
	/// </summary>
	internal IEnumerable<float> ndn(Env env) {
		int winner = env.getWinnerIndex ();
		env.playCharMotion (winner, "Assets_3d/mot_ken_EX_N_6", false);
		return null;
	}
	internal IEnumerable<float> ndo(Env env) {
		int loser = env.getLoserIndex ();
		env.playCharMotion (loser, "Assets_3d/mot_ken_EX_Y_6", false);
		return null;
	}
	internal IEnumerable<float> ndp(Env env) {
		env.playCameraMotion ("Assets_3d/cam_ken_EX_6");
		return null;
	}
	/// <summary>
	/// Delays after cam_ken_EX_6 are 122, 122, 114, 125 and 40, for a total of 523 if run one after
	/// another.
	/// </summary>
	internal IEnumerable<float> ndq(Env env) {
		{
			IEnumerator wait = env.delay (122);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> ndr(Env env) {
		{
			IEnumerator wait = env.delay (122);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nds(Env env) {
		{
			IEnumerator wait = env.delay (114);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> ndt(Env env) {
		{
			IEnumerator wait = env.delay (125);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// Shortest of the waits after set 6, at 40.
	/// </summary>
	internal IEnumerable<float> ndu(Env env) {
		{
			IEnumerator wait = env.delay (40);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// Equips CHOISE_ZAN with no hand, the same as the ken steps, even though the motions that
	/// follow in file order are gun set 1.
	/// </summary>
	internal IEnumerable<float> ndv(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		if(winChara != null) winChara.equip (Message.CHOISE_ZAN);
		return null;
	}
	internal IEnumerable<float> ndw(Env env) {
		int loser = env.getLoserIndex ();
		Chara loseChara = env.getChar (loser);
		if(loseChara != null) loseChara.unequip ();
		return null;
	}
	/// <summary>
	/// First gun set: winner _N_1, loser _Y_1, camera cam_gun_EX_1. No delay steps come between
	/// this camera step and the next equip steps.
	/// </summary>
	internal IEnumerable<float> ndx(Env env) {
		int winner = env.getWinnerIndex ();
		env.playCharMotion (winner, "Assets_3d/mot_gun_EX_N_1", false);
		return null;
	}
	internal IEnumerable<float> ndy(Env env) {
		int loser = env.getLoserIndex ();
		env.playCharMotion (loser, "Assets_3d/mot_gun_EX_Y_1", false);
		return null;
	}
	internal IEnumerable<float> ndz(Env env) {
		env.playCameraMotion ("Assets_3d/cam_gun_EX_1");
		return null;
	}
	/// <summary>
	/// From here equips take an AttachPosition. This step puts CHOISE_SHA on the winner's right
	/// hand.
	/// </summary>
	internal IEnumerable<float> nea(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		// Uses the two-argument overload, unlike the ken steps, so the hand is chosen here and not
		// left to equip.
		if(winChara != null) winChara.equip (Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
		return null;
	}
	/// <summary>
	/// Left-hand counterpart with the same item. Right and left are separate steps, so the two
	/// calls run in whatever order the caller gives them.
	/// </summary>
	internal IEnumerable<float> neb(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		if(winChara != null) winChara.equip (Message.CHOISE_SHA, AttachPosition.LEFT_HAND);
		return null;
	}
	/// <summary>
	/// Loser unequip before gun set 2, with the same guard and argument-free call as in every other
	/// unequip step.
	/// </summary>
	internal IEnumerable<float> nec(Env env) {
		int loser = env.getLoserIndex ();
		Chara loseChara = env.getChar (loser);
		if(loseChara != null) loseChara.unequip ();
		return null;
	}
	/// <summary>
	/// Gun set 2 motions: winner _N_2, then loser _Y_2, then camera cam_gun_EX_2.
	/// </summary>
	internal IEnumerable<float> ned(Env env) {
		int winner = env.getWinnerIndex ();
		env.playCharMotion (winner, "Assets_3d/mot_gun_EX_N_2", false);
		return null;
	}
	internal IEnumerable<float> nee(Env env) {
		int loser = env.getLoserIndex ();
		env.playCharMotion (loser, "Assets_3d/mot_gun_EX_Y_2", false);
		return null;
	}
	internal IEnumerable<float> nef(Env env) {
		env.playCameraMotion ("Assets_3d/cam_gun_EX_2");
		return null;
	}
	/// <summary>
	/// Delays after cam_gun_EX_2 are 61, 61, 117, 70 and 44, for a total of 353 if run one after
	/// another.
	/// </summary>
	internal IEnumerable<float> neg(Env env) {
		{
			IEnumerator wait = env.delay (61);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> neh(Env env) {
		{
			IEnumerator wait = env.delay (61);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nei(Env env) {
		{
			IEnumerator wait = env.delay (117);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// Fourth delay after gun set 2, with an argument of 70.
	/// </summary>
	internal IEnumerable<float> nej(Env env) {
		{
			IEnumerator wait = env.delay (70);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nek(Env env) {
		{
			IEnumerator wait = env.delay (44);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// Right-then-left CHOISE_SHA equip pair for gun set 3, with the same bodies as the set 2 pair.
	/// </summary>
	internal IEnumerable<float> nel(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		if(winChara != null) winChara.equip (Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
		return null;
	}
	internal IEnumerable<float> nem(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		if(winChara != null) winChara.equip (Message.CHOISE_SHA, AttachPosition.LEFT_HAND);
		return null;
	}
	internal IEnumerable<float> nen(Env env) {
		int loser = env.getLoserIndex ();
		Chara loseChara = env.getChar (loser);
		if(loseChara != null) loseChara.unequip ();
		return null;
	}
	/// <summary>
	/// Gun set 3 motion steps. Each returns null straight away, so the camera step after them is
	/// not held back by either motion.
	/// </summary>
	internal IEnumerable<float> neo(Env env) {
		int winner = env.getWinnerIndex ();
		env.playCharMotion (winner, "Assets_3d/mot_gun_EX_N_3", false);
		return null;
	}
	internal IEnumerable<float> nep(Env env) {
		int loser = env.getLoserIndex ();
		env.playCharMotion (loser, "Assets_3d/mot_gun_EX_Y_3", false);
		return null;
	}
	internal IEnumerable<float> neq(Env env) {
		env.playCameraMotion ("Assets_3d/cam_gun_EX_3");
		return null;
	}
	/// <summary>
	/// Delays after cam_gun_EX_3 are 122, 122, 114, 96, 80 and 19.
	/// </summary>
	internal IEnumerable<float> ner(Env env) {
		{
			IEnumerator wait = env.delay (122);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nes(Env env) {
		{
			IEnumerator wait = env.delay (122);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> net(Env env) {
		{
			IEnumerator wait = env.delay (114);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> neu(Env env) {
		{
			IEnumerator wait = env.delay (96);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nev(Env env) {
		{
			IEnumerator wait = env.delay (80);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// Shortest wait after gun set 3, at 19.
	/// </summary>
	internal IEnumerable<float> nex(Env env) {
		{
			IEnumerator wait = env.delay (19);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// Equip pair before gun set 4. Both steps look up the winner index again on their own instead
	/// of sharing it.
	/// </summary>
	internal IEnumerable<float> ney(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		if(winChara != null) winChara.equip (Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
		return null;
	}
	internal IEnumerable<float> nez(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		if(winChara != null) winChara.equip (Message.CHOISE_SHA, AttachPosition.LEFT_HAND);
		return null;
	}
	internal IEnumerable<float> nfa(Env env) {
		int loser = env.getLoserIndex ();
		Chara loseChara = env.getChar (loser);
		if(loseChara != null) loseChara.unequip ();
		return null;
	}
	/// <summary>
	/// Gun set 4: winner _N_4, loser _Y_4, camera cam_gun_EX_4.
	/// </summary>
	internal IEnumerable<float> nfb(Env env) {
		int winner = env.getWinnerIndex ();
		env.playCharMotion (winner, "Assets_3d/mot_gun_EX_N_4", false);
		return null;
	}
	internal IEnumerable<float> nfc(Env env) {
		int loser = env.getLoserIndex ();
		env.playCharMotion (loser, "Assets_3d/mot_gun_EX_Y_4", false);
		return null;
	}
	internal IEnumerable<float> nfd(Env env) {
		env.playCameraMotion ("Assets_3d/cam_gun_EX_4");
		return null;
	}
	/// <summary>
	/// Delays after gun set 4 are 67, 88, 60, 52, 60 and 0, for a total of 327 if run in order.
	/// </summary>
	internal IEnumerable<float> nfe(Env env) {
		{
			IEnumerator wait = env.delay (67);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nff(Env env) {
		{
			IEnumerator wait = env.delay (88);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nfg(Env env) {
		{
			IEnumerator wait = env.delay (60);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nfh(Env env) {
		{
			IEnumerator wait = env.delay (52);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nfi(Env env) {
		{
			IEnumerator wait = env.delay (60);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// Delay of 0 at the end of the run after gun set 4; its output is whatever env.delay(0)
	/// yields.
	/// </summary>
	internal IEnumerable<float> nfj(Env env) {
		{
			IEnumerator wait = env.delay (0);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// Equip pair for gun set 5, again right hand first and then left hand with CHOISE_SHA.
	/// </summary>
	internal IEnumerable<float> nfk(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		if(winChara != null) winChara.equip (Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
		return null;
	}
	internal IEnumerable<float> nfl(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		if(winChara != null) winChara.equip (Message.CHOISE_SHA, AttachPosition.LEFT_HAND);
		return null;
	}
	internal IEnumerable<float> nfm(Env env) {
		int loser = env.getLoserIndex ();
		Chara loseChara = env.getChar (loser);
		if(loseChara != null) loseChara.unequip ();
		return null;
	}
	/// <summary>
	/// Gun set 5 motion steps, then cam_gun_EX_5 in the step after them.
	/// </summary>
	internal IEnumerable<float> nfn(Env env) {
		int winner = env.getWinnerIndex ();
		env.playCharMotion (winner, "Assets_3d/mot_gun_EX_N_5", false);
		return null;
	}
	internal IEnumerable<float> nfo(Env env) {
		int loser = env.getLoserIndex ();
		env.playCharMotion (loser, "Assets_3d/mot_gun_EX_Y_5", false);
		return null;
	}
	internal IEnumerable<float> nfp(Env env) {
		env.playCameraMotion ("Assets_3d/cam_gun_EX_5");
		return null;
	}
	/// <summary>
	/// Delays after gun set 5 are 122, 122, 114, 132, 100, 104, 40 and 0, eight steps in all.
	/// </summary>
	internal IEnumerable<float> nfq(Env env) {
		{
			IEnumerator wait = env.delay (122);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nfr(Env env) {
		{
			IEnumerator wait = env.delay (122);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nfs(Env env) {
		{
			IEnumerator wait = env.delay (114);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// Largest value after gun set 5, at 132.
	/// </summary>
	internal IEnumerable<float> nft(Env env) {
		{
			IEnumerator wait = env.delay (132);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nfu(Env env) {
		{
			IEnumerator wait = env.delay (100);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nfv(Env env) {
		{
			IEnumerator wait = env.delay (104);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nfw(Env env) {
		{
			IEnumerator wait = env.delay (40);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// Final delay of 0 after gun set 5.
	/// </summary>
	internal IEnumerable<float> nfx(Env env) {
		{
			IEnumerator wait = env.delay (0);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// Equip pair before gun set 6, the last gun set.
	/// </summary>
	internal IEnumerable<float> nfy(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		if(winChara != null) winChara.equip (Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
		return null;
	}
	internal IEnumerable<float> nfz(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		if(winChara != null) winChara.equip (Message.CHOISE_SHA, AttachPosition.LEFT_HAND);
		return null;
	}
	internal IEnumerable<float> nga(Env env) {
		int loser = env.getLoserIndex ();
		Chara loseChara = env.getChar (loser);
		if(loseChara != null) loseChara.unequip ();
		return null;
	}
	/// <summary>
	/// Gun set 6 motions and then cam_gun_EX_6. The nage family follows.
	/// </summary>
	internal IEnumerable<float> ngb(Env env) {
		int winner = env.getWinnerIndex ();
		env.playCharMotion (winner, "Assets_3d/mot_gun_EX_N_6", false);
		return null;
	}
	internal IEnumerable<float> ngc(Env env) {
		int loser = env.getLoserIndex ();
		env.playCharMotion (loser, "Assets_3d/mot_gun_EX_Y_6", false);
		return null;
	}
	internal IEnumerable<float> ngd(Env env) {
		env.playCameraMotion ("Assets_3d/cam_gun_EX_6");
		return null;
	}
	/// <summary>
	/// Delays after gun set 6 are 117, 122, 114, 116, 60, 0 and 0.
	/// </summary>
	internal IEnumerable<float> nge(Env env) {
		{
			IEnumerator wait = env.delay (117);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> ngf(Env env) {
		{
			IEnumerator wait = env.delay (122);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> ngg(Env env) {
		{
			IEnumerator wait = env.delay (114);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> ngh(Env env) {
		{
			IEnumerator wait = env.delay (116);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> ngi(Env env) {
		{
			IEnumerator wait = env.delay (60);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// Two delays of 0 in a row close the gun section; each is its own lazy iterator, built
	/// separately.
	/// </summary>
	internal IEnumerable<float> ngj(Env env) {
		{
			IEnumerator wait = env.delay (0);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> ngk(Env env) {
		{
			IEnumerator wait = env.delay (0);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// Only a right-hand equip comes before nage set 1, with CHOISE_SHA and no left-hand step.
	/// </summary>
	internal IEnumerable<float> ngl(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		// Guarded like the other equips: nothing happens when the winner index maps to no Chara.
		if(winChara != null) winChara.equip (Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
		return null;
	}
	/// <summary>
	/// Loser unequip before the first nage motions.
	/// </summary>
	internal IEnumerable<float> ngm(Env env) {
		int loser = env.getLoserIndex ();
		Chara loseChara = env.getChar (loser);
		if(loseChara != null) loseChara.unequip ();
		return null;
	}
	/// <summary>
	/// Nage set 1 motions: winner _N_1, loser _Y_1, camera cam_nage_EX_1.
	/// </summary>
	internal IEnumerable<float> ngn(Env env) {
		int winner = env.getWinnerIndex ();
		env.playCharMotion (winner, "Assets_3d/mot_nage_EX_N_1", false);
		return null;
	}
	internal IEnumerable<float> ngo(Env env) {
		int loser = env.getLoserIndex ();
		env.playCharMotion (loser, "Assets_3d/mot_nage_EX_Y_1", false);
		return null;
	}
	internal IEnumerable<float> ngp(Env env) {
		env.playCameraMotion ("Assets_3d/cam_nage_EX_1");
		return null;
	}
	/// <summary>
	/// Delays after nage set 1 are 0, 20, 0 and 0, so only the second one passes a nonzero value.
	/// </summary>
	internal IEnumerable<float> ngq(Env env) {
		{
			IEnumerator wait = env.delay (0);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> ngr(Env env) {
		{
			IEnumerator wait = env.delay (20);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> ngs(Env env) {
		{
			IEnumerator wait = env.delay (0);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> ngt(Env env) {
		{
			IEnumerator wait = env.delay (0);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// From here the equip pairs use CHOISE_TOU for the right hand and then the left hand.
	/// </summary>
	internal IEnumerable<float> ngu(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		if(winChara != null) winChara.equip (Message.CHOISE_TOU, AttachPosition.RIGHT_HAND);
		return null;
	}
	internal IEnumerable<float> ngv(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		if(winChara != null) winChara.equip (Message.CHOISE_TOU, AttachPosition.LEFT_HAND);
		return null;
	}
	internal IEnumerable<float> ngw(Env env) {
		int loser = env.getLoserIndex ();
		Chara loseChara = env.getChar (loser);
		if(loseChara != null) loseChara.unequip ();
		return null;
	}
	/// <summary>
	/// Nage set 2 motions and then cam_nage_EX_2, each returning null.
	/// </summary>
	internal IEnumerable<float> ngx(Env env) {
		int winner = env.getWinnerIndex ();
		env.playCharMotion (winner, "Assets_3d/mot_nage_EX_N_2", false);
		return null;
	}
	internal IEnumerable<float> ngy(Env env) {
		int loser = env.getLoserIndex ();
		env.playCharMotion (loser, "Assets_3d/mot_nage_EX_Y_2", false);
		return null;
	}
	internal IEnumerable<float> ngz(Env env) {
		env.playCameraMotion ("Assets_3d/cam_nage_EX_2");
		return null;
	}
	/// <summary>
	/// Delays after nage set 2 are 0, 11, 0, 0 and 0.
	/// </summary>
	internal IEnumerable<float> nha(Env env) {
		{
			IEnumerator wait = env.delay (0);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nhb(Env env) {
		{
			IEnumerator wait = env.delay (11);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nhc(Env env) {
		{
			IEnumerator wait = env.delay (0);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nhd(Env env) {
		{
			IEnumerator wait = env.delay (0);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// Last of the zero delays after nage set 2.
	/// </summary>
	internal IEnumerable<float> nhe(Env env) {
		{
			IEnumerator wait = env.delay (0);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// CHOISE_TOU right and left pair for nage set 3.
	/// </summary>
	internal IEnumerable<float> nhf(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		if(winChara != null) winChara.equip (Message.CHOISE_TOU, AttachPosition.RIGHT_HAND);
		return null;
	}
	internal IEnumerable<float> nhg(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		if(winChara != null) winChara.equip (Message.CHOISE_TOU, AttachPosition.LEFT_HAND);
		return null;
	}
	internal IEnumerable<float> nhh(Env env) {
		int loser = env.getLoserIndex ();
		Chara loseChara = env.getChar (loser);
		if(loseChara != null) loseChara.unequip ();
		return null;
	}
	/// <summary>
	/// Nage set 3: winner _N_3, loser _Y_3, camera cam_nage_EX_3.
	/// </summary>
	internal IEnumerable<float> nhi(Env env) {
		int winner = env.getWinnerIndex ();
		env.playCharMotion (winner, "Assets_3d/mot_nage_EX_N_3", false);
		return null;
	}
	internal IEnumerable<float> nhj(Env env) {
		int loser = env.getLoserIndex ();
		env.playCharMotion (loser, "Assets_3d/mot_nage_EX_Y_3", false);
		return null;
	}
	internal IEnumerable<float> nhk(Env env) {
		env.playCameraMotion ("Assets_3d/cam_nage_EX_3");
		return null;
	}
	/// <summary>
	/// Delays after nage set 3 are 20, 0 and 0; here the nonzero value comes first.
	/// </summary>
	internal IEnumerable<float> nhl(Env env) {
		{
			IEnumerator wait = env.delay (20);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nhm(Env env) {
		{
			IEnumerator wait = env.delay (0);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nhn(Env env) {
		{
			IEnumerator wait = env.delay (0);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// CHOISE_TOU equip pair for nage set 4, with the same bodies as the set 3 pair.
	/// </summary>
	internal IEnumerable<float> nho(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		if(winChara != null) winChara.equip (Message.CHOISE_TOU, AttachPosition.RIGHT_HAND);
		return null;
	}
	internal IEnumerable<float> nhp(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		if(winChara != null) winChara.equip (Message.CHOISE_TOU, AttachPosition.LEFT_HAND);
		return null;
	}
	internal IEnumerable<float> nhq(Env env) {
		int loser = env.getLoserIndex ();
		Chara loseChara = env.getChar (loser);
		if(loseChara != null) loseChara.unequip ();
		return null;
	}
	/// <summary>
	/// Nage set 4 motions, followed by cam_nage_EX_4.
	/// </summary>
	internal IEnumerable<float> nhr(Env env) {
		int winner = env.getWinnerIndex ();
		env.playCharMotion (winner, "Assets_3d/mot_nage_EX_N_4", false);
		return null;
	}
	internal IEnumerable<float> nhs(Env env) {
		int loser = env.getLoserIndex ();
		env.playCharMotion (loser, "Assets_3d/mot_nage_EX_Y_4", false);
		return null;
	}
	internal IEnumerable<float> nht(Env env) {
		env.playCameraMotion ("Assets_3d/cam_nage_EX_4");
		return null;
	}
	/// <summary>
	/// Delays after nage set 4 are 0, 20, 0 and 0, the same pattern as after set 1.
	/// </summary>
	internal IEnumerable<float> nhu(Env env) {
		{
			IEnumerator wait = env.delay (0);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nhv(Env env) {
		{
			IEnumerator wait = env.delay (20);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nhw(Env env) {
		{
			IEnumerator wait = env.delay (0);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nhx(Env env) {
		{
			IEnumerator wait = env.delay (0);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// CHOISE_TOU equip pair for nage set 5, the last equip steps in the file.
	/// </summary>
	internal IEnumerable<float> nhy(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		if(winChara != null) winChara.equip (Message.CHOISE_TOU, AttachPosition.RIGHT_HAND);
		return null;
	}
	internal IEnumerable<float> nhz(Env env) {
		int winner = env.getWinnerIndex ();
		Chara winChara = env.getChar (winner);
		if(winChara != null) winChara.equip (Message.CHOISE_TOU, AttachPosition.LEFT_HAND);
		return null;
	}
	internal IEnumerable<float> nia(Env env) {
		int loser = env.getLoserIndex ();
		Chara loseChara = env.getChar (loser);
		if(loseChara != null) loseChara.unequip ();
		return null;
	}
	/// <summary>
	/// Nage set 5 motions, then cam_nage_EX_5, the last camera step here.
	/// </summary>
	internal IEnumerable<float> nib(Env env) {
		int winner = env.getWinnerIndex ();
		env.playCharMotion (winner, "Assets_3d/mot_nage_EX_N_5", false);
		return null;
	}
	internal IEnumerable<float> nic(Env env) {
		int loser = env.getLoserIndex ();
		env.playCharMotion (loser, "Assets_3d/mot_nage_EX_Y_5", false);
		return null;
	}
	internal IEnumerable<float> nid(Env env) {
		env.playCameraMotion ("Assets_3d/cam_nage_EX_5");
		return null;
	}
	/// <summary>
	/// Delays after nage set 5 are 0, 20 and 20.
	/// </summary>
	internal IEnumerable<float> nie(Env env) {
		{
			IEnumerator wait = env.delay (0);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	internal IEnumerable<float> nif(Env env) {
		{
			IEnumerator wait = env.delay (20);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
	/// <summary>
	/// Final step of the file: a lazy wait of 20, run like every other delay step, only when its
	/// sequence is advanced.
	/// </summary>
	internal IEnumerable<float> nig(Env env) {
		{
			IEnumerator wait = env.delay (20);
			while (wait.MoveNext ())
				yield return wait.Current;
		}
	}
}
