/*
 * Builds the fixed, ordered script of tutorial screens by overriding initializeTable from
 * TutorialBase. Each screen is a fresh Step that gets a name, one or more lines of Japanese text,
 * and optional window, arrow, colour and button settings. It is then stored in _stepTable under
 * its name and appended to _stepList, so the table answers lookups by name while the list keeps
 * the order in which the blocks below run. Before each insert the name is checked against the
 * table; a repeat is logged through NetLogger.AppLog and Debug.LogError and then thrown, which
 * stops the build. One step reads the player's avatar style from UserData while the method runs,
 * to pick where its arrow points.
 */
using UnityEngine;

/// <summary>
/// Unity's serialization attribute; UnityEngine is imported for Vector3, Color and Debug, which the
/// step settings and error logging below use.
/// </summary>
[System.Serializable]
public class Tutorial : TutorialBase
{
	/// <summary>
	/// Fills _stepTable and _stepList with every step, in the order the steps are presented. It
	/// never clears either collection first, so if the table already holds these names when it
	/// runs, the very first check, on intro0, throws. Every block follows the same pattern: create
	/// a Step, set its fields, reject a name already in the table, then store the step under that
	/// name and append the name to the list. Moving a block moves that step in _stepList.
	/// </summary>
	protected override void initializeTable()
	{
		// intro is the one working variable for the whole method. Each block reassigns it with new
		// Step() before setting any field, so no setting from one screen carries over into the
		// next. This first step sets only name and text and leaves every other field at the Step
		// default.
		Step intro = new Step ();
		// The name field is written separately from the dictionary key, the log message and the
		// list entry below. All four use the same literal here, and they must be edited together,
		// or a step found under one key would report a different name.
		intro.name = "intro0";
		// Text is appended as a line rather than assigned, so a step can carry several lines;
		// pvp1-1 and mod1-pvp2-6-5 do. The verbatim @ prefix changes nothing here, because none of
		// the strings contain a backslash.
		intro.text.Add (@"米国暗殺者協会（ＵＡＡ）へようこそ。これからあなたのデータを登録します。");
		// Rejects a second step with the same name. The indexer assignment further down would
		// silently replace an existing entry while _stepList gained the name twice, so the check
		// has to run before the insert. The logged message says that a tutorial screen with this
		// name was defined two or more times.
		if (_stepTable.ContainsKey ("intro0")) {
			string msg = "intro0" + "という名前のチュートリアル画面を2つ以上定義";
			// The message is sent to the app's network log under the tag TutorialTable and also to
			// Unity's console, so the offending name is visible in both places before the
			// exception ends the build.
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			// The exception text is generic, so only the logged message names the duplicate. Steps
			// registered before the throw remain in _stepTable and _stepList, because nothing here
			// removes them.
			throw new System.Exception ("tutorial setting error");
		}
		// The table insert comes first and the list append second. Both use the same literal, so
		// every name in _stepList has a matching table entry, and list order equals the order of
		// these blocks.
		_stepTable ["intro0"] = intro;
		_stepList.Add ("intro0");
		
		intro = new Step ();
		intro.name = "intro1";
		intro.text.Add (@"あなたは男性ですか、女性ですか？");
		// withNextButton is switched off here and on many later steps, mostly ones whose text asks
		// the player to choose, press or touch something. Steps that never set it keep whatever
		// Step starts with.
		intro.withNextButton = false;
		// windowPos and windowHeight are plain numbers taken as they stand. This step uses 100 and
		// 48, while intro2 through intro5 all share 330 and 48.
		intro.windowPos = 100;
		intro.windowHeight = 48;
		// This is the only step in the method that sets enableUI; every other step leaves it at
		// its default.
		intro.enableUI = true;
		if (_stepTable.ContainsKey ("intro1")) {
			string msg = "intro1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["intro1"] = intro;
		_stepList.Add ("intro1");

		intro = new Step ();
		intro.name = "intro2";
		intro.text.Add (@"あなたの外見を登録します。");
		intro.withNextButton = false;
		intro.windowPos = 330;
		intro.windowHeight = 48;
		if (_stepTable.ContainsKey ("intro2")) {
			string msg = "intro2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["intro2"] = intro;
		_stepList.Add ("intro2");

		intro = new Step ();
		// Sits between intro2 and intro3 only because this block runs between theirs. Its name
		// does not follow its neighbours' numbering, so here and throughout the method, order
		// comes from a block's position, not from its name.
		intro.name = "mod3-intro3-pre";
		intro.text.Add (@"殺し屋スタイルによって得意な攻撃が変わってきます。");
		// A negative windowPos with a taller window of 120, unlike the 330 and 48 used by the
		// intro steps around it.
		intro.windowPos = -150;
		intro.windowHeight = 120;
		if (_stepTable.ContainsKey ("mod3-intro3-pre")) {
			string msg = "mod3-intro3-pre" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod3-intro3-pre"] = intro;
		_stepList.Add ("mod3-intro3-pre");

		intro = new Step ();
		intro.name = "intro3";
		intro.text.Add (@"あなたのスタイルを選んでください。");
		intro.withNextButton = false;
		intro.windowPos = 330;
		intro.windowHeight = 48;
		if (_stepTable.ContainsKey ("intro3")) {
			string msg = "intro3" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["intro3"] = intro;
		_stepList.Add ("intro3");

		intro = new Step ();
		intro.name = "intro4";
		intro.text.Add (@"名前を入力してください。");
		intro.withNextButton = false;
		intro.windowPos = 330;
		intro.windowHeight = 48;
		if (_stepTable.ContainsKey ("intro4")) {
			string msg = "intro4" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["intro4"] = intro;
		_stepList.Add ("intro4");

		intro = new Step ();
		intro.name = "intro5";
		intro.text.Add (@"このデータでよろしいですか？");
		intro.withNextButton = false;
		intro.windowPos = 330;
		intro.windowHeight = 48;
		if (_stepTable.ContainsKey ("intro5")) {
			string msg = "intro5" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["intro5"] = intro;
		_stepList.Add ("intro5");
		
		intro = new Step ();
		// Sets only name and text, so every layout field stays at its Step default; many of the
		// narration-only steps below follow the same shape.
		intro.name = "aftcharmake1";
		intro.text.Add (@"・・・登録完了しました。");
		if (_stepTable.ContainsKey ("aftcharmake1")) {
			string msg = "aftcharmake1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["aftcharmake1"] = intro;
		_stepList.Add ("aftcharmake1");
		
		intro = new Step ();
		intro.name = "mod1-aftcharmake1-2";
		intro.text.Add (@"あなたには殺し屋ランキング１位を目指してもらいます。");
		if (_stepTable.ContainsKey ("mod1-aftcharmake1-2")) {
			string msg = "mod1-aftcharmake1-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-aftcharmake1-2"] = intro;
		_stepList.Add ("mod1-aftcharmake1-2");
		
		intro = new Step ();
		// The first step with more than one text line. Its two lines go with a windowHeight of
		// 160, the same height the three-line step mod1-pvp2-6-5 uses.
		intro.name = "pvp1-1";
		intro.text.Add (@"実地試験・・・あなたの殺し屋適正を見るために、");
		intro.text.Add (@"これからバトル（ＰｖＰ）をしてもらいます。");
		intro.windowHeight = 160;
		if (_stepTable.ContainsKey ("pvp1-1")) {
			string msg = "pvp1-1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["pvp1-1"] = intro;
		_stepList.Add ("pvp1-1");
		
		intro = new Step ();
		intro.name = "pvp1-2";
		intro.text.Add (@"（・・・いきなりこれか、、）");
		// The only step given a text colour; Unity's Color.blue is full blue at full alpha. All
		// other steps keep the default colour.
		intro.textColor = Color.blue;
		if (_stepTable.ContainsKey ("pvp1-2")) {
			string msg = "pvp1-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["pvp1-2"] = intro;
		_stepList.Add ("pvp1-2");
		
		intro = new Step ();
		intro.name = "mod2-pvp1-2-1";
		intro.text.Add (@"このハートは自分の体力です。０になったら負けです。");
		// In this method arrowPos is always set together with arrowPosFlag. Steps that point
		// somewhere without a buttonPath, like this one, also set arrowDisplayOnly and
		// noArrowTarget, while steps with a buttonPath set arrowPosFlag alone.
		intro.arrowPos = new Vector3 (-220, 250);
		// The own-heart arrow here and the opponent-heart arrow in the next step differ only in
		// the sign of x, -220 against 220, at the same y of 250 and rotation 180. mod1-boss6-2
		// later reuses the 220, 250 and 180 values.
		intro.arrowRot = 180;
		intro.arrowPosFlag = true;
		intro.arrowDisplayOnly = true;
		intro.noArrowTarget = true;
		if (_stepTable.ContainsKey ("mod2-pvp1-2-1")) {
			string msg = "mod2-pvp1-2-1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod2-pvp1-2-1"] = intro;
		_stepList.Add ("mod2-pvp1-2-1");

		intro = new Step ();
		intro.name = "mod2-pvp1-2-2";
		intro.text.Add (@"このハートは相手の体力です。０にしたら勝ちです。");
		intro.arrowPos = new Vector3 (220, 250);
		intro.arrowRot = 180;
		intro.arrowPosFlag = true;
		intro.arrowDisplayOnly = true;
		intro.noArrowTarget = true;
		if (_stepTable.ContainsKey ("mod2-pvp1-2-2")) {
			string msg = "mod2-pvp1-2-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod2-pvp1-2-2"] = intro;
		_stepList.Add ("mod2-pvp1-2-2");

		intro = new Step ();
		intro.name = "mod2-pvp1-2-3";
		intro.text.Add (@"上の電池は相手の電力で、下の電池が自分の電力です。");
		intro.arrowPos = new Vector3 (120, 300);
		// 230 is the only rotation besides 180 and 0 set anywhere in the method; steps that never
		// set arrowRot keep the Step default.
		intro.arrowRot = 230;
		intro.arrowPosFlag = true;
		intro.arrowDisplayOnly = true;
		intro.noArrowTarget = true;
		if (_stepTable.ContainsKey ("mod2-pvp1-2-3")) {
			string msg = "mod2-pvp1-2-3" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod2-pvp1-2-3"] = intro;
		_stepList.Add ("mod2-pvp1-2-3");
		
		intro = new Step ();
		intro.name = "mod2-pvp1-2-4";
		// Narration only. The three attack-button steps that follow each point at one button's
		// position.
		intro.text.Add (@"攻撃には３つのボタンがあります。");
		if (_stepTable.ContainsKey ("mod2-pvp1-2-4")) {
			string msg = "mod2-pvp1-2-4" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod2-pvp1-2-4"] = intro;
		_stepList.Add ("mod2-pvp1-2-4");

		intro = new Step ();
		intro.name = "mod2-pvp1-2-5";
		intro.text.Add (@"ビーム・カタナで攻撃するボタンです。");
		// Katana button position (0,-90). It recurs in mod2-pvp1-2-8 for ASSASSIN and in
		// mod1-pvp1-3, so moving that button on screen means changing each copy.
		intro.arrowPos = new Vector3 (0, -90);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		if (_stepTable.ContainsKey ("mod2-pvp1-2-5")) {
			string msg = "mod2-pvp1-2-5" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod2-pvp1-2-5"] = intro;
		_stepList.Add ("mod2-pvp1-2-5");
		
		intro = new Step ();
		intro.name = "mod2-pvp1-2-6";
		intro.text.Add (@"ビーム・ガンで攻撃するボタンです。");
		// Gun button position (-145,-220). It recurs in mod2-pvp1-2-8 for HITMAN and in
		// mod1-pvp1-4.
		intro.arrowPos = new Vector3 (-145, -220);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		if (_stepTable.ContainsKey ("mod2-pvp1-2-6")) {
			string msg = "mod2-pvp1-2-6" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod2-pvp1-2-6"] = intro;
		_stepList.Add ("mod2-pvp1-2-6");
		
		intro = new Step ();
		intro.name = "mod2-pvp1-2-7";
		intro.text.Add (@"ビーム・ナックルで攻撃するボタンです。");
		// Knuckle button position (145,-220), mirrored from the gun's across x. It recurs in the
		// default branch of mod2-pvp1-2-8, in mod1-pvp1-5-1, mod-pvp2-8-3, pvp2-9 and pvp2-10, and
		// also in mod1-gousei5-1.
		intro.arrowPos = new Vector3 (145, -220);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		if (_stepTable.ContainsKey ("mod2-pvp1-2-7")) {
			string msg = "mod2-pvp1-2-7" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod2-pvp1-2-7"] = intro;
		_stepList.Add ("mod2-pvp1-2-7");
		
		intro = new Step ();
		intro.name = "mod2-pvp1-2-8";
		intro.text.Add (@"自分の得意な攻撃には印がつきます。");
		// The avatar style is read once, while this method builds the table, and the chosen
		// position is stored in the step, so the arrow reflects whatever style UserData holds at
		// that moment. ASSASSIN points at the katana spot (0,-90) and HITMAN at the gun spot
		// (-145,-220). Any other value falls to default and gets the knuckle spot (145,-220). All
		// three branches set the same three flags; only arrowPos differs.
		switch (UserData.Instance().avatar.style) {
		case Style.ASSASSIN:
			intro.arrowPos = new Vector3 (0, -90);
			intro.arrowDisplayOnly = true;
			intro.arrowPosFlag = true;
			intro.noArrowTarget = true;
			break;
		case Style.HITMAN:
			intro.arrowPos = new Vector3 (-145, -220);
			intro.arrowDisplayOnly = true;
			intro.arrowPosFlag = true;
			intro.noArrowTarget = true;
			break;
		// Catches every style that is neither ASSASSIN nor HITMAN, so an added style value would
		// also land on the knuckle position unless it gets its own case.
		default:
			intro.arrowPos = new Vector3 (145, -220);
			intro.arrowDisplayOnly = true;
			intro.arrowPosFlag = true;
			intro.noArrowTarget = true;
			break;
		}
		// The duplicate check runs after the switch, so the avatar lookup above still happens even
		// when the name turns out to be a duplicate.
		if (_stepTable.ContainsKey ("mod2-pvp1-2-8")) {
			string msg = "mod2-pvp1-2-8" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod2-pvp1-2-8"] = intro;
		_stepList.Add ("mod2-pvp1-2-8");
		
		intro = new Step ();
		intro.name = "mod1-pvp1-3";
		// First of three prompts that each wait on one attack button, in the order katana, gun,
		// knuckle. Each prompt points at the same position that the matching mod2-pvp1-2-5 to 2-7
		// step introduced.
		intro.text.Add (@"１回目はカタナで攻撃してみましょう。ボタンを押してください。");
		intro.arrowPos = new Vector3 (0, -90);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		// A taller window of 160 with withNextButton off, the same pair mod1-pvp1-4 uses;
		// mod1-pvp1-5-1 keeps the default height.
		intro.windowHeight = 160;
		intro.withNextButton = false;
		if (_stepTable.ContainsKey ("mod1-pvp1-3")) {
			string msg = "mod1-pvp1-3" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-pvp1-3"] = intro;
		_stepList.Add ("mod1-pvp1-3");
		
		intro = new Step ();
		intro.name = "mod2-pvp1-3";
		// States that katana beats gun, which agrees with the full three-way rule spelled out
		// later in mod1-pvp2-1-3.
		intro.text.Add (@"勝ちました。相手にダメージを与えます。カタナはガンに勝ちます。");
		intro.arrowPos = new Vector3 (0, 340);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		intro.windowHeight = 120;
		if (_stepTable.ContainsKey ("mod2-pvp1-3")) {
			string msg = "mod2-pvp1-3" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod2-pvp1-3"] = intro;
		_stepList.Add ("mod2-pvp1-3");
		
		intro = new Step ();
		intro.name = "mod2-pvp1-3-2";
		// Arrow at (-50,240) with rotation 180. mod2-pvp1-4-2 repeats it exactly, and pvp2-11 uses
		// the nearby (20,240).
		intro.arrowPos = new Vector3 (-50, 240);
		intro.arrowRot = 180;
		intro.arrowPosFlag = true;
		intro.arrowDisplayOnly = true;
		intro.noArrowTarget = true;
		intro.text.Add (@"勝つと電力を消費します。");
		if (_stepTable.ContainsKey ("mod2-pvp1-3-2")) {
			string msg = "mod2-pvp1-3-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod2-pvp1-3-2"] = intro;
		_stepList.Add ("mod2-pvp1-3-2");
		
		intro = new Step ();
		intro.name = "mod1-pvp1-4";
		// Gun prompt; the arrow copies the gun position from mod2-pvp1-2-6.
		intro.text.Add (@"２回目はガンで攻撃してみましょう。ボタンを押してください。");
		intro.arrowPos = new Vector3 (-145, -220);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		intro.windowHeight = 160;
		intro.withNextButton = false;
		if (_stepTable.ContainsKey ("mod1-pvp1-4")) {
			string msg = "mod1-pvp1-4" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-pvp1-4"] = intro;
		_stepList.Add ("mod1-pvp1-4");
		
		intro = new Step ();
		intro.name = "mod2-pvp1-4-1";
		intro.arrowPos = new Vector3 (0, 270);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		intro.text.Add (@"あいこになりました。お互いダメージを受けます。同じ攻撃をした場合は、あいこになります。");
		// Sets windowPos explicitly to 0, as mod2-pvp1-5-2 does for the knuckle outcome.
		intro.windowPos = 0;
		if (_stepTable.ContainsKey ("mod2-pvp1-4-1")) {
			string msg = "mod2-pvp1-4-1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod2-pvp1-4-1"] = intro;
		_stepList.Add ("mod2-pvp1-4-1");
		
		intro = new Step ();
		intro.name = "mod2-pvp1-4-2";
		intro.arrowPos = new Vector3 (-50, 240);
		intro.arrowRot = 180;
		intro.arrowPosFlag = true;
		intro.arrowDisplayOnly = true;
		intro.noArrowTarget = true;
		// States that power is only spent on a win, which follows the tie result shown in
		// mod2-pvp1-4-1 and the spending shown in mod2-pvp1-3-2.
		intro.text.Add (@"勝ったとき以外は電力を消費しません。");
		if (_stepTable.ContainsKey ("mod2-pvp1-4-2")) {
			string msg = "mod2-pvp1-4-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod2-pvp1-4-2"] = intro;
		_stepList.Add ("mod2-pvp1-4-2");
		
		intro = new Step ();
		intro.name = "mod1-pvp1-5-1";
		// Knuckle prompt; the arrow copies the knuckle position. Unlike the katana and gun
		// prompts, it leaves windowHeight at its default.
		intro.text.Add (@"３回目はナックルで攻撃してみましょう。ボタンを押してください。");
		intro.arrowPos = new Vector3 (145, -220);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		intro.withNextButton = false;
		if (_stepTable.ContainsKey ("mod1-pvp1-5-1")) {
			string msg = "mod1-pvp1-5-1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-pvp1-5-1"] = intro;
		_stepList.Add ("mod1-pvp1-5-1");
		
		intro = new Step ();
		intro.name = "mod2-pvp1-5-2";
		// States that knuckle loses to gun, which matches the three-way rule in mod1-pvp2-1-3. The
		// arrow points at (0,200) instead of the (0,340) and (0,270) used by the win and tie
		// results.
		intro.text.Add (@"負けました。相手からダメージを受けます。ナックルはガンに負けます。");
		intro.arrowPos = new Vector3 (0, 200);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		intro.windowPos = 0;
		if (_stepTable.ContainsKey ("mod2-pvp1-5-2")) {
			string msg = "mod2-pvp1-5-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod2-pvp1-5-2"] = intro;
		_stepList.Add ("mod2-pvp1-5-2");
		
		intro = new Step ();
		intro.name = "mod1-pvp1-5-3";
		// Narration only; it closes the three registered actions of this first battle.
		intro.text.Add (@"３回行動を登録したので、戦闘が始まります。");
		if (_stepTable.ContainsKey ("mod1-pvp1-5-3")) {
			string msg = "mod1-pvp1-5-3" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-pvp1-5-3"] = intro;
		_stepList.Add ("mod1-pvp1-5-3");
		
		intro = new Step ();
		intro.name = "pvp1-6";
		intro.text.Add (@"戦闘終了確認。殺し屋適正アリと認めます。");
		// pvp1-6 and mod3-pvp1-6-2 share windowPos -100 and no other layout setting.
		intro.windowPos = -100;
		if (_stepTable.ContainsKey ("pvp1-6")) {
			string msg = "pvp1-6" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["pvp1-6"] = intro;
		_stepList.Add ("pvp1-6");

		intro = new Step ();
		intro.name = "mod3-pvp1-6-2";
		intro.text.Add (@"バトル（ＰｖＰ）に勝利するとＬＢ＄を奪う事ができます。");
		intro.windowPos = -100;
		if (_stepTable.ContainsKey ("mod3-pvp1-6-2")) {
			string msg = "mod3-pvp1-6-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod3-pvp1-6-2"] = intro;
		_stepList.Add ("mod3-pvp1-6-2");
		
		intro = new Step ();
		intro.name = "mis1";
		// Opens the mission section.
		intro.text.Add (@"まずはミッションをこなして装備を整えましょう。");
		if (_stepTable.ContainsKey ("mis1")) {
			string msg = "mis1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mis1"] = intro;
		_stepList.Add ("mis1");
		
		intro = new Step ();
		intro.name = "mis2";
		intro.text.Add (@"「外出」を選んで下さい。");
		// Points at the first bottom-bar icon. The four icons are targeted at the same y of -320
		// with x stepping by 125: IconSet1 at -125 (here, eq7, boss2), IconSet2 at 0 (gousei2),
		// IconSet3 at 125 (gacha2) and IconSet4 at 250 (mod1-eq1-2).
		intro.buttonPath = "ConpaneBottom/IconSet1";
		intro.withNextButton = false;
		intro.arrowPosFlag = true;
		intro.arrowPos = new Vector3 (-125, -320);
		if (_stepTable.ContainsKey ("mis2")) {
			string msg = "mis2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mis2"] = intro;
		_stepList.Add ("mis2");
		
		intro = new Step ();
		intro.name = "mis3";
		intro.text.Add (@"「Ｔｕｔｏｒｉａｌ」を選んで下さい。");
		// keepBtnMsgSending is set on only four steps: mis3, eq3, eq8 and boss3. All four also
		// name a buttonPath.
		intro.keepBtnMsgSending = true;
		// Same path, arrow (0,120), windowPos -120 and height 120 as boss3, which revisits the
		// same map button.
		intro.buttonPath = "map_area/area0/button0";
		intro.withNextButton = false;
		intro.arrowPosFlag = true;
		intro.arrowPos = new Vector3 (0, 120);
		intro.windowPos = -120;
		intro.windowHeight = 120;
		if (_stepTable.ContainsKey ("mis3")) {
			string msg = "mis3" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mis3"] = intro;
		_stepList.Add ("mis3");
		
		intro = new Step ();
		intro.name = "mis3-1";
		intro.text.Add (@"マーカーをタッチしてミッションを始めてください。");
		// Same path, arrow (0,-50), windowPos -200 and height 120 as boss3-2, which touches the
		// same marker.
		intro.buttonPath = "Camera/Marker/button1";
		intro.withNextButton = false;
		intro.arrowPosFlag = true;
		intro.arrowPos = new Vector3 (0, -50);
		intro.windowPos = -200;
		intro.windowHeight = 120;
		if (_stepTable.ContainsKey ("mis3-1")) {
			string msg = "mis3-1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mis3-1"] = intro;
		_stepList.Add ("mis3-1");

		intro = new Step ();
		intro.name = "mis4";
		intro.text.Add (@"ミッションの説明をします。");
		// From here through mis12, every mission step uses windowPos 190. Heights are 110, except
		// mis9, mod2-mis9-2 and mod2-mis9-3, which use 140 for their longer text.
		intro.windowPos = 190;
		intro.windowHeight = 110;
		if (_stepTable.ContainsKey ("mis4")) {
			string msg = "mis4" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mis4"] = intro;
		_stepList.Add ("mis4");
		
		intro = new Step ();
		intro.name = "mis5";
		intro.text.Add (@"「ＧＯ」を押すとミッション実行です。");
		// The arrow at the GO button, (230,-100), recurs unchanged in mis7, mod1-mis8-2 and mis10;
		// each of these also sets withNextButton off.
		intro.arrowPos = new Vector3 (230, -100);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		intro.windowPos = 190;
		intro.windowHeight = 110;
		intro.withNextButton = false;
		if (_stepTable.ContainsKey ("mis5")) {
			string msg = "mis5" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mis5"] = intro;
		_stepList.Add ("mis5");
		
		intro = new Step ();
		intro.name = "mis6";
		intro.text.Add (@"実行すると行動力が少し減って、ＬＢ＄と経験値が手に入ります。");
		// Arrow at (-180,290) with rotation 180; it is the only step that uses this position.
		intro.arrowPos = new Vector3 (-180, 290);
		intro.arrowRot = 180;
		intro.arrowPosFlag = true;
		intro.arrowDisplayOnly = true;
		intro.noArrowTarget = true;
		intro.windowPos = 190;
		intro.windowHeight = 110;
		if (_stepTable.ContainsKey ("mis6")) {
			string msg = "mis6" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mis6"] = intro;
		_stepList.Add ("mis6");
		
		intro = new Step ();
		intro.name = "mod-mis6-1";
		// Narration only, within the same 190/110 window. The text says the tutorial mission
		// grants no money or experience.
		intro.text.Add (@"しかし残念ながら、チュートリアルではＬＢ＄と経験値は貰えません。");
		intro.windowPos = 190;
		intro.windowHeight = 110;
		if (_stepTable.ContainsKey ("mod-mis6-1")) {
			string msg = "mod-mis6-1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod-mis6-1"] = intro;
		_stepList.Add ("mod-mis6-1");
		
		intro = new Step ();
		intro.name = "mod-mis6-2";
		intro.text.Add (@"ＬＢ＄は合成をするときに必要になります。");
		intro.windowPos = 190;
		intro.windowHeight = 110;
		if (_stepTable.ContainsKey ("mod-mis6-2")) {
			string msg = "mod-mis6-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod-mis6-2"] = intro;
		_stepList.Add ("mod-mis6-2");

		intro = new Step ();
		intro.name = "mis7";
		// Same settings as mis5 apart from the text; it repeats the GO prompt.
		intro.text.Add (@"もう一度「ＧＯ」を押して下さい。");
		intro.arrowPos = new Vector3 (230, -100);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		intro.windowPos = 190;
		intro.windowHeight = 110;
		intro.withNextButton = false;
		if (_stepTable.ContainsKey ("mis7")) {
			string msg = "mis7" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mis7"] = intro;
		_stepList.Add ("mis7");
		
		intro = new Step ();
		intro.name = "mod1-mis8-1";
		intro.text.Add (@"進行度が増えました。進行度が１００％になるとミッションクリアです。");
		// The progress arrow at (-110,-150) is the same position mis11 uses when progress reaches
		// 100%.
		intro.arrowPos = new Vector3 (-110, -150);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		intro.windowPos = 190;
		intro.windowHeight = 110;
		if (_stepTable.ContainsKey ("mod1-mis8-1")) {
			string msg = "mod1-mis8-1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-mis8-1"] = intro;
		_stepList.Add ("mod1-mis8-1");
		
		intro = new Step ();
		intro.name = "mod1-mis8-2";
		// Identical to mis7 in text and every setting. It needs its own name, since the duplicate
		// check rejects a reused one.
		intro.text.Add (@"もう一度「ＧＯ」を押して下さい。");
		intro.arrowPos = new Vector3 (230, -100);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		intro.windowPos = 190;
		intro.windowHeight = 110;
		intro.withNextButton = false;
		if (_stepTable.ContainsKey ("mod1-mis8-2")) {
			string msg = "mod1-mis8-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-mis8-2"] = intro;
		_stepList.Add ("mod1-mis8-2");
		
		intro = new Step ();
		intro.name = "mis9";
		intro.text.Add (@"装備品が手に入りました。このように装備品が手に入ることがあります。");
		// Arrow at (-270,380), the highest y in the method, with the taller 140 window that the
		// next two collection-item steps keep.
		intro.arrowPos = new Vector3 (-270, 380);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		intro.windowPos = 190;
		intro.windowHeight = 140;
		if (_stepTable.ContainsKey ("mis9")) {
			string msg = "mis9" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mis9"] = intro;
		_stepList.Add ("mis9");
		
		intro = new Step ();
		intro.name = "mod2-mis9-2";
		// No arrow; only the window stays at 190/140.
		intro.text.Add (@"装備品以外にコレクションアイテムが入ることもあります。集めるといいことがあるでしょう。");
		intro.windowPos = 190;
		intro.windowHeight = 140;
		if (_stepTable.ContainsKey ("mod2-mis9-2")) {
			string msg = "mod2-mis9-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod2-mis9-2"] = intro;
		_stepList.Add ("mod2-mis9-2");
		
		intro = new Step ();
		intro.name = "mod2-mis9-3";
		intro.text.Add (@"しかし、コレクションアイテムは一人ですべて集めることはできません。バトル（ＰｖＰ）などで手に入れましょう。");
		intro.windowPos = 190;
		intro.windowHeight = 140;
		if (_stepTable.ContainsKey ("mod2-mis9-3")) {
			string msg = "mod2-mis9-3" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod2-mis9-3"] = intro;
		_stepList.Add ("mod2-mis9-3");
		
		intro = new Step ();
		intro.name = "mis10";
		// Same arrow and flags as the other GO prompts, with the default-height window 190/110.
		intro.text.Add (@"もう一度「ＧＯ」を押して下さい");
		intro.windowPos = 190;
		intro.windowHeight = 110;
		intro.arrowPos = new Vector3 (230, -100);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		intro.withNextButton = false;
		if (_stepTable.ContainsKey ("mis10")) {
			string msg = "mis10" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mis10"] = intro;
		_stepList.Add ("mis10");
		
		intro = new Step ();
		intro.name = "mis11";
		intro.text.Add (@"進行度が１００％になりました。これでミッションクリアです。");
		// Reuses the progress arrow (-110,-150) from mod1-mis8-1.
		intro.arrowPos = new Vector3 (-110, -150);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		intro.windowPos = 190;
		intro.windowHeight = 110;
		if (_stepTable.ContainsKey ("mis11")) {
			string msg = "mis11" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mis11"] = intro;
		_stepList.Add ("mis11");
		
		intro = new Step ();
		intro.name = "mis12";
		// The last mission step; the equipment section follows.
		intro.text.Add (@"いったん、自分の部屋に戻りましょう。");
		intro.windowPos = 190;
		intro.windowHeight = 110;
		if (_stepTable.ContainsKey ("mis12")) {
			string msg = "mis12" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mis12"] = intro;
		_stepList.Add ("mis12");
		
		intro = new Step ();
		intro.name = "eq1";
		intro.text.Add (@"ミッションで手に入れた装備品を装備してみましょう。");
		if (_stepTable.ContainsKey ("eq1")) {
			string msg = "eq1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["eq1"] = intro;
		_stepList.Add ("eq1");
		
		intro = new Step ();
		intro.name = "mod1-eq1-2";
		intro.text.Add (@"装備変更は「メニュー」から行います。「メニュー」を押して下さい。");
		// Points at IconSet4, the rightmost bottom icon at x 250.
		intro.buttonPath = "ConpaneBottom/IconSet4";
		intro.withNextButton = false;
		intro.arrowPosFlag = true;
		intro.arrowPos = new Vector3 (250, -320);
		if (_stepTable.ContainsKey ("mod1-eq1-2")) {
			string msg = "mod1-eq1-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-eq1-2"] = intro;
		_stepList.Add ("mod1-eq1-2");
		
		intro = new Step ();
		intro.name = "eq1-2";
		intro.text.Add (@"「装備変更」を押して下さい。");
		// The path goes through Page1/Line3/Menu10, a menu entry rather than a bottom-bar icon.
		// The window sits at -120 with the short height 48.
		intro.buttonPath = "Page1/Line3/Menu10/offset/Button0";
		intro.withNextButton = false;
		intro.arrowPosFlag = true;
		intro.arrowPos = new Vector3 (-150, 100);
		intro.windowPos = -120;
		intro.windowHeight = 48;
		if (_stepTable.ContainsKey ("eq1-2")) {
			string msg = "eq1-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["eq1-2"] = intro;
		_stepList.Add ("eq1-2");
		
		intro = new Step ();
		intro.name = "eq2";
		// Narration between the menu prompt and the slot choice.
		intro.text.Add (@"先ほど手に入れたビーム・カタナを装備してみましょう。");
		if (_stepTable.ContainsKey ("eq2")) {
			string msg = "eq2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["eq2"] = intro;
		_stepList.Add ("eq2");
		
		intro = new Step ();
		intro.name = "eq3";
		intro.text.Add (@"装備部位「カタナ」を選んで下さい。");
		// One of the four keepBtnMsgSending steps, here paired with the weapon-slot path
		// Main/Weapon/InfoZAN.
		intro.keepBtnMsgSending = true;
		intro.buttonPath = "Main/Weapon/InfoZAN";
		intro.withNextButton = false;
		intro.arrowPosFlag = true;
		intro.arrowPos = new Vector3 (-110, 220);
		intro.windowPos = 20;
		intro.windowHeight = 80;
		if (_stepTable.ContainsKey ("eq3")) {
			string msg = "eq3" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["eq3"] = intro;
		_stepList.Add ("eq3");
		
		intro = new Step ();
		intro.name = "eq3-1";
		intro.text.Add (@"新しい武器を装備します。「追加」を選んで下さい。");
		// The same add-button path as gousei4, pointed at (190,10) here and (190,20) there, with
		// the same window -140/120.
		intro.buttonPath = "WindowContentsRoot/ContentsPanel/item0/offset/ButtonAdd/ButtonLine";
		intro.withNextButton = false;
		intro.arrowPosFlag = true;
		intro.arrowPos = new Vector3 (190, 10);
		intro.windowPos = -140;
		intro.windowHeight = 120;
		if (_stepTable.ContainsKey ("eq3-1")) {
			string msg = "eq3-1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["eq3-1"] = intro;
		_stepList.Add ("eq3-1");

		intro = new Step ();
		intro.name = "eq3-2";
		intro.text.Add (@"この武器を装備します。「決定」を選んで下さい。");
		// The same item0 Button0 path and arrow (190,170) as gousei3-2. gacha3-1 and gacha5 use
		// the same arrow with a shorter path that lacks the WindowContentsRoot prefix.
		intro.buttonPath = "WindowContentsRoot/ContentsPanel/item0/offset/Button0";
		intro.withNextButton = false;
		intro.arrowPosFlag = true;
		intro.arrowPos = new Vector3 (190, 170);
		intro.windowPos = 30;
		intro.windowHeight = 120;
		if (_stepTable.ContainsKey ("eq3-2")) {
			string msg = "eq3-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["eq3-2"] = intro;
		_stepList.Add ("eq3-2");
		
		intro = new Step ();
		intro.name = "eq4";
		// Narration only; it closes the equip sequence.
		intro.text.Add (@"これで装備完了です。");
		if (_stepTable.ContainsKey ("eq4")) {
			string msg = "eq4" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["eq4"] = intro;
		_stepList.Add ("eq4");
		
		intro = new Step ();
		intro.name = "eq4-0";
		// The cost explanation uses height 120; the following eq4-1 drops to 80.
		intro.text.Add (@"装備品にはコストがあります。自分の最大コストをオーバーしないようにしましょう。");
		intro.windowHeight = 120;
		if (_stepTable.ContainsKey ("eq4-0")) {
			string msg = "eq4-0" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["eq4-0"] = intro;
		_stepList.Add ("eq4-0");
		
		intro = new Step ();
		intro.name = "eq4-1";
		intro.text.Add (@"コストをオーバーしても装備は可能ですが・・・。");
		intro.windowHeight = 80;
		if (_stepTable.ContainsKey ("eq4-1")) {
			string msg = "eq4-1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["eq4-1"] = intro;
		_stepList.Add ("eq4-1");
		
		intro = new Step ();
		intro.name = "mod-eq4-2";
		// mod-eq4-2 through mod-eq4-6 are narration steps that set only windowHeight 120.
		intro.text.Add (@"これで、バトル（ＰｖＰ）時に「カタナ」で攻撃したとき、２回攻撃が出せるようになりました。");
		intro.windowHeight = 120;
		if (_stepTable.ContainsKey ("mod-eq4-2")) {
			string msg = "mod-eq4-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod-eq4-2"] = intro;
		_stepList.Add ("mod-eq4-2");

		intro = new Step ();
		intro.name = "mod-eq4-3";
		intro.text.Add (@"今回は武器を追加しましたが、メイン武器を変更した場合は「マイルーム」などで見た目が変わります。");
		intro.windowHeight = 120;
		if (_stepTable.ContainsKey ("mod-eq4-3")) {
			string msg = "mod-eq4-3" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod-eq4-3"] = intro;
		_stepList.Add ("mod-eq4-3");

		intro = new Step ();
		intro.name = "mod-eq4-4";
		intro.text.Add (@"他にも「ガン」や「ナックル」を手に入れたら装備してみましょう。");
		intro.windowHeight = 120;
		if (_stepTable.ContainsKey ("mod-eq4-4")) {
			string msg = "mod-eq4-4" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod-eq4-4"] = intro;
		_stepList.Add ("mod-eq4-4");

		intro = new Step ();
		intro.name = "mod-eq4-5";
		intro.text.Add (@"防具は「アクセサリー」「アウター」「インナー」「ボトムス」があります。");
		intro.windowHeight = 120;
		if (_stepTable.ContainsKey ("mod-eq4-5")) {
			string msg = "mod-eq4-5" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod-eq4-5"] = intro;
		_stepList.Add ("mod-eq4-5");

		intro = new Step ();
		intro.name = "mod-eq4-6";
		intro.text.Add (@"防具は装備すると防御力があがります。こちらも手に入れたら装備してみましょう。");
		intro.windowHeight = 120;
		if (_stepTable.ContainsKey ("mod-eq4-6")) {
			string msg = "mod-eq4-6" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod-eq4-6"] = intro;
		_stepList.Add ("mod-eq4-6");
		
		intro = new Step ();
		intro.name = "eq6";
		// Narration that leads into the second battle.
		intro.text.Add (@"それでは他のユーザーと戦ってみましょう。");
		if (_stepTable.ContainsKey ("eq6")) {
			string msg = "eq6" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["eq6"] = intro;
		_stepList.Add ("eq6");
		
		intro = new Step ();
		intro.name = "eq7";
		intro.text.Add (@"「外出」を選んで下さい。");
		// A copy of mis2's settings with the same IconSet1 path and arrow.
		intro.buttonPath = "ConpaneBottom/IconSet1";
		intro.withNextButton = false;
		intro.arrowPosFlag = true;
		intro.arrowPos = new Vector3 (-125, -320);
		if (_stepTable.ContainsKey ("eq7")) {
			string msg = "eq7" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["eq7"] = intro;
		_stepList.Add ("eq7");
		
		intro = new Step ();
		intro.name = "eq8";
		intro.text.Add (@"「ＰｖＰ」を選んで下さい。");
		// A keepBtnMsgSending step on the PvP map button, pointed at (220,150) with window
		// -120/80.
		intro.keepBtnMsgSending = true;
		intro.buttonPath = "map_area/area_pvp/button_pvp";
		intro.withNextButton = false;
		intro.arrowPosFlag = true;
		intro.arrowPos = new Vector3 (220, 150);
		intro.windowPos = -120;
		intro.windowHeight = 80;
		if (_stepTable.ContainsKey ("eq8")) {
			string msg = "eq8" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["eq8"] = intro;
		_stepList.Add ("eq8");
		
		intro = new Step ();
		intro.name = "pvp2-1";
		// Opens the rules section of the second battle.
		intro.text.Add (@"バトル（ＰｖＰ）のルールを覚えましょう。");
		intro.windowHeight = 80;
		if (_stepTable.ContainsKey ("pvp2-1")) {
			string msg = "pvp2-1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["pvp2-1"] = intro;
		_stepList.Add ("pvp2-1");
		
		intro = new Step ();
		intro.name = "mod1-pvp2-1-2";
		// Names the three attacks before the next step gives the rule among them.
		intro.text.Add (@"攻撃は「カタナ」「ガン」「ナックル」で３すくみになっています。");
		if (_stepTable.ContainsKey ("mod1-pvp2-1-2")) {
			string msg = "mod1-pvp2-1-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-pvp2-1-2"] = intro;
		_stepList.Add ("mod1-pvp2-1-2");
		
		intro = new Step ();
		intro.name = "mod1-pvp2-1-3";
		// Sets out a closed cycle: katana beats gun, gun beats knuckle, knuckle beats katana. This
		// is consistent with the outcomes in the first battle steps and with the knuckle advice in
		// mod-pvp2-8-3.
		intro.text.Add (@"カタナはガンに勝ち、ナックルに負けます。ガンはナックルに勝ち、カタナに負けます。ナックルはカタナに勝ち、ガンに負けます。");
		if (_stepTable.ContainsKey ("mod1-pvp2-1-3")) {
			string msg = "mod1-pvp2-1-3" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-pvp2-1-3"] = intro;
		_stepList.Add ("mod1-pvp2-1-3");
		
		intro = new Step ();
		// Its name carries 6 while the steps that follow carry 8, yet its place in _stepList comes
		// only from running after mod1-pvp2-1-3. The arrow at (0,-260) sits between the attack
		// buttons.
		intro.name = "mod1-pvp2-6-4";
		intro.arrowPos = new Vector3 (0, -260);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		intro.text.Add (@"「＞＞」の向きで有利な攻撃がわかります。");
		if (_stepTable.ContainsKey ("mod1-pvp2-6-4")) {
			string msg = "mod1-pvp2-6-4" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-pvp2-6-4"] = intro;
		_stepList.Add ("mod1-pvp2-6-4");

		intro = new Step ();
		intro.name = "mod1-pvp2-6-5";
		// Three text lines with height 160, the only three-line step. The lines pair each possible
		// enemy attack with the attack that beats it.
		intro.text.Add (@"相手がカタナで攻撃してくる思ったらナックルを、");
		intro.text.Add (@"ガンで攻撃してくるならカタナを、");
		intro.text.Add (@"ナックルならガンを、ということになります。");
		intro.windowHeight = 160;
		if (_stepTable.ContainsKey ("mod1-pvp2-6-5")) {
			string msg = "mod1-pvp2-6-5" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-pvp2-6-5"] = intro;
		_stepList.Add ("mod1-pvp2-6-5");

		intro = new Step ();
		intro.name = "mod-pvp2-8-1";
		// Arrow at (280,0) with rotation 180, repeated exactly by mod-pvp2-8-5.
		intro.arrowPos = new Vector3 (280, 0);
		intro.arrowRot = 180;
		intro.arrowPosFlag = true;
		intro.arrowDisplayOnly = true;
		intro.noArrowTarget = true;
		intro.text.Add (@"相手の攻撃は見えているので参考にしましょう。ただ、どれを選ぶかはわかりません。");
		intro.windowHeight = 160;
		intro.windowPos = 20;
		if (_stepTable.ContainsKey ("mod-pvp2-8-1")) {
			string msg = "mod-pvp2-8-1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod-pvp2-8-1"] = intro;
		_stepList.Add ("mod-pvp2-8-1");

		intro = new Step ();
		intro.name = "mod-pvp2-8-2";
		intro.arrowPos = new Vector3 (0, 350);
		// The only explicit rotation of 0 in the method.
		intro.arrowRot = 0;
		intro.arrowPosFlag = true;
		intro.arrowDisplayOnly = true;
		intro.noArrowTarget = true;
		intro.text.Add (@"今回は相手がカタナを持って構えているので、カタナで攻撃してくる可能性が高いです。");
		intro.windowPos = 20;
		if (_stepTable.ContainsKey ("mod-pvp2-8-2")) {
			string msg = "mod-pvp2-8-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod-pvp2-8-2"] = intro;
		_stepList.Add ("mod-pvp2-8-2");

		intro = new Step ();
		intro.name = "mod-pvp2-8-3";
		// Recommends knuckle because the previous step says the opponent holds a katana, and
		// knuckle beats katana in the stated cycle. The arrow is the knuckle position.
		intro.text.Add (@"こちらはナックルで攻撃しましょう。");
		intro.arrowPos = new Vector3 (145, -220);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		intro.windowPos = 60;
		intro.withNextButton = false;
		if (_stepTable.ContainsKey ("mod-pvp2-8-3")) {
			string msg = "mod-pvp2-8-3" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod-pvp2-8-3"] = intro;
		_stepList.Add ("mod-pvp2-8-3");

		intro = new Step ();
		intro.name = "mod-pvp2-8-4";
		// Narration with windowPos 30. Its text warns that the pose-based guess can be wrong.
		intro.text.Add (@"相手のポーズである程度は攻撃を予測できますが、たまに違う攻撃もしてくるので注意しましょう。");
		intro.windowPos = 30;
		if (_stepTable.ContainsKey ("mod-pvp2-8-4")) {
			string msg = "mod-pvp2-8-4" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod-pvp2-8-4"] = intro;
		_stepList.Add ("mod-pvp2-8-4");

		intro = new Step ();
		intro.name = "mod-pvp2-8-5";
		intro.arrowPos = new Vector3 (280, 0);
		intro.arrowRot = 180;
		intro.arrowPosFlag = true;
		intro.arrowDisplayOnly = true;
		intro.noArrowTarget = true;
		intro.text.Add (@"相手の攻撃は行動を予約するたびに減っていきます。");
		intro.windowPos = 60;
		if (_stepTable.ContainsKey ("mod-pvp2-8-5")) {
			string msg = "mod-pvp2-8-5" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod-pvp2-8-5"] = intro;
		_stepList.Add ("mod-pvp2-8-5");
		
		intro = new Step ();
		intro.name = "pvp2-9";
		// pvp2-9 and pvp2-10 are identical apart from their names. Both prompts wait on the
		// knuckle button, and the distinct names are what let both pass the duplicate check.
		intro.text.Add (@"もう一度。");
		intro.windowHeight = 80;
		intro.arrowPos = new Vector3 (145, -220);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		intro.withNextButton = false;
		intro.windowPos = 60;
		if (_stepTable.ContainsKey ("pvp2-9")) {
			string msg = "pvp2-9" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["pvp2-9"] = intro;
		_stepList.Add ("pvp2-9");

		intro = new Step ();
		intro.name = "mod-pvp2-9-2";
		// Narration between the two repeat prompts, kept at the same windowPos of 60.
		intro.text.Add (@"攻撃のための電力が足りなくなり、赤くなっている攻撃ボタンを押すと負けてしまうので注意しましょう。");
		intro.windowPos = 60;
		if (_stepTable.ContainsKey ("mod-pvp2-9-2")) {
			string msg = "mod-pvp2-9-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod-pvp2-9-2"] = intro;
		_stepList.Add ("mod-pvp2-9-2");

		intro = new Step ();
		intro.name = "pvp2-10";
		intro.text.Add (@"もう一度。");
		intro.windowHeight = 80;
		intro.arrowPos = new Vector3 (145, -220);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		intro.withNextButton = false;
		intro.windowPos = 60;
		if (_stepTable.ContainsKey ("pvp2-10")) {
			string msg = "pvp2-10" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["pvp2-10"] = intro;
		_stepList.Add ("pvp2-10");

		intro = new Step ();
		intro.name = "pvp2-11";
		intro.text.Add (@"その調子です。行動の登録時に電力が少し回復します。");
		// Arrow at (20,240) with rotation 180, near the (-50,240) used for the power gauge in the
		// first battle.
		intro.arrowPos = new Vector3 (20, 240);
		intro.arrowRot = 180;
		intro.arrowPosFlag = true;
		intro.arrowDisplayOnly = true;
		intro.noArrowTarget = true;
		intro.windowHeight = 160;
		if (_stepTable.ContainsKey ("pvp2-11")) {
			string msg = "pvp2-11" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["pvp2-11"] = intro;
		_stepList.Add ("pvp2-11");
		
		intro = new Step ();
		intro.name = "gacha2";
		// The text contains full-width spaces as written. The window height is 140, and the arrow
		// targets IconSet3 at x 125.
		intro.text.Add (@"装備品を手に入れるもう一つの方法、　「ガチャ」もマスターしましょう。　　「ショップ」を選んで下さい。");
		intro.buttonPath = "ConpaneBottom/IconSet3";
		intro.withNextButton = false;
		intro.arrowPosFlag = true;
		intro.arrowPos = new Vector3 (125, -320);
		intro.windowHeight = 140;
		if (_stepTable.ContainsKey ("gacha2")) {
			string msg = "gacha2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["gacha2"] = intro;
		_stepList.Add ("gacha2");
		
		intro = new Step ();
		intro.name = "gacha3";
		intro.text.Add (@"ガチャを選びます。");
		intro.windowPos = 0;
		intro.windowHeight = 120;
		// windowHeight is assigned twice in this block, and the later value wins, so the step ends
		// up with a height of 80.
		intro.windowHeight = 80;
		if (_stepTable.ContainsKey ("gacha3")) {
			string msg = "gacha3" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["gacha3"] = intro;
		_stepList.Add ("gacha3");
		
		intro = new Step ();
		intro.name = "gacha3-1";
		intro.text.Add (@"「決定」を押して下さい。");
		// This path starts at ContentsPanel, without the WindowContentsRoot prefix used by the
		// equip and synthesis lists, while its arrow (190,170) matches theirs.
		intro.buttonPath = "ContentsPanel/item0/offset/Button0";
		intro.withNextButton = false;
		intro.arrowPosFlag = true;
		intro.arrowPos = new Vector3 (190, 170);
		intro.windowPos = 0;
		intro.windowHeight = 80;
		if (_stepTable.ContainsKey ("gacha3-1")) {
			string msg = "gacha3-1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["gacha3-1"] = intro;
		_stepList.Add ("gacha3-1");
		
		intro = new Step ();
		intro.name = "mod1-gacha3-2";
		// A display-only arrow at (80,-190) with no buttonPath, even though the text asks for a
		// press and withNextButton is off.
		intro.arrowPos = new Vector3 (80, -190);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		intro.text.Add (@"「ガチャる」を押して下さい。");
		intro.windowPos = -30;
		intro.windowHeight = 80;
		intro.withNextButton = false;
		if (_stepTable.ContainsKey ("mod1-gacha3-2")) {
			string msg = "mod1-gacha3-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-gacha3-2"] = intro;
		_stepList.Add ("mod1-gacha3-2");
		
		intro = new Step ();
		intro.name = "gacha4";
		// The text holds a composite-format placeholder {0}, so it is complete only once a value
		// has been substituted. windowPos -240 is the lowest window position in the method.
		intro.text.Add (@"{0}を手に入れました。");
		intro.windowHeight = 80;
		intro.windowPos = -240;
		if (_stepTable.ContainsKey ("gacha4")) {
			string msg = "gacha4" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["gacha4"] = intro;
		_stepList.Add ("gacha4");

		intro = new Step ();
		intro.name = "gacha5";
		intro.text.Add (@"なかなかのレア武器のようですね。もう一度ガチャをやってみましょう。");
		// Combines narration with a prompt: it targets the same item0 Button0 path and arrow as
		// gacha3-1 and waits with withNextButton off.
		intro.buttonPath = "ContentsPanel/item0/offset/Button0";
		intro.withNextButton = false;
		intro.arrowPosFlag = true;
		intro.arrowPos = new Vector3 (190, 170);
		intro.windowPos = 0;
		if (_stepTable.ContainsKey ("gacha5")) {
			string msg = "gacha5" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["gacha5"] = intro;
		_stepList.Add ("gacha5");
		
		intro = new Step ();
		intro.name = "gousei1";
		// Narration only, despite the gousei prefix. It comments on the second draw, which belongs
		// to the gacha sequence just before.
		intro.text.Add (@"今度はそれほどではない武器です。");
		if (_stepTable.ContainsKey ("gousei1")) {
			string msg = "gousei1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["gousei1"] = intro;
		_stepList.Add ("gousei1");
		
		intro = new Step ();
		intro.name = "mod1-gousei1-2-pre";
		// The window height is 120 for this longer explanation.
		intro.text.Add (@"ガチャはゴッツポイントを使ってやることができます。それと１日１回は無料でできます。");
		intro.windowHeight = 120;
		if (_stepTable.ContainsKey ("mod1-gousei1-2-pre")) {
			string msg = "mod1-gousei1-2-pre" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-gousei1-2-pre"] = intro;
		_stepList.Add ("mod1-gousei1-2-pre");
		
		intro = new Step ();
		intro.name = "mod1-gousei1-2";
		intro.text.Add (@"ガチャで手に入れた武器を合成に使って、武器の強化しましょう。");
		if (_stepTable.ContainsKey ("mod1-gousei1-2")) {
			string msg = "mod1-gousei1-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-gousei1-2"] = intro;
		_stepList.Add ("mod1-gousei1-2");
		
		intro = new Step ();
		intro.name = "gousei2";
		intro.text.Add (@"「合成」を選んで下さい。");
		// Targets IconSet2, the centre bottom icon at x 0.
		intro.buttonPath = "ConpaneBottom/IconSet2";
		intro.withNextButton = false;
		intro.arrowPosFlag = true;
		intro.arrowPos = new Vector3 (0, -320);
		if (_stepTable.ContainsKey ("gousei2")) {
			string msg = "gousei2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["gousei2"] = intro;
		_stepList.Add ("gousei2");
		
		intro = new Step ();
		intro.name = "gousei3";
		// Narration with window 0/120 before the base-weapon prompt.
		intro.text.Add (@"まず、強化する武器を選びます。");
		intro.windowHeight = 120;
		intro.windowPos = 0;
		if (_stepTable.ContainsKey ("gousei3")) {
			string msg = "gousei3" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["gousei3"] = intro;
		_stepList.Add ("gousei3");
		
		intro = new Step ();
		intro.name = "gousei3-1";
		intro.text.Add (@"強化装備の「追加」を押して、強化する武器の選択画面へ進みます。");
		// The add button for the base weapon uses its own GouseiBase path, with the arrow at
		// (190,230).
		intro.buttonPath = "GouseiBase/offset/ButtonAdd/ButtonLine";
		intro.withNextButton = false;
		intro.arrowPosFlag = true;
		intro.arrowPos = new Vector3 (190, 230);
		intro.windowHeight = 120;
		intro.windowPos = 0;
		if (_stepTable.ContainsKey ("gousei3-1")) {
			string msg = "gousei3-1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["gousei3-1"] = intro;
		_stepList.Add ("gousei3-1");
		
		intro = new Step ();
		intro.name = "gousei3-2";
		intro.text.Add (@"強化する武器を選択します。「決定」を押して下さい。");
		// The same path and arrow as eq3-2; both pick the first list entry, item0.
		intro.buttonPath = "WindowContentsRoot/ContentsPanel/item0/offset/Button0";
		intro.withNextButton = false;
		intro.arrowPosFlag = true;
		intro.arrowPos = new Vector3 (190, 170);
		intro.windowPos = 0;
		intro.windowHeight = 80;
		if (_stepTable.ContainsKey ("gousei3-2")) {
			string msg = "gousei3-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["gousei3-2"] = intro;
		_stepList.Add ("gousei3-2");
		
		intro = new Step ();
		intro.name = "gousei4";
		intro.text.Add (@"次に「素材」となる武器を選びます。素材装備の「追加」を押して下さい。");
		// The same add-button path as eq3-1, with the arrow at (190,20).
		intro.buttonPath = "WindowContentsRoot/ContentsPanel/item0/offset/ButtonAdd/ButtonLine";
		intro.withNextButton = false;
		intro.arrowPosFlag = true;
		intro.arrowPos = new Vector3 (190, 20);
		intro.windowPos = -140;
		intro.windowHeight = 120;
		if (_stepTable.ContainsKey ("gousei4")) {
			string msg = "gousei4" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["gousei4"] = intro;
		_stepList.Add ("gousei4");
		
		intro = new Step ();
		intro.name = "gousei4-2";
		intro.text.Add (@"素材になる武器を選択します。「決定」を押して下さい。");
		// Picks item1 rather than item0. Its arrow at (190,30) sits 140 below the 170 used for
		// item0, and the window also moves, to -120/80.
		intro.buttonPath = "WindowContentsRoot/ContentsPanel/item1/offset/Button0";
		intro.withNextButton = false;
		intro.arrowPosFlag = true;
		intro.arrowPos = new Vector3 (190, 30);
		intro.windowPos = -120;
		intro.windowHeight = 80;
		if (_stepTable.ContainsKey ("gousei4-2")) {
			string msg = "gousei4-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["gousei4-2"] = intro;
		_stepList.Add ("gousei4-2");
		
		intro = new Step ();
		intro.name = "gousei5";
		intro.text.Add (@"合成します。「強化合成」を押して下さい。");
		// The longest path in the method, ending at the footer bar's ButtonGousei, with the arrow
		// at (0,-260).
		intro.buttonPath = "WindowRoot/Window/Camera/Anchor/Panel/FooterBar_Page/ButtonGousei";
		intro.withNextButton = false;
		intro.arrowPosFlag = true;
		intro.arrowPos = new Vector3 (0, -260);
		intro.windowHeight = 120;
		if (_stepTable.ContainsKey ("gousei5")) {
			string msg = "gousei5" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["gousei5"] = intro;
		_stepList.Add ("gousei5");
		
		// Adds no text line, so its text list keeps whatever Step starts with. The arrow reuses
		// the knuckle-button position (145,-220).
		intro = new Step ();
		intro.name = "mod1-gousei5-1";
		intro.arrowPos = new Vector3 (145, -220);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		if (_stepTable.ContainsKey ("mod1-gousei5-1")) {
			string msg = "mod1-gousei5-1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-gousei5-1"] = intro;
		_stepList.Add ("mod1-gousei5-1");
		
		intro = new Step ();
		intro.name = "gousei6";
		// Another {0} placeholder, which needs a value substituted before the text reads
		// completely.
		intro.text.Add (@"{0}の経験値があがり、レベルアップしました。");
		if (_stepTable.ContainsKey ("gousei6")) {
			string msg = "gousei6" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["gousei6"] = intro;
		_stepList.Add ("gousei6");
		
		intro = new Step ();
		intro.name = "gousei7";
		// Both closing synthesis steps use height 160 for their longer text.
		intro.text.Add (@"このように、使えなさそうな武器も合成に回すことで役に立たせることが出来ます。");
		intro.windowHeight = 160;
		if (_stepTable.ContainsKey ("gousei7")) {
			string msg = "gousei7" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["gousei7"] = intro;
		_stepList.Add ("gousei7");

		intro = new Step ();
		intro.name = "mod-gousei7-2";
		intro.text.Add (@"合成するにはＬＢ＄が必要です。ＬＢ＄はミッションやバトル（ＰｖＰ）で手に入れることができます。");
		intro.windowHeight = 160;
		if (_stepTable.ContainsKey ("mod-gousei7-2")) {
			string msg = "mod-gousei7-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod-gousei7-2"] = intro;
		_stepList.Add ("mod-gousei7-2");
		
		intro = new Step ();
		intro.name = "boss1";
		// Opens the boss section.
		intro.text.Add (@"では、強敵と戦ってみましょう。最後にボス戦です。");
		if (_stepTable.ContainsKey ("boss1")) {
			string msg = "boss1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["boss1"] = intro;
		_stepList.Add ("boss1");
		
		intro = new Step ();
		intro.name = "boss2";
		intro.text.Add (@"「外出」からボスを倒しに行きましょう。");
		// A copy of the IconSet1 settings used by mis2 and eq7.
		intro.buttonPath = "ConpaneBottom/IconSet1";
		intro.withNextButton = false;
		intro.arrowPosFlag = true;
		intro.arrowPos = new Vector3 (-125, -320);
		if (_stepTable.ContainsKey ("boss2")) {
			string msg = "boss2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["boss2"] = intro;
		_stepList.Add ("boss2");
		
		intro = new Step ();
		intro.name = "boss3";
		intro.text.Add (@"ここに、このエリアのボスがいるようです。");
		// Mirrors mis3: same path, arrow, window and keepBtnMsgSending. Only the text differs.
		intro.keepBtnMsgSending = true;
		intro.buttonPath = "map_area/area0/button0";
		intro.withNextButton = false;
		intro.arrowPosFlag = true;
		intro.arrowPos = new Vector3 (0, 120);
		intro.windowPos = -120;
		intro.windowHeight = 120;
		if (_stepTable.ContainsKey ("boss3")) {
			string msg = "boss3" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["boss3"] = intro;
		_stepList.Add ("boss3");
		
		intro = new Step ();
		intro.name = "boss3-1";
		intro.text.Add (@"エリアのミッションを全てクリアするとボスが現れます。");
		// Narration placed between the map button and the marker, at the marker steps' window
		// -200/120.
		intro.windowPos = -200;
		intro.windowHeight = 120;
		if (_stepTable.ContainsKey ("boss3-1")) {
			string msg = "boss3-1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["boss3-1"] = intro;
		_stepList.Add ("boss3-1");
		
		intro = new Step ();
		intro.name = "boss3-2";
		intro.text.Add (@"マーカーをタッチしてボスを倒しに行って下さい。");
		// Mirrors mis3-1: same marker path, arrow (0,-50) and window.
		intro.buttonPath = "Camera/Marker/button1";
		intro.withNextButton = false;
		intro.arrowPosFlag = true;
		intro.arrowPos = new Vector3 (0, -50);
		intro.windowPos = -200;
		intro.windowHeight = 120;
		if (_stepTable.ContainsKey ("boss3-2")) {
			string msg = "boss3-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["boss3-2"] = intro;
		_stepList.Add ("boss3-2");
		
		intro = new Step ();
		intro.name = "boss4";
		intro.text.Add (@"ボスバトル開始です。");
		if (_stepTable.ContainsKey ("boss4")) {
			string msg = "boss4" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["boss4"] = intro;
		_stepList.Add ("boss4");
		
		intro = new Step ();
		intro.name = "boss4-1";
		intro.text.Add (@"画面をタッチすると、ボスへ攻撃します。");
		// From here most boss steps use windowPos -100, keeping the window in one place during the
		// fight.
		intro.windowPos = -100;
		if (_stepTable.ContainsKey ("boss4-1")) {
			string msg = "boss4-1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["boss4-1"] = intro;
		_stepList.Add ("boss4-1");

		intro = new Step ();
		intro.name = "mod1-boss4-2";
		intro.text.Add (@"ゲージが緑色の所でタッチするとダメージが上がり、赤い所だとダメージが下がります。");
		// The gauge arrow at (200,-320) recurs in boss5 and boss7; all three set the same three
		// display-only flags.
		intro.arrowPos = new Vector3 (200, -320);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		intro.windowHeight = 160;
		intro.windowPos = -100;
		if (_stepTable.ContainsKey ("mod1-boss4-2")) {
			string msg = "mod1-boss4-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-boss4-2"] = intro;
		_stepList.Add ("mod1-boss4-2");
		
		intro = new Step ();
		intro.name = "boss5";
		// The same text as boss9, but this step points at the gauge (200,-320) and boss9 points at
		// (0,120), so the two stay separate steps with separate names.
		intro.text.Add (@"今です、タッチして下さい。");
		intro.withNextButton = false;
		intro.arrowPos = new Vector3 (200, -320);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		intro.windowPos = -100;
		if (_stepTable.ContainsKey ("boss5")) {
			string msg = "boss5" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["boss5"] = intro;
		_stepList.Add ("boss5");
		
		intro = new Step ();
		intro.name = "boss6";
		// Narration with a height of 120, which boss6-1 keeps.
		intro.text.Add (@"そうです！　ボスにダメージを与えました。");
		intro.windowPos = -100;
		intro.windowHeight = 120;
		if (_stepTable.ContainsKey ("boss6")) {
			string msg = "boss6" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["boss6"] = intro;
		_stepList.Add ("boss6");
		
		intro = new Step ();
		intro.name = "boss6-1";
		intro.text.Add (@"ボスの反撃です。ボスからダメージを受けました。");
		// withNextButton is off even though no button path or arrow is set here.
		intro.withNextButton = false;
		intro.windowPos = -100;
		intro.windowHeight = 120;
		if (_stepTable.ContainsKey ("boss6-1")) {
			string msg = "boss6-1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["boss6-1"] = intro;
		_stepList.Add ("boss6-1");

		intro = new Step ();
		intro.name = "mod1-boss6-2";
		intro.text.Add (@"自分の体力が０になる前にボスの体力を０に出来れば勝利です。");
		// Reuses the opponent-heart arrow from mod2-pvp1-2-2: (220,250) with rotation 180.
		intro.arrowPos = new Vector3 (220, 250);
		intro.arrowRot = 180;
		intro.arrowPosFlag = true;
		intro.arrowDisplayOnly = true;
		intro.noArrowTarget = true;
		if (_stepTable.ContainsKey ("mod1-boss6-2")) {
			string msg = "mod1-boss6-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-boss6-2"] = intro;
		_stepList.Add ("mod1-boss6-2");

		intro = new Step ();
		intro.name = "boss7";
		intro.text.Add (@"できるだけゲージが緑色の所でタッチするようにしましょう。");
		intro.withNextButton = false;
		intro.arrowPos = new Vector3 (200, -320);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		intro.windowPos = -100;
		if (_stepTable.ContainsKey ("boss7")) {
			string msg = "boss7" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["boss7"] = intro;
		_stepList.Add ("boss7");
		
		intro = new Step ();
		intro.name = "boss7-1";
		// Narration with the default window position, unlike the -100 around it.
		intro.text.Add (@"ボスの攻撃を防ぐことができる場合があります。");
		if (_stepTable.ContainsKey ("boss7-1")) {
			string msg = "boss7-1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["boss7-1"] = intro;
		_stepList.Add ("boss7-1");
		
		intro = new Step ();
		intro.name = "boss7-2";
		intro.text.Add (@"ボスの攻撃時に、このマークが出たら、その方向にフリック入力して下さい。");
		intro.windowPos = -100;
		// Arrow at (0,110), just below the (0,120) that boss9 uses.
		intro.arrowPos = new Vector3 (0, 110);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		if (_stepTable.ContainsKey ("boss7-2")) {
			string msg = "boss7-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["boss7-2"] = intro;
		_stepList.Add ("boss7-2");
		
		intro = new Step ();
		intro.name = "boss7-3";
		// A short prompt with withNextButton off and no arrow.
		intro.text.Add (@"左へフリックです！");
		intro.withNextButton = false;
		intro.windowPos = -100;
		if (_stepTable.ContainsKey ("boss7-3")) {
			string msg = "boss7-3" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["boss7-3"] = intro;
		_stepList.Add ("boss7-3");
		
		intro = new Step ();
		intro.name = "mod1-boss7-4-1";
		// The two success narrations share windowPos -100 and nothing else.
		intro.text.Add (@"ボスの攻撃を防ぐのに成功しました。");
		intro.windowPos = -100;
		if (_stepTable.ContainsKey ("mod1-boss7-4-1")) {
			string msg = "mod1-boss7-4-1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-boss7-4-1"] = intro;
		_stepList.Add ("mod1-boss7-4-1");
		
		intro = new Step ();
		intro.name = "mod1-boss7-4-2";
		intro.text.Add (@"ボスの攻撃を防いだ場合はダメージを受けません。");
		intro.windowPos = -100;
		if (_stepTable.ContainsKey ("mod1-boss7-4-2")) {
			string msg = "mod1-boss7-4-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-boss7-4-2"] = intro;
		_stepList.Add ("mod1-boss7-4-2");
		
		intro = new Step ();
		intro.name = "boss8";
		// Narration before the final touch prompt.
		intro.text.Add (@"もう一撃でボスに勝てます。");
		intro.windowPos = -100;
		if (_stepTable.ContainsKey ("boss8")) {
			string msg = "boss8" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["boss8"] = intro;
		_stepList.Add ("boss8");
		
		intro = new Step ();
		intro.name = "boss9";
		intro.text.Add (@"今です、タッチして下さい。");
		intro.withNextButton = false;
		// Points at (0,120) instead of the gauge position used by boss5 and boss7.
		intro.arrowPos = new Vector3 (0, 120);
		intro.arrowDisplayOnly = true;
		intro.arrowPosFlag = true;
		intro.noArrowTarget = true;
		intro.windowPos = -100;
		if (_stepTable.ContainsKey ("boss9")) {
			string msg = "boss9" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["boss9"] = intro;
		_stepList.Add ("boss9");
		
		intro = new Step ();
		intro.name = "end1";
		intro.text.Add (@"ボスを倒しました！");
		intro.windowPos = -100;
		// withNextButton is off on this closing announcement, which carries no button or arrow.
		intro.withNextButton = false;
		if (_stepTable.ContainsKey ("end1")) {
			string msg = "end1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["end1"] = intro;
		_stepList.Add ("end1");
		
		intro = new Step ();
		intro.name = "end1-2";
		// Narration at the boss windowPos -100.
		intro.text.Add (@"次のエリアに行くことが可能になりました。");
		intro.windowPos = -100;
		if (_stepTable.ContainsKey ("end1-2")) {
			string msg = "end1-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["end1-2"] = intro;
		_stepList.Add ("end1-2");
		
		intro = new Step ();
		intro.name = "end2";
		// Opens the recap. From here to the end, most steps set only text and keep the default
		// layout.
		intro.text.Add (@"最後にもう一度全体をおさらいしましょう。");
		if (_stepTable.ContainsKey ("end2")) {
			string msg = "end2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["end2"] = intro;
		_stepList.Add ("end2");
		
		intro = new Step ();
		intro.name = "end3";
		intro.text.Add (@"ミッションでは経験値とLB$を稼ぐことができ、装備も手に入ります。");
		if (_stepTable.ContainsKey ("end3")) {
			string msg = "end3" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["end3"] = intro;
		_stepList.Add ("end3");
		
		intro = new Step ();
		intro.name = "end4";
		// Recaps the three attacks named in mod1-pvp2-1-2.
		intro.text.Add (@"バトル（ＰｖＰ）では「カタナ」「ガン」「ナックル」の３種の攻撃を選択して戦います。");
		if (_stepTable.ContainsKey ("end4")) {
			string msg = "end4" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["end4"] = intro;
		_stepList.Add ("end4");

		intro = new Step ();
		intro.name = "mod1-end5-1";
		intro.text.Add (@"ガチャでも装備品は手に入ります。1日１回無料で引けるガチャがあります。");
		if (_stepTable.ContainsKey ("mod1-end5-1")) {
			string msg = "mod1-end5-1" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-end5-1"] = intro;
		_stepList.Add ("mod1-end5-1");

		intro = new Step ();
		intro.name = "mod1-end5-2";
		// Recaps that synthesis costs money, as stated in mod-gousei7-2.
		intro.text.Add (@"合成で装備を強化しましょう。合成にはＬＢ＄が必要です。");
		if (_stepTable.ContainsKey ("mod1-end5-2")) {
			string msg = "mod1-end5-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-end5-2"] = intro;
		_stepList.Add ("mod1-end5-2");
		
		intro = new Step ();
		intro.name = "end6";
		intro.text.Add (@"ボスを倒せば次のエリアへ進むことが出来ます。");
		if (_stepTable.ContainsKey ("end6")) {
			string msg = "end6" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["end6"] = intro;
		_stepList.Add ("end6");

		intro = new Step ();
		intro.name = "mod2-end6-2";
		// The only recap step with a height of 120.
		intro.text.Add (@"気になる相手に仲間申請して、仲間になればボスバトルで助太刀してくれたりします。");
		intro.windowHeight = 120;
		if (_stepTable.ContainsKey ("mod2-end6-2")) {
			string msg = "mod2-end6-2" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod2-end6-2"] = intro;
		_stepList.Add ("mod2-end6-2");
		
		intro = new Step ();
		intro.name = "end7";
		intro.text.Add (@"以上です。これは協会からの報酬です。");
		if (_stepTable.ContainsKey ("end7")) {
			string msg = "end7" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["end7"] = intro;
		_stepList.Add ("end7");
		
		intro = new Step ();
		intro.name = "end8";
		// end8 and mod1-end8 carry similar farewells and are both registered; end8 comes first in
		// _stepList.
		intro.text.Add (@"これから立派な殺し屋として頑張って下さい。幸運を祈ります。");
		if (_stepTable.ContainsKey ("end8")) {
			string msg = "end8" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["end8"] = intro;
		_stepList.Add ("end8");

		intro = new Step ();
		intro.name = "mod1-end8";
		// Appended last, so mod1-end8 is the final entry in _stepList.
		intro.text.Add (@"殺し屋ランキング１位目指して頑張って下さい。幸運を祈ります。");
		if (_stepTable.ContainsKey ("mod1-end8")) {
			string msg = "mod1-end8" + "という名前のチュートリアル画面を2つ以上定義";
			NetLogger.AppLog(msg,"TutorialTable",7);
			Debug.LogError (msg);
			throw new System.Exception ("tutorial setting error");
		}
		_stepTable ["mod1-end8"] = intro;
		_stepList.Add ("mod1-end8");
	}
}
