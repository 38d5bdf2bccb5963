/*
 * Each test builds Boo macro statements by hand with Macro and the small expression helpers, then
 * hands them to a macro class constructed over the shared context. It compares the printed code of
 * what the macro returns or yields. Macros nested in a body are expanded bottom-up with
 * ExpandInPlace before their outer macro, so the outer macro reads bodies that are already
 * expanded. Tests that read or change compiler state go through context: bootags reads its compile
 * unit, and the WARN macros write its disabled warnings.
 */
using System;
using System.Linq;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using Xunit;

// The compile-time Boo macros: each test builds a macro statement as the Boo parser gives it, runs
// the macro's own expansion and reads back what it yields, against the C# the repo holds for it.
public class MacroTests
{
	/// <summary>
	/// xUnit creates a new instance of the test class for each test, so every fact starts with an
	/// empty compile unit and the default set of disabled warnings.
	/// </summary>
	readonly CompilerContext context = new CompilerContext();

	static MacroStatement Macro(string name, params Expression[] arguments)
	{
		MacroStatement m = new MacroStatement(new LexicalInfo("/scripts/Flow.boo", 1, 1)) { Name = name };
		foreach (Expression a in arguments)
			m.Arguments.Add(a);
		return m;
	}

	static ReferenceExpression Ref(string name) { return new ReferenceExpression(name); }
	static StringLiteralExpression Str(string value) { return new StringLiteralExpression(value); }
	static IntegerLiteralExpression Int(long value) { return new IntegerLiteralExpression(value); }
	/// <summary>
	/// A named macro argument such as `script = ScreenMission` reaches the macro as an assignment
	/// expression whose left side is a reference; this builds that shape.
	/// </summary>
	static Expression Option(string key, Expression value) { return new BinaryExpression(BinaryOperatorType.Assign, Ref(key), value); }

	/// <summary>
	/// The array keeps the generator's yield order, which is why tests index into it (code[0],
	/// code[1], …).
	/// </summary>
	static string[] Expand(LexicalInfoPreservingGeneratorMacro macro, MacroStatement statement)
	{
		return macro.ExpandGenerator(statement).Select(n => n.ToCodeString()).ToArray();
	}

	// As the compiler does it, nested macros first: the macro's expansion takes its place in its block.
	static void ExpandInPlace(AbstractAstMacro macro, MacroStatement statement)
	{
		// The statement must already sit in a Block, or the cast fails; IndexOf finds it by
		// reference, and the expansion replaces it at the same index.
		StatementCollection statements = ((Block)statement.ParentNode).Statements;
		statements[Array.IndexOf(statements.ToArray(), statement)] = macro.Expand(statement);
	}

	// bootags with no tagfilepath: the tag file "tags" in the working directory lists the unit's classes in
	// byte order, each with its script's path as the compiler gave it.
	[Fact]
	public void BootagsWritesTheUnitsTagsSortedWithTheirPaths()
	{
		// The two classes differ in case on purpose: in byte order 'B' (0x42) sorts before 'a'
		// (0x61), so Banana must come first although apple is declared first.
		Module module = new Module(new LexicalInfo("Assets/Scripts/Flow.boo", 1, 1));
		module.Members.Add(new ClassDefinition(new LexicalInfo("Assets/Scripts/Flow.boo", 3, 1)) { Name = "apple" });
		module.Members.Add(new ClassDefinition(new LexicalInfo("Assets/Scripts/Flow.boo", 9, 1)) { Name = "Banana" });
		context.CompileUnit.Modules.Add(module);
		BootagsMacro bootags = new BootagsMacro();
		bootags.Initialize(context);
		// lines is static and outlives the test instance, so it is emptied to drop tags collected
		// by earlier expansions.
		BootagsMacro.lines.Clear();
		bootags.Expand(Macro("bootags"));
		// The tag file is read relative to the working directory.
		string[] tags = System.IO.File.ReadAllLines("tags");
		// Each tag line holds the name, a tab, the path, a tab, then the line number followed by
		// `;"`.
		Assert.StartsWith("Banana\tAssets/Scripts/Flow.boo\t9;\"", tags[0]);
		Assert.StartsWith("apple\tAssets/Scripts/Flow.boo\t3;\"", tags[1]);
	}

	[Fact]
	public void Main2DeclarationBecomesAFlowClassNamedAfterItsFile()
	{
		MacroStatement main2 = Macro("main2", Str("my_room"));
		// The body's lexical info carries the file FlowTable.boo, which the assertions below
		// expect as the generated class's name.
		main2.Body = new Block(new LexicalInfo("/scripts/FlowTable.boo", 2, 1));
		main2.Body.Add(Macro("scrn", Str("my_room")));
		Node flow = new AppFlow.Main2Macro(context).ExpandGenerator(main2).Single();
		ClassDefinition type = Assert.IsType<ClassDefinition>(flow);
		// FlowTable : FlowBase2, DoInitialize sets InitStateName, then runs the screens.
		Assert.Equal("FlowTable", type.Name);
		Assert.Equal("FlowBase2", type.BaseTypes.Single().ToCodeString());
		Method init = Assert.IsType<Method>(type.Members.Single());
		Assert.Equal("DoInitialize", init.Name);
		// The first argument becomes the InitStateName assignment, placed before the nested
		// statements of the body.
		Assert.StartsWith("InitStateName = 'my_room'\nscrn 'my_room'", init.Body.ToCodeString());
	}

	[Fact]
	public void ScrnGivesTheAddScreenCallsOptionsAndBindersOfFlowTable()
	{
		MacroStatement main2 = Macro("main2");
		// Arguments: the screen name, its title, one option passed through unchanged, and the
		// script option naming the binder type.
		MacroStatement scrn = Macro("scrn", Str("mission_or_battle"), Str("ミッション/バトル"), Option("______", Str("_____")), Option("script", Ref("ScreenMission")));
		scrn.Body.Add(new MethodInvocationExpression(Ref("setBottomIcon"), Int(0)));
		main2.Body.Add(scrn);
		// The scrn statement is already in main2's body, so it has the parent the expansion relies
		// on.
		string[] code = Expand(new AppFlow.Main2Macro.ScrnMacro(context), scrn);
		// FlowTable: the screen's function, the duplicate check, addScreen under both names with
		// the same function, Options written in place, the initial state fallback.
		Assert.Contains("= def ():\n\tsetBottomIcon(0)\n\tsetScreenTitle('ミッション/バトル')", code[0]);
		Assert.Contains("raise (('duplicate name \\'' + 'mission_or_battle') + '\\'') if hasScreen('mission_or_battle')", code[0]);
		// Names like $scrn$svar1$ carry a generated numeric suffix that varies between runs, hence
		// the regex; the title is registered as a second screen name sharing the same function.
		Assert.Matches(@"^\$scrn\$svar1\$\d+ = addScreen\('mission_or_battle', 'ミッション/バトル', \$scrn\$mvar\$\d+\)$", code[0].Split('\n').Last());
		Assert.Matches(@"^\$scrn\$svar1\$\d+\.Options\['______'\] = '_____'$", code[1]);
		Assert.Matches(@"^\$scrn\$svar2\$\d+ = addScreen\('ミッション/バトル', 'ミッション/バトル', \$scrn\$mvar\$\d+\)$", code[2]);
		Assert.Matches(@"^\$scrn\$svar2\$\d+\.Options\['______'\] = '_____'$", code[3]);
		// Only the first scrn to run finds InitStateName empty, so it becomes the fallback initial
		// state.
		Assert.Equal("if string.IsNullOrEmpty(InitStateName):\n\tInitStateName = 'mission_or_battle'", code[4]);
		Assert.Equal("addScreenBinder('mission_or_battle', ScreenMission)", code[5]);
		Assert.Equal("addScreenBinder('ミッション/バトル', ScreenMission)", code[6]);
		// Seven nodes follow from one option and one script: 2 addScreen, 2 Options writes, 1
		// fallback and 2 binders.
		Assert.Equal(7, code.Length);
	}

	[Fact]
	public void ScrnWithoutAScreenNameIsRejected()
	{
		Exception e = Assert.Throws<Exception>(() => Expand(new AppFlow.Main2Macro.ScrnMacro(context), Macro("scrn")));
		Assert.Equal("too few arguments for 'scrn'", e.Message);
		// The win macro accepts only known properties and names the rejected one with its value in
		// the message.
		Exception w = Assert.Throws<Exception>(() => Expand(new AppFlow.Main2Macro.ScrnMacro.WinMacro(context), Macro("win", Option("depth", Int(3)))));
		Assert.Equal("unknown win property: depth = 3", w.Message);
	}

	[Fact]
	public void PopButtonsSetTheirTextAndHandlersOnTheLastOpenedPopup()
	{
		MacroStatement pop = Macro("pop");
		MacroStatement ok = Macro("text", Str("OK"), new MethodInvocationExpression(Ref("scrn"), Str("s_title")));
		MacroStatement cancel = Macro("text", Str("Cancel"), Ref("close"));
		pop.Body.Add(ok);
		pop.Body.Add(cancel);
		// Button indices follow the order of the text macros: OK is 0 and Cancel is 1. A
		// `scrn(...)` call becomes a ChangeScreen handler, while the bare `close` becomes
		// AddCloseHandler.
		string[] code = Expand(new AppFlow.Main2Macro.PopMacro(context), pop);
		Assert.Equal(new[] {
			"openPopupBoard()",
			"lastOpenedPopup().SetButtonText(0, 'OK')",
			"method = def ():\n\tChangeScreen('s_title')\nlastOpenedPopup().AddEventHandler(0, method)",
			"lastOpenedPopup().SetButtonText(1, 'Cancel')",
			"lastOpenedPopup().AddCloseHandler(1)" }, code);
	}

	[Fact]
	public void PlayerMacrosGiveTheSceneScriptSteps()
	{
		MacroStatement player = Macro("PLAYER", Ref("mission1"));
		player.Body = new Block(new LexicalInfo("/scripts/mission1.boo", 1, 1));
		MacroStatement start = Macro("S", Str("start"));
		MacroStatement main = Macro("S", Str("main"));
		MacroStatement roty = Macro("roty", Int(0), Int(90));
		MacroStatement wait = Macro("wait", new MethodInvocationExpression(new MemberReferenceExpression(new MethodInvocationExpression(Ref("getChar"), Int(0)), "isReady")));
		MacroStatement lose = Macro("logo_lose");
		start.Body.Add(wait);
		start.Body.Add(roty);
		main.Body.Add(lose);
		player.Body.Add(start);
		player.Body.Add(main);
		// Innermost first, as the compiler does: wait, roty and logo_lose, then each S over its
		// expanded body, and only then PLAYER.
		ExpandInPlace(new ScenePlayer.PLAYERMacro.WaitMacro(context), wait);
		ExpandInPlace(new ScenePlayer.PLAYERMacro.RotyMacro(context), roty);
		ExpandInPlace(new ScenePlayer.PLAYERMacro.Logo_loseMacro(context), lose);
		ExpandInPlace(new ScenePlayer.PLAYERMacro.SMacro(context), start);
		ExpandInPlace(new ScenePlayer.PLAYERMacro.SMacro(context), main);
		ClassDefinition type = Assert.IsType<ClassDefinition>(new ScenePlayer.PLAYERMacro(context).ExpandGenerator(player).Single());
		// mission1 : ScenePlayer.Player, a coroutine a state, InitialState() returns "__start__".
		Assert.Equal("mission1", type.Name);
		Assert.Equal("ScenePlayer.Player", type.BaseTypes.Single().ToCodeString());
		// Each S state's name is wrapped in double underscores, and InitialState sits between
		// them, returning the first state.
		Assert.Equal(new[] { "__start__", "InitialState", "__main__" }, type.Members.Select(m => m.Name));
		Assert.Equal("return '__start__'", ((Method)type.Members[1]).Body.ToCodeString());
		string code = type.Members[0].ToCodeString();
		// mission1: while(getChar(0).isReady() == false) yield return null;
		Assert.Contains("while not getChar(0).isReady():\n\t\t\tyield", code);
		// mission1: getChar(0).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0)
		Assert.Contains("c = getChar(0)\n\t\tc.rootObject().transform.localEulerAngles = Vector3(0, 90, 0)", code);
		Assert.Contains("BossUI.enable('/LogoLose')", type.Members[2].ToCodeString());
	}

	[Fact]
	public void BossuiGivesItsUiObjectsCode()
	{
		MacroStatement bossui = Macro("bossui");
		MacroStatement bar = Macro("uiobj", Str("Canvas/HP/Bar.png"));
		MacroStatement gauge = Macro("uiobj", Ref("gauge"), Str("Canvas/HP/Gauge"));
		bossui.Body.Add(bar);
		bossui.Body.Add(gauge);
		// Both uiobj statements are replaced in bossui's body before bossui itself is expanded.
		ExpandInPlace(new BossuiMacro.UiobjMacro(context), bar);
		ExpandInPlace(new BossuiMacro.UiobjMacro(context), gauge);
		// One argument names the object after its file; two give the name, then the path.
		Assert.Equal("obj = GameObject.Find('Canvas/HP/Bar.png')\n" +
			"if uiObjects.ContainsKey('Bar'):\n\traise ((('already exists in boss ui: ' + 'Bar') + ' : ') + 'Canvas/HP/Bar.png')\n" +
			"uiObjects['Bar'] = obj\n" +
			"obj = GameObject.Find('Canvas/HP/Gauge')\n" +
			"if uiObjects.ContainsKey('gauge'):\n\traise ((('already exists in boss ui: ' + 'gauge') + ' : ') + 'Canvas/HP/Gauge')\n" +
			"uiObjects['gauge'] = obj", new BossuiMacro(context).Expand(bossui).ToCodeString());
	}

	[Fact]
	public void ReqnmhspapiGivesTheSyretixApiCallWithItsHandlers()
	{
		// The API name, then the nowloading flag, then viewer_id = 5, which turns into a named
		// argument of the args constructor.
		MacroStatement req = Macro("reqnmhspapi", Ref("profileGet"), Ref("nowloading"), Option("viewer_id", Int(5)));
		string[] code = Expand(new SysaTra.ReqnmhspapiMacro(context), req);
		string block = Assert.Single(code);
		string[] lines = block.Split('\n');
		Assert.Equal("sync_profileGet = false", lines[0]);
		Assert.Equal("err_profileGet = false", lines[1]);
		Assert.Matches(@"^\$reqnmhspapi\$arg\$\d+ = SyretixProfileGetApiArgs\(viewer_id: 5\)$", lines[2]);
		Assert.Contains("def (respbody as SyretixApiResponse):", block);
		Assert.Contains("\tapiresp = APIRespProfileGet(respbody.result)", block);
		Assert.Contains("def (errcode as OsaError):", block);
		// The nowloading option adds the startNowLoading call just before the API call on the last
		// line.
		Assert.Equal("SystemProgram.GetCommonPanelUI().startNowLoading()", lines[lines.Length - 2]);
		Assert.Matches(@"^SyretixApi\.profileGet\(\$reqnmhspapi\$arg\$\d+, \$reqnmhspapi\$succ\$\d+, \$reqnmhspapi\$err\$\d+\)$", lines.Last());
		// Any flag other than the known options is rejected by name.
		Exception e = Assert.Throws<Exception>(() => Expand(new SysaTra.ReqnmhspapiMacro(context), Macro("reqnmhspapi", Ref("profileGet"), Ref("fast"))));
		Assert.Equal("unknown option fast", e.Message);
	}

	[Fact]
	public void MasterDbFieldsArePropertiesOverGetattr()
	{
		// `price as uint` arrives as a try-cast expression; the field's type picks the getter's
		// default: 0 for uint, '' for string.
		MacroStatement uint_ = Macro("MASTER_DB_FIELD_UINT", new TryCastExpression { Target = Ref("price"), Type = new SimpleTypeReference("uint") });
		Assert.Equal(new[] { "public price as uint:\n\tget:\n\t\treturn __getattr('price', 0)\n\tset:\n\t\t__setattr('price', value)" },
			Expand(new MASTER_DB_FIELD_UINTMacro(context), uint_));
		MacroStatement string_ = Macro("MASTER_DB_FIELD_STRING", new TryCastExpression { Target = Ref("name"), Type = new SimpleTypeReference("string") });
		Assert.Contains("return __getattr('name', '')", Expand(new MASTER_DB_FIELD_STRINGMacro(context), string_).Single());
	}

	[Fact]
	public void SoundtabledefGivesTheClipItsPropertyAndItsPlayAndGetMethods()
	{
		// The first argument is the public alias property; the second is the backing AudioClip
		// field that it returns.
		string[] code = Expand(new SoundtabledefMacro(context), Macro("soundtabledef", Ref("SE決定"), Ref("se_ok")));
		// SoundTable.cs holds 33 sounds expanded this way.
		Assert.Equal("public se_ok as AudioClip", code[0]);
		Assert.Equal("public SE決定 as AudioClip:\n\tget:\n\t\treturn se_ok", code[1]);
		Assert.StartsWith("public static def play_SE決定():", code[2]);
		Assert.Contains("AudioSource.PlayClipAtPoint(ins.SE決定, Vector3.zero)", code[2]);
		Assert.StartsWith("public static def get_SE決定() as AudioClip:", code[3]);
	}

	[Fact]
	public void TutorialStepsRegisterUnderTheirNames()
	{
		MacroStatement definition = Macro("tutorialdefinition");
		MacroStatement step = Macro("s", Str("step1"));
		definition.Body.Add(step);
		ClassDefinition type = Assert.IsType<ClassDefinition>(new TutorialdefinitionMacro(context).ExpandGenerator(definition).Single());
		Assert.Equal("Tutorial", type.Name);
		Assert.Equal("TutorialBase", type.BaseTypes.Single().ToCodeString());
		// The step is expanded on its own after the definition, since it is already in the
		// definition's body.
		string code = string.Join("\n", Expand(new TutorialdefinitionMacro.SMacro(context), step));
		Assert.Contains("st.name = 'step1'", code);
		Assert.Contains("if _stepTable.ContainsKey('step1'):", code);
		// A name is checked against _stepTable before it is stored there and appended to
		// _stepList, which keeps the steps' order.
		Assert.EndsWith("_stepTable['step1'] = st\n_stepList.Add('step1')", code);
	}

	[Fact]
	public void MotionStepsAreAddedToTheMotionList()
	{
		string code = Expand(new IxriTia.Loser_nowepMacro(context), Macro("loser_nowep")).Single();
		Assert.StartsWith("subs.Add(def (env as Env) as IEnumerable[of single]:", code);
		Assert.Contains("ch = env.getChar(cidx)", code);
		// The unequip call is guarded, so a missing character at cidx is skipped.
		Assert.Contains("ch.unequip() if (ch != null)", code);
	}

	[Fact]
	public void WaitMacrosYieldUntilTheirConditionOrTime()
	{
		Assert.Equal("while busy:\n\tyield", new WAIT_WHILEMacro(context).Expand(Macro("WAIT_WHILE", Ref("busy"))).ToCodeString());
		string sec = new WAIT_SECMacro(context).Expand(Macro("WAIT_SEC", new DoubleLiteralExpression(1.5))).ToCodeString();
		Assert.Contains("yield WaitForSeconds(1.5)", sec);
		// The expansion contains WAIT_WHILE as a macro still to be expanded, not as its loop.
		Assert.Equal("Tutorial.Start('tut1')\nWAIT_WHILE Tutorial.IsBusy()",
			Expand(new Tutorial_play_and_waitMacro(context), Macro("tutorial_play_and_wait", Str("tut1"))).Single());
	}

	[Fact]
	public void YieldWwwWaitsOnTheRequestItIsGiven()
	{
		// The loop also ends on an error, so a failed request doesn't wait forever.
		Assert.Equal("yield while not (req.isDone or (req.error != null))", Expand(new YIELD_WWWMacro(context), Macro("YIELD_WWW", Ref("req"))).Single());
	}

	[Fact]
	public void TextcyanColoursTheStepsTextCyan()
	{
		Assert.Equal("st.textColor = Color(0, 1, 1, 1)", Expand(new TutorialdefinitionMacro.SMacro.TextcyanMacro(context), Macro("textcyan")).Single());
	}

	[Fact]
	public void WarnMacrosSwitchCompilerWarnings()
	{
		// WARN_OFF returns no statement and only changes the context; WARN_ON, run after it,
		// removes the same code again.
		Assert.Null(new WARN_OFFMacro(context).Expand(Macro("WARN_OFF", Ref("BCW0011"))));
		Assert.Contains("BCW0011", context.Parameters.DisabledWarnings);
		new WARN_ONMacro(context).Expand(Macro("WARN_ON", Ref("BCW0011")));
		Assert.DoesNotContain("BCW0011", context.Parameters.DisabledWarnings);
	}

	[Fact]
	public void ClassMacrosDeclareTypes()
	{
		// Instance() returns the component through SetComponent of the named type.
		string singleton = Expand(new SINGLETONMacro(context), Macro("SINGLETON", Ref("UserData"), Str("UserData"))).Single();
		Assert.StartsWith("class UserData(NMHBehaviour):\n\tstatic def Instance() as UserData:", singleton);
		Assert.Contains("return o.SetComponent[of UserData]()", singleton);
		Assert.Equal(new[] { "class Foo(Bar):\n\tpass" }, Expand(new CLASSMacro(context), Macro("CLASS", Ref("Foo"), Ref("Bar"))));
	}

	[Fact]
	public void LogMacrosSendTheMessageToTheLogger()
	{
		// The message is first stored in a generated variable, then passed to Debug.LogError;
		// splitting the first line on spaces recovers that variable's name for the last assertion.
		string[] code = Expand(new App_errMacro(context), Macro("app_err", Str("bad"))).Single().Split('\n');
		Assert.Matches(@"^\$app_log\$logmsg\$\d+ = 'bad'\.ToString\(\)$", code[0]);
		Assert.Equal("Debug.LogError(" + code[0].Split(' ')[0] + ")", code.Last());
	}
}
