/*
 * Runs a boss battle as a chain of coroutine states. __start__ loads bundles, optionally fetches
 * the boss from the server, and loads the model, the stage and a randomly chosen motion set.
 * __intro__ and __pre_main__ set lives and music. Then __main__, __attack__ and __fail__ loop,
 * with __help__ and __parry__ as side branches, until a life runs out and __win__ or __lose__
 * plays the ending and changes scene. States hand off through changeCurrent and share bossMotion,
 * bossCamera, touchPow, bossAtk, checkSwipe and the two odds counters. In the tutorial,
 * tutorialMain runs alongside and pauses states by handshaking on tutorialStop and
 * tutorialStepName.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Boo.Lang.PatternMatching;
using Boo.Lang.Runtime;
using LitJson;
using UnityEngine;

/// <summary>
/// The motion and camera tables below are parallel arrays indexed by slot. __start__ points
/// bossMotion and bossCamera at one pair, chosen by the boss model path and bossPattern. Every
/// later state plays them by slot number through bossAction or by direct indexing.
/// </summary>
[System.Serializable]
public class SBossPlayer : ScenePlayer.Player
{
	/// <summary>
	/// Slot positions for the nine-entry motion and camera arrays: 0 idol, 1 intro, 2 win, 3 lose,
	/// 4 yarare, 5 help, 6 to 8 attacks. bossAction and the states use these positions as plain
	/// integers.
	/// </summary>
	public enum bossMot
	{
		idol,
		intro,
		win,
		lose,
		yarare,
		help,
		/// <summary>
		/// Slots 6 to 8 are the ones __fail__ plays as boss attacks. bossAtk starts at one of them
		/// and cycles 6, 7, 8, 6.
		/// </summary>
		attack01,
		attack02,
		attack03,
	}

	/// <summary>
	/// Percent chance per __main__ round of switching to __help__ when HasFriend is true.
	/// Random.Range(0, 100) &lt; 40 succeeds for 40 of the 100 values. __help__ and tutorialMain
	/// set it to 0, and nothing in this class raises it again, so help happens at most once per
	/// battle.
	/// </summary>
	public int helpOdds = 40;

	/// <summary>
	/// Percent chance per boss attack in __fail__ of offering the flick interrupt. It drifts during
	/// a fight: +10 on a great hit in __attack__, −20 when a window opens, and +30 when the roll
	/// fails or the motion has no window. Example: 40, roll fails, 70, window opens, 50. At 100 or
	/// more every roll succeeds, which tutorialMain uses with 9999. At 0 or below every roll fails.
	/// </summary>
	public int interruptOdds = 40;

	/// <summary>
	/// Scene opened after a victory. It is opened directly, or through s_load_next_area with
	/// NextAreaLoader.NextScreenName set to it when the next area is not cached.
	/// </summary>
	public string win_scene_name = "boss_result_win";

	/// <summary>
	/// Scene opened by __lose__ once the common bundles have been loaded again.
	/// </summary>
	public string lose_scene_name = "boss_result_lose";

	/// <summary>
	/// Each bossMot* array holds nine motion names in slot order and pairs with the bossCam* array
	/// on the next line. Within one boss the three patterns differ only in slots 6 to 8, and that
	/// difference is all bossPattern changes.
	/// </summary>
	public string[] bossMotMAM01 = { "MAM_kamae", "MAM_intro_loop", "MAM_win", "MAM_lose", "MAM_yarare", "MAM_yarare_help", "MAM_attack_02", "MAM_attack_01", "MAM_attack_05" };

	/// <summary>
	/// Camera clip names matching bossMotMAM01 slot for slot. bossAction plays bossCamera[n]
	/// together with bossMotion[n], so each pair must keep the same length and order.
	/// </summary>
	public string[] bossCamMAM01 = { "cam_idol", "cam_MAM_intro_loop", "cam_MAM_win", "cam_MAM_lose", "cam_MAM_yarare", "cam_MAM_yarare_help", "cam_MAM_attack_02", "cam_MAM_attack_01", "cam_MAM_attack_05" };

	public string[] bossMotMAM02 = { "MAM_kamae", "MAM_intro_loop", "MAM_win", "MAM_lose", "MAM_yarare", "MAM_yarare_help", "MAM_attack_02", "MAM_attack_04", "MAM_attack_03" };

	public string[] bossCamMAM02 = { "cam_idol", "cam_MAM_intro_loop", "cam_MAM_win", "cam_MAM_lose", "cam_MAM_yarare", "cam_MAM_yarare_help", "cam_MAM_attack_02", "cam_MAM_attack_04", "cam_MAM_attack_03" };

	public string[] bossMotMAM03 = { "MAM_kamae", "MAM_intro_loop", "MAM_win", "MAM_lose", "MAM_yarare", "MAM_yarare_help", "MAM_attack_03", "MAM_combo_01", "MAM_attack_05" };

	public string[] bossCamMAM03 = { "cam_idol", "cam_MAM_intro_loop", "cam_MAM_win", "cam_MAM_lose", "cam_MAM_yarare", "cam_MAM_yarare_help", "cam_MAM_attack_03", "cam_MAM_combo_01", "cam_MAM_attack_05" };

	public string[] bossMotMGE01 = { "MGE_kamae", "MGE_intro_loop", "MGE_win", "MGE_lose", "MGE_yarare", "MGE_yarare_help", "MGE_attack_01", "MGE_attack_02", "MGE_combo_03" };

	public string[] bossCamMGE01 = { "cam_idol", "cam_MGE_intro_loop", "cam_MGE_win", "cam_MGE_lose", "cam_MGE_yarare", "cam_MGE_yarare_help", "cam_MGE_attack_01", "cam_MGE_attack_02", "cam_MGE_combo_03" };

	public string[] bossMotMGE02 = { "MGE_kamae", "MGE_intro_loop", "MGE_win", "MGE_lose", "MGE_yarare", "MGE_yarare_help", "MGE_attack_01", "MGE_combo_01", "MGE_combo_03" };

	public string[] bossCamMGE02 = { "cam_idol", "cam_MGE_intro_loop", "cam_MGE_win", "cam_MGE_lose", "cam_MGE_yarare", "cam_MGE_yarare_help", "cam_MGE_attack_01", "cam_MGE_combo_01", "cam_MGE_combo_03" };

	public string[] bossMotMGE03 = { "MGE_kamae", "MGE_intro_loop", "MGE_win", "MGE_lose", "MGE_yarare", "MGE_yarare_help", "MGE_attack_01", "MGE_combo_02", "MGE_combo_03" };

	public string[] bossCamMGE03 = { "cam_idol", "cam_MGE_intro_loop", "cam_MGE_win", "cam_MGE_lose", "cam_MGE_yarare", "cam_MGE_yarare_help", "cam_MGE_attack_01", "cam_MGE_combo_02", "cam_MGE_combo_03" };

	public string[] bossMotTGR01 = { "TGR_kamae", "TGR_intro_loop", "TGR_win", "TGR_lose", "TGR_yarare", "TGR_yarare_help", "TGR_attack_04", "TGR_attack_05", "TGR_attack_07" };

	public string[] bossCamTGR01 = { "cam_idol", "cam_TGR_intro_loop", "cam_TGR_win", "cam_TGR_lose", "cam_TGR_yarare", "cam_TGR_yarare_help", "cam_TGR_attack_04", "cam_TGR_attack_05", "cam_TGR_attack_07" };

	public string[] bossMotTGR02 = { "TGR_kamae", "TGR_intro_loop", "TGR_win", "TGR_lose", "TGR_yarare", "TGR_yarare_help", "TGR_combo_02", "TGR_attack_03", "TGR_attack_01" };

	public string[] bossCamTGR02 = { "cam_idol", "cam_TGR_intro_loop", "cam_TGR_win", "cam_TGR_lose", "cam_TGR_yarare", "cam_TGR_yarare_help", "cam_TGR_combo_02", "cam_TGR_attack_03", "cam_TGR_attack_01" };

	public string[] bossMotTGR03 = { "TGR_kamae", "TGR_intro_loop", "TGR_win", "TGR_lose", "TGR_yarare", "TGR_yarare_help", "TGR_combo_01", "TGR_attack_02", "TGR_attack_06" };

	public string[] bossCamTGR03 = { "cam_idol", "cam_TGR_intro_loop", "cam_TGR_win", "cam_TGR_lose", "cam_TGR_yarare", "cam_TGR_yarare_help", "cam_TGR_combo_01", "cam_TGR_attack_02", "cam_TGR_attack_06" };

	public string[] bossMotTYG01 = { "TYG_kamae", "TYG_intro_loop", "TYG_win", "TYG_lose", "TYG_yarare", "TYG_yarare_help", "TYG_attack_06", "TYG_attack_02", "TYG_attack_04" };

	public string[] bossCamTYG01 = { "cam_idol", "cam_TYG_intro_loop", "cam_TYG_win", "cam_TYG_lose", "cam_TYG_yarare", "cam_TYG_yarare_help", "cam_TYG_attack_06", "cam_TYG_attack_02", "cam_TYG_attack_04" };

	public string[] bossMotTYG02 = { "TYG_kamae", "TYG_intro_loop", "TYG_win", "TYG_lose", "TYG_yarare", "TYG_yarare_help", "TYG_attack_06", "TYG_attack_01", "TYG_attack_05" };

	public string[] bossCamTYG02 = { "cam_idol", "cam_TYG_intro_loop", "cam_TYG_win", "cam_TYG_lose", "cam_TYG_yarare", "cam_TYG_yarare_help", "cam_TYG_attack_06", "cam_TYG_attack_01", "cam_TYG_attack_05" };

	public string[] bossMotTYG03 = { "TYG_kamae", "TYG_intro_loop", "TYG_win", "TYG_lose", "TYG_yarare", "TYG_yarare_help", "TYG_combo_01", "TYG_attack_03", "TYG_attack_04" };

	public string[] bossCamTYG03 = { "cam_idol", "cam_TYG_intro_loop", "cam_TYG_win", "cam_TYG_lose", "cam_TYG_yarare", "cam_TYG_yarare_help", "cam_TYG_combo_01", "cam_TYG_attack_03", "cam_TYG_attack_04" };

	public string[] bossMotSKE01 = { "SKE_kamae", "SKE_intro_loop", "SKE_win", "SKE_lose", "SKE_yarare", "SKE_yarare_help", "SKE_attack_02", "SKE_attack_01", "SKE_attack_04" };

	public string[] bossCamSKE01 = { "cam_idol", "cam_SKE_intro_loop", "cam_SKE_win", "cam_SKE_lose", "cam_SKE_yarare", "cam_SKE_yarare_help", "cam_SKE_attack_02", "cam_SKE_attack_01", "cam_SKE_attack_04" };

	public string[] bossMotSKE02 = { "SKE_kamae", "SKE_intro_loop", "SKE_win", "SKE_lose", "SKE_yarare", "SKE_yarare_help", "SKE_attack_02", "SKE_attack_03", "SKE_combo_01" };

	public string[] bossCamSKE02 = { "cam_idol", "cam_SKE_intro_loop", "cam_SKE_win", "cam_SKE_lose", "cam_SKE_yarare", "cam_SKE_yarare_help", "cam_SKE_attack_02", "cam_SKE_attack_03", "cam_SKE_combo_01" };

	public string[] bossMotSKE03 = { "SKE_kamae", "SKE_intro_loop", "SKE_win", "SKE_lose", "SKE_yarare", "SKE_yarare_help", "SKE_attack_02", "SKE_attack_05", "SKE_combo_01" };

	public string[] bossCamSKE03 = { "cam_idol", "cam_SKE_intro_loop", "cam_SKE_win", "cam_SKE_lose", "cam_SKE_yarare", "cam_SKE_yarare_help", "cam_SKE_attack_02", "cam_SKE_attack_05", "cam_SKE_combo_01" };

	public string[] bossMotMGN01 = { "MGN_kamae", "MGN_intro_loop", "MGN_win", "MGN_lose", "MGN_yarare", "MGN_yarare_help", "MGN_attack_01", "MGN_attack_02", "MGN_attack_03" };

	public string[] bossCamMGN01 = { "cam_idol", "cam_MGN_intro_loop", "cam_MGN_win", "cam_MGN_lose", "cam_MGN_yarare", "cam_MGN_yarare_help", "cam_MGN_attack_01", "cam_MGN_attack_02", "cam_MGN_attack_03" };

	/// <summary>
	/// Slot 7 here is MGN_attack_05, which has no case in bossEFFSE or in interruptSetting. Its
	/// damage is applied at once through the default branch, and it never offers a flick window.
	/// </summary>
	public string[] bossMotMGN02 = { "MGN_kamae", "MGN_intro_loop", "MGN_win", "MGN_lose", "MGN_yarare", "MGN_yarare_help", "MGN_attack_04", "MGN_attack_05", "MGN_attack_01" };

	public string[] bossCamMGN02 = { "cam_idol", "cam_MGN_intro_loop", "cam_MGN_win", "cam_MGN_lose", "cam_MGN_yarare", "cam_MGN_yarare_help", "cam_MGN_attack_04", "cam_MGN_attack_05", "cam_MGN_attack_01" };

	public string[] bossMotMGN03 = { "MGN_kamae", "MGN_intro_loop", "MGN_win", "MGN_lose", "MGN_yarare", "MGN_yarare_help", "MGN_attack_02", "MGN_attack_03", "MGN_attack_04" };

	public string[] bossCamMGN03 = { "cam_idol", "cam_MGN_intro_loop", "cam_MGN_win", "cam_MGN_lose", "cam_MGN_yarare", "cam_MGN_yarare_help", "cam_MGN_attack_02", "cam_MGN_attack_03", "cam_MGN_attack_04" };

	/// <summary>
	/// Four-entry text tables per boss and pattern. Entry 0 is the literal OFF, which textDisp
	/// treats as an instruction to hide the dialogue box rather than as text to show.
	/// </summary>
	protected string[] bossTxtMAM01 = { "OFF", "ここは楽園ではない　死に場所だ", "無謀で粗野で傲慢な若者は　潰される", "見事だ…" };

	protected string[] bossTxtMAM02 = { "OFF", "よく聞け　若者　この壁は高いぞ", "犠牲は　尊き故に美味なもの", "聖剣の称号は　今から貴様の物だ" };

	protected string[] bossTxtMAM03 = { "OFF", "邪魔するな　これは忠告だ", "がっかりだ\n失望感で打ちのめされそうだ", "極めよ　殺しの道を…" };

	protected string[] bossTxtMGE01 = { "OFF", "ここでしか生きられない身だ\n反論はできない", "ランカーは皆\n血の臭いを嗅ぎつける獣なんだ", "夢で逢おう" };

	protected string[] bossTxtMGE02 = { "OFF", "すぐに死なないでくれ\n充実感を得たいんだ", "ああ…\n臓物が焦付くような　充実が欲しい", "血の味がした…" };

	protected string[] bossTxtMGE03 = { "OFF", "キミも血の臭いを嗅いで　ここまで来た\n違うかい？", "惨めだな…", "次に唄う歌は　きっと気に入ってくれる\nそうだよな？" };

	protected string[] bossTxtTGR01 = { "OFF", "ここで逢ったが百年目", "学園で素性を隠すのは\n案外ヘビーなのよ", "嘘だ…！" };

	protected string[] bossTxtTGR02 = { "OFF", "ランキング戦？　わかった…", "やっぱり　ナメてる\nふざけんじゃねーぞ", "負けは　負けだ…" };

	protected string[] bossTxtTGR03 = { "OFF", "相手の技量を確かめるのが定石…", "やっぱり　オマエはナメてる", "生き恥を晒すくらいなら…殺してくれ…" };

	protected string[] bossTxtTYG01 = { "OFF", "殺しても殺しても　全然ダメ…", "ああ　ビール飲みてぇ～\n超ノド乾いた…", "悪いけど　負けた気がしねー" };

	protected string[] bossTxtTYG02 = { "OFF", "これも仕事だよ\n立派な肉体労働なんだよ", "フウ…　マジで疲れた", "負けない…　絶対に負けない…" };

	protected string[] bossTxtTYG03 = { "OFF", "イキがってんじゃねーぞ\n上等だ　コラ", "殺し屋がそんなに偉いかあ？\n…クソガキが", "許せねー　何もかも許せねーよ" };

	protected string[] bossTxtSKE01 = { "OFF", "人を殺すとは\n人の生命を停止させる事じゃない\n全人格をかけて　人格を消す…", "オマエの負けだ\n勝ったのは俺だ", "待て　勝手に終わるな…\nまだ終わっちゃいない…" };

	protected string[] bossTxtSKE02 = { "OFF", "オマエは負けるよ\nこの戦いには勝てない", "オマエはまだ軽すぎる", "許さん…\nこの無念　屈辱をキサマに刻む…" };

	protected string[] bossTxtSKE03 = { "OFF", "全人格をかけて　人格を消す…\n人格を殺すことは簡単じゃない", "人の死に様を　本気で背負ってみろ", "殺し屋が人を殺める覚悟を忘れるな…" };

	protected string[] bossTxtMGN01 = { "OFF", "私　かなり強いですから\nだから　あの～\n本気で来てくださいね", "他の人が1年掛かることを\n私って平然と一日で出来ちゃうんですよ\nへへへ", "ヤダ…\n世界一を証明する証拠が必要なのに…" };

	protected string[] bossTxtMGN02 = { "OFF", "キャ！　見つめないでください！\n妊娠したら　責任取ってくださいね", "結構　頑張ったんですよ\nでも　楽勝でした　へへへ", "わたし　あの　ずっと　ずっと\nあなたのファンになります" };

	protected string[] bossTxtMGN03 = { "OFF", "手抜きすると　すぐに死にますから\n本気で来てくださいね", "私　勝っちゃったんですよ\n凄いですよね", "ヤダ…　ゲロ吐きそうです" };

	/// <summary>
	/// Eight lines per table. __help__ picks one with Random.Range(0, 8), which yields 0 to 7.
	/// Friend gender chooses the table set (0 the Female tables, 1 the Male ones) and friend style
	/// chooses the table within it.
	/// </summary>
	protected string[] helpFemaleAssassin = { "私に任せな！", "ここは私が･･･", "切れ味、試してみる？", "これで１つ貸しだね･･･", "ちょっと邪魔するわよ", "この一撃、受けてみな！", "手加減しないわよっ", "痛くしちゃうよ～" };

	protected string[] helpFemaleHitman = { "私に任せな！", "ここは任せなさい", "この貸しは高いよ？", "我が銃の咆哮を聞け！", "あんた･･･目障りだね", "危ないよ！下がってな！", "・・・・・", "楽にしてあ・げ・る" };

	protected string[] helpFemaleGrappler = { "私に任せな！", "うなれ！あたいの拳！", "おらぁ！", "いきますわよ！", "力の差を思い知りな・･･", "助けに来たよ！", "ちょっと通りがかったもので･･･", "ご機嫌いかが？" };

	protected string[] helpMaleAssassin = { "俺に任せろ！", "ここは私が･･･", "切れ味、試してみるかい？", "これで１つ貸しだな･･･", "ちょっと邪魔するぜ", "この一撃、受けてみよ", "手加減しないわよっ", "痛くしちゃうよ！" };

	protected string[] helpMaleHitman = { "俺に任せろ！", "私に任せなさい", "この貸しは高いぜ？", "我が銃の咆哮を聞け！", "お前･･･目障りだな", "危ないぞ！下がってろ！", "・・・・・", "楽にしてあ・げ・る" };

	protected string[] helpMaleGrappler = { "俺に任せろ！", "うなれ！俺の拳！", "だっしゃぁ！", "いきまーす！", "力の差を思い知るがいい･･･", "助けに来たぜ！", "ちょっと通りがかったもので･･･", "ご機嫌いかが？" };

	protected string[] bossText;

	/// <summary>
	/// Set once in __start__ to one of the bossMot* arrays. bossAction, __fail__ and __help__ read
	/// it by slot, so it must be assigned before __intro__ or __pre_main__ runs.
	/// </summary>
	protected string[] bossMotion;

	/// <summary>
	/// Set together with bossMotion in __start__. It must always point at the camera array of the
	/// same boss and pattern.
	/// </summary>
	protected string[] bossCamera;

	/// <summary>
	/// __help__ indexes both cut-in arrays by the integer value of GetFriendStyle(). Entry i is
	/// used for the Style whose value is i.
	/// </summary>
	protected string[] helpMotion = { "FRD_cutin_ken", "FRD_cutin_gun", "FRD_cutin_nage" };

	protected string[] helpCamera = { "cam_FRD_cutin_ken", "cam_FRD_cutin_gun", "cam_FRD_cutin_nage" };

	/// <summary>
	/// Three-letter boss key set in __start__ from the model path. __help__, __win__ and __lose__
	/// branch on it for boss offsets, finishing sequences and unequipping.
	/// </summary>
	protected string bossName = string.Empty;

	/// <summary>
	/// Current gauge value in __main__, carried into __attack__ to pick the damage multiplier. On a
	/// gauge of 0 to 600, a value of 480 or more scores ×1.1, 120 or less scores ×0.9, and anything
	/// between scores ×1.0.
	/// </summary>
	protected int touchPow;

	/// <summary>
	/// Amount added to touchPow each frame in __main__. __start__ replaces it with the boss
	/// master's level, or with 6 for an unknown model. At 6 the gauge goes from 0 to past 600 in
	/// 101 steps (606).
	/// </summary>
	protected int touchLevel = 6;

	protected float interruptWait = 0.2f;

	/// <summary>
	/// 0, 1 or 2, picking which of the boss's three motion sets is used. It is always 0 in the
	/// tutorial.
	/// </summary>
	protected int bossPattern;

	/// <summary>
	/// Slot of the next boss attack, kept between 6 and 8. __pre_main__ seeds it and __fail__
	/// advances it before each attack.
	/// </summary>
	protected int bossAtk;

	/// <summary>
	/// Required flick direction: 1 up, 2 down, 3 left, 4 right, as mapped in __fail__. __parry__
	/// reads it to choose the slash effect, so it must be set before entering __parry__.
	/// </summary>
	protected int checkSwipe;

	/// <summary>
	/// Shows the full-screen loading mask on wake. It stays up through all of __start__'s loading.
	/// It is hidden in __intro__, or in __pre_main__ on the tutorial path, which skips __intro__.
	/// </summary>
	public override void awakeSub()
	{
		FullNowLoadingMask fullNowLoading = SystemProgram.GetCommonPanelUI().FullNowLoading;
		if (fullNowLoading != null)
		{
			fullNowLoading.show();
		}
	}

	/// <summary>
	/// First state. It swaps common bundles for boss bundles, sets placeholder lives, starts
	/// tutorialMain in tutorial mode, optionally fetches the boss from the server, and loads the
	/// model, stage and motion set. It then hands over to __intro__, or in the tutorial straight to
	/// __pre_main__.
	/// </summary>
	public IEnumerator __start__()
	{
		global::ResourceLoader.UnloadCommonBundles();
		global::ResourceLoader.LoadBossBundles();
		// Every ResourceLoader step in this class follows the same order: load, poll once per
		// frame until ready, use, then unload. Skipping the wait would use assets before they are
		// available.
		while (!global::ResourceLoader.IsBossBundlesReady())
		{
			yield return null;
		}
		// Placeholder lives so the UI has values before the real ones are set in __intro__ or
		// __pre_main__.
		BossUI.initLife(0, 100);
		BossUI.initLife(1, 100);
		// tutorialMain must already be running when __main__ first raises TS0, so it is started
		// here before any battle state.
		if (tutorial)
		{
			StartCoroutine(tutorialMain());
		}
		UnityEngine.MonoBehaviour.print("start boss battle");
		// The common panel may not exist yet, so it is polled every frame before disable() is
		// called on it.
		while (SystemProgram.GetCommonPanelUI() == null)
		{
			yield return null;
		}
		SystemProgram.GetCommonPanelUI().disable();
		CurrentMissionData data = CurrentMissionData.Instance();
		int boss_no = data.areaNo;
		MonoBehaviour.print("boss_no=" + boss_no);
		int area_id = data.areaID;
		// With reqDataToServer off, the server call is skipped and the battle uses
		// currentBossMaster as it already is.
		if (reqDataToServer)
		{
			SysaTra.APIRespBossGet respbody = null;
			bool bApiCallEnd = false;
			bool bApiCallError = false;
			SyretixBossGetApiArgs args = new SyretixBossGetApiArgs
			{
				area = area_id
			};
			// Both callbacks set bApiCallEnd, so the wait loop below ends on success, on a non-OK
			// status and on a transport error. Only an OK status sets respbody.
			SyretixApi.bossGet(args, delegate(SyretixApiResponse hoge)
			{
				SysaTra.APIRespBossGet resp = new SysaTra.APIRespBossGet(hoge.result);
				SyretixApiResponse.Status status = (SyretixApiResponse.Status)hoge.status;
				if (status == SyretixApiResponse.Status.OK)
				{
					UserData userData = UserData.Instance();
					// Each of the three updates has its own try, so a missing or malformed key
					// skips only that update and the others still run.
					try
					{
						JsonData playerUpdate = hoge.result["playerUpdate"];
						if (playerUpdate != null)
						{
							userData.updatePlayerUpdate(playerUpdate);
						}
					}
					catch (Exception)
					{
					}
					try
					{
						JsonData player = hoge.result["player"];
						if (player != null)
						{
							userData.updatePlayer(player);
						}
					}
					catch (Exception)
					{
					}
					try
					{
						JsonData userUpdate = hoge.result["userUpdate"];
						if (userUpdate != null)
						{
							userData.updatePlayerUpdate(userUpdate);
						}
					}
					catch (Exception)
					{
					}
					try
					{
						respbody = resp;
					}
					catch (Exception ex)
					{
						string logstr = ("reqnmhspapi ok_block: " + ex.ToString()).ToString();
						NetLogger.AppLog(logstr, "SBossPlayer", 167);
						UnityEngine.Debug.LogError(logstr);
					}
				}
				else
				{
					// On a non-OK status, PopupBoard shows a communication error with my_room as
					// its argument, and respbody stays null.
					bApiCallError = true;
					PopupBoard.CommunicationError(status, "my_room");
				}
				bApiCallEnd = true;
			}, delegate(OsaError errcode)
			{
				PopupBoard.CommunicationError(errcode, "my_room");
				bApiCallEnd = true;
				bApiCallError = true;
			});
			while (!bApiCallEnd)
			{
				yield return null;
			}
			// A null respbody means the call did not succeed. The coroutine ends here without
			// calling changeCurrent, so the battle never advances past loading.
			if (respbody == null)
			{
				yield break;
			}
		}
		SystemProgram.GetCommonPanelUI().DisableBackground();
		global::ResourceLoader.LoadBossModelBundles(boss_no);
		while (!global::ResourceLoader.IsBossModelBundlesReady(boss_no))
		{
			yield return null;
		}
		// Derives a short model key from the model path. It drops everything up to the last slash,
		// then drops the extension from the last dot, then keeps the first six characters.
		// Example: X/Y/chrPLC123.abc becomes chrPLC123.abc, then chrPLC123, then chrPLC, which
		// selects LoadComponentModel. Character/Npc/SKE001 becomes SKE001 and goes to
		// LoadStandalone.
		string modelName = new StringBuilder().Append(currentBossMaster.model).ToString();
		int lastSlashPos = new StringBuilder().Append(currentBossMaster.model).ToString().LastIndexOf("/");
		if (lastSlashPos >= 0)
		{
			modelName = modelName.Substring(lastSlashPos + 1);
		}
		// lastSlashPos is reused here to hold the position of the last dot.
		lastSlashPos = modelName.LastIndexOf(".");
		if (lastSlashPos >= 0)
		{
			modelName = modelName.Substring(0, lastSlashPos);
		}
		modelName = RuntimeServices.Mid(modelName, 0, 6);
		if (modelName == "chrPLC")
		{
			LoadComponentModel(0, new StringBuilder().Append(currentBossMaster.model).ToString());
		}
		else
		{
			LoadStandalone(0, new StringBuilder().Append(currentBossMaster.model).ToString());
		}
		// The boss master's level becomes the gauge speed used by __main__.
		touchLevel = currentBossMaster.level;
		// setStageIndex turns the boss background into a stage number, which drives the stage
		// bundle load. The bundle is unloaded right after its main asset has been instantiated.
		int no = PVPStageTable.Instance().setStageIndex(currentBossMaster.bg);
		global::ResourceLoader.LoadStageBundles(no);
		while (!global::ResourceLoader.IsStageBundlesReady(no))
		{
			yield return null;
		}
		global::ResourceLoader.InstantiateStageMainAsset(no);
		global::ResourceLoader.UnloadStageBundles(no);
		// Random.Range with int bounds excludes the upper bound, so this gives 0, 1 or 2.
		bossPattern = tutorial ? 0 : UnityEngine.Random.Range(0, 3);
		// The exact model path decides the boss key, the weapons attached through LoadAndEquip on
		// character 0, and which motion set is used.
		string modelPath = currentBossMaster.model;
		if (modelPath == "Character/Npc/SKE001")
		{
			bossName = "SKE";
			LoadAndEquip(0, "Wpn_R", "Weapon/Weapon_Boss/OBJ1012");
			LoadAndEquip(0, "Wpn_L", "Weapon/Weapon_Boss/OBJ1011");
			if (bossPattern == 0)
			{
				bossMotion = bossMotSKE01;
				bossCamera = bossCamSKE01;
			}
			else if (bossPattern == 1)
			{
				bossMotion = bossMotSKE02;
				bossCamera = bossCamSKE02;
			}
			else
			{
				bossMotion = bossMotSKE03;
				bossCamera = bossCamSKE03;
			}
		}
		else if (modelPath == "Character/Npc/TGR001")
		{
			bossName = "TGR";
			LoadAndEquip(0, "WPN_R", "Weapon/Weapon_Boss/OBJ201");
			if (bossPattern == 0)
			{
				bossMotion = bossMotTGR01;
				bossCamera = bossCamTGR01;
			}
			else if (bossPattern == 1)
			{
				bossMotion = bossMotTGR02;
				bossCamera = bossCamTGR02;
			}
			else
			{
				bossMotion = bossMotTGR03;
				bossCamera = bossCamTGR03;
			}
		}
		else if (modelPath == "Character/Npc/MAM001")
		{
			bossName = "MAM";
			LoadAndEquip(0, "WPN_R", "Weapon/Weapon_Boss/OBJ215");
			if (bossPattern == 0)
			{
				bossMotion = bossMotMAM01;
				bossCamera = bossCamMAM01;
			}
			else if (bossPattern == 1)
			{
				bossMotion = bossMotMAM02;
				bossCamera = bossCamMAM02;
			}
			else
			{
				bossMotion = bossMotMAM03;
				bossCamera = bossCamMAM03;
			}
		}
		else if (modelPath == "Character/Npc/MGN001")
		{
			bossName = "MGN";
			LoadAndEquip(0, "WPN_R", "Weapon/Weapon_Boss/OBJ1023");
			if (bossPattern == 0)
			{
				bossMotion = bossMotMGN01;
				bossCamera = bossCamMGN01;
			}
			else if (bossPattern == 1)
			{
				bossMotion = bossMotMGN02;
				bossCamera = bossCamMGN02;
			}
			else
			{
				bossMotion = bossMotMGN03;
				bossCamera = bossCamMGN03;
			}
		}
		else if (modelPath == "Character/Npc/MGE001")
		{
			bossName = "MGE";
			LoadAndEquip(0, "WPN_R", "Weapon/Weapon_Boss/OBJ211");
			LoadAndEquip(0, "WPN_L", "Weapon/Weapon_Boss/OBJ210");
			if (bossPattern == 0)
			{
				bossMotion = bossMotMGE01;
				bossCamera = bossCamMGE01;
			}
			else if (bossPattern == 1)
			{
				bossMotion = bossMotMGE02;
				bossCamera = bossCamMGE02;
			}
			else
			{
				bossMotion = bossMotMGE03;
				bossCamera = bossCamMGE03;
			}
		}
		else if (modelPath == "Character/Npc/TYG001")
		{
			bossName = "TYG";
			LoadAndEquip(0, "WPN_R", "Weapon/Weapon_Boss/OBJ202");
			if (bossPattern == 0)
			{
				bossMotion = bossMotTYG01;
				bossCamera = bossCamTYG01;
			}
			else if (bossPattern == 1)
			{
				bossMotion = bossMotTYG02;
				bossCamera = bossCamTYG02;
			}
			else
			{
				bossMotion = bossMotTYG03;
				bossCamera = bossCamTYG03;
			}
		}
		else
		{
			touchLevel = 6;
			bossName = "SKE";
			if (bossPattern == 0)
			{
				bossMotion = bossMotSKE01;
				bossCamera = bossCamSKE01;
			}
			else if (bossPattern == 1)
			{
				bossMotion = bossMotSKE02;
				bossCamera = bossCamSKE02;
			}
			else
			{
				bossMotion = bossMotSKE03;
				bossCamera = bossCamSKE03;
			}
		}
		// The model bundles are unloaded only after the model and its weapons have been requested.
		global::ResourceLoader.UnloadBossModelBundles(boss_no);
		// The tutorial skips __intro__ and its dialogue. __pre_main__ then sets the tutorial's
		// fixed lives.
		if (tutorial)
		{
			// Every state hand-off in this class erases effects first when eraseAllEffectAtGo is
			// set, so effects from one state do not carry into the next.
			if (eraseAllEffectAtGo)
			{
				EraseAllEffects();
			}
			changeCurrent("__pre_main__", "pre_main");
		}
		else
		{
			if (eraseAllEffectAtGo)
			{
				EraseAllEffects();
			}
			changeCurrent("__intro__", "intro");
		}
	}

	/// <summary>
	/// Name of the coroutine the base class starts first. Each state then names its successor
	/// through changeCurrent.
	/// </summary>
	protected override string InitialState()
	{
		return "__start__";
	}

	/// <summary>
	/// Intro state. It plays the intro music, motion and dialogue, waits for a tap, then sets the
	/// real lives and moves on to __pre_main__.
	/// </summary>
	public IEnumerator __intro__()
	{
		global::ResourceLoader.LoadBossBGMBundles();
		while (!global::ResourceLoader.IsBossBGMBundlesReady())
		{
			yield return null;
		}
		BgmStart("Boss/BGM/Time_To_Scream", false);
		global::ResourceLoader.UnloadBossBGMBundles();
		// Slot 1 is the intro motion and camera.
		bossAction(1);
		yield return null;
		FullNowLoadingMask fullNowLoading = SystemProgram.GetCommonPanelUI().FullNowLoading;
		if (fullNowLoading != null)
		{
			fullNowLoading.hide();
		}
		textDisp(getBossSerif());
		while (!inp_touch)
		{
			yield return null;
		}
		EmitSound("Boss/sys_kettei1", 0f);
		// Player life is equipment defence plus 100 per level. The arithmetic is checked, so an
		// overflow throws instead of wrapping. Example: defence 350 at level 12 gives 350 + 1200 =
		// 1550.
		int playerLifeMax = checked(equipDefenceTotal() + (getPlayerLevel() * 100));
		BossUI.initLife(0, playerLifeMax);
		// Boss life is the boss master's defence value.
		BossUI.initLife(1, currentBossMaster.defence);
		textDisp("OFF");
		yield return new WaitForSeconds(1f);
		if (eraseAllEffectAtGo)
		{
			EraseAllEffects();
		}
		changeCurrent("__pre_main__", "pre_main");
	}

	/// <summary>
	/// Sets up the battle loop: fixed tutorial lives, battle music from the boss master, the life
	/// display, the idle motion, and the first boss attack slot.
	/// </summary>
	public IEnumerator __pre_main__()
	{
		yield return null;
		if (tutorial)
		{
			// Tutorial boss life is 59 and each tutorial player hit deals a fixed 20. The third
			// hit (59 − 60 = −1) wins, which is the round in which tutorialMain expects TS7.
			BossUI.initLife(0, 100);
			BossUI.initLife(1, 59);
		}
		// Stops whatever the intro left playing on this object's AudioSource before the battle
		// track starts.
		AudioSource audio = gameObject.GetComponent<AudioSource>();
		if (audio != null)
		{
			audio.Stop();
		}
		int areaNo = CurrentMissionData.Instance().areaNo;
		global::ResourceLoader.LoadBossMainBGMBundles(areaNo);
		while (!global::ResourceLoader.IsBossMainBGMBundlesReady(areaNo))
		{
			yield return null;
		}
		BgmStart(new StringBuilder().Append(currentBossMaster.bgm).ToString(), true);
		global::ResourceLoader.UnloadBossMainBGMBundles(areaNo);
		lifeDisp(true);
		bossAction(0);
		yield return new WaitForSeconds(1f);
		yield return null;
		FullNowLoadingMask fullNowLoading = SystemProgram.GetCommonPanelUI().FullNowLoading;
		if (fullNowLoading != null)
		{
			fullNowLoading.hide();
		}
		// Seeds the attack slot at 6 to 8. __fail__ increments before use, so the tutorial's first
		// boss attack plays slot 7.
		bossAtk = tutorial ? 6 : UnityEngine.Random.Range(0, 3) + 6;
		if (eraseAllEffectAtGo)
		{
			EraseAllEffects();
		}
		changeCurrent("__main__", "main");
	}

	/// <summary>
	/// One player turn. It may branch to __help__; otherwise it runs the timing gauge until a tap
	/// and goes to __attack__.
	/// </summary>
	public IEnumerator __main__()
	{
		UnityEngine.MonoBehaviour.print(BossUI.Life[0] + " vs " + BossUI.Life[1]);
		bossAction(0);
		int targetLevel = touchLevel;
		// Gauge ceiling. touchPow wraps to 0 once it goes past this value.
		int targetMax = 600;
		// Random start on the gauge: Range(0, 50) gives 0 to 49, and times 10 that is 0 to 490 in
		// steps of 10. The tutorial fixes the start at 430.
		touchPow = checked(UnityEngine.Random.Range(0, 50) * 10);
		if (tutorial)
		{
			touchPow = 430;
		}
		// Help is checked before the gauge appears, so a help turn replaces the player's attack
		// for that round. helpOdds is 0 in the tutorial, so this never fires there.
		if (UnityEngine.Random.Range(0, 100) < helpOdds && HasFriend())
		{
			if (eraseAllEffectAtGo)
			{
				EraseAllEffects();
			}
			changeCurrent("__help__", "help");
			yield break;
		}
		// Each tutorial step sets its name, raises tutorialStop, and spins until tutorialMain
		// clears the flag after showing its guidance.
		if (tutorial)
		{
			tutorialStepName = "TS0";
			tutorialStop = true;
			while (tutorialStop)
			{
				yield return null;
			}
		}
		BossUI.enable("/Target");
		BossUI.enable("/BottomTime");
		BossUI.SetSliderValue("/Time/Progress Bar", touchPow, targetMax);
		if (tutorial)
		{
			tutorialStepName = "TS1";
			tutorialStop = true;
			while (tutorialStop)
			{
				yield return null;
			}
		}
		// The tutorial loop below ends once timer passes 0.4, so timer is cleared first.
		timer = 0;
		// In the tutorial the gauge climbs from 430 for a short while before TS2, bringing it
		// toward the 480 great-hit threshold before the tap.
		if (tutorial)
		{
			while (true)
			{
				BossUI.SetSliderValue("/Time/Progress Bar", touchPow, targetMax);
				touchPow = checked(touchPow + targetLevel);
				if (timer > 0.4f)
				{
					break;
				}
				yield return null;
			}
			if (tutorial)
			{
				tutorialStepName = "TS2";
				tutorialStop = true;
				while (tutorialStop)
				{
					yield return null;
				}
			}
		}
		// Main gauge loop. The slider is redrawn every frame. A tap, or any frame in the tutorial,
		// fires the attack with the current touchPow; otherwise the gauge climbs by targetLevel
		// and wraps back to 0 once past 600. Example at touchLevel 6 from 490: the 19th step
		// reaches 604, which resets to 0.
		while (true)
		{
			BossUI.SetSliderValue("/Time/Progress Bar", touchPow, targetMax);
			if (inp_touch || tutorial)
			{
				UnityEngine.MonoBehaviour.print("touchPow = " + touchPow);
				// touchPow no longer changes during this 0.2 s wait, so the value at the tap is
				// the one __attack__ scores.
				yield return new WaitForSeconds(0.2f);
				BossUI.disable("/Target");
				BossUI.disable("/BottomTime");
				BossUI.disable("/Time");
				if (eraseAllEffectAtGo)
				{
					EraseAllEffects();
				}
				changeCurrent("__attack__", "attack");
				break;
			}
			touchPow = checked(touchPow + targetLevel);
			if (touchPow > targetMax)
			{
				touchPow = 0;
			}
			yield return null;
		}
	}

	/// <summary>
	/// Player's attack. It plays the boss's slot-4 reaction, scores the gauge value, and removes
	/// boss life. It then goes to __win__, or, once the camera finishes, to __fail__ for the boss's
	/// reply.
	/// </summary>
	public IEnumerator __attack__()
	{
		bossAction(4);
		if (tutorial)
		{
			System.Action callback2 = delegate
			{
				EmitSound("Boss/enm_BykeHikare_b", 0f);
			};
			EmitEffect("Prefabs/Eff_Boss_Tap", 0f, 1.4f, -0.5f, 0f, 1f, callback2);
			// A decLife result that is not above zero counts as the boss being defeated. In
			// noDamageMode, decLife is not called at all and no win can happen.
			if (!noDamageMode && !(BossUI.decLife(1, 20) > 0))
			{
				if (eraseAllEffectAtGo)
				{
					EraseAllEffects();
				}
				changeCurrent("__win__", "win");
				yield break;
			}
		}
		else
		{
			UnityEngine.MonoBehaviour.print("atk_total = " + equipAttackTotal(EnumsModule.StyleToEquipmentType(currentPlayerStyle())));
			double bossdmg;
			// Thresholds on the 0 to 600 gauge: 480 and above is a great hit at 110% of
			// equipAttackTotal, 120 and below is a failed hit at 90%, and anything else is 100%.
			// Example: an attack total of 500 gives 550, 450 or 500.
			if (touchPow >= 480)
			{
				bossdmg = equipAttackTotal(EnumsModule.StyleToEquipmentType(currentPlayerStyle())) * 1.1;
				BossUI.enable("/LogoGreat");
				System.Action callback = delegate
				{
				};
				checked
				{
					for (int i = 0; i < 3; i++)
					{
						EmitEffect("Prefabs/Eff_Boss_Tap", 0f, 1f, -0.5f, 0f, 1f, callback);
					}
					EmitSound("Boss/enm_BykeHikare_b", 0f);
					// A great hit also raises interruptOdds by 10, making the boss's next attack
					// more likely to offer a flick window.
					interruptOdds += 10;
				}
			}
			else if (touchPow <= 120)
			{
				bossdmg = equipAttackTotal(EnumsModule.StyleToEquipmentType(currentPlayerStyle())) * 0.9;
				BossUI.enable("/Failed/LogoHollyshit");
				System.Action callback = delegate
				{
					EmitSound("Boss/enm_BykeHikare_b", 0f);
				};
				EmitEffect("Prefabs/Eff_Boss_Tap", 0f, 1.4f, -0.5f, 0f, 1f, callback);
			}
			else
			{
				bossdmg = equipAttackTotal(EnumsModule.StyleToEquipmentType(currentPlayerStyle()));
				System.Action callback = delegate
				{
					EmitSound("Boss/enm_BykeHikare_b", 0f);
				};
				EmitEffect("Prefabs/Eff_Boss_Tap", 0f, 1.4f, -0.5f, 0f, 1f, callback);
			}
			UnityEngine.MonoBehaviour.print("bossdmg = " + bossdmg);
			// Damage is cast to float for decLife. The win check works the same way as in the
			// tutorial branch.
			if (!noDamageMode && !(BossUI.decLife(1, (float)bossdmg) > 0))
			{
				if (eraseAllEffectAtGo)
				{
					EraseAllEffects();
				}
				changeCurrent("__win__", "win");
				yield break;
			}
		}
		// The logos stay for one second, then the state waits for the reaction camera before the
		// boss replies.
		yield return new WaitForSeconds(1f);
		BossUI.disable("/LogoGreat");
		BossUI.disable("/Failed");
		while (IsCameraPlaying)
		{
			yield return null;
		}
		if (tutorial)
		{
			tutorialStepName = "TS3";
			tutorialStop = true;
			while (tutorialStop)
			{
				yield return null;
			}
		}
		if (eraseAllEffectAtGo)
		{
			EraseAllEffects();
		}
		changeCurrent("__fail__", "fail");
	}

	/// <summary>
	/// Boss's reply. It advances the attack slot and schedules damage to the player through
	/// bossEFFSE. It may then offer a slowed-time flick window that leads to __parry__. Finally it
	/// checks for a loss and returns to __main__.
	/// </summary>
	public IEnumerator __fail__()
	{
		bool bInterrupt = false;
		checked
		{
			if (tutorial)
			{
				tutorialStepName = "TS4";
				tutorialStop = true;
				while (tutorialStop)
				{
					yield return null;
				}
			}
			// Cycles through slots 6, 7 and 8. From 8 the increment gives 9, which resets to 6.
			bossAtk++;
			if (bossAtk > 8)
			{
				bossAtk = 6;
			}
			UnityEngine.MonoBehaviour.print("boss motion = " + bossMotion[bossAtk]);
			bossAction(bossAtk);
			if (tutorial)
			{
				// The tutorial uses a flat 20 damage per boss attack instead of the level formula.
				bossEFFSE(20f, bossMotion[bossAtk]);
			}
			else
			{
				// Damage reduction grows with level: level/1000, capped at 0.5, and the boss deals
				// attack × (1 − that). Example: attack 1000 at level 200 gives 1000 − 200 = 800.
				// From level 500 upward it is always 500.
				double playerLevelED = getPlayerLevel() / 1000.0;
				if (!(playerLevelED < 0.5))
				{
					playerLevelED = 0.5;
				}
				double bossAtkCut = currentBossMaster.attack * playerLevelED;
				UnityEngine.MonoBehaviour.print("boss_atk = " + currentBossMaster.attack);
				UnityEngine.MonoBehaviour.print("bossAtkCut = " + bossAtkCut);
				bossEFFSE((float)((double)currentBossMaster.attack - bossAtkCut), bossMotion[bossAtk]);
			}
			UnityEngine.MonoBehaviour.print("interruptOdds = " + interruptOdds);
			// Random.Range(0, 100) < interruptOdds. A value of 40 succeeds for 40 of the 100
			// values; the tutorial forces success with 9999.
			if (UnityEngine.Random.Range(0, 100) < interruptOdds)
			{
				bInterrupt = false;
				// timing holds three values in seconds: the delay before the window, the early
				// period in which any swipe fails, and the time allowed for the required swipe.
				// All three zero means the motion has no window.
				double[] timing = interruptSetting(bossMotion[bossAtk]);
				// A motion with no window cannot be interrupted, so the odds rise by 30 as if the
				// roll had failed. The tutorial bypasses this check and always reaches the flick
				// step.
				if (timing[0] == 0.0 && timing[1] == 0.0 && timing[2] == 0.0 && !tutorial)
				{
					interruptOdds += 30;
				}
				else
				{
					interruptOdds -= 20;
					// Tutorial shortcut without the timed windows. It shows the left arrow, holds
					// at TS5 until tutorialMain sees a left swipe, then goes to __parry__ with
					// checkSwipe 3.
					if (tutorial)
					{
						BossUI.enable("/Flick/FlickLeft");
						if (tutorial)
						{
							tutorialStepName = "TS5";
							tutorialStop = true;
							while (tutorialStop)
							{
								yield return null;
							}
						}
						BossUI.disable("/Flick");
						checkSwipe = 3;
						if (eraseAllEffectAtGo)
						{
							EraseAllEffects();
						}
						changeCurrent("__parry__", "parry");
						yield break;
					}
					if (timing[0] > 0.0)
					{
						yield return new WaitForSeconds((float)timing[0]);
					}
					// Game time is slowed to 0.2 for the whole window, and every way out of the
					// window restores it to 1 below.
					UnityEngine.Time.timeScale = 0.2f;
					timer = 0;
					// Early period: any swipe at all counts as a failed interrupt. Because timer
					// was just set to 0, the loop runs at least once even when timing[1] is 0.
					while (timing[1] - (double)timer >= 0.0 && !bInterrupt)
					{
						if (inp_swipe != 0)
						{
							bInterrupt = true;
						}
						yield return null;
					}
					if (!bInterrupt)
					{
						timer = 0;
						// Random direction 1 to 4, since Range(0, 4) gives 0 to 3. The comparison
						// below assumes inp_swipe cast to int uses the same 1 to 4 numbering as
						// these arrows.
						checkSwipe = UnityEngine.Random.Range(0, 4) + 1;
						if (tutorial)
						{
							checkSwipe = 3;
						}
						int swipeDir = checkSwipe;
						if (swipeDir == 1)
						{
							BossUI.enable("/Flick/FlickUp");
						}
						else if (swipeDir == 2)
						{
							BossUI.enable("/Flick/FlickDown");
						}
						else if (swipeDir == 3)
						{
							BossUI.enable("/Flick/FlickLeft");
						}
						else if (swipeDir == 4)
						{
							BossUI.enable("/Flick/FlickRight");
						}
						else
						{
							throw new MatchError(new StringBuilder().Append("`checkSwipe` failed to match `").Append(swipeDir).Append("`")
								.ToString());
						}
						BossUI.enable("/BottomTime");
						// Waits for the matching swipe while the bar shows the time left out of
						// timing[2]. Running out of time counts as a failure. A wrong direction
						// does not fail; the loop just keeps waiting.
						while ((int)inp_swipe != checkSwipe && !bInterrupt)
						{
							BossUI.SetSliderValue("/Time/Progress Bar", (float)(timing[2] - timer), (float)timing[2]);
							if (timing[2] - (double)timer <= 0.0)
							{
								bInterrupt = true;
							}
							yield return null;
						}
					}
					UnityEngine.Time.timeScale = 1f;
					BossUI.disable("/Flick");
					BossUI.disable("/BottomTime");
					BossUI.disable("/Time");
					// bInterrupt true here means the attempt failed, by an early swipe or a
					// timeout. Only a clean match goes to __parry__.
					if (bInterrupt)
					{
						BossUI.enable("/Failed/LogoHollyshit");
						yield return new WaitForSeconds(1f);
						BossUI.disable("/Failed/LogoHollyshit");
					}
					else
					{
						if (eraseAllEffectAtGo)
						{
							EraseAllEffects();
						}
						changeCurrent("__parry__", "parry");
						yield break;
					}
				}
			}
			else
			{
				// A failed roll also adds 30. Example: 40 becomes 70, then 100, after which every
				// roll succeeds until an opened window takes off 20.
				interruptOdds += 30;
			}
			// The loss check runs only after the attack camera has finished.
			while (IsCameraPlaying)
			{
				yield return null;
			}
			// Player life that is not above zero ends the battle, except in the tutorial, which
			// always returns to __main__.
			if (!tutorial && !(BossUI.Life[0] > 0))
			{
				if (eraseAllEffectAtGo)
				{
					EraseAllEffects();
				}
				changeCurrent("__lose__", "lose");
			}
			else
			{
				if (eraseAllEffectAtGo)
				{
					EraseAllEffects();
				}
				changeCurrent("__main__", "main");
			}
		}
	}

	/// <summary>
	/// Successful interrupt. It shows the success logo, plays three slash effects in the swiped
	/// direction and a deflect sound, then returns to __main__ after the camera.
	/// </summary>
	public IEnumerator __parry__()
	{
		bossAction(4);
		BossUI.enable("/LogoSuccess");
		string effName = "Eff_Boss_Slash_U";
		// Both paths into this state set checkSwipe to 1 to 4 (the tutorial sets 3). The
		// MatchError branch is reached only for any other value.
		int swipeDir = checkSwipe;
		if (swipeDir == 1)
		{
			effName = "Eff_Boss_Slash_U";
		}
		else if (swipeDir == 2)
		{
			effName = "Eff_Boss_Slash_D";
		}
		else if (swipeDir == 3)
		{
			effName = "Eff_Boss_Slash_L";
		}
		else if (swipeDir == 4)
		{
			effName = "Eff_Boss_Slash_R";
		}
		else
		{
			throw new MatchError(new StringBuilder().Append("`checkSwipe` failed to match `").Append(swipeDir).Append("`")
				.ToString());
		}
		checked
		{
			for (int i = 0; i < 3; i++)
			{
				System.Action callback = delegate
				{
				};
				EmitEffect("Prefabs/" + effName, 0f, 1.4f, -0.5f, 0f, 1f, callback);
			}
			EmitSound("Boss/tgr_katana_hajikare", 0f);
			yield return new WaitForSeconds(1f);
			BossUI.disable("/LogoSuccess");
			while (IsCameraPlaying)
			{
				yield return null;
			}
			if (tutorial)
			{
				tutorialStepName = "TS6";
				tutorialStop = true;
				while (tutorialStop)
				{
					yield return null;
				}
			}
			if (eraseAllEffectAtGo)
			{
				EraseAllEffects();
			}
			changeCurrent("__main__", "main");
		}
	}

	/// <summary>
	/// Friend assist. It hides the player, loads the friend into slot 1, and shows a line and a
	/// cut-in for the friend's style. It then plays one of seven random finishing motions against
	/// the boss and deals the player's full attack total to the boss.
	/// </summary>
	public IEnumerator __help__()
	{
		enableChar(0, false);
		LoadFriendAvatar(1);
		while (!getChar(1).isReady())
		{
			yield return null;
		}
		// Gender 0 picks the female tables and 1 the male ones. Any other value shows no line, but
		// the cut-in still plays.
		if (GetFriendGender() == 0)
		{
			Style friendStyle = GetFriendStyle();
			if (friendStyle == Style.ASSASSIN)
			{
				textDisp(helpFemaleAssassin[UnityEngine.Random.Range(0, 8)]);
			}
			else if (friendStyle == Style.HITMAN)
			{
				textDisp(helpFemaleHitman[UnityEngine.Random.Range(0, 8)]);
			}
			else if (friendStyle == Style.GRAPPLER)
			{
				textDisp(helpFemaleGrappler[UnityEngine.Random.Range(0, 8)]);
			}
			else
			{
				throw new MatchError(new StringBuilder().Append("`friend_style` failed to match `").Append(friendStyle).Append("`")
					.ToString());
			}
		}
		else if (GetFriendGender() == 1)
		{
			Style friendStyle = GetFriendStyle();
			if (friendStyle == Style.ASSASSIN)
			{
				textDisp(helpMaleAssassin[UnityEngine.Random.Range(0, 8)]);
			}
			else if (friendStyle == Style.HITMAN)
			{
				textDisp(helpMaleHitman[UnityEngine.Random.Range(0, 8)]);
			}
			else if (friendStyle == Style.GRAPPLER)
			{
				textDisp(helpMaleGrappler[UnityEngine.Random.Range(0, 8)]);
			}
			else
			{
				throw new MatchError(new StringBuilder().Append("`friend_style` failed to match `").Append(friendStyle).Append("`")
					.ToString());
			}
		}
		// Both cut-in arrays are indexed by the Style's integer value.
		PlayMotion(1, helpMotion[(int)GetFriendStyle()], false);
		PlayCamera(helpCamera[(int)GetFriendStyle()]);
		while (IsCameraPlaying)
		{
			yield return null;
		}
		textDisp("OFF");
		enableChar(0, true);
		ICharModel friendch = getChar(1);
		friendch.rootObject().transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		// Random motion number 1 to 7. helpEFFSE has a case for each of the 21 style and number
		// combinations, so a hit effect always plays here.
		int idx = checked(UnityEngine.Random.Range(0, 7) + 1);
		Style style = GetFriendStyle();
		if (style == Style.ASSASSIN)
		{
			PlayMotion(1, "mot_ken_kati_N_" + idx, false);
			helpEFFSE("mot_ken_kati_N_" + idx);
			// Each motion number sets its own friend Z offset, and some also add a short wait.
			// Numbers without a case fall to the default, Z 0.5 here.
			switch (idx)
			{
			case 2:
				friendch = getChar(1);
				friendch.rootObject().transform.localPosition = new Vector3(0f, 0f, 0.7f);
				break;
			case 4:
				friendch = getChar(1);
				friendch.rootObject().transform.localPosition = new Vector3(0f, 0f, 1f);
				yield return new WaitForSeconds(0.2f);
				break;
			case 5:
				friendch = getChar(1);
				friendch.rootObject().transform.localPosition = new Vector3(0f, 0f, 1.5f);
				yield return new WaitForSeconds(0.1f);
				break;
			case 7:
				friendch = getChar(1);
				friendch.rootObject().transform.localPosition = new Vector3(0f, 0f, 0.6f);
				yield return new WaitForSeconds(0.2f);
				break;
			default:
				friendch = getChar(1);
				friendch.rootObject().transform.localPosition = new Vector3(0f, 0f, 0.5f);
				yield return new WaitForSeconds(0.1f);
				break;
			}
		}
		else if (style == Style.HITMAN)
		{
			PlayMotion(1, "mot_gun_kati_N_" + idx, false);
			helpEFFSE("mot_gun_kati_N_" + idx);
			switch (idx)
			{
			case 1:
				friendch = getChar(1);
				friendch.rootObject().transform.localPosition = new Vector3(0f, 0f, 0.5f);
				yield return new WaitForSeconds(0.1f);
				break;
			case 2:
				friendch = getChar(1);
				friendch.rootObject().transform.localPosition = new Vector3(-1f, 0f, -1.2f);
				yield return new WaitForSeconds(0.2f);
				break;
			case 6:
				friendch = getChar(1);
				friendch.rootObject().transform.localPosition = new Vector3(0f, 0f, 1f);
				yield return new WaitForSeconds(0.3f);
				break;
			case 7:
				friendch = getChar(1);
				friendch.rootObject().transform.localPosition = new Vector3(0f, 0f, 2.5f);
				yield return new WaitForSeconds(0.2f);
				break;
			default:
				friendch = getChar(1);
				friendch.rootObject().transform.localPosition = new Vector3(0f, 0f, 0.5f);
				yield return new WaitForSeconds(0.1f);
				break;
			}
		}
		else
		{
			PlayMotion(1, "mot_nage_kati_N_" + idx, false);
			helpEFFSE("mot_nage_kati_N_" + idx);
			// Grappler offsets. Numbers 6 and 7 use the default Z of 1, and only number 2 adds a
			// wait.
			switch (idx)
			{
			case 1:
				friendch = getChar(1);
				friendch.rootObject().transform.localPosition = new Vector3(0f, 0f, 1f);
				break;
			case 2:
				friendch = getChar(1);
				friendch.rootObject().transform.localPosition = new Vector3(0f, 0f, 1.5f);
				yield return new WaitForSeconds(0.1f);
				break;
			case 3:
				friendch = getChar(1);
				friendch.rootObject().transform.localPosition = new Vector3(0f, 0f, 2f);
				break;
			case 4:
				friendch = getChar(1);
				friendch.rootObject().transform.localPosition = new Vector3(0f, 0f, 0.7f);
				break;
			case 5:
				friendch = getChar(1);
				friendch.rootObject().transform.localPosition = new Vector3(0f, 0f, 0.7f);
				break;
			default:
				friendch = getChar(1);
				friendch.rootObject().transform.localPosition = new Vector3(0f, 0f, 1f);
				break;
			}
		}
		PlayCamera("cam_ken_kati_Y_1");
		// The boss plays slot 4 during the finisher. SKE and MAM get their own Z offsets; every
		// boss is put back at the origin after the camera.
		PlayMotion(0, bossMotion[4], false);
		if (bossName == "SKE")
		{
			friendch = getChar(0);
			friendch.rootObject().transform.localPosition = new Vector3(0f, 0f, 0.4f);
		}
		else if (bossName == "MAM")
		{
			friendch = getChar(0);
			friendch.rootObject().transform.localPosition = new Vector3(0f, 0f, -0.2f);
		}
		else
		{
			friendch = getChar(0);
			friendch.rootObject().transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		while (IsCameraPlaying)
		{
			yield return null;
		}
		// Slot 1 is destroyed before the damage is applied. The friend's hit uses the player's own
		// equipment attack total at ×1.0.
		destroyChar(1);
		friendch = getChar(0);
		friendch.rootObject().transform.localPosition = new Vector3(0f, 0f, 0f);
		if (!noDamageMode && !(BossUI.decLife(1, equipAttackTotal(EnumsModule.StyleToEquipmentType(currentPlayerStyle()))) > 0))
		{
			if (eraseAllEffectAtGo)
			{
				EraseAllEffects();
			}
			changeCurrent("__win__", "win");
			yield break;
		}
		// Slot 5 is the boss's reaction after the help.
		bossAction(5);
		while (IsCameraPlaying)
		{
			yield return null;
		}
		// Setting helpOdds to 0 makes every later __main__ round fail the help roll.
		helpOdds = 0;
		if (eraseAllEffectAtGo)
		{
			EraseAllEffects();
		}
		changeCurrent("__main__", "main");
	}

	/// <summary>
	/// Victory. It hides the HUD, plays a boss-specific defeat sequence and the victory jingle, and
	/// reports the result to the server outside the tutorial. It then waits for a tap on the boss's
	/// closing line and changes scene.
	/// </summary>
	public IEnumerator __win__()
	{
		bool bApiCallEnd2 = false;
		bool bApiCallError2 = false;
		lifeDisp(false);
		BossUI.disable("/LogoGreat");
		BossUI.disable("/Failed");
		string name = bossName;
		if (name == "SKE")
		{
			bossAction(3);
			yield return new WaitForSeconds(0.5f);
			UnityEngine.Time.timeScale = 0.2f;
			yield return new WaitForSeconds(0.5f);
			UnityEngine.Time.timeScale = 1f;
		}
		else
		{
			// TGR, MAM, MGE and TYG share a pattern: slot 4 under slowed time, a white fade in,
			// slot 3 behind the white, then a fade out. SKE and MGN only slow time briefly around
			// slot 3.
			CommonPanelUI commonPanelUI;
			FullNowLoadingMask fader;
			if (name == "TGR")
			{
				bossAction(4);
				yield return new WaitForSeconds(0.1f);
				UnityEngine.Time.timeScale = 0.2f;
				yield return new WaitForSeconds(0.5f);
				commonPanelUI = SystemProgram.GetCommonPanelUI();
				fader = commonPanelUI.Fader;
				fader._color = new Color(1f, 1f, 1f, 1f);
				fader.show();
				commonPanelUI = SystemProgram.GetCommonPanelUI();
				fader = commonPanelUI.Fader;
				// The fade is awaited until the fader reports complete or hidden. timeScale
				// returns to 1 before slot 3, so the defeat motion plays at normal speed.
				while (!fader.isCompleted() && !fader.isHidden())
				{
					yield return null;
				}
				UnityEngine.Time.timeScale = 1f;
				bossAction(3);
				commonPanelUI = SystemProgram.GetCommonPanelUI();
				fader = commonPanelUI.Fader;
				fader.hide();
				// The wait before checking the fader again differs per boss: 1.5 s for TGR, 2 s
				// for MAM and TYG, and 1 s for MGE.
				yield return new WaitForSeconds(1.5f);
				commonPanelUI = SystemProgram.GetCommonPanelUI();
				fader = commonPanelUI.Fader;
				while (!fader.isCompleted() && !fader.isHidden())
				{
					yield return null;
				}
			}
			else if (name == "MAM")
			{
				yield return new WaitForSeconds(1f);
				bossAction(4);
				UnityEngine.Time.timeScale = 0.2f;
				yield return new WaitForSeconds(0.5f);
				commonPanelUI = SystemProgram.GetCommonPanelUI();
				fader = commonPanelUI.Fader;
				fader._color = new Color(1f, 1f, 1f, 1f);
				fader.show();
				commonPanelUI = SystemProgram.GetCommonPanelUI();
				fader = commonPanelUI.Fader;
				while (!fader.isCompleted() && !fader.isHidden())
				{
					yield return null;
				}
				UnityEngine.Time.timeScale = 1f;
				bossAction(3);
				commonPanelUI = SystemProgram.GetCommonPanelUI();
				fader = commonPanelUI.Fader;
				fader.hide();
				yield return new WaitForSeconds(2f);
				commonPanelUI = SystemProgram.GetCommonPanelUI();
				fader = commonPanelUI.Fader;
				while (!fader.isCompleted() && !fader.isHidden())
				{
					yield return null;
				}
			}
			else if (name == "MGN")
			{
				bossAction(3);
				yield return new WaitForSeconds(0.3f);
				UnityEngine.Time.timeScale = 0.2f;
				yield return new WaitForSeconds(0.5f);
				UnityEngine.Time.timeScale = 1f;
				yield return new WaitForSeconds(0.5f);
			}
			else if (name == "MGE")
			{
				UnityEngine.Time.timeScale = 0.2f;
				bossAction(4);
				yield return new WaitForSeconds(0.5f);
				commonPanelUI = SystemProgram.GetCommonPanelUI();
				fader = commonPanelUI.Fader;
				fader._color = new Color(1f, 1f, 1f, 1f);
				fader.show();
				commonPanelUI = SystemProgram.GetCommonPanelUI();
				fader = commonPanelUI.Fader;
				while (!fader.isCompleted() && !fader.isHidden())
				{
					yield return null;
				}
				UnityEngine.Time.timeScale = 1f;
				bossAction(3);
				commonPanelUI = SystemProgram.GetCommonPanelUI();
				fader = commonPanelUI.Fader;
				fader.hide();
				yield return new WaitForSeconds(1f);
				commonPanelUI = SystemProgram.GetCommonPanelUI();
				fader = commonPanelUI.Fader;
				while (!fader.isCompleted() && !fader.isHidden())
				{
					yield return null;
				}
			}
			else if (name == "TYG")
			{
				bossAction(4);
				yield return new WaitForSeconds(0.3f);
				UnityEngine.Time.timeScale = 0.2f;
				yield return new WaitForSeconds(0.5f);
				commonPanelUI = SystemProgram.GetCommonPanelUI();
				fader = commonPanelUI.Fader;
				fader._color = new Color(1f, 1f, 1f, 1f);
				fader.show();
				commonPanelUI = SystemProgram.GetCommonPanelUI();
				fader = commonPanelUI.Fader;
				while (!fader.isCompleted() && !fader.isHidden())
				{
					yield return null;
				}
				UnityEngine.Time.timeScale = 1f;
				// TYG's equipment is removed before its defeat motion; __lose__ does the same
				// before its win motion.
				UnequipAll(0);
				bossAction(3);
				commonPanelUI = SystemProgram.GetCommonPanelUI();
				fader = commonPanelUI.Fader;
				fader.hide();
				yield return new WaitForSeconds(2f);
				commonPanelUI = SystemProgram.GetCommonPanelUI();
				fader = commonPanelUI.Fader;
				while (!fader.isCompleted() && !fader.isHidden())
				{
					yield return null;
				}
			}
			else
			{
				bossAction(3);
				yield return new WaitForSeconds(2f);
			}
		}
		BossUI.enable("/Logowin");
		AudioSource audio = gameObject.GetComponent<AudioSource>();
		if (audio != null)
		{
			audio.Stop();
		}
		global::ResourceLoader.LoadBossBGMBundles();
		while (!global::ResourceLoader.IsBossBGMBundlesReady())
		{
			yield return null;
		}
		BgmStart("Boss/BGM/You_Rock", false);
		global::ResourceLoader.UnloadBossBGMBundles();
		if (tutorial)
		{
			tutorialStepName = "TS7";
			tutorialStop = true;
			while (tutorialStop)
			{
				yield return null;
			}
		}
		// TutorialBase.IsInTutorial, not the tutorial flag, decides whether the result is sent to
		// the server.
		if (!TutorialBase.IsInTutorial())
		{
			CurrentMissionData curMission = CurrentMissionData.Instance();
			int area_id = curMission.areaID;
			List<int> helpers = new List<int>();
			// A HelperID above 0 is sent as the single helper; otherwise the list goes out empty.
			int helper_id = ScenePlayer.Player.HelperID;
			if (helper_id > 0)
			{
				helpers.Add(helper_id);
			}
			bApiCallEnd2 = false;
			bApiCallError2 = false;
			SyretixBossResultApiArgs args = new SyretixBossResultApiArgs
			{
				area = area_id,
				is_win = true,
				helpers = helpers
			};
			// As in __start__, both callbacks set bApiCallEnd2, and only an OK status stores a
			// response.
			SyretixApi.bossResult(args, delegate(SyretixApiResponse hoge)
			{
				SysaTra.APIRespBossResult respbody2 = new SysaTra.APIRespBossResult(hoge.result);
				SyretixApiResponse.Status status = (SyretixApiResponse.Status)hoge.status;
				if (status == SyretixApiResponse.Status.OK)
				{
					UserData userData = UserData.Instance();
					try
					{
						JsonData playerUpdate = hoge.result["playerUpdate"];
						if (playerUpdate != null)
						{
							userData.updatePlayerUpdate(playerUpdate);
						}
					}
					catch (Exception)
					{
					}
					try
					{
						JsonData player = hoge.result["player"];
						if (player != null)
						{
							userData.updatePlayer(player);
						}
					}
					catch (Exception)
					{
					}
					try
					{
						JsonData userUpdate = hoge.result["userUpdate"];
						if (userUpdate != null)
						{
							userData.updatePlayerUpdate(userUpdate);
						}
					}
					catch (Exception)
					{
					}
					try
					{
						// Stored in a static field that the wait below checks for null to decide
						// whether to continue.
						BossResultWin.LastBossResultResp = respbody2;
					}
					catch (Exception ex)
					{
						string logstr = ("reqnmhspapi ok_block: " + ex.ToString()).ToString();
						NetLogger.AppLog(logstr, "SBossPlayer", 793);
						UnityEngine.Debug.LogError(logstr);
					}
				}
				else
				{
					bApiCallError2 = true;
					PopupBoard.CommunicationError(status, "my_room");
				}
				bApiCallEnd2 = true;
			}, delegate(OsaError errcode)
			{
				PopupBoard.CommunicationError(errcode, "my_room");
				bApiCallEnd2 = true;
				bApiCallError2 = true;
			});
		}
		// The server call runs while the camera and tutorial steps finish, and its completion is
		// awaited only afterwards.
		while (IsCameraPlaying)
		{
			yield return null;
		}
		if (tutorial)
		{
			tutorialStepName = "TS8";
			tutorialStop = true;
			while (tutorialStop)
			{
				yield return null;
			}
		}
		// In the tutorial this state ends here; tutorialMain makes the scene change to my_room
		// after TS8.
		if (tutorial)
		{
			yield break;
		}
		if (!TutorialBase.IsInTutorial())
		{
			while (!bApiCallEnd2)
			{
				yield return null;
			}
			// A null response means the call did not succeed, and the state stops here with no
			// scene change.
			if (BossResultWin.LastBossResultResp == null)
			{
				yield break;
			}
		}
		textDisp(getBossLoseSerif());
		while (!inp_touch)
		{
			yield return null;
		}
		textDisp("OFF");
		EmitSound("Boss/sys_kettei1", 0f);
		// In the tutorial, or when the next area is cached, the win scene opens directly.
		// Otherwise s_load_next_area is opened with NextScreenName set to the win scene.
		if (TutorialBase.IsInTutorial())
		{
			SystemProgram.ChangeAlmighty(win_scene_name);
		}
		else if (NextAreaLoader.IsCahcedNextArea())
		{
			SystemProgram.ChangeAlmighty(win_scene_name);
		}
		else
		{
			NextAreaLoader.NextScreenName = win_scene_name;
			SystemProgram.ChangeAlmighty("s_load_next_area");
		}
	}

	/// <summary>
	/// Defeat. It replaces the battle music with the defeat jingle, plays the boss's slot-2 motion
	/// and the lose logo, and waits for a tap on the boss's line. It then reloads common bundles
	/// and opens the lose scene.
	/// </summary>
	public IEnumerator __lose__()
	{
		AudioSource audio = gameObject.GetComponent<AudioSource>();
		if (audio != null)
		{
			audio.Stop();
		}
		global::ResourceLoader.LoadBossBGMBundles();
		while (!global::ResourceLoader.IsBossBGMBundlesReady())
		{
			yield return null;
		}
		BgmStart("Boss/BGM/You_Suck", false);
		global::ResourceLoader.UnloadBossBGMBundles();
		lifeDisp(false);
		if (bossName == "TYG")
		{
			UnequipAll(0);
		}
		bossAction(2);
		yield return new WaitForSeconds(2f);
		BossUI.enable("/LogoLose");
		while (IsCameraPlaying)
		{
			yield return null;
		}
		textDisp(getBossWinSerif());
		while (!inp_touch)
		{
			yield return null;
		}
		textDisp("OFF");
		EmitSound("Boss/sys_kettei1", 0f);
		// The common bundles were unloaded in __start__, so they are loaded again before leaving
		// the battle.
		global::ResourceLoader.LoadCommonBundles();
		while (!global::ResourceLoader.IsCommonBundlesReady())
		{
			yield return null;
		}
		SystemProgram.ChangeAlmighty(lose_scene_name);
	}

	/// <summary>
	/// Shows or hides the name logo and both life bars together.
	/// </summary>
	public void lifeDisp(bool onoff)
	{
		if (onoff)
		{
			BossUI.enable("/LogoName");
			BossUI.enable("/LifePlayer");
			BossUI.enable("/LifeEnemy");
		}
		else
		{
			BossUI.disable("/LogoName");
			BossUI.disable("/LifePlayer");
			BossUI.disable("/LifeEnemy");
		}
	}

	/// <summary>
	/// OFF is a reserved value that hides the dialogue box; any other string is shown in the label.
	/// </summary>
	public void textDisp(string text)
	{
		if (text == "OFF")
		{
			BossUI.disable("/Dialogue");
			return;
		}
		BossUI.enable("/Dialogue");
		BossUI.SetText("/Dialogue/FontLabel", text);
	}

	/// <summary>
	/// Plays bossMotion[n] on character 0 together with its matching camera. Only slot 0 passes
	/// true as the third PlayMotion argument. n must be one of the nine slots.
	/// </summary>
	public void bossAction(int n)
	{
		if (n == 0)
		{
			PlayMotion(0, bossMotion[n], true);
			PlayCamera(bossCamera[n]);
		}
		else
		{
			PlayMotion(0, bossMotion[n], false);
			PlayCamera(bossCamera[n]);
		}
	}

	/// <summary>
	/// Builds the per-hit callback handed to EmitEffect. The callback takes damage from the
	/// player's life (index 0) and plays the sound when one is given. damage is captured when the
	/// callback is built, but noDamageMode is read when it runs.
	/// </summary>
	private System.Action hitCallback(float damage, string sound)
	{
		return delegate
		{
			if (!noDamageMode)
			{
				BossUI.decLife(0, damage);
				if (sound != null)
				{
					EmitSound(sound, 0f);
				}
			}
		};
	}

	/// <summary>
	/// Maps a boss attack motion to its hit effects. Multi-hit cases divide dmg by their number of
	/// hit callbacks, so together they apply the full amount; MGE_combo_02 has 6+6+6+1 = 19
	/// callbacks and divides by 19. Names without a case, such as MGN_attack_05, apply the whole
	/// dmg at once.
	/// </summary>
	public void bossEFFSE(float dmg, string motName)
	{
		switch (motName)
		{
		case "MAM_attack_01":
			EmitEffect("Prefabs/PAR_MissleHitA", -0.3f, 1f, 2.8f, 2.4f, 0.3f, hitCallback(dmg, "Boss/mam_zan_hit"));
			break;
		case "MAM_attack_02":
			EmitEffect("Prefabs/PAR_MissleHitA", 0f, 1f, 2f, 0.4f, 0.5f, hitCallback(dmg, "Boss/mam_zan_hit"));
			break;
		case "MAM_attack_03":
			EmitEffect("Prefabs/PAR_MissleHitA", 0f, 0.5f, 8.2f, 0.5f, 0.5f, hitCallback(dmg, "Boss/mam_zan_hitBEND"));
			break;
		case "MAM_attack_04":
			EmitEffect("Prefabs/PAR_MissleHitA", 0f, 1.2f, 2.3f, 0.8f, 1.5f, hitCallback(dmg, "Boss/mam_zan_hit"));
			break;
		case "MAM_attack_05":
			// Two hits, each dealing half.
			dmg /= 2;
			EmitEffect("Prefabs/PAR_StarHitA", 0f, 1.8f, 1.8f, 0.8f, 0.3f, hitCallback(dmg, "Boss/mam_hit_doon"));
			EmitEffect("Prefabs/PAR_MissleHitA", 0f, 0.4f, 2.8f, 2.5f, 0.5f, hitCallback(dmg, "Boss/mam_zan_hit"));
			break;
		case "MAM_combo_01":
			dmg /= 8;
			// The same t feeds two arguments, so each of the seven hits gets 1 + 2t and t: for t =
			// 0.6 that is 2.2 and 0.6. An eighth hit at 3.5 closes the combo.
			foreach (double t in new double[] { 0.6, 1.0, 1.3, 1.7, 1.9, 2.2, 2.5 })
			{
				EmitEffect("Prefabs/PAR_MissleHitA", 0f, 1f, (float)(1.0 + 2.0 * t), (float)t, 0.3f, hitCallback(dmg, "Boss/mam_zan_hit"));
			}
			EmitEffect("Prefabs/PAR_MissleHitA", 0f, 1f, 8f, 3.5f, 0.5f, hitCallback(dmg, "Boss/mam_zan_hitBEND"));
			break;
		case "MGE_attack_01":
			EmitEffect("Prefabs/PAR_BlastHitA", 0f, 1.2f, 1.3f, 0.2f, 0.5f, hitCallback(dmg, "Boss/mge_gun_shot_r_b"));
			break;
		case "MGE_attack_02":
		{
			dmg /= 6;
			double[] shots = new double[] { 0.2, 0.4, 0.6, 1.1, 1.3, 1.5 };
			// The first three shots use the right-hand sound and the last three the left. The hit
			// callbacks carry no sound because EmitSound is scheduled separately with the same
			// time values.
			for (int i = 0; i < shots.Length; i++)
			{
				EmitEffect("Prefabs/PAR_BlastHitA", 0f, 1.2f, 1.3f, (float)shots[i], 0.3f, hitCallback(dmg, null));
				if (i < 3)
				{
					EmitSound("Boss/mge_gun_shot_r_a", (float)shots[i]);
				}
				else
				{
					EmitSound("Boss/mge_gun_shot_l_a", (float)shots[i]);
				}
			}
			break;
		}
		case "MGE_combo_01":
		{
			double[] shots = new double[] { 0.2, 0.4, 0.6, 0.8, 1.0, 1.2, 1.4, 1.6, 1.8, 2.0, 2.2, 2.4 };
			// Twelve shots plus one closing special shot give 13 equal parts.
			dmg /= checked(shots.Length + 1);
			foreach (double t in shots)
			{
				EmitEffect("Prefabs/PAR_BlastHitA", 0f, 1f, 1.2f, (float)t, 0.3f, hitCallback(dmg, "Boss/mge_gun_shot_r_d"));
			}
			EmitEffect("Prefabs/PAR_BlastHitA", 0f, 1f, 1.4f, 3.5f, 0.5f, hitCallback(dmg, "Boss/mge_spgunshot"));
			break;
		}
		case "MGE_combo_02":
			dmg /= 19;
			foreach (double t in new double[] { 0.2, 0.4, 0.6, 0.8, 1.0, 1.2 })
			{
				EmitEffect("Prefabs/PAR_BlastHitA", -0.1f, 1.2f, 1.3f, (float)t, 0.3f, hitCallback(dmg, "Boss/mge_gun_shot_r_d"));
			}
			foreach (double t in new double[] { 2.2, 2.4, 2.6, 2.8, 3.0, 3.2 })
			{
				EmitEffect("Prefabs/PAR_BlastHitA", 0.1f, 1.2f, 1.3f, (float)t, 0.3f, hitCallback(dmg, "Boss/mge_gun_shot_l_d"));
			}
			foreach (double t in new double[] { 4.2, 4.4, 4.6, 4.8, 5.0, 5.2 })
			{
				EmitEffect("Prefabs/PAR_BlastHitA", -0.1f, 1.2f, 1.3f, (float)t, 0.3f, hitCallback(dmg, "Boss/mge_gun_shot_r_d"));
			}
			EmitEffect("Prefabs/PAR_BlastHitA", 0.1f, 1.2f, 1.3f, 6.3f, 0.3f, hitCallback(dmg, "Boss/mge_gun_shot_l_d"));
			break;
		case "MGE_combo_03":
			// A single full-damage hit. interruptSetting gives this motion a 6.3 s lead-in before
			// its window.
			EmitSound("Boss/mge_spin_gun_a", 1f);
			EmitEffect("Prefabs/PAR_BlastHitA", 0.2f, 1f, 1.2f, 6.5f, 0.3f, hitCallback(dmg, "Boss/mge_hissatu_gun_shot"));
			break;
		case "TGR_attack_01":
			EmitEffect("Prefabs/PAR_MissleHitA", 0f, 1f, 1.8f, 1.5f, 0.4f, hitCallback(dmg, "Boss/tgr_trvdmg_zan_tsuki"));
			break;
		case "TGR_attack_02":
			EmitEffect("Prefabs/PAR_MissleHitA", 0f, 1f, 1.6f, 0.7f, 0.4f, hitCallback(dmg, "Boss/tgr_trvdmg_zan_lite_c"));
			break;
		case "TGR_attack_03":
			EmitEffect("Prefabs/PAR_MissleHitA", 0f, 1f, 2.7f, 0.7f, 0.4f, hitCallback(dmg, "Boss/tgr_trvdmg_zan_lite_e"));
			break;
		case "TGR_attack_04":
			EmitEffect("Prefabs/PAR_MissleHitA", 0.1f, 0.8f, 1.4f, 0.8f, 0.4f, hitCallback(dmg, "Boss/tgr_trvdmg_zan_lite_f"));
			break;
		case "TGR_attack_05":
			EmitEffect("Prefabs/PAR_MissleHitA", 0f, 0.9f, 2f, 2f, 0.4f, hitCallback(dmg, "Boss/tgr_trvdmg_zan_lite_e"));
			break;
		case "TGR_attack_06":
			EmitEffect("Prefabs/PAR_MissleHitA", 0f, 1f, 1.6f, 2.1f, 0.4f, hitCallback(dmg, "Boss/tgr_trvdmg_zan_lite_c"));
			break;
		case "TGR_attack_07":
			EmitEffect("Prefabs/PAR_MissleHitA", 0.05f, 1.1f, 5.2f, 2.4f, 0.2f, hitCallback(dmg, "Boss/tgr_trvdmg_zan_lite_f"));
			break;
		case "TGR_combo_01":
			dmg /= 3;
			EmitEffect("Prefabs/PAR_StarHitA", 0f, 1f, 1.8f, 0.7f, 0.3f, hitCallback(dmg, "Boss/gen_trvdmg_dageki_d"));
			EmitEffect("Prefabs/PAR_StarHitA", 0f, 1f, 2.2f, 1f, 0.3f, hitCallback(dmg, "Boss/gen_trvdmg_dageki_d"));
			EmitEffect("Prefabs/PAR_MissleHitA", 0f, 1f, 2.6f, 1.5f, 0.3f, hitCallback(dmg, "Boss/tgr_trvdmg_zan_heavy_b"));
			break;
		case "TGR_combo_02":
			dmg /= 3;
			EmitEffect("Prefabs/PAR_MissleHitA", 0f, 1f, 1.8f, 0.4f, 0.3f, hitCallback(dmg, "Boss/tgr_trvdmg_zan_lite_e"));
			EmitEffect("Prefabs/PAR_MissleHitA", 0f, 1f, 1.8f, 0.7f, 0.3f, hitCallback(dmg, "Boss/tgr_trvdmg_zan_heavy_b"));
			EmitEffect("Prefabs/PAR_StarHitA", 0f, 1.2f, 3.2f, 1.1f, 0.3f, hitCallback(dmg, "Boss/gen_trvdmg_dageki_d"));
			break;
		case "TYG_attack_01":
			EmitEffect("Prefabs/PAR_StarHitA", -0.3f, 1f, 1f, 2.2f, 0.5f, hitCallback(dmg, "Boss/tyg_bat_homerun_b"));
			break;
		case "TYG_attack_02":
			EmitEffect("Prefabs/PAR_StarHitA", 0.1f, 1.1f, 1.2f, 1.8f, 0.5f, hitCallback(dmg, "Boss/tyg_trvdmg_big_b"));
			break;
		case "TYG_attack_03":
			EmitEffect("Prefabs/PAR_StarHitA", 0f, 0.9f, 1.2f, 0.7f, 0.5f, hitCallback(dmg, "Boss/tyg_trvdmg_dalow_a"));
			break;
		case "TYG_attack_04":
			EmitEffect("Prefabs/PAR_StarHitA", 0f, 0.8f, 4.2f, 1.2f, 0.5f, hitCallback(dmg, "Boss/tyg_trvdmg_big_a"));
			break;
		case "TYG_attack_05":
			EmitEffect("Prefabs/PAR_StarHitA", 0f, 0.9f, 4.2f, 1.8f, 1f, hitCallback(dmg, "Boss/tyg_trvdmg_big_b"));
			break;
		case "TYG_attack_06":
			EmitEffect("Prefabs/PAR_StarHitA", 1.3f, 0.5f, 1.5f, 0.2f, 0.8f, hitCallback(dmg, "Boss/tyg_trvdmg_ashibarai"));
			break;
		case "TYG_combo_01":
		{
			dmg /= 5;
			// drop lowers the second argument by 0.05 per hit, giving 1.0, 0.95, 0.9 and 0.85.
			double drop = 0.0;
			foreach (double t in new double[] { 0.2, 0.8, 1.4, 2.0 })
			{
				EmitEffect("Prefabs/PAR_StarHitA", 0f, (float)(1.0 - drop), (float)(1.1 + t), (float)t, 0.3f, hitCallback(dmg, "Boss/tyg_trvdmg_big_a"));
				drop += 0.05;
			}
			EmitEffect("Prefabs/PAR_StarHitA", 0f, 0.8f, 4.1f, 3f, 0.3f, hitCallback(dmg, "Boss/tyg_trvdmg_big_b"));
			break;
		}
		case "SKE_attack_01":
			EmitEffect("Prefabs/PAR_MissleHitA", 0f, 1f, 1.5f, 0.4f, 0.3f, hitCallback(dmg, "Boss/ske_sword_hit_totrv_big_c"));
			break;
		case "SKE_attack_02":
			dmg /= 4;
			foreach (double t in new double[] { 0.3, 0.5, 0.9 })
			{
				// The third argument becomes −1 − t, giving −1.3, −1.5 and −1.9; the closing shot
				// uses −2.5.
				EmitEffect("Prefabs/PAR_StarHitA", 0f, 1f, (float)(-1.0 - t), (float)t, 0.3f, hitCallback(dmg, "Boss/ske_gun_shot_a"));
			}
			EmitEffect("Prefabs/PAR_StarHitA", 0f, 1f, -2.5f, 1.2f, -0.2f, hitCallback(dmg, "Boss/ske_gun_shot_b"));
			break;
		case "SKE_attack_03":
			EmitEffect("Prefabs/PAR_StarHitA", 0f, 1.1f, 2.5f, 0.4f, 0.6f, hitCallback(dmg, "Boss/ske_down_metal_a"));
			break;
		case "SKE_attack_04":
			EmitEffect("Prefabs/PAR_MissleHitA", 0f, 1.2f, 6f, 0.6f, 0.4f, hitCallback(dmg, "Boss/ske_sword_hit_totrv_big_b"));
			break;
		case "SKE_attack_05":
			dmg /= 3;
			foreach (double t in new double[] { 0.3, 0.6, 0.8 })
			{
				EmitEffect("Prefabs/PAR_StarHitA", 0f, 1.4f, 1f, (float)t, 0.5f, hitCallback(dmg, "Boss/ske_gun_shot_a"));
			}
			break;
		case "SKE_combo_01":
			dmg /= 3;
			foreach (double t in new double[] { 0.4, 0.6 })
			{
				EmitEffect("Prefabs/PAR_MissleHitA", 0f, 0.9f, 2f, (float)t, 0.3f, hitCallback(dmg, "Boss/ske_sword_hit_totrv_big_c"));
			}
			EmitEffect("Prefabs/PAR_MissleHitA", 0f, 1f, 3f, 1f, 0.3f, hitCallback(dmg, "Boss/ske_sword_hit_totrv_big_a"));
			break;
		case "MGN_attack_01":
			EmitEffect("Prefabs/PAR_MissleHitA", 0f, 1f, 1.5f, 0.2f, 0.5f, hitCallback(dmg, "Boss/mgn_bk_hit_to_trv"));
			break;
		case "MGN_attack_02":
			dmg /= 2;
			EmitEffect("Prefabs/PAR_MissleHitA", 0f, 1f, 1.5f, 0.2f, 0.5f, hitCallback(dmg, "Boss/mgn_bk_hit_to_trv"));
			EmitEffect("Prefabs/PAR_MissleHitA", 0f, 1f, 2.5f, 1.1f, 0.5f, hitCallback(dmg, "Boss/mgn_bk_hit_to_trv_2_a"));
			break;
		case "MGN_attack_03":
			dmg /= 5;
			foreach (double t in new double[] { 0.2, 0.6, 0.9, 1.5, 2.0 })
			{
				// Values of t up to 0.6 use 1.5 + t (1.7 and 2.1). Later ones use 1.9 + 2t, for
				// example 3.7 for t = 0.9.
				if (!(t > 0.6))
				{
					EmitEffect("Prefabs/PAR_MissleHitA", 0f, 1f, (float)(1.5 + t), (float)t, 0.3f, hitCallback(dmg, "Boss/mgn_bk_hit_to_trv"));
				}
				else
				{
					EmitEffect("Prefabs/PAR_MissleHitA", 0f, 1f, (float)(1.9 + t * 2.0), (float)t, 0.5f, hitCallback(dmg, "Boss/mgn_bk_hit_to_trv_2_a"));
				}
			}
			break;
		case "MGN_attack_04":
			dmg /= 3;
			EmitEffect("Prefabs/PAR_MissleHitA", 0f, 1f, 1.7f, 0.2f, 0.3f, hitCallback(dmg, "Boss/mgn_bk_hit_to_trv"));
			EmitEffect("Prefabs/PAR_MissleHitA", 0f, 1f, 4.5f, 1.2f, 0.3f, hitCallback(dmg, "Boss/mgn_combo_ground_a"));
			EmitEffect("Prefabs/PAR_MissleHitA", 0f, 1f, 6f, 1.7f, 0.3f, hitCallback(dmg, "Boss/mgn_bk_hit_to_trv_2_a"));
			break;
		default:
			// Motions without a case play no effect but still take their damage immediately,
			// unless noDamageMode is set.
			if (!noDamageMode)
			{
				BossUI.decLife(0, dmg);
			}
			break;
		}
	}

	/// <summary>
	/// Returns the flick window for a boss attack motion: the delay before slow time, the early
	/// period where any swipe fails, and the time allowed for the required swipe. Motions not
	/// listed get three zeros, which __fail__ reads as having no window.
	/// </summary>
	public double[] interruptSetting(string motName)
	{
		switch (motName)
		{
		case "SKE_attack_01":
			return new double[3] { 0.0, 0.2, 0.2 };
		case "SKE_attack_02":
			return new double[3] { 0.0, 0.1, 0.2 };
		case "SKE_attack_03":
			return new double[3] { 0.0, 0.1, 0.2 };
		case "SKE_attack_04":
			return new double[3] { 0.0, 0.2, 0.2 };
		case "SKE_combo_01":
			return new double[3] { 0.0, 0.1, 0.2 };
		// One second of lead-in, no early period, and 0.2 for the swipe.
		case "TGR_attack_01":
			return new double[3] { 1.0, 0.0, 0.2 };
		case "TGR_attack_02":
			return new double[3] { 0.0, 0.2, 0.2 };
		case "TGR_attack_05":
			return new double[3] { 1.5, 0.1, 0.2 };
		case "TGR_attack_06":
			return new double[3] { 1.5, 0.3, 0.2 };
		case "TGR_combo_01":
			return new double[3] { 0.0, 0.2, 0.3 };
		case "TGR_combo_02":
			return new double[3] { 0.0, 0.0, 0.3 };
		case "MAM_attack_01":
			return new double[3] { 2.0, 0.0, 0.2 };
		case "MAM_attack_02":
			return new double[3] { 0.0, 0.2, 0.2 };
		case "MAM_attack_04":
			return new double[3] { 0.0, 0.0, 0.2 };
		case "MAM_attack_05":
			return new double[3] { 0.3, 0.1, 0.3 };
		case "MAM_combo_01":
			return new double[3] { 0.0, 0.3, 0.3 };
		case "MGN_attack_01":
			return new double[3] { 0.0, 0.0, 0.2 };
		case "MGN_attack_02":
			return new double[3] { 0.0, 0.0, 0.2 };
		case "MGN_attack_03":
			return new double[3] { 0.0, 0.0, 0.2 };
		case "MGN_attack_04":
			return new double[3] { 0.0, 0.0, 0.2 };
		case "MGE_attack_01":
			return new double[3] { 0.0, 0.0, 0.2 };
		case "MGE_combo_03":
			return new double[3] { 6.3, 0.0, 0.2 };
		case "TYG_attack_02":
			return new double[3] { 1.0, 0.2, 0.2 };
		case "TYG_attack_03":
			return new double[3] { 0.0, 0.2, 0.2 };
		case "TYG_attack_05":
			return new double[3] { 1.3, 0.0, 0.2 };
		case "TYG_attack_06":
			return new double[3] { 0.0, 0.0, 0.2 };
		// new double[3] starts as all zeros, so every unlisted motion, such as TGR_attack_03 or
		// MGE_combo_01, is uninterruptible.
		default:
			return new double[3];
		}
	}

	/// <summary>
	/// Plays a hit effect and a sound for each of the 21 friend finishing motions used by __help__;
	/// any other name does nothing. Each effect is placed on a named bone, with 0 as the second
	/// argument, the slot the boss occupies. Some cases use the returned EffectPlayer to shift the
	/// effect off the bone.
	/// </summary>
	public void helpEFFSE(string motName)
	{
		string text = motName;
		if (text == "mot_ken_kati_N_1")
		{
			System.Action callback2 = delegate
			{
			};
			EffectPlayer effectPlayer = EmitEffect("Prefabs/PAR_MissleHitA", 0, "SholderL", false, 0.2f, 0.6f, callback2);
			effectPlayer.OffsetOnBone = new Vector3(-0.3f, 0f, 0f);
			EmitSound("PvP/tkl_trvdmg_zanmini_a", 0.2f);
		}
		else if (text == "mot_ken_kati_N_2")
		{
			System.Action callback3 = delegate
			{
			};
			EffectPlayer effectPlayer2 = EmitEffect("Prefabs/PAR_MissleHitA", 0, "SholderR", false, 0.2f, 0.6f, callback3);
			effectPlayer2.OffsetOnBone = new Vector3(0.3f, 0f, 0f);
			EmitSound("PvP/tkl_trvdmg_zanmini_b", 0.2f);
		}
		else if (text == "mot_ken_kati_N_3")
		{
			System.Action callback4 = delegate
			{
			};
			EffectPlayer effectPlayer3 = EmitEffect("Prefabs/PAR_MissleHitA", 0, "Head", false, 0.2f, 0.6f, callback4);
			effectPlayer3.OffsetOnBone = new Vector3(0f, -0.1f, 0.3f);
			EmitSound("PvP/tkl_trvdmg_zanmini_a", 0.2f);
		}
		else if (text == "mot_ken_kati_N_4")
		{
			System.Action callback5 = delegate
			{
			};
			EffectPlayer effectPlayer4 = EmitEffect("Prefabs/PAR_MissleHitA", 0, "Waist", false, 0.2f, 0.6f, callback5);
			effectPlayer4.OffsetOnBone = new Vector3(0f, 0.5f, 0f);
			EmitSound("PvP/tkl_trvdmg_zanmini_b", 0.2f);
		}
		else if (text == "mot_ken_kati_N_5")
		{
			System.Action callback6 = delegate
			{
			};
			EffectPlayer effectPlayer6 = EmitEffect("Prefabs/PAR_MissleHitA", 0, "Head", false, 0.2f, 0.6f, callback6);
			effectPlayer6.OffsetOnBone = new Vector3(0f, 0f, 0.3f);
			EmitSound("PvP/tkl_trvdmg_zanmini_a", 0.2f);
		}
		else if (text == "mot_ken_kati_N_6")
		{
			System.Action callback7 = delegate
			{
			};
			EmitEffect("Prefabs/PAR_MissleHitA", 0, "Head", false, 0.2f, 0.6f, callback7);
			EmitSound("PvP/tkl_trvdmg_zanmini_b", 0.2f);
		}
		else if (text == "mot_ken_kati_N_7")
		{
			System.Action callback8 = delegate
			{
			};
			EmitEffect("Prefabs/PAR_MissleHitA", 0, "Head", false, 0.3f, 0.6f, callback8);
			EmitSound("PvP/tkl_trvdmg_zanmini_a", 0.3f);
		}
		else if (text == "mot_gun_kati_N_1")
		{
			System.Action callback9 = delegate
			{
			};
			EffectPlayer effectPlayer9 = EmitEffect("Prefabs/PAR_BlastHitA", 0, "Waist", false, 0.2f, 0.6f, callback9);
			effectPlayer9.OffsetOnBone = new Vector3(0f, 0f, 0.5f);
			EmitSound("PvP/savor_trv_guardok_", 0.2f);
		}
		else if (text == "mot_gun_kati_N_2")
		{
			System.Action callback10 = delegate
			{
			};
			EffectPlayer effectPlayer11 = EmitEffect("Prefabs/PAR_BlastHitA", 0, "Waist", false, 0.2f, 0.6f, callback10);
			effectPlayer11.OffsetOnBone = new Vector3(0f, 0f, 0.3f);
			EmitSound("PvP/savor_trv_guardok_b", 0.2f);
		}
		else if (text == "mot_gun_kati_N_3")
		{
			System.Action callback11 = delegate
			{
			};
			EffectPlayer effectPlayer13 = EmitEffect("Prefabs/PAR_BlastHitA", 0, "Neck", false, 0.2f, 0.6f, callback11);
			effectPlayer13.OffsetOnBone = new Vector3(0f, -0.1f, 0f);
			EmitSound("PvP/savor_trv_guardok_", 0.2f);
		}
		else if (text == "mot_gun_kati_N_4")
		{
			System.Action callback12 = delegate
			{
			};
			EffectPlayer effectPlayer15 = EmitEffect("Prefabs/PAR_BlastHitA", 0, "Neck", false, 0.2f, 0.6f, callback12);
			effectPlayer15.OffsetOnBone = new Vector3(0f, 0f, 0.1f);
			EmitSound("PvP/savor_trv_guardok_b", 0.2f);
		}
		else if (text == "mot_gun_kati_N_5")
		{
			System.Action callback13 = delegate
			{
			};
			EffectPlayer effectPlayer17 = EmitEffect("Prefabs/PAR_BlastHitA", 0, "Waist", false, 0.3f, 0.6f, callback13);
			effectPlayer17.OffsetOnBone = new Vector3(0f, 0f, 0.3f);
			EmitSound("PvP/savor_trv_guardok_", 0.3f);
		}
		else if (text == "mot_gun_kati_N_6")
		{
			System.Action callback14 = delegate
			{
			};
			EffectPlayer effectPlayer19 = EmitEffect("Prefabs/PAR_BlastHitA", 0, "Waist", false, 0.4f, 0.5f, callback14);
			effectPlayer19.OffsetOnBone = new Vector3(0f, 0f, 0.3f);
			EmitSound("PvP/savor_trv_guardok_b", 0.4f);
		}
		else if (text == "mot_gun_kati_N_7")
		{
			System.Action callback15 = delegate
			{
			};
			EffectPlayer effectPlayer21 = EmitEffect("Prefabs/PAR_BlastHitA", 0, "Waist", false, 0.3f, 0.6f, callback15);
			effectPlayer21.OffsetOnBone = new Vector3(0f, 0f, 0.5f);
			EmitSound("PvP/savor_trv_guardok_", 0.3f);
		}
		else if (text == "mot_nage_kati_N_1")
		{
			System.Action callback16 = delegate
			{
			};
			EmitEffect("Prefabs/PAR_StarHitA", 0, "Head", false, 0.2f, 0.3f, callback16);
			EmitSound("PvP/en_zakoA_dmg_savors", 0.2f);
		}
		else if (text == "mot_nage_kati_N_2")
		{
			System.Action callback17 = delegate
			{
			};
			EmitEffect("Prefabs/PAR_StarHitA", 0, "Head", false, 0.3f, 0.6f, callback17);
			EmitSound("PvP/en_zakoA_dmg_savorb", 0.3f);
		}
		else if (text == "mot_nage_kati_N_3")
		{
			System.Action callback18 = delegate
			{
			};
			EmitEffect("Prefabs/PAR_StarHitA", 0, "Head", false, 0.2f, 0.6f, callback18);
			EmitSound("PvP/en_zakoA_dmg_savors", 0.2f);
		}
		else if (text == "mot_nage_kati_N_4")
		{
			System.Action callback19 = delegate
			{
			};
			EmitEffect("Prefabs/PAR_StarHitA", 0, "KneeL", false, 0.2f, 0.6f, callback19);
			EmitSound("PvP/en_zakoA_dmg_savorb", 0.2f);
		}
		else if (text == "mot_nage_kati_N_5")
		{
			System.Action callback20 = delegate
			{
			};
			EmitEffect("Prefabs/PAR_StarHitA", 0, "Waist", false, 0.2f, 0.6f, callback20);
			EmitSound("PvP/en_zakoA_dmg_savors", 0.2f);
		}
		else if (text == "mot_nage_kati_N_6")
		{
			System.Action callback21 = delegate
			{
			};
			EmitEffect("Prefabs/PAR_StarHitA", 0, "Head", false, 0.2f, 0.6f, callback21);
			EmitSound("PvP/en_zakoA_dmg_savorb", 0.2f);
		}
		else if (text == "mot_nage_kati_N_7")
		{
			System.Action callback22 = delegate
			{
			};
			EmitEffect("Prefabs/PAR_StarHitA", 0, "Waist", true, 0.2f, 0.3f, callback22);
			EmitSound("PvP/en_zakoA_dmg_savors", 0.2f);
		}
	}

	/// <summary>
	/// Tutorial script that runs beside the battle states. It waits for a state to raise
	/// tutorialStop, checks tutorialStepName against the step it expects, and throws on a mismatch.
	/// It shows guidance through TutorialBase, then clears tutorialStop to release the state. It
	/// covers three rounds: attack and plain reply, attack and flick reply with parry, then the
	/// final attack and victory.
	/// </summary>
	private IEnumerator tutorialMain()
	{
		// No help and no interrupt in the first round. interruptOdds is raised later so that the
		// second boss reply always offers the flick.
		helpOdds = 0;
		interruptOdds = 0;
		clearAllInputFlags();
		// fingerGestureOk is true only around the waits below for the player's tap or swipe.
		fingerGestureOk = false;
		TutorialBase.DisableUI();
		while (!tutorialStop)
		{
			yield return null;
		}
		// Each check pins the exact order of states. Any other name here, such as a help turn or
		// an unplanned interrupt, throws.
		if ("TS0" != tutorialStepName)
		{
			throw new Exception("tutorial sync error: " + "TS0" + " != " + tutorialStepName + " at " + "Assets/Scripts/Boss/SBossPlayer.boo" + "(" + 1186 + ")");
		}
		TutorialBase.Start("boss4");
		while (TutorialBase.IsBusy())
		{
			yield return null;
		}
		tutorialStop = false;
		while (!tutorialStop)
		{
			yield return null;
		}
		if ("TS1" != tutorialStepName)
		{
			throw new Exception("tutorial sync error: " + "TS1" + " != " + tutorialStepName + " at " + "Assets/Scripts/Boss/SBossPlayer.boo" + "(" + 1199 + ")");
		}
		TutorialBase.Start("boss4-1");
		while (TutorialBase.IsBusy())
		{
			yield return null;
		}
		TutorialBase.Start("mod1-boss4-2");
		while (TutorialBase.IsBusy())
		{
			yield return null;
		}
		tutorialStop = false;
		while (!tutorialStop)
		{
			yield return null;
		}
		if ("TS2" != tutorialStepName)
		{
			throw new Exception("tutorial sync error: " + "TS2" + " != " + tutorialStepName + " at " + "Assets/Scripts/Boss/SBossPlayer.boo" + "(" + 1205 + ")");
		}
		// The guidance stays up until the player taps, and Term then closes it. __main__ itself
		// attacks on any tutorial frame, so this wait is what ties the attack to the tap.
		TutorialBase.Start("boss5");
		clearAllInputFlags();
		fingerGestureOk = true;
		while (!inp_touch)
		{
			yield return null;
		}
		TutorialBase.Term();
		tutorialStop = false;
		clearAllInputFlags();
		fingerGestureOk = false;
		while (!tutorialStop)
		{
			yield return null;
		}
		if ("TS3" != tutorialStepName)
		{
			throw new Exception("tutorial sync error: " + "TS3" + " != " + tutorialStepName + " at " + "Assets/Scripts/Boss/SBossPlayer.boo" + "(" + 1186 + ")");
		}
		TutorialBase.Start("boss6");
		while (TutorialBase.IsBusy())
		{
			yield return null;
		}
		tutorialStop = false;
		while (!tutorialStop)
		{
			yield return null;
		}
		if ("TS4" != tutorialStepName)
		{
			throw new Exception("tutorial sync error: " + "TS4" + " != " + tutorialStepName + " at " + "Assets/Scripts/Boss/SBossPlayer.boo" + "(" + 1218 + ")");
		}
		// Round one's boss reply. The guidance closes after 1.5 s. Meanwhile __fail__ rolls with
		// interruptOdds 0, fails, and raises it to 30.
		tutorialStop = false;
		TutorialBase.Start("boss6-1");
		yield return new WaitForSeconds(1.5f);
		TutorialBase.Term();
		while (!tutorialStop)
		{
			yield return null;
		}
		// Round two begins with the same TS0 to TS4 steps and different guidance.
		if ("TS0" != tutorialStepName)
		{
			throw new Exception("tutorial sync error: " + "TS0" + " != " + tutorialStepName + " at " + "Assets/Scripts/Boss/SBossPlayer.boo" + "(" + 1186 + ")");
		}
		TutorialBase.Start("mod1-boss6-2");
		while (TutorialBase.IsBusy())
		{
			yield return null;
		}
		tutorialStop = false;
		while (!tutorialStop)
		{
			yield return null;
		}
		if ("TS1" != tutorialStepName)
		{
			throw new Exception("tutorial sync error: " + "TS1" + " != " + tutorialStepName + " at " + "Assets/Scripts/Boss/SBossPlayer.boo" + "(" + 1231 + ")");
		}
		tutorialStop = false;
		while (!tutorialStop)
		{
			yield return null;
		}
		if ("TS2" != tutorialStepName)
		{
			throw new Exception("tutorial sync error: " + "TS2" + " != " + tutorialStepName + " at " + "Assets/Scripts/Boss/SBossPlayer.boo" + "(" + 1235 + ")");
		}
		TutorialBase.Start("boss7");
		clearAllInputFlags();
		fingerGestureOk = true;
		while (!inp_touch)
		{
			yield return null;
		}
		TutorialBase.Term();
		tutorialStop = false;
		clearAllInputFlags();
		fingerGestureOk = false;
		while (!tutorialStop)
		{
			yield return null;
		}
		if ("TS3" != tutorialStepName)
		{
			throw new Exception("tutorial sync error: " + "TS3" + " != " + tutorialStepName + " at " + "Assets/Scripts/Boss/SBossPlayer.boo" + "(" + 1244 + ")");
		}
		tutorialStop = false;
		while (!tutorialStop)
		{
			yield return null;
		}
		if ("TS4" != tutorialStepName)
		{
			throw new Exception("tutorial sync error: " + "TS4" + " != " + tutorialStepName + " at " + "Assets/Scripts/Boss/SBossPlayer.boo" + "(" + 1186 + ")");
		}
		TutorialBase.Start("boss7-1");
		while (TutorialBase.IsBusy())
		{
			yield return null;
		}
		tutorialStop = false;
		// Set while __fail__ is still held at TS4, before its roll, so this reply always takes the
		// flick branch and reaches TS5.
		interruptOdds = 9999;
		tutorialStop = false;
		while (!tutorialStop)
		{
			yield return null;
		}
		if ("TS5" != tutorialStepName)
		{
			throw new Exception("tutorial sync error: " + "TS5" + " != " + tutorialStepName + " at " + "Assets/Scripts/Boss/SBossPlayer.boo" + "(" + 1186 + ")");
		}
		TutorialBase.Start("boss7-2");
		while (TutorialBase.IsBusy())
		{
			yield return null;
		}
		// tutorialStop is cleared and raised again with no yield in between, so __fail__ stays
		// held at TS5. It is released only after the left swipe below.
		tutorialStop = false;
		tutorialStop = true;
		TutorialBase.Start("boss7-3");
		clearAllInputFlags();
		fingerGestureOk = true;
		// Waits specifically for swipe.left, matching the left arrow and the checkSwipe of 3 set
		// in __fail__.
		while (inp_swipe != swipe.left)
		{
			yield return null;
		}
		tutorialStop = false;
		clearAllInputFlags();
		fingerGestureOk = false;
		while (!tutorialStop)
		{
			yield return null;
		}
		if ("TS6" != tutorialStepName)
		{
			throw new Exception("tutorial sync error: " + "TS6" + " != " + tutorialStepName + " at " + "Assets/Scripts/Boss/SBossPlayer.boo" + "(" + 1265 + ")");
		}
		TutorialBase.Start("mod1-boss7-4-1");
		while (TutorialBase.IsBusy())
		{
			yield return null;
		}
		TutorialBase.Start("mod1-boss7-4-2");
		while (TutorialBase.IsBusy())
		{
			yield return null;
		}
		tutorialStop = false;
		while (!tutorialStop)
		{
			yield return null;
		}
		if ("TS0" != tutorialStepName)
		{
			throw new Exception("tutorial sync error: " + "TS0" + " != " + tutorialStepName + " at " + "Assets/Scripts/Boss/SBossPlayer.boo" + "(" + 1186 + ")");
		}
		TutorialBase.Start("boss8");
		while (TutorialBase.IsBusy())
		{
			yield return null;
		}
		tutorialStop = false;
		while (!tutorialStop)
		{
			yield return null;
		}
		if ("TS1" != tutorialStepName)
		{
			throw new Exception("tutorial sync error: " + "TS1" + " != " + tutorialStepName + " at " + "Assets/Scripts/Boss/SBossPlayer.boo" + "(" + 1276 + ")");
		}
		tutorialStop = false;
		while (!tutorialStop)
		{
			yield return null;
		}
		if ("TS2" != tutorialStepName)
		{
			throw new Exception("tutorial sync error: " + "TS2" + " != " + tutorialStepName + " at " + "Assets/Scripts/Boss/SBossPlayer.boo" + "(" + 1280 + ")");
		}
		TutorialBase.Start("boss9");
		clearAllInputFlags();
		fingerGestureOk = true;
		while (!inp_touch)
		{
			yield return null;
		}
		TutorialBase.Term();
		tutorialStop = false;
		clearAllInputFlags();
		fingerGestureOk = false;
		while (!tutorialStop)
		{
			yield return null;
		}
		// On the third tap the boss's life drops from 19 to −1, so __attack__ goes to __win__ and
		// the next step is TS7 rather than TS3.
		if ("TS7" != tutorialStepName)
		{
			throw new Exception("tutorial sync error: " + "TS7" + " != " + tutorialStepName + " at " + "Assets/Scripts/Boss/SBossPlayer.boo" + "(" + 1289 + ")");
		}
		TutorialBase.Start("end1");
		// end1 is shown for 3 seconds before __win__ is released toward TS8.
		yield return new WaitForSeconds(3f);
		tutorialStop = false;
		while (!tutorialStop)
		{
			yield return null;
		}
		if ("TS8" != tutorialStepName)
		{
			throw new Exception("tutorial sync error: " + "TS8" + " != " + tutorialStepName + " at " + "Assets/Scripts/Boss/SBossPlayer.boo" + "(" + 1186 + ")");
		}
		TutorialBase.Start("end1-2");
		while (TutorialBase.IsBusy())
		{
			yield return null;
		}
		tutorialStop = false;
		// __win__ ends without a scene change in the tutorial, so the move to my_room happens
		// here.
		SystemProgram.ChangeAlmighty("my_room");
	}
}
