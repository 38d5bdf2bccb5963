/*
 * Scripted steps that drive a winner and a loser character. Each method takes the Env, looks up
 * the winner or loser index through it, and then does one thing: starts a character motion, picks
 * a camera motion, returns a sound sequence, or changes what a character holds. The methods come
 * in runs that share one asset suffix such as gun_kati_7 or nage_tame, with a winner motion (_N
 * asset), a loser motion (_Y asset), a camera motion, reaction sounds and equipment changes. Apart
 * from the sound steps, every method returns null, so whatever runs these steps must accept a null
 * result. The methods keep no fields of their own, and every effect goes through Env and the
 * characters it returns.
 */
using System.Collections;
using System.Collections.Generic;

public partial class NMHPVPMotions : NMHPVPMotionsBase
{
	/// <summary>
	/// Plays the loser's _Y motion of the gun_kati_7 run. The index is read from Env on each call,
	/// so it follows whoever Env reports as the loser at that moment.
	/// </summary>
	internal IEnumerable<float> mxh(Env env)
	{
		int l = env.getLoserIndex();
		env.playCharMotion(l, "Assets_3d/mot_gun_kati_Y_7", false);
		return null;
	}
	
	/// <summary>
	/// Chooses the camera asset by the reversal test: when isReverseCamera(REV_OK) is true the _Y
	/// camera plays, otherwise the _N one. The tame and EX camera steps further down skip this test
	/// and play a single asset.
	/// </summary>
	internal IEnumerable<float> mxi(Env env)
	{
		if (env.isReverseCamera(Reversable.REV_OK))
			env.playCameraMotion("Assets_3d/cam_gun_kati_Y_7");
		else
			env.playCameraMotion("Assets_3d/cam_gun_kati_N_7");
		return null;
	}
	
	/// <summary>
	/// Sound steps return the sequence built by the shared helpers at the end of the file instead
	/// of null, so the caller gets values to iterate. Both gun_kati runs use the throw pair.
	/// </summary>
	internal IEnumerable<float> mxj(Env env)
	{
		return _throwReact_loserSE(env);
	}
	
	internal IEnumerable<float> mxk(Env env)
	{
		return _throwReact_winnerSE(env);
	}
	
	/// <summary>
	/// Puts the CHOISE_SHA item in the winner's right hand. mxm does the same for the left hand, so
	/// the winner holds it in both hands only after both steps have run.
	/// </summary>
	internal IEnumerable<float> mxl(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			// getChar can yield null for the index. In that case the step does nothing instead of
			// calling equip.
			if (null != winner) winner.equip(Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
		return null;
	}
	
	internal IEnumerable<float> mxm(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_SHA, AttachPosition.LEFT_HAND);
		return null;
	}
	
	/// <summary>
	/// The loser gets CHOISE_TOU in the right hand here and in the left hand in mxo, mirroring the
	/// winner's SHA steps.
	/// </summary>
	internal IEnumerable<float> mxn(Env env)
	{
		int l = env.getLoserIndex();
		var loser = env.getChar(l);
			if (null != loser) loser.equip(Message.CHOISE_TOU, AttachPosition.RIGHT_HAND);
		return null;
	}
	
	internal IEnumerable<float> mxo(Env env)
	{
		int l = env.getLoserIndex();
		var loser = env.getChar(l);
			if (null != loser) loser.equip(Message.CHOISE_TOU, AttachPosition.LEFT_HAND);
		return null;
	}
	
	/// <summary>
	/// Starts the gun_kati_5 run with the winner's _N motion. Its steps keep the layout of the run
	/// above: winner motion, loser motion, camera, loser sound, winner sound, then winner SHA and
	/// loser TOU in each hand.
	/// </summary>
	internal IEnumerable<float> mxq(Env env)
	{
		int w = env.getWinnerIndex();
		env.playCharMotion(w, "Assets_3d/mot_gun_kati_N_5", false);
		return null;
	}
	
	internal IEnumerable<float> mxr(Env env)
	{
		int l = env.getLoserIndex();
		env.playCharMotion(l, "Assets_3d/mot_gun_kati_Y_5", false);
		return null;
	}
	
	/// <summary>
	/// Worked case: with isReverseCamera(REV_OK) true, cam_gun_kati_Y_5 plays; with it false,
	/// cam_gun_kati_N_5 plays.
	/// </summary>
	internal IEnumerable<float> mxs(Env env)
	{
		if (env.isReverseCamera(Reversable.REV_OK))
			env.playCameraMotion("Assets_3d/cam_gun_kati_Y_5");
		else
			env.playCameraMotion("Assets_3d/cam_gun_kati_N_5");
		return null;
	}
	
	internal IEnumerable<float> mxt(Env env)
	{
		return _throwReact_loserSE(env);
	}
	
	internal IEnumerable<float> mxu(Env env)
	{
		return _throwReact_winnerSE(env);
	}
	
	/// <summary>
	/// Same winner equipment as mxl, repeated for this run so each run sets up its own hands.
	/// </summary>
	internal IEnumerable<float> mxv(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
		return null;
	}
	
	internal IEnumerable<float> mxw(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_SHA, AttachPosition.LEFT_HAND);
		return null;
	}
	
	internal IEnumerable<float> mxx(Env env)
	{
		int l = env.getLoserIndex();
		var loser = env.getChar(l);
			if (null != loser) loser.equip(Message.CHOISE_TOU, AttachPosition.RIGHT_HAND);
		return null;
	}
	
	internal IEnumerable<float> mxy(Env env)
	{
		int l = env.getLoserIndex();
		var loser = env.getChar(l);
			if (null != loser) loser.equip(Message.CHOISE_TOU, AttachPosition.LEFT_HAND);
		return null;
	}
	
	/// <summary>
	/// The nage_kati runs follow the gun layout but use the slash sound helpers. They give the
	/// winner CHOISE_TOU in both hands and give the loser CHOISE_ZAN with no hand position.
	/// </summary>
	internal IEnumerable<float> mya(Env env)
	{
		int w = env.getWinnerIndex();
		env.playCharMotion(w, "Assets_3d/mot_nage_kati_N_1", false);
		return null;
	}
	
	internal IEnumerable<float> myb(Env env)
	{
		int l = env.getLoserIndex();
		env.playCharMotion(l, "Assets_3d/mot_nage_kati_Y_1", false);
		return null;
	}
	
	internal IEnumerable<float> myc(Env env)
	{
		if (env.isReverseCamera(Reversable.REV_OK))
			env.playCameraMotion("Assets_3d/cam_nage_kati_Y_1");
		else
			env.playCameraMotion("Assets_3d/cam_nage_kati_N_1");
		return null;
	}
	
	/// <summary>
	/// Loser side of the slash pair: a DelayedDamageSound built on this Env.
	/// </summary>
	internal IEnumerable<float> myd(Env env)
	{
		return _slashReact_loserSE(env);
	}
	
	/// <summary>
	/// Winner side of the slash pair: a Sasu2Sound built on this Env.
	/// </summary>
	internal IEnumerable<float> mye(Env env)
	{
		return _slashReact_winnerSE(env);
	}
	
	internal IEnumerable<float> myf(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_TOU, AttachPosition.RIGHT_HAND);
		return null;
	}
	
	internal IEnumerable<float> myg(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_TOU, AttachPosition.LEFT_HAND);
		return null;
	}
	
	/// <summary>
	/// Last step of the nage_kati_1 run. It calls the equip overload that takes no AttachPosition,
	/// unlike the winner's two hand steps before it.
	/// </summary>
	internal IEnumerable<float> myh(Env env)
	{
		int l = env.getLoserIndex();
		var loser = env.getChar(l);
			if (null != loser) loser.equip(Message.CHOISE_ZAN);
		return null;
	}
	
	/// <summary>
	/// nage_kati_2 run, the same shape as the _1 run with only the asset suffix changed.
	/// </summary>
	internal IEnumerable<float> myj(Env env)
	{
		int w = env.getWinnerIndex();
		env.playCharMotion(w, "Assets_3d/mot_nage_kati_N_2", false);
		return null;
	}
	
	internal IEnumerable<float> myk(Env env)
	{
		int l = env.getLoserIndex();
		env.playCharMotion(l, "Assets_3d/mot_nage_kati_Y_2", false);
		return null;
	}
	
	internal IEnumerable<float> myl(Env env)
	{
		if (env.isReverseCamera(Reversable.REV_OK))
			env.playCameraMotion("Assets_3d/cam_nage_kati_Y_2");
		else
			env.playCameraMotion("Assets_3d/cam_nage_kati_N_2");
		return null;
	}
	
	internal IEnumerable<float> mym(Env env)
	{
		return _slashReact_loserSE(env);
	}
	
	internal IEnumerable<float> myn(Env env)
	{
		return _slashReact_winnerSE(env);
	}
	
	internal IEnumerable<float> myo(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_TOU, AttachPosition.RIGHT_HAND);
		return null;
	}
	
	internal IEnumerable<float> myp(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_TOU, AttachPosition.LEFT_HAND);
		return null;
	}
	
	internal IEnumerable<float> myq(Env env)
	{
		int l = env.getLoserIndex();
		var loser = env.getChar(l);
			if (null != loser) loser.equip(Message.CHOISE_ZAN);
		return null;
	}
	
	/// <summary>
	/// The nage_kati runs appear in the order 1, 2, 5, 4, 3, 6, 7. Each run is identified by its
	/// asset suffix, not by its place in the file.
	/// </summary>
	internal IEnumerable<float> mys(Env env)
	{
		int w = env.getWinnerIndex();
		env.playCharMotion(w, "Assets_3d/mot_nage_kati_N_5", false);
		return null;
	}
	
	internal IEnumerable<float> myt(Env env)
	{
		int l = env.getLoserIndex();
		env.playCharMotion(l, "Assets_3d/mot_nage_kati_Y_5", false);
		return null;
	}
	
	/// <summary>
	/// Picks between cam_nage_kati_Y_5 and cam_nage_kati_N_5 by the same reversal test as the other
	/// kati camera steps.
	/// </summary>
	internal IEnumerable<float> myu(Env env)
	{
		if (env.isReverseCamera(Reversable.REV_OK))
			env.playCameraMotion("Assets_3d/cam_nage_kati_Y_5");
		else
			env.playCameraMotion("Assets_3d/cam_nage_kati_N_5");
		return null;
	}
	
	internal IEnumerable<float> myv(Env env)
	{
		return _slashReact_loserSE(env);
	}
	
	internal IEnumerable<float> myw(Env env)
	{
		return _slashReact_winnerSE(env);
	}
	
	internal IEnumerable<float> myx(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_TOU, AttachPosition.RIGHT_HAND);
		return null;
	}
	
	internal IEnumerable<float> myy(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_TOU, AttachPosition.LEFT_HAND);
		return null;
	}
	
	internal IEnumerable<float> myz(Env env)
	{
		int l = env.getLoserIndex();
		var loser = env.getChar(l);
			if (null != loser) loser.equip(Message.CHOISE_ZAN);
		return null;
	}
	
	/// <summary>
	/// nage_kati_4 run: winner _N_4 motion, then the loser, camera, slash sounds and equipment
	/// steps.
	/// </summary>
	internal IEnumerable<float> mzb(Env env)
	{
		int w = env.getWinnerIndex();
		env.playCharMotion(w, "Assets_3d/mot_nage_kati_N_4", false);
		return null;
	}
	
	internal IEnumerable<float> mzc(Env env)
	{
		int l = env.getLoserIndex();
		env.playCharMotion(l, "Assets_3d/mot_nage_kati_Y_4", false);
		return null;
	}
	
	internal IEnumerable<float> mzd(Env env)
	{
		if (env.isReverseCamera(Reversable.REV_OK))
			env.playCameraMotion("Assets_3d/cam_nage_kati_Y_4");
		else
			env.playCameraMotion("Assets_3d/cam_nage_kati_N_4");
		return null;
	}
	
	internal IEnumerable<float> mze(Env env)
	{
		return _slashReact_loserSE(env);
	}
	
	internal IEnumerable<float> mzf(Env env)
	{
		return _slashReact_winnerSE(env);
	}
	
	internal IEnumerable<float> mzg(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_TOU, AttachPosition.RIGHT_HAND);
		return null;
	}
	
	internal IEnumerable<float> mzh(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_TOU, AttachPosition.LEFT_HAND);
		return null;
	}
	
	internal IEnumerable<float> mzi(Env env)
	{
		int l = env.getLoserIndex();
		var loser = env.getChar(l);
			if (null != loser) loser.equip(Message.CHOISE_ZAN);
		return null;
	}
	
	/// <summary>
	/// nage_kati_3 run, laid out like the other slash-sound nage_kati runs.
	/// </summary>
	internal IEnumerable<float> mzk(Env env)
	{
		int w = env.getWinnerIndex();
		env.playCharMotion(w, "Assets_3d/mot_nage_kati_N_3", false);
		return null;
	}
	
	internal IEnumerable<float> mzl(Env env)
	{
		int l = env.getLoserIndex();
		env.playCharMotion(l, "Assets_3d/mot_nage_kati_Y_3", false);
		return null;
	}
	
	internal IEnumerable<float> mzm(Env env)
	{
		if (env.isReverseCamera(Reversable.REV_OK))
			env.playCameraMotion("Assets_3d/cam_nage_kati_Y_3");
		else
			env.playCameraMotion("Assets_3d/cam_nage_kati_N_3");
		return null;
	}
	
	internal IEnumerable<float> mzn(Env env)
	{
		return _slashReact_loserSE(env);
	}
	
	internal IEnumerable<float> mzo(Env env)
	{
		return _slashReact_winnerSE(env);
	}
	
	internal IEnumerable<float> mzp(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_TOU, AttachPosition.RIGHT_HAND);
		return null;
	}
	
	internal IEnumerable<float> mzq(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_TOU, AttachPosition.LEFT_HAND);
		return null;
	}
	
	internal IEnumerable<float> mzr(Env env)
	{
		int l = env.getLoserIndex();
		var loser = env.getChar(l);
			if (null != loser) loser.equip(Message.CHOISE_ZAN);
		return null;
	}
	
	/// <summary>
	/// nage_kati_6 run, the last nage_kati run that uses the slash sound pair.
	/// </summary>
	internal IEnumerable<float> mzt(Env env)
	{
		int w = env.getWinnerIndex();
		env.playCharMotion(w, "Assets_3d/mot_nage_kati_N_6", false);
		return null;
	}
	
	internal IEnumerable<float> mzu(Env env)
	{
		int l = env.getLoserIndex();
		env.playCharMotion(l, "Assets_3d/mot_nage_kati_Y_6", false);
		return null;
	}
	
	internal IEnumerable<float> mzv(Env env)
	{
		if (env.isReverseCamera(Reversable.REV_OK))
			env.playCameraMotion("Assets_3d/cam_nage_kati_Y_6");
		else
			env.playCameraMotion("Assets_3d/cam_nage_kati_N_6");
		return null;
	}
	
	internal IEnumerable<float> mzw(Env env)
	{
		return _slashReact_loserSE(env);
	}
	
	internal IEnumerable<float> mzx(Env env)
	{
		return _slashReact_winnerSE(env);
	}
	
	internal IEnumerable<float> mzy(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_TOU, AttachPosition.RIGHT_HAND);
		return null;
	}
	
	internal IEnumerable<float> mzz(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_TOU, AttachPosition.LEFT_HAND);
		return null;
	}
	
	internal IEnumerable<float> naa(Env env)
	{
		int l = env.getLoserIndex();
		var loser = env.getChar(l);
			if (null != loser) loser.equip(Message.CHOISE_ZAN);
		return null;
	}
	
	/// <summary>
	/// nage_kati_7 differs from the other nage_kati runs only in its sounds. It uses the throw pair
	/// (LightDamageSound for the loser, SlamSound for the winner) while keeping the TOU and ZAN
	/// equipment.
	/// </summary>
	internal IEnumerable<float> nac(Env env)
	{
		int w = env.getWinnerIndex();
		env.playCharMotion(w, "Assets_3d/mot_nage_kati_N_7", false);
		return null;
	}
	
	internal IEnumerable<float> nad(Env env)
	{
		int l = env.getLoserIndex();
		env.playCharMotion(l, "Assets_3d/mot_nage_kati_Y_7", false);
		return null;
	}
	
	internal IEnumerable<float> nae(Env env)
	{
		if (env.isReverseCamera(Reversable.REV_OK))
			env.playCameraMotion("Assets_3d/cam_nage_kati_Y_7");
		else
			env.playCameraMotion("Assets_3d/cam_nage_kati_N_7");
		return null;
	}
	
	internal IEnumerable<float> naf(Env env)
	{
		return _throwReact_loserSE(env);
	}
	
	internal IEnumerable<float> nag(Env env)
	{
		return _throwReact_winnerSE(env);
	}
	
	internal IEnumerable<float> nah(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_TOU, AttachPosition.RIGHT_HAND);
		return null;
	}
	
	internal IEnumerable<float> nai(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_TOU, AttachPosition.LEFT_HAND);
		return null;
	}
	
	/// <summary>
	/// Ends the nage_kati_7 run by giving the loser CHOISE_ZAN with no hand position.
	/// </summary>
	internal IEnumerable<float> naj(Env env)
	{
		int l = env.getLoserIndex();
		var loser = env.getChar(l);
			if (null != loser) loser.equip(Message.CHOISE_ZAN);
		return null;
	}
	
	/// <summary>
	/// Start of the tame runs. Each has one winner motion, one loser motion, a camera asset with no
	/// _N or _Y variant, one loser sound and no winner sound step.
	/// </summary>
	internal IEnumerable<float> nal(Env env)
	{
		int w = env.getWinnerIndex();
		env.playCharMotion(w, "Assets_3d/mot_nage_tame_N", false);
		return null;
	}
	
	internal IEnumerable<float> nam(Env env)
	{
		int l = env.getLoserIndex();
		env.playCharMotion(l, "Assets_3d/mot_nage_tame_Y", false);
		return null;
	}
	
	/// <summary>
	/// No reversal test here: cam_nage_tame plays whatever isReverseCamera would report.
	/// </summary>
	internal IEnumerable<float> nan(Env env)
	{
		env.playCameraMotion("Assets_3d/cam_nage_tame");
		return null;
	}
	
	internal IEnumerable<float> nao(Env env)
	{
		return _throwReact_loserSE(env);
	}
	
	/// <summary>
	/// In this run both characters drop their equipment (nap for the winner, naq for the loser),
	/// where the kati runs hand items out.
	/// </summary>
	internal IEnumerable<float> nap(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.unequip();
		return null;
	}
	
	internal IEnumerable<float> naq(Env env)
	{
		int l = env.getLoserIndex();
		var loser = env.getChar(l);
			if (null != loser) loser.unequip();
		return null;
	}
	
	/// <summary>
	/// ken_tame run: slash loser sound, the winner takes CHOISE_ZAN with no hand position, and the
	/// loser is unequipped.
	/// </summary>
	internal IEnumerable<float> nar(Env env)
	{
		int w = env.getWinnerIndex();
		env.playCharMotion(w, "Assets_3d/mot_ken_tame_N", false);
		return null;
	}
	
	internal IEnumerable<float> nas(Env env)
	{
		int l = env.getLoserIndex();
		env.playCharMotion(l, "Assets_3d/mot_ken_tame_Y", false);
		return null;
	}
	
	internal IEnumerable<float> nat(Env env)
	{
		env.playCameraMotion("Assets_3d/cam_ken_tame");
		return null;
	}
	
	internal IEnumerable<float> nau(Env env)
	{
		return _slashReact_loserSE(env);
	}
	
	/// <summary>
	/// Uses the one-argument equip overload for the winner, the same call the nage_kati runs make
	/// for the loser.
	/// </summary>
	internal IEnumerable<float> nav(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_ZAN);
		return null;
	}
	
	/// <summary>
	/// Only the loser is unequipped in the ken_tame run; the winner keeps the ZAN item from nav.
	/// </summary>
	internal IEnumerable<float> naw(Env env)
	{
		int l = env.getLoserIndex();
		var loser = env.getChar(l);
			if (null != loser) loser.unequip();
		return null;
	}
	
	/// <summary>
	/// gun_tame run: throw loser sound, winner SHA in both hands, then the loser is unequipped.
	/// </summary>
	internal IEnumerable<float> nax(Env env)
	{
		int w = env.getWinnerIndex();
		env.playCharMotion(w, "Assets_3d/mot_gun_tame_N", false);
		return null;
	}
	
	internal IEnumerable<float> nay(Env env)
	{
		int l = env.getLoserIndex();
		env.playCharMotion(l, "Assets_3d/mot_gun_tame_Y", false);
		return null;
	}
	
	/// <summary>
	/// Single camera asset for the gun_tame run, with no reversal check.
	/// </summary>
	internal IEnumerable<float> naz(Env env)
	{
		env.playCameraMotion("Assets_3d/cam_gun_tame");
		return null;
	}
	
	internal IEnumerable<float> nba(Env env)
	{
		return _throwReact_loserSE(env);
	}
	
	internal IEnumerable<float> nbb(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
		return null;
	}
	
	internal IEnumerable<float> nbc(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_SHA, AttachPosition.LEFT_HAND);
		return null;
	}
	
	internal IEnumerable<float> nbd(Env env)
	{
		int l = env.getLoserIndex();
		var loser = env.getChar(l);
			if (null != loser) loser.unequip();
		return null;
	}
	
	/// <summary>
	/// Second nage_tame run. It uses the same motion and camera assets as nal to nan, but with the
	/// slash loser sound, winner TOU in both hands, and only the loser unequipped.
	/// </summary>
	internal IEnumerable<float> nbe(Env env)
	{
		int w = env.getWinnerIndex();
		env.playCharMotion(w, "Assets_3d/mot_nage_tame_N", false);
		return null;
	}
	
	internal IEnumerable<float> nbf(Env env)
	{
		int l = env.getLoserIndex();
		env.playCharMotion(l, "Assets_3d/mot_nage_tame_Y", false);
		return null;
	}
	
	internal IEnumerable<float> nbg(Env env)
	{
		env.playCameraMotion("Assets_3d/cam_nage_tame");
		return null;
	}
	
	internal IEnumerable<float> nbh(Env env)
	{
		return _slashReact_loserSE(env);
	}
	
	internal IEnumerable<float> nbi(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_TOU, AttachPosition.RIGHT_HAND);
		return null;
	}
	
	internal IEnumerable<float> nbj(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_TOU, AttachPosition.LEFT_HAND);
		return null;
	}
	
	/// <summary>
	/// Clears the loser after the winner's two TOU steps, ending this nage_tame run.
	/// </summary>
	internal IEnumerable<float> nbk(Env env)
	{
		int l = env.getLoserIndex();
		var loser = env.getChar(l);
			if (null != loser) loser.unequip();
		return null;
	}
	
	/// <summary>
	/// nage_EX_1 run: its camera plays one asset, and after the throw loser sound both characters
	/// are unequipped.
	/// </summary>
	internal IEnumerable<float> nbl(Env env)
	{
		int w = env.getWinnerIndex();
		env.playCharMotion(w, "Assets_3d/mot_nage_EX_N_1", false);
		return null;
	}
	
	internal IEnumerable<float> nbm(Env env)
	{
		int l = env.getLoserIndex();
		env.playCharMotion(l, "Assets_3d/mot_nage_EX_Y_1", false);
		return null;
	}
	
	internal IEnumerable<float> nbn(Env env)
	{
		env.playCameraMotion("Assets_3d/cam_nage_EX_1");
		return null;
	}
	
	internal IEnumerable<float> nbo(Env env)
	{
		return _throwReact_loserSE(env);
	}
	
	/// <summary>
	/// Winner unequip for nage_EX_1. Paired with nbq, this leaves neither character holding an
	/// item.
	/// </summary>
	internal IEnumerable<float> nbp(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.unequip();
		return null;
	}
	
	internal IEnumerable<float> nbq(Env env)
	{
		int l = env.getLoserIndex();
		var loser = env.getChar(l);
			if (null != loser) loser.unequip();
		return null;
	}
	
	/// <summary>
	/// ken_EX_1 run. The throw pair is returned twice in a row (nbu to nbx), giving four sound
	/// steps before the winner takes CHOISE_ZAN and the loser is unequipped.
	/// </summary>
	internal IEnumerable<float> nbr(Env env)
	{
		int w = env.getWinnerIndex();
		env.playCharMotion(w, "Assets_3d/mot_ken_EX_N_1", false);
		return null;
	}
	
	internal IEnumerable<float> nbs(Env env)
	{
		int l = env.getLoserIndex();
		env.playCharMotion(l, "Assets_3d/mot_ken_EX_Y_1", false);
		return null;
	}
	
	internal IEnumerable<float> nbt(Env env)
	{
		env.playCameraMotion("Assets_3d/cam_ken_EX_1");
		return null;
	}
	
	internal IEnumerable<float> nbu(Env env)
	{
		return _throwReact_loserSE(env);
	}
	
	internal IEnumerable<float> nbv(Env env)
	{
		return _throwReact_winnerSE(env);
	}
	
	/// <summary>
	/// Second loser throw sound of ken_EX_1. It repeats nbu but builds a new LightDamageSound on
	/// each call.
	/// </summary>
	internal IEnumerable<float> nbw(Env env)
	{
		return _throwReact_loserSE(env);
	}
	
	internal IEnumerable<float> nbx(Env env)
	{
		return _throwReact_winnerSE(env);
	}
	
	internal IEnumerable<float> nby(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_ZAN);
		return null;
	}
	
	internal IEnumerable<float> nbz(Env env)
	{
		int l = env.getLoserIndex();
		var loser = env.getChar(l);
			if (null != loser) loser.unequip();
		return null;
	}
	
	/// <summary>
	/// ken_EX_2 run with five throw sound steps, alternating loser, winner, loser, winner, loser
	/// (ncd to nch).
	/// </summary>
	internal IEnumerable<float> nca(Env env)
	{
		int w = env.getWinnerIndex();
		env.playCharMotion(w, "Assets_3d/mot_ken_EX_N_2", false);
		return null;
	}
	
	internal IEnumerable<float> ncb(Env env)
	{
		int l = env.getLoserIndex();
		env.playCharMotion(l, "Assets_3d/mot_ken_EX_Y_2", false);
		return null;
	}
	
	internal IEnumerable<float> ncc(Env env)
	{
		env.playCameraMotion("Assets_3d/cam_ken_EX_2");
		return null;
	}
	
	internal IEnumerable<float> ncd(Env env)
	{
		return _throwReact_loserSE(env);
	}
	
	internal IEnumerable<float> nce(Env env)
	{
		return _throwReact_winnerSE(env);
	}
	
	internal IEnumerable<float> ncf(Env env)
	{
		return _throwReact_loserSE(env);
	}
	
	internal IEnumerable<float> ncg(Env env)
	{
		return _throwReact_winnerSE(env);
	}
	
	/// <summary>
	/// The fifth sound step has no winner partner after it; the run moves straight to equipment.
	/// </summary>
	internal IEnumerable<float> nch(Env env)
	{
		return _throwReact_loserSE(env);
	}
	
	/// <summary>
	/// Winner takes CHOISE_ZAN and the loser is unequipped, the same ending as ken_EX_1.
	/// </summary>
	internal IEnumerable<float> nci(Env env)
	{
		int w = env.getWinnerIndex();
		var winner = env.getChar(w);
			if (null != winner) winner.equip(Message.CHOISE_ZAN);
		return null;
	}
	
	internal IEnumerable<float> ncj(Env env)
	{
		int l = env.getLoserIndex();
		var loser = env.getChar(l);
			if (null != loser) loser.unequip();
		return null;
	}
	
	/// <summary>
	/// ken_EX_3 winner motion. Its run holds only the winner and loser motion steps.
	/// </summary>
	internal IEnumerable<float> nck(Env env)
	{
		int w = env.getWinnerIndex();
		env.playCharMotion(w, "Assets_3d/mot_ken_EX_N_3", false);
		return null;
	}
	
	/// <summary>
	/// ken_EX_3 loser _Y motion. No camera or sound step for this run follows.
	/// </summary>
	internal IEnumerable<float> ncl(Env env)
	{
		int l = env.getLoserIndex();
		env.playCharMotion(l, "Assets_3d/mot_ken_EX_Y_3", false);
		return null;
	}

	// The shared reaction sounds of the steps above: the loser's damage sound and the winner's
	// attack sound, each after its cue's own wait.
	internal IEnumerable<float> _throwReact_loserSE(Env env)
	{
		// Builds a new LightDamageSound on the given Env each call. It serves as the loser sound
		// of every throw-sound run, including the nage_tame, gun_tame and nage_EX_1 runs, which
		// have no winner sound.
		return new LightDamageSound(env);
	}

	internal IEnumerable<float> _throwReact_winnerSE(Env env)
	{
		// SlamSound is called from gun_kati_7, gun_kati_5, nage_kati_7, ken_EX_1 and ken_EX_2.
		return new SlamSound(env);
	}

	internal IEnumerable<float> _slashReact_loserSE(Env env)
	{
		// DelayedDamageSound is called from nage_kati 1 to 6, ken_tame and the second nage_tame
		// run.
		return new DelayedDamageSound(env);
	}

	internal IEnumerable<float> _slashReact_winnerSE(Env env)
	{
		// Sasu2Sound is called only from the nage_kati runs 1 to 6, the only runs that give the
		// winner a slash sound.
		return new Sasu2Sound(env);
	}
}
