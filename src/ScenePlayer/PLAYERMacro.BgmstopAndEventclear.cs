/*
 * Boo compiler macros nested inside PLAYERMacro that turn the script statements bossbgm, bgmstop
 * and eventclear into generated AST nodes. Each macro's ExpandGeneratorImpl returns a generator,
 * and its enumerator's MoveNext builds the replacement nodes on the first call and yields them
 * once. The bossbgm expansion is a four-statement block: it loads the boss BGM bundles, waits
 * until they are ready, starts the music, then unloads the bundles. The bgmstop expansion fetches
 * an AudioSource component and stops it when one exists, and eventclear becomes a single
 * EventClear() call.
 */
using Boo.Lang;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using ScenePlayer;
namespace ScenePlayer{
public sealed partial class PLAYERMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro{
public sealed partial class BossbgmMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro{
internal sealed partial class BossbgmGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node> {
internal sealed partial class BossbgmEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator {
/// <summary>
/// Acts as a one-shot state machine. The first call falls past the switch, builds the block and
/// yields it with state 2. The next call sees state 2, moves to state 1 and returns false, and any
/// later call returns false at once.
/// </summary>
public override  bool MoveNext(){
	switch (_state) {
	case 1:
		return false;
	case 2:
		YieldDefault(1);
		return false;
	}
	// The macro node is checked here, on the first MoveNext, rather than when the enumerator is
	// constructed.
	if (macro == null) throw new System.ArgumentNullException("bossbgm");
	// Stores the node on the owning macro so that its lazy PLAYER lookup has a starting point.
	owner.__macro = macro;
	arguments = macro.Arguments;
	argumentCount = arguments.Count;
	// At least one argument, the sound expression, is required. With zero arguments, expansion
	// stops with an exception.
	if (argumentCount < 1) throw new System.Exception("too few arguments for sound");
	// Looping is on by default, and any argument after the first whose string value is "noloop"
	// turns it off. For example, bossbgm "boss1", "noloop" gives argumentCount 2. Index 1 matches,
	// so BgmStart receives false. Other extra arguments are ignored, and repeating "noloop"
	// changes nothing.
	looping = true;
	for (index = 1; index < argumentCount; index++)
	{
		itemValue = PLAYERMacro.StringValue(arguments[index]);
		if (itemValue == "noloop") looping = false;
	}
	// The first argument is passed through as an expression node, so it can be a literal or any
	// other expression.
	sound = arguments[0];
	block = new Block(LexicalInfo.Empty);
	// The slot order is the runtime order: load, wait, start, unload.
	Statement[] statements = new Statement[4];

	loadBundlesCall = new MethodInvocationExpression(LexicalInfo.Empty);
	loadBundlesReference = new MemberReferenceExpression(LexicalInfo.Empty);
	loadBundlesReference.Name = "LoadBossBGMBundles";
	loadLoaderReference = new ReferenceExpression(LexicalInfo.Empty);
	loadLoaderReference.Name = "ResourceLoader";
	loadBundlesReference.Target = loadLoaderReference;
	loadBundlesCall.Target = loadBundlesReference;
	// Statement.Lift wraps the bare call expression in a statement so it can sit in the block.
	statements[0] = Statement.Lift(loadBundlesCall);

	// Builds "yield while not ResourceLoader.IsBossBGMBundlesReady()". Each time the generated
	// code resumes, it checks the ready flag again and yields again until the bundles report
	// ready. This means the generated code must run as a generator or coroutine.
	waitStatement = new YieldStatement(LexicalInfo.Empty);
	whileModifier = new StatementModifier(LexicalInfo.Empty);
	whileModifier.Type = StatementModifierType.While;
	notReady = new UnaryExpression(LexicalInfo.Empty);
	notReady.Operator = UnaryOperatorType.LogicalNot;
	isReadyCall = new MethodInvocationExpression(LexicalInfo.Empty);
	isReadyReference = new MemberReferenceExpression(LexicalInfo.Empty);
	isReadyReference.Name = "IsBossBGMBundlesReady";
	readyLoaderReference = new ReferenceExpression(LexicalInfo.Empty);
	readyLoaderReference.Name = "ResourceLoader";
	isReadyReference.Target = readyLoaderReference;
	isReadyCall.Target = isReadyReference;
	notReady.Operand = isReadyCall;
	whileModifier.Condition = notReady;
	waitStatement.Modifier = whileModifier;
	statements[1] = Statement.Lift(waitStatement);

	bgmStartCall = new MethodInvocationExpression(LexicalInfo.Empty);
	bgmStartReference = new ReferenceExpression(LexicalInfo.Empty);
	bgmStartReference.Name = "BgmStart";
	bgmStartCall.Target = bgmStartReference;
	// Expression.Lift turns the C# bool into a Boolean literal node, so the parsed flag is fixed
	// into the generated call.
	bgmStartCall.Arguments = ExpressionCollection.FromArray(new Expression[] { Expression.Lift(sound), Expression.Lift(looping) });
	statements[2] = Statement.Lift(bgmStartCall);

	unloadBundlesCall = new MethodInvocationExpression(LexicalInfo.Empty);
	unloadBundlesReference = new MemberReferenceExpression(LexicalInfo.Empty);
	unloadBundlesReference.Name = "UnloadBossBGMBundles";
	unloadLoaderReference = new ReferenceExpression(LexicalInfo.Empty);
	unloadLoaderReference.Name = "ResourceLoader";
	unloadBundlesReference.Target = unloadLoaderReference;
	unloadBundlesCall.Target = unloadBundlesReference;
	// The unload call comes after BgmStart, once playback has been started from the loaded
	// bundles.
	statements[3] = Statement.Lift(unloadBundlesCall);

	block.Statements = StatementCollection.FromArray(statements);
	// Yields the whole block as one node and sets the state checked by the switch above.
	return Yield(2, block);
}
}
}
}
[System.Serializable]
public sealed class BgmstopMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro{
	/// <summary>
	/// Set by the enumerator on its first MoveNext. It must be set before PLAYER is read, or the
	/// lookup there dereferences null.
	/// </summary>
	private Boo.Lang.Compiler.Ast.MacroStatement __macro;
	/// <summary>
	/// Caches the parent PLAYER macro, so the tree is searched only once.
	/// </summary>
	private Boo.Lang.Compiler.Ast.MacroStatement playerMacro;
	public BgmstopMacro() {
	}
	public BgmstopMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
	{
		if (context == null) throw new System.ArgumentNullException("context");
	}
	/// <summary>
	/// Only the generator path expands the macro. The generator is lazy, so no nodes are built
	/// until it is enumerated.
	/// </summary>
	protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement bgmstop)  {
		return new PLAYERMacro.BgmstopMacro.BgmstopGenerator(bgmstop, this);
	}
	/// <summary>
	/// The non-generator expansion entry point always throws.
	/// </summary>
	protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement bgmstop) {
		throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'bgmstop' is using. Read BOO-1077 for more info.");
	}
	/// <summary>
	/// Walks up from the current macro statement to the nearest enclosing macro named PLAYER, and
	/// stores the result in playerMacro.
	/// </summary>
	private Boo.Lang.Compiler.Ast.MacroStatement PLAYER {
		get {
			if (playerMacro == null) playerMacro = __macro.GetParentMacroByName("PLAYER");
			return playerMacro;
		}
	}
	[System.Serializable]
	internal sealed class BgmstopGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node> {
		internal Boo.Lang.Compiler.Ast.MacroStatement macro;
		internal PLAYERMacro.BgmstopMacro owner;
		public BgmstopGenerator(Boo.Lang.Compiler.Ast.MacroStatement bgmstop, PLAYERMacro.BgmstopMacro self_) {
			macro = bgmstop;
			owner = self_;
		}
		/// <summary>
		/// Each enumeration creates a new enumerator, so enumerating twice builds fresh nodes and
		/// sets __macro again.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator() {
			return new PLAYERMacro.BgmstopMacro.BgmstopGenerator.BgmstopEnumerator(macro, owner);
		}
		[System.Serializable]
		internal sealed class BgmstopEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator {
			internal Boo.Lang.Compiler.Ast.ReferenceExpression assignTarget;
			internal Boo.Lang.Compiler.Ast.ReferenceExpression gameObjectReference;
			internal Boo.Lang.Compiler.Ast.MemberReferenceExpression getComponentReference;
			internal Boo.Lang.Compiler.Ast.SimpleTypeReference audioSourceType;
			internal Boo.Lang.Compiler.Ast.GenericReferenceExpression genericGetComponent;
			internal Boo.Lang.Compiler.Ast.MethodInvocationExpression getComponentCall;
			internal Boo.Lang.Compiler.Ast.BinaryExpression assignment;
			internal Boo.Lang.Compiler.Ast.ReferenceExpression conditionTarget;
			internal Boo.Lang.Compiler.Ast.BinaryExpression nullCheck;
			internal Boo.Lang.Compiler.Ast.StatementModifier ifModifier;
			internal Boo.Lang.Compiler.Ast.ReferenceExpression stopTarget;
			internal Boo.Lang.Compiler.Ast.MemberReferenceExpression stopReference;
			internal Boo.Lang.Compiler.Ast.MethodInvocationExpression stopCall;
			internal Boo.Lang.Compiler.Ast.ExpressionStatement stopStatement;
			internal Boo.Lang.Compiler.Ast.Block block;
			internal Boo.Lang.Compiler.Ast.MacroStatement macro;
			internal PLAYERMacro.BgmstopMacro owner;
			public BgmstopEnumerator(Boo.Lang.Compiler.Ast.MacroStatement bgmstop, PLAYERMacro.BgmstopMacro self_) {
				macro = bgmstop;
				owner = self_;
			}
			/// <summary>
			/// Uses the same one-shot pattern as the bossbgm enumerator: the first call builds and
			/// yields a block, and later calls return false.
			/// </summary>
			public override  bool MoveNext(){
				switch (_state) {
				case 1:
					return false;
				case 2:
					YieldDefault(1);
					return false;
				}
				if (macro == null) throw new System.ArgumentNullException("bgmstop");
				owner.__macro = macro;
				block = new Block(LexicalInfo.Empty);
				// Two statements: an assignment to the name c, then a Stop call guarded by a null
				// test on that same name.
				Statement[] statements = new Statement[2];

				// Builds "c = gameObject.GetComponent[of AudioSource]()" as an assignment
				// BinaryExpression, which is then lifted to a statement.
				assignment = new BinaryExpression(LexicalInfo.Empty);
				assignment.Operator = BinaryOperatorType.Assign;
				assignTarget = new ReferenceExpression(LexicalInfo.Empty);
				assignTarget.Name = "c";
				assignment.Left = assignTarget;
				getComponentCall = new MethodInvocationExpression(LexicalInfo.Empty);
				genericGetComponent = new GenericReferenceExpression(LexicalInfo.Empty);
				getComponentReference = new MemberReferenceExpression(LexicalInfo.Empty);
				getComponentReference.Name = "GetComponent";
				gameObjectReference = new ReferenceExpression(LexicalInfo.Empty);
				gameObjectReference.Name = "gameObject";
				getComponentReference.Target = gameObjectReference;
				genericGetComponent.Target = getComponentReference;
				// The generic type argument is a single, non-pointer simple type reference named
				// AudioSource.
				TypeReference[] genericArguments = new TypeReference[1];
				audioSourceType = new SimpleTypeReference(LexicalInfo.Empty);
				audioSourceType.IsPointer = false;
				audioSourceType.Name = "AudioSource";
				genericArguments[0] = audioSourceType;
				genericGetComponent.GenericArguments = TypeReferenceCollection.FromArray(genericArguments);
				getComponentCall.Target = genericGetComponent;
				assignment.Right = getComponentCall;
				statements[0] = Statement.Lift(assignment);

				// The statement carries an if modifier, so the Stop call runs only when the value
				// assigned above is not null.
				stopStatement = new ExpressionStatement();
				ifModifier = new StatementModifier(LexicalInfo.Empty);
				ifModifier.Type = StatementModifierType.If;
				nullCheck = new BinaryExpression(LexicalInfo.Empty);
				nullCheck.Operator = BinaryOperatorType.Inequality;
				conditionTarget = new ReferenceExpression(LexicalInfo.Empty);
				conditionTarget.Name = "c";
				nullCheck.Left = conditionTarget;
				// An explicit null literal on the right of the inequality gives the "c != null"
				// test.
				nullCheck.Right = new NullLiteralExpression(LexicalInfo.Empty);
				ifModifier.Condition = nullCheck;
				stopStatement.Modifier = ifModifier;
				stopCall = new MethodInvocationExpression(LexicalInfo.Empty);
				stopReference = new MemberReferenceExpression(LexicalInfo.Empty);
				stopReference.Name = "Stop";
				stopTarget = new ReferenceExpression(LexicalInfo.Empty);
				stopTarget.Name = "c";
				stopReference.Target = stopTarget;
				stopCall.Target = stopReference;
				stopStatement.Expression = stopCall;
				statements[1] = Statement.Lift(stopStatement);

				block.Statements = StatementCollection.FromArray(statements);
				// As in the other enumerators, a single Yield with state 2 makes the expansion
				// produce exactly one node.
				return Yield(2, block);
			}
		}
	}
}
[System.Serializable]
public sealed class EventclearMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro{
	private Boo.Lang.Compiler.Ast.MacroStatement __macro;
	private Boo.Lang.Compiler.Ast.MacroStatement playerMacro;
	public EventclearMacro() {
	}
	public EventclearMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
	{
		if (context == null) throw new System.ArgumentNullException("context");
	}
	/// <summary>
	/// Same lazy generator pattern as bgmstop. Nodes are built only when the returned generator is
	/// enumerated.
	/// </summary>
	protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement eventclear)  {
		return new PLAYERMacro.EventclearMacro.EventclearGenerator(eventclear, this);
	}
	protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement eventclear) {
		throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'eventclear' is using. Read BOO-1077 for more info.");
	}
	/// <summary>
	/// Same lazy parent lookup as in BgmstopMacro. It depends on __macro having been set by this
	/// macro's enumerator.
	/// </summary>
	private Boo.Lang.Compiler.Ast.MacroStatement PLAYER {
		get {
			if (playerMacro == null) playerMacro = __macro.GetParentMacroByName("PLAYER");
			return playerMacro;
		}
	}
	[System.Serializable]
	internal sealed class EventclearGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node> {
		internal Boo.Lang.Compiler.Ast.MacroStatement macro;
		internal PLAYERMacro.EventclearMacro owner;
		public EventclearGenerator(Boo.Lang.Compiler.Ast.MacroStatement eventclear, PLAYERMacro.EventclearMacro self_) {
			macro = eventclear;
			owner = self_;
		}
		public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator() {
			return new PLAYERMacro.EventclearMacro.EventclearGenerator.EventclearEnumerator(macro, owner);
		}
		[System.Serializable]
		internal sealed class EventclearEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator {
			internal Boo.Lang.Compiler.Ast.ReferenceExpression eventClearReference;
			internal Boo.Lang.Compiler.Ast.MethodInvocationExpression eventClearCall;
			internal Boo.Lang.Compiler.Ast.MacroStatement macro;
			internal PLAYERMacro.EventclearMacro owner;
			public EventclearEnumerator(Boo.Lang.Compiler.Ast.MacroStatement eventclear, PLAYERMacro.EventclearMacro self_) {
				macro = eventclear;
				owner = self_;
			}
			/// <summary>
			/// Yields a bare method invocation expression, not a block or statement. The call takes
			/// no arguments, and any arguments on the eventclear statement are not read.
			/// </summary>
			public override  bool MoveNext(){
				switch (_state) {
				case 1:
					return false;
				case 2:
					YieldDefault(1);
					return false;
				}
				// Expansion fails with an exception when the generator was created with a null
				// macro statement.
				if (macro == null) throw new System.ArgumentNullException("eventclear");
				owner.__macro = macro;
				eventClearCall = new MethodInvocationExpression(LexicalInfo.Empty);
				eventClearReference = new ReferenceExpression(LexicalInfo.Empty);
				eventClearReference.Name = "EventClear";
				eventClearCall.Target = eventClearReference;
				return Yield(2, eventClearCall);
			}
		}
	}
}
[System.Serializable]
public sealed partial class Hide_common_panelMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro{
	/// <summary>
	/// These fields play the same roles as in the macros above: the current macro statement and the
	/// cached parent PLAYER macro.
	/// </summary>
	private Boo.Lang.Compiler.Ast.MacroStatement __macro;
	private Boo.Lang.Compiler.Ast.MacroStatement playerMacro;
	public Hide_common_panelMacro() {
	}
	public Hide_common_panelMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
	{
		// A null compiler context is rejected before the macro is used.
		if (context == null) throw new System.ArgumentNullException("context");
	}
	protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement hide_common_panel)  {
		// The expansion is the generator ExpansionGenerator, in ScenePlayerMacro.boo.cs.
		return new PLAYERMacro.Hide_common_panelMacro.ExpansionGenerator(hide_common_panel, this);
	}
}
}
}
