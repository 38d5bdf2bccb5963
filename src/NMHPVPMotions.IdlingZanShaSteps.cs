/*
 * Defines the single steps of a two-character PvP scene. Each step is an IEnumerable<float> that
 * reads the match outcome from the Env, plays a character or camera clip, equips or unequips an
 * item, or waits. In declaration order the steps form groups. The janken groups play an idle clip,
 * the janken camera and then an equip or unequip. Each kati group equips both sides, plays the
 * winner's N clip, the loser's Y clip and a camera clip chosen by the reverse flag, then waits and
 * ends with a stance or shooting step. No field is kept here: all state, from winner and loser
 * indices to characters and the reverse-camera flag, is read through env on each call. Steps that
 * return null give no wait value, so whatever enumerates them must check for null first; only
 * steps built on WaitTime yield one.
 */
using System.Collections.Generic;
using jp.mbga.unity_client;


public partial class NMHPVPMotions : NMHPVPMotionsBase
{

	// mse and msf open the default set in the shape of the later kati steps: the winner takes the
	// N clip, the loser the Y clip.
	internal IEnumerable<float> mse(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		// The false flag here matches every kati clip call in this file, winner N or loser Y
		// alike.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_gun_kati_N_1", false);
		return null;
	}
	internal IEnumerable<float> msf(NMHPVPMotionsBase.Env env)
	{
		// The loser index comes from its own Env call rather than from the winner index, so this
		// step never assumes the two sides are 0 and 1.
		int loserIndex = env.getLoserIndex();
		env.playCharMotion(loserIndex, "Assets_3d/mot_gun_kati_Y_1", false);
		return null;
	}

	/// <summary>
	/// This is the only camera step that plays one clip forward or reversed. The kati camera steps
	/// below instead pick between a _Y_ and an _N_ clip and always call the plain playCameraMotion.
	/// </summary>
	internal IEnumerable<float> msh(NMHPVPMotionsBase.Env env)
	{
		if(env.isReverseCamera(NMHPVPMotionsBase.Reversable.REV_OK))
			env.playCameraMotionReverse("Assets_3d/cam_gun_kati_1");
		else
		env.playCameraMotion("Assets_3d/cam_gun_kati_1");
		return null;
		}
	internal IEnumerable<float> msi(NMHPVPMotionsBase.Env env)
	{
		// The indices here are the literals 0 and 1 instead of the winner or loser, so both
		// characters take the same ready clip whatever the outcome. The two-argument
		// playCharMotion overload is used, with no flag.
		env.playCharMotion(0, "Assets_3d/mot_gun_ready_3");
		env.playCharMotion(1, "Assets_3d/mot_gun_ready_3");
		env.playCameraMotion("Assets_3d/cam_gun_ready_3");
		// WaitTime is an iterator, so nothing waits here. The returned sequence yields 3.7 only
		// when it is enumerated.
		return WaitTime(env, 3.7f);
		}
	internal IEnumerable<float> msj(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		// The true flag is passed, as in the other idol-clip calls that give a flag. It goes to
		// the winner only; the loser is left as it was.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_nage_idol_1", true);
		
		return null;
		}   

	// ジャンケン
	internal IEnumerable<float> msk(NMHPVPMotionsBase.Env env)
	{
		// Only the camera moves, and no index is read, so this step looks the same whoever won.
		env.playCameraMotion("Assets_3d/janken");

		return null;;
	}
	internal IEnumerable<float> msl(NMHPVPMotionsBase.Env env)
	{
		// Winner's character is looked up by index; getChar can return null, and the guard below
		// then skips the call.
		int winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			// unequip takes no argument here. This is the only unequip in the file, while the
			// other janken groups end in an equip.
			wc.unequip();
		}
		return null;

	}

	internal IEnumerable<float> msm(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		// The ken idle clip on the winner, with the same true flag as the other idol clips.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_ken_idol_1", true);
		
		return null;
		}   
	
	// ジャンケン
	internal IEnumerable<float> msn(NMHPVPMotionsBase.Env env)
	{
		// Same janken camera clip as the other janken steps; no character is touched.
		env.playCameraMotion("Assets_3d/janken");
		
		return null;;
	}
	internal IEnumerable<float> mso(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			// CHOISE_ZAN is equipped with no AttachPosition. The CHOISE_SHA and CHOISE_TOU calls
			// always name a hand.
			wc.equip(Message.CHOISE_ZAN);
		}

		return null;

	}


	internal IEnumerable<float> msp (NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		// The gun idle clip for the winner, with the true flag again.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_gun_idol_1", true);
		
		return null;
		}   
	
	// ジャンケン
	internal IEnumerable<float> msq(NMHPVPMotionsBase.Env env)
	{
		env.playCameraMotion("Assets_3d/janken");
		
		return null;;
	}
	internal IEnumerable<float> msr(NMHPVPMotionsBase.Env env)
	{
		// CHOISE_SHA goes to the right hand only; the left hand is a separate step (mss), so
		// running just one of the pair equips a single hand.
		int winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			wc.equip(Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> mss(NMHPVPMotionsBase.Env env)
	{
		// Left-hand half of the CHOISE_SHA pair begun in msr; both use the winner index.
		int  winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			wc.equip(Message.CHOISE_SHA, AttachPosition.LEFT_HAND);
		}
		return null;
	}     


	internal IEnumerable<float> mst (NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		// nage_idol_3 on the winner, same true flag.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_nage_idol_3", true);
		
		return null;
		}   
	
	
	
	// ジャンケン
	internal IEnumerable<float> msu(NMHPVPMotionsBase.Env env)
	{
		env.playCameraMotion("Assets_3d/janken");
		
		return null;;
	}
	internal IEnumerable<float> msv(NMHPVPMotionsBase.Env env)
	{
		// Same two-step right then left pattern as msr and mss, but with CHOISE_TOU.
		int winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			wc.equip(Message.CHOISE_TOU, AttachPosition.RIGHT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> msw(NMHPVPMotionsBase.Env env)
	{
		int  winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			wc.equip(Message.CHOISE_TOU, AttachPosition.LEFT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> msx(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();

		// First clip of the ken kati chain, which runs N_1 to N_7 on the winner across the groups
		// below.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_ken_kati_N_1", false);
		return null;
		}
	internal IEnumerable<float> msy(NMHPVPMotionsBase.Env env)
	{
		
		int loserIndex = env.getLoserIndex();
		// The loser's side of the same beat, Y_1, paired with msx.
		env.playCharMotion(loserIndex, "Assets_3d/mot_ken_kati_Y_1", false);
	return null;
		}
	internal IEnumerable<float> msz(NMHPVPMotionsBase.Env env)
	{
		// When isReverseCamera(REV_OK) is true the loser-side Y camera clip plays, else the N
		// clip. For example, a reversed match plays cam_ken_kati_Y_1.
		if(env.isReverseCamera(NMHPVPMotionsBase.Reversable.REV_OK))
		env.playCameraMotion("Assets_3d/cam_ken_kati_Y_1");
		else
		env.playCameraMotion("Assets_3d/cam_ken_kati_N_1");
		return null;
	}

	internal IEnumerable<float> mta(NMHPVPMotionsBase.Env env)
	{

		// env is only handed to WaitTime, which does not read it; the step is a single 1.6 second
		// wait value.
		return WaitTime(env, 1.6f);
		}

	internal IEnumerable<float> mtb(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		// The winner takes mot_ken_ready_1 with the false flag, and the step then yields a 2
		// second wait.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_ken_ready_1", false);
		return WaitTime(env, 2f);
		}
	internal IEnumerable<float> mtc(NMHPVPMotionsBase.Env env)
	{
		
		// Ken groups equip the winner with CHOISE_ZAN and the loser with CHOISE_SHA in both hands
		// (mtd, mte); the gun groups below swap to SHA on the winner and TOU on the loser.
		int winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			wc.equip(Message.CHOISE_ZAN);
		}
		return null;
	}
	internal IEnumerable<float> mtd(NMHPVPMotionsBase.Env env)
	{
		// The loser takes the right-hand CHOISE_SHA here; mte adds the left hand.
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> mte(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_SHA, AttachPosition.LEFT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> mtg(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		// N_2 for the winner; the index is re-read from env on each step instead of being kept
		// between steps.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_ken_kati_N_2", false);
		return null;
	}
	internal IEnumerable<float> mth(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		env.playCharMotion(loserIndex, "Assets_3d/mot_ken_kati_Y_2", false);
		
		return null;
	}
	internal IEnumerable<float> mti(NMHPVPMotionsBase.Env env)
	{
		// Same Y/N camera choice as msz, now with the _2 clips.
		if(env.isReverseCamera(NMHPVPMotionsBase.Reversable.REV_OK))
		env.playCameraMotion("Assets_3d/cam_ken_kati_Y_2");
		else
		env.playCameraMotion("Assets_3d/cam_ken_kati_N_2");
		return null;
	}


	internal IEnumerable<float> mtj(NMHPVPMotionsBase.Env env)
	{
		// The wait is a literal, not computed from any clip played in these steps; 2.333844
		// differs from the rounder waits around it.
		return WaitTime(env, 2.333844f);
		}

	internal IEnumerable<float> mtk(NMHPVPMotionsBase.Env env)
	{
		// Both clips go to the loser in one step with no wait between them: ready_2 with false,
		// then idol_2 with true. How the second call relates to the first rests on playCharMotion.
		int loserIndex = env.getLoserIndex();
		env.playCharMotion(loserIndex, "Assets_3d/mot_ken_ready_2", false);
		env.playCharMotion(loserIndex, "Assets_3d/mot_ken_idol_2", true);
		return WaitTime(env, 2f);
		}
	internal IEnumerable<float> mtl(NMHPVPMotionsBase.Env env)
	{
		
		// Third ken group begins here with the same equip order as the second: winner ZAN, then
		// loser SHA right, then loser SHA left.
		int winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			wc.equip(Message.CHOISE_ZAN);
		}
		return null;
	}
	internal IEnumerable<float> mtm(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> mtn(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_SHA, AttachPosition.LEFT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> mtp(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		// N_3 for the winner, Y_3 for the loser in mtq.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_ken_kati_N_3", false);
		return null;
	}
	internal IEnumerable<float> mtq(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		env.playCharMotion(loserIndex, "Assets_3d/mot_ken_kati_Y_3", false);
		
		return null;
	}
	internal IEnumerable<float> mtr(NMHPVPMotionsBase.Env env)
	{
		// Picks the _3 camera clip by the reverse flag.
		if(env.isReverseCamera(NMHPVPMotionsBase.Reversable.REV_OK))
		env.playCameraMotion("Assets_3d/cam_ken_kati_Y_3");
		else
		env.playCameraMotion("Assets_3d/cam_ken_kati_N_3");
		return null;
	}

	internal IEnumerable<float> mts(NMHPVPMotionsBase.Env env)
	{
		// A 2.7 second wait; mtt after it also waits 2.7 after its own clips.
		return WaitTime(env, 2.7f);
		}

	internal IEnumerable<float> mtt(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		
		// Loser-side stance change, as in mtk but with the nage ready and idol clips; the idol
		// clip again takes true.
		env.playCharMotion(loserIndex, "Assets_3d/mot_nage_ready_1", false);
		
		env.playCharMotion(loserIndex, "Assets_3d/mot_nage_idol_2", true);
		return WaitTime(env, 2.7f);
		}
	internal IEnumerable<float> mtu(NMHPVPMotionsBase.Env env)
	{
		
		// Equips repeat for the fourth group; each equip step reads the index anew.
		int winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			wc.equip(Message.CHOISE_ZAN);
		}
		return null;
	}
	internal IEnumerable<float> mtv(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> mtw(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_SHA, AttachPosition.LEFT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> mty(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		// N_4 and, in mtz, Y_4 follow the same pattern as the earlier groups.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_ken_kati_N_4", false);
		
		return null;
	}
	internal IEnumerable<float> mtz(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		env.playCharMotion(loserIndex, "Assets_3d/mot_ken_kati_Y_4", false);
		return null;
	}
	internal IEnumerable<float> mua(NMHPVPMotionsBase.Env env)
	{
		// Camera for the fourth group: _Y_4 if reversed, else _N_4.
		if(env.isReverseCamera(NMHPVPMotionsBase.Reversable.REV_OK))
		env.playCameraMotion("Assets_3d/cam_ken_kati_Y_4");
		else
		env.playCameraMotion("Assets_3d/cam_ken_kati_N_4");
		return null;
	}


	internal IEnumerable<float> mub(NMHPVPMotionsBase.Env env)
	{
		
		// 1.533333 seconds, a literal like the other waits.
		return WaitTime(env, 1.533333f);
		}

	internal IEnumerable<float> muc(NMHPVPMotionsBase.Env env)
	{
		// Winner and loser are both read because this step drives both characters and the camera
		// at once.
		int winnerIndex = env.getWinnerIndex();
		int loserIndex = env.getLoserIndex();
		
		// These three calls use the two-argument playCharMotion overload, with no flag.
		env.playCharMotion(loserIndex, "Assets_3d/mot_ken_idol_2_pre_1");
		env.playCameraMotion("Assets_3d/cam_camera_2_pre_1");
		env.playCharMotion(winnerIndex, "Assets_3d/mot_guard2_ready_1");
		return WaitTime(env, 2f);
		}

	internal IEnumerable<float> mud(NMHPVPMotionsBase.Env env)
	{
		
		// Fifth group's equips, same order as before.
		int winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			wc.equip(Message.CHOISE_ZAN);
		}
		return null;
	}
	internal IEnumerable<float> mue(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> muf(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_SHA, AttachPosition.LEFT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> muh(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		// N_5 on the winner; mui and muj give the Y_5 clip and the _5 camera.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_ken_kati_N_5", false);
		
		return null;
	}
	internal IEnumerable<float> mui(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		env.playCharMotion(loserIndex, "Assets_3d/mot_ken_kati_Y_5", false);
		
		return null;
	}
	internal IEnumerable<float> muj(NMHPVPMotionsBase.Env env)
	{
		if(env.isReverseCamera(NMHPVPMotionsBase.Reversable.REV_OK))
		env.playCameraMotion("Assets_3d/cam_ken_kati_Y_5");
		else
		env.playCameraMotion("Assets_3d/cam_ken_kati_N_5");
		return null;
	}

	internal IEnumerable<float> muk(NMHPVPMotionsBase.Env env)
	{
		
		// Only a 2 second wait; env is not read.
		return WaitTime(env, 2f);
		}

	internal IEnumerable<float> mul(NMHPVPMotionsBase.Env env)
	{
		// Back to the first stance, as the zan/combo1 step with mot_ken_ready_1 does.
		int winnerIndex = env.getWinnerIndex();
		env.playCharMotion(winnerIndex, "Assets_3d/mot_ken_ready_1", false);
		return WaitTime(env, 2f);
		}


	internal IEnumerable<float> mum(NMHPVPMotionsBase.Env env)
	{
		
		// Sixth group equips, again ZAN on the winner and SHA on both loser hands.
		int winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			wc.equip(Message.CHOISE_ZAN);
		}
		return null;
	}
	internal IEnumerable<float> mun(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> muo(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_SHA, AttachPosition.LEFT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> muq(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		// N_6 winner clip; mur and mus complete the group.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_ken_kati_N_6", false);
		
		return null;
	}
	internal IEnumerable<float> mur(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		env.playCharMotion(loserIndex, "Assets_3d/mot_ken_kati_Y_6", false);
		return null;
	}
	internal IEnumerable<float> mus(NMHPVPMotionsBase.Env env)
	{
		if(env.isReverseCamera(NMHPVPMotionsBase.Reversable.REV_OK))
		env.playCameraMotion("Assets_3d/cam_ken_kati_Y_6");
		else
		env.playCameraMotion("Assets_3d/cam_ken_kati_N_6");
		return null;
	}

	internal IEnumerable<float> mut(NMHPVPMotionsBase.Env env)
	{
		
		int winnerIndex = env.getWinnerIndex();
		// mot_stepvs_ready_io goes to the winner through the two-argument overload, then a 1.6
		// second wait.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_stepvs_ready_io");
		return WaitTime(env, 1.6f);
		}

	internal IEnumerable<float> muu(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		// mot_step_action1_3 on the winner, then a 2 second wait; mvc and mvd later repeat this
		// pair and the waits exactly.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_step_action1_3");
		return WaitTime(env, 2f);
		}
	internal IEnumerable<float> muv(NMHPVPMotionsBase.Env env)
	{
		
		// Seventh group equips.
		int winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			wc.equip(Message.CHOISE_ZAN);
		}
		return null;
	}
	internal IEnumerable<float> muw(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> mux(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_SHA, AttachPosition.LEFT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> muz(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		// N_7 ends the ken kati chain on the winner; mva and mvb give Y_7 and the _7 camera.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_ken_kati_N_7", false);
		return null;
	}
	internal IEnumerable<float> mva(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		env.playCharMotion(loserIndex, "Assets_3d/mot_ken_kati_Y_7", false);
		return null;
	}
	internal IEnumerable<float> mvb(NMHPVPMotionsBase.Env env)
	{
		if(env.isReverseCamera(NMHPVPMotionsBase.Reversable.REV_OK))
		env.playCameraMotion("Assets_3d/cam_ken_kati_Y_7");
		else
		env.playCameraMotion("Assets_3d/cam_ken_kati_N_7");
		return null;
	}

	internal IEnumerable<float> mvc(NMHPVPMotionsBase.Env env)
	{
		
		int winnerIndex = env.getWinnerIndex();
		// Same clip and 1.6 second wait as mut.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_stepvs_ready_io");
		return WaitTime(env, 1.6f);
		}

	internal IEnumerable<float> mvd(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		// Same clip and wait as muu.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_step_action1_3");
		return WaitTime(env, 2f);
		}
	internal IEnumerable<float> mve(NMHPVPMotionsBase.Env env)
	{
		
		int winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			// Equips for the group that leads into the gun kati steps below; the sides and items
			// match the ken groups.
			wc.equip(Message.CHOISE_ZAN);
		}
		return null;
	}
	internal IEnumerable<float> mvf(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> mvg(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_SHA, AttachPosition.LEFT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> mvi(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		// Same winner clip and false flag as mse; this one leads a gun kati group.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_gun_kati_N_1", false);
		return null;
	}
	internal IEnumerable<float> mvj(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		env.playCharMotion(loserIndex, "Assets_3d/mot_gun_kati_Y_1", false);
		return null;
	}
	internal IEnumerable<float> mvk(NMHPVPMotionsBase.Env env)
	{
		// Unlike msh with cam_gun_kati_1, this step picks cam_gun_kati_Y_1 or cam_gun_kati_N_1 by
		// the reverse flag.
		if(env.isReverseCamera(NMHPVPMotionsBase.Reversable.REV_OK))
		env.playCameraMotion("Assets_3d/cam_gun_kati_Y_1");
		else
		env.playCameraMotion("Assets_3d/cam_gun_kati_N_1");
		return null;
	}

	internal IEnumerable<float> mvl(NMHPVPMotionsBase.Env env)
	{
		// 2.533306 seconds, a literal wait before the first shooting step.
		return WaitTime(env, 2.533306f);
		}

	internal IEnumerable<float> mvm(NMHPVPMotionsBase.Env env)
	{

		// Both indices are read before any clip plays, since the shot involves both characters.
		int loserIndex = env.getLoserIndex();
		int winnerIndex = env.getWinnerIndex();

		// The winner gets ready_3 and then shoot_2 back to back in one step, with the camera set
		// between them; the loser takes hit_2.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_gun_ready_3");
		env.playCameraMotion("Assets_3d/cam_gun_ready_3");
		env.playCharMotion(winnerIndex, "Assets_3d/mot_gun_shoot_2");
		// After these clips the step calls shotHit with the loser index first and the winner
		// second; swapping them would pass the roles the other way round. The step then yields a 3
		// second wait.
		env.playCharMotion(loserIndex, "Assets_3d/mot_gun_hit_2");

		// shothit
		env.shotHit(loserIndex, winnerIndex, 2f);
		
		return WaitTime(env, 3f);
		}
	internal IEnumerable<float> mvn(NMHPVPMotionsBase.Env env)
	{
		
		// In the gun groups CHOISE_SHA goes on the winner, right hand here and left in mvo.
		int winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			wc.equip(Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
		}
		return null;
	}
	internal IEnumerable<float> mvo(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			wc.equip(Message.CHOISE_SHA, AttachPosition.LEFT_HAND);
		}
		return null;
	}
	internal IEnumerable<float> mvp(NMHPVPMotionsBase.Env env)
	{
		// The loser takes CHOISE_TOU, right hand here and left in mvq.
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_TOU, AttachPosition.RIGHT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> mvq(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_TOU, AttachPosition.LEFT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> mvs(NMHPVPMotionsBase.Env env)
	{
		// N_2 of the gun kati chain on the winner; mvt and mvu follow.
		int winnerIndex = env.getWinnerIndex();
		env.playCharMotion(winnerIndex, "Assets_3d/mot_gun_kati_N_2", false);
		return null;
	}
	internal IEnumerable<float> mvt(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		env.playCharMotion(loserIndex, "Assets_3d/mot_gun_kati_Y_2", false);
		return null;
	}
	internal IEnumerable<float> mvu(NMHPVPMotionsBase.Env env)
	{
		if(env.isReverseCamera(NMHPVPMotionsBase.Reversable.REV_OK))
		env.playCameraMotion("Assets_3d/cam_gun_kati_Y_2");
		else
		env.playCameraMotion("Assets_3d/cam_gun_kati_N_2");
		return null;
	}


	internal IEnumerable<float> mvv(NMHPVPMotionsBase.Env env)
	{
		// 2.433333 seconds; mwf, mwp and mwz use the same literal.
		return WaitTime(env, 2.433333f);
		}

	internal IEnumerable<float> mvw(NMHPVPMotionsBase.Env env)
	{

		int loserIndex = env.getLoserIndex();
		int winnerIndex = env.getWinnerIndex();

		// As mvm, but with shoot_3 and hit_3 in place of the _2 clips; shotHit then runs with the
		// same loser-then-winner order.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_gun_ready_3");
		env.playCameraMotion("Assets_3d/cam_gun_ready_3");
		env.playCharMotion(winnerIndex, "Assets_3d/mot_gun_shoot_3");
		env.playCharMotion(loserIndex, "Assets_3d/mot_gun_hit_3");

		// shothit
		env.shotHit(loserIndex, winnerIndex, 2f);
		return WaitTime(env, 3f);
		}
	internal IEnumerable<float> mvx(NMHPVPMotionsBase.Env env)
	{
		
		// Winner CHOISE_SHA for the _3 gun group, right hand here, left in mvy.
		int winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			wc.equip(Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
		}
		return null;
	}
	internal IEnumerable<float> mvy(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			wc.equip(Message.CHOISE_SHA, AttachPosition.LEFT_HAND);
		}
		return null;
	}
	internal IEnumerable<float> mvz(NMHPVPMotionsBase.Env env)
	{
		// Loser CHOISE_TOU right hand; mwa gives the left.
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_TOU, AttachPosition.RIGHT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> mwa(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_TOU, AttachPosition.LEFT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> mwc(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		// N_3 for the winner, Y_3 in mwd.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_gun_kati_N_3", false);
		return null;
	}
	internal IEnumerable<float> mwd(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		env.playCharMotion(loserIndex, "Assets_3d/mot_gun_kati_Y_3", false);
		return null;
	}
	internal IEnumerable<float> mwe(NMHPVPMotionsBase.Env env)
	{
		// Gun _3 camera by the reverse flag.
		if(env.isReverseCamera(NMHPVPMotionsBase.Reversable.REV_OK))
		env.playCameraMotion("Assets_3d/cam_gun_kati_Y_3");
		else
		env.playCameraMotion("Assets_3d/cam_gun_kati_N_3");
		return null;
	}

	internal IEnumerable<float> mwf(NMHPVPMotionsBase.Env env)
	{
		return WaitTime(env, 2.433333f);
		}

	internal IEnumerable<float> mwg(NMHPVPMotionsBase.Env env)
	{

		// Same shooting step as mvw: shoot_3, hit_3, shotHit and a 3 second wait.
		int loserIndex = env.getLoserIndex();
		int winnerIndex = env.getWinnerIndex();

		env.playCharMotion(winnerIndex, "Assets_3d/mot_gun_ready_3");
		env.playCameraMotion("Assets_3d/cam_gun_ready_3");
		env.playCharMotion(winnerIndex, "Assets_3d/mot_gun_shoot_3");
		env.playCharMotion(loserIndex, "Assets_3d/mot_gun_hit_3");

		// shothit
		env.shotHit(loserIndex, winnerIndex, 2f);
		return WaitTime(env, 3f);
		}
	internal IEnumerable<float> mwh(NMHPVPMotionsBase.Env env)
	{
		
		// Equips for the _4 gun group, same hands and sides as the earlier gun groups.
		int winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			wc.equip(Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
		}
		return null;
	}
	internal IEnumerable<float> mwi(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			wc.equip(Message.CHOISE_SHA, AttachPosition.LEFT_HAND);
		}
		return null;
	}
	internal IEnumerable<float> mwj(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_TOU, AttachPosition.RIGHT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> mwk(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_TOU, AttachPosition.LEFT_HAND);
		}
		return null;
	}    
	internal IEnumerable<float> mwm(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		// N_4 for the winner; mwn and mwo complete the beat.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_gun_kati_N_4", false);
		return null;
	}
	internal IEnumerable<float> mwn(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		env.playCharMotion(loserIndex, "Assets_3d/mot_gun_kati_Y_4", false);
		return null;
	}
	internal IEnumerable<float> mwo(NMHPVPMotionsBase.Env env)
	{
		if(env.isReverseCamera(NMHPVPMotionsBase.Reversable.REV_OK))
		env.playCameraMotion("Assets_3d/cam_gun_kati_Y_4");
		else
		env.playCameraMotion("Assets_3d/cam_gun_kati_N_4");
		return null;
	}

	// mwp/mwq and mwz/mxa: the wait and the shooting step, as in the _2 and _3 groups.
	internal IEnumerable<float> mwp(NMHPVPMotionsBase.Env env)
	{
		return WaitTime(env, 2.433333f);
		}

	internal IEnumerable<float> mwq(NMHPVPMotionsBase.Env env)
	{

		// Same sequence as mwg, including the shotHit order.
		int loserIndex = env.getLoserIndex();
		int winnerIndex = env.getWinnerIndex();

		env.playCharMotion(winnerIndex, "Assets_3d/mot_gun_ready_3");
		env.playCameraMotion("Assets_3d/cam_gun_ready_3");
		env.playCharMotion(winnerIndex, "Assets_3d/mot_gun_shoot_3");
		env.playCharMotion(loserIndex, "Assets_3d/mot_gun_hit_3");

		// shothit
		env.shotHit(loserIndex, winnerIndex, 2f);
		return WaitTime(env, 3f);
		}

	internal IEnumerable<float> mwr(NMHPVPMotionsBase.Env env)
	{
		// Winner SHA right hand; mws adds the left, then mwt and mwu give the loser TOU.
		int winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			wc.equip(Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
		}
		return null;
	}
	internal IEnumerable<float> mws(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			wc.equip(Message.CHOISE_SHA, AttachPosition.LEFT_HAND);
		}
		return null;
	}
	internal IEnumerable<float> mwt(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_TOU, AttachPosition.RIGHT_HAND);
		}
		return null;
	}
	internal IEnumerable<float> mwu(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_TOU, AttachPosition.LEFT_HAND);
		}
		return null;
	}
	internal IEnumerable<float> mww(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		// The next gun kati clips are _6: N_6 here, Y_6 in mwx, and the _6 camera in mwy.
		env.playCharMotion(winnerIndex, "Assets_3d/mot_gun_kati_N_6", false);
		return null;
	}
	internal IEnumerable<float> mwx(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		env.playCharMotion(loserIndex, "Assets_3d/mot_gun_kati_Y_6", false);
		return null;
	}
	internal IEnumerable<float> mwy(NMHPVPMotionsBase.Env env)
	{
		if(env.isReverseCamera(NMHPVPMotionsBase.Reversable.REV_OK))
		env.playCameraMotion("Assets_3d/cam_gun_kati_Y_6");
		else
		env.playCameraMotion("Assets_3d/cam_gun_kati_N_6");
		return null;
	}

	internal IEnumerable<float> mwz(NMHPVPMotionsBase.Env env)
	{
		return WaitTime(env, 2.433333f);
		}

	internal IEnumerable<float> mxa(NMHPVPMotionsBase.Env env)
	{

		// Shooting step with the same clips and order as mwq.
		int loserIndex = env.getLoserIndex();
		int winnerIndex = env.getWinnerIndex();

		env.playCharMotion(winnerIndex, "Assets_3d/mot_gun_ready_3");
		env.playCameraMotion("Assets_3d/cam_gun_ready_3");
		env.playCharMotion(winnerIndex, "Assets_3d/mot_gun_shoot_3");
		env.playCharMotion(loserIndex, "Assets_3d/mot_gun_hit_3");

		// shothit
		env.shotHit(loserIndex, winnerIndex, 2f);
		return WaitTime(env, 3f);
		}

	internal IEnumerable<float> mxb(NMHPVPMotionsBase.Env env)
	{
		// Equips again, winner SHA right then left (mxc).
		int winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			wc.equip(Message.CHOISE_SHA, AttachPosition.RIGHT_HAND);
		}
		return null;
	}
	internal IEnumerable<float> mxc(NMHPVPMotionsBase.Env env)
	{
		int winnerIndex = env.getWinnerIndex();
		NMHPVPMotionsBase.Chara wc = env.getChar(winnerIndex);
		if (wc != null)
		{
			wc.equip(Message.CHOISE_SHA, AttachPosition.LEFT_HAND);
		}
		return null;
	}
	internal IEnumerable<float> mxd(NMHPVPMotionsBase.Env env)
	{
		// Loser TOU, right hand here and left in mxe.
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_TOU, AttachPosition.RIGHT_HAND);
		}
		return null;
	}
	internal IEnumerable<float> mxe(NMHPVPMotionsBase.Env env)
	{
		int loserIndex = env.getLoserIndex();
		NMHPVPMotionsBase.Chara lc = env.getChar(loserIndex);
		if (lc != null)
		{
			lc.equip(Message.CHOISE_TOU, AttachPosition.LEFT_HAND);
		}
		return null;
	}
	internal IEnumerable<float> mxg(NMHPVPMotionsBase.Env env)
	{
		// N_7 on the winner, with the usual false flag.
		int winnerIndex = env.getWinnerIndex();
		env.playCharMotion(winnerIndex, "Assets_3d/mot_gun_kati_N_7", false);
		return null;
	}

	/// <summary>
	/// A step that only waits: one wait of the given seconds, then the end.
	/// </summary>
	internal IEnumerable<float> WaitTime(NMHPVPMotionsBase.Env env, float seconds)
	{
		// The only yield, so the sequence holds exactly one value. WaitTime(env, 2f) yields 2 once
		// and ends, and env is never read. Being an iterator, it runs again from the start on each
		// enumeration.
		yield return seconds;
	}

}
