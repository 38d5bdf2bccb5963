/*
 * Compiler macros that turn a `tutorialdefinition` block into a class named Tutorial, derived from
 * TutorialBase, whose overriding initializeTable method holds the block's statements. Inside that
 * block, each `s` block expands into code that creates a Step in the local `st`, runs its own
 * body, rejects at run time a step name already in `_stepTable`, and then records the step in
 * `_stepTable` and `_stepList`. The remaining macros each expand to assignments or calls on `st`,
 * so they rely on an enclosing `s` expansion having assigned `st` first. Macros that take
 * arguments check their shape while expanding and throw on a mismatch. Every ExpandImpl override
 * throws NotImplementedException, so code comes only from the generator path.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;

/// <summary>
/// The outer macro. Its expansion yields a whole class definition rather than statements, so the
/// text written inside the macro becomes the body of a method in a new type.
/// </summary>
[System.Serializable]
public sealed class TutorialdefinitionMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
{
	/// <summary>
	/// Holds the macro statement passed to the latest expansion.
	/// </summary>
	Boo.Lang.Compiler.Ast.MacroStatement __macro;
	/// <summary>
	/// Allows construction without a compiler context. Only the other overload checks its argument.
	/// </summary>
	public TutorialdefinitionMacro()
	{
	}

	public TutorialdefinitionMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
	{
		// The base constructor has already received the context by the time this check runs,
		// because the base(...) call executes before this body.
		if ( null == context ) throw new System.ArgumentNullException("context");
	}

	/// <summary>
	/// Builds a Tutorial class node, gives it one overriding method whose body is the macro's body,
	/// sets TutorialBase as its base type, and yields that single class node.
	/// </summary>
	protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(
			Boo.Lang.Compiler.Ast.MacroStatement tutorialdefinition)
	{
		// Storing the statement in __macro happens only after this check, so a null argument
		// leaves the field unchanged.
		if ( null == tutorialdefinition ) throw new System.ArgumentNullException("tutorialdefinition");
		__macro = tutorialdefinition;

		// The class name is fixed, so every expansion produces a class with the same name
		// Tutorial.
		ClassDefinition tutorialClass = new ClassDefinition(LexicalInfo.Empty);
		((TypeMember)tutorialClass).Name = "Tutorial";

		// Marking the method Override means TutorialBase must declare an overridable
		// initializeTable with a matching signature, or the generated class fails to compile.
		Method initializeTable = new Method(LexicalInfo.Empty);
		((TypeMember)initializeTable).Modifiers = TypeMemberModifiers.Override;
		((TypeMember)initializeTable).Name = "initializeTable";
		Block body = new Block(LexicalInfo.Empty);
		// The whole body of the tutorialdefinition block becomes the single statement of
		// initializeTable. Nested macro invocations such as `s` are carried along inside it
		// unchanged at this point.
		body.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift(Statement.Lift((Statement)tutorialdefinition.Body)) });
		initializeTable.Body = body;
		((TypeDefinition)tutorialClass).Members = TypeMemberCollection.FromArray(new TypeMember[] { initializeTable });

		// The base type is referenced only by its simple name, so TutorialBase must resolve in the
		// scope where the generated class ends up.
		SimpleTypeReference baseType = new SimpleTypeReference(LexicalInfo.Empty);
		((TypeReference)baseType).IsPointer = false;
		baseType.Name = "TutorialBase";
		((TypeDefinition)tutorialClass).BaseTypes = TypeReferenceCollection.FromArray(new TypeReference[] { baseType });

		// The generator yields exactly one node, the finished class.
		yield return tutorialClass;
	}

	/// <summary>
	/// This entry point never produces code. Any caller reaching it gets a NotImplementedException
	/// whose message names the `tutorialdefinition` macro.
	/// </summary>
	protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement tutorialdefinition)
	{
		throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'tutorialdefinition' is using. Read BOO-1077 for more info.");
	}

	/// <summary>
	/// Macro for one tutorial step, identified by a string literal name. It expands into a
	/// six-statement block that creates the step, applies the step's own body to it and registers
	/// it under that name.
	/// </summary>
	[System.Serializable]
	public sealed class SMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
	{
		Boo.Lang.Compiler.Ast.MacroStatement __macro;
		/// <summary>
		/// Cache for the tutorialdefinition property. It is filled on first read and kept
		/// afterward.
		/// </summary>
		Boo.Lang.Compiler.Ast.MacroStatement _tutorialdefinition;
		/// <summary>
		/// Parameterless construction, mirroring the outer macro.
		/// </summary>
		public SMacro()
		{
		}

		public SMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
		{
			// As in the outer macro, base(context) has already run when this null check fires.
			if ( null == context ) throw new System.ArgumentNullException("context");
		}

		/// <summary>
		/// Produces, in order: `st = Step()`, `st.name = &lt;name&gt;`, the step's body, a run-time
		/// duplicate-name check, `_stepTable[&lt;name&gt;] = st` and `_stepList.Add(&lt;name&gt;)`.
		/// That order lets the body fill in `st` before the step is stored.
		/// </summary>
		protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(
				Boo.Lang.Compiler.Ast.MacroStatement s)
		{
			if ( null == s ) throw new System.ArgumentNullException("s");
			// Recorded before validation, so the parent-lookup properties can walk up from this
			// statement even if validation later throws.
			__macro = s;
			// Requires the name `s` and exactly one string-literal argument. For example, `s
			// "intro"` passes, while `s intro` (a reference) or `s "a", "b"` throws.
			if ( !(s.Name == "s") || 1 != s.Arguments.Count || !(s.Arguments[0] is StringLiteralExpression) )
				throw new System.Exception("`s` macro invocation argument(s) did not match definition: `s((n as Boo.Lang.Compiler.Ast.StringLiteralExpression))`");
			StringLiteralExpression stepName = (StringLiteralExpression)s.Arguments[0];

			// The array has fixed slots. Adding a generated statement means growing it and keeping
			// the slot order described above.
			Statement[] statements = new Statement[6];

			MethodInvocationExpression newStep = new MethodInvocationExpression(LexicalInfo.Empty);
			newStep.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "Step" };
			// Assigns a fresh Step to the name `st`. Since every step expands into the same
			// initializeTable body, each `s` block reassigns that one name, and all nested macros
			// write to the most recent step.
			statements[0] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" }, Right = newStep });

			MemberReferenceExpression nameMember = new MemberReferenceExpression(LexicalInfo.Empty);
			((ReferenceExpression)nameMember).Name = "name";
			nameMember.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
			// The step name is written onto the object before the body runs, so the body's
			// statements see a named step.
			statements[1] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = nameMember, Right = Expression.Lift(stepName) });

			// The step's own body is spliced in here, after `st` exists and is named. This is
			// where nested msg, posy, arrow and similar macros take effect.
			statements[2] = Statement.Lift(Statement.Lift((Statement)s.Body));

			// The `_stepTable.ContainsKey(<name>)` test below runs when initializeTable executes,
			// not during compilation, so duplicate names are caught only at run time.
			MemberReferenceExpression containsKeyMember = new MemberReferenceExpression(LexicalInfo.Empty);
			((ReferenceExpression)containsKeyMember).Name = "ContainsKey";
			containsKeyMember.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "_stepTable" };
			MethodInvocationExpression containsKey = new MethodInvocationExpression(LexicalInfo.Empty);
			containsKey.Target = containsKeyMember;
			containsKey.Arguments = ExpressionCollection.FromArray(new Expression[] { Expression.Lift(stepName) });
			IfStatement duplicateCheck = new IfStatement(LexicalInfo.Empty);
			((ConditionalStatement)duplicateCheck).Condition = containsKey;
			// The error path invokes another macro, `app_err`, whose single argument is the step
			// name concatenated with a fixed suffix.
			MacroStatement errorLog = new MacroStatement(LexicalInfo.Empty);
			errorLog.Name = "app_err";
			BinaryExpression errorText = new BinaryExpression(LexicalInfo.Empty);
			errorText.Operator = BinaryOperatorType.Addition;
			errorText.Left = Expression.Lift(stepName);
			// This fixed suffix follows the step name in the logged error message.
			errorText.Right = new StringLiteralExpression(LexicalInfo.Empty) { Value = "という名前のチュートリアル画面を2つ以上定義" };
			errorLog.Arguments = ExpressionCollection.FromArray(new Expression[] { errorText });
			errorLog.Body = new Block(LexicalInfo.Empty);
			// After logging, raising the string "tutorial setting error" stops initializeTable.
			// For example, with two `s "intro"` blocks, the first registers, and the second logs
			// and raises before it overwrites the table entry.
			RaiseStatement raise = new RaiseStatement(LexicalInfo.Empty);
			raise.Exception = new StringLiteralExpression(LexicalInfo.Empty) { Value = "tutorial setting error" };
			Block trueBlock = new Block(LexicalInfo.Empty);
			trueBlock.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift(errorLog), Statement.Lift(raise) });
			duplicateCheck.TrueBlock = trueBlock;
			// The duplicate check comes after the body and before storing the step, so a duplicate
			// never replaces the earlier entry in `_stepTable`.
			statements[3] = Statement.Lift(duplicateCheck);

			// Builds `_stepTable[<name>] = st`, an indexer assignment keyed by the step name.
			SlicingExpression tableEntry = new SlicingExpression(LexicalInfo.Empty);
			tableEntry.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "_stepTable" };
			Slice tableKey = new Slice(LexicalInfo.Empty);
			tableKey.Begin = Expression.Lift(stepName);
			tableEntry.Indices = SliceCollection.FromArray(new Slice[] { tableKey });
			statements[4] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = tableEntry, Right = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" } });

			// Builds `_stepList.Add(<name>)`, so names are added in the order the `s` blocks
			// execute.
			MemberReferenceExpression addMember = new MemberReferenceExpression(LexicalInfo.Empty);
			((ReferenceExpression)addMember).Name = "Add";
			addMember.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "_stepList" };
			MethodInvocationExpression addToList = new MethodInvocationExpression(LexicalInfo.Empty);
			addToList.Target = addMember;
			addToList.Arguments = ExpressionCollection.FromArray(new Expression[] { Expression.Lift(stepName) });
			statements[5] = Statement.Lift(addToList);

			// Wrapping the six statements in one block lets them replace the single `s` statement
			// at its place in the body.
			Block block = new Block(LexicalInfo.Empty);
			block.Statements = StatementCollection.FromArray(statements);
			yield return block;
		}

		/// <summary>
		/// Not supported. Only the generator expansion yields code for `s`.
		/// </summary>
		protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement s)
		{
			throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 's' is using. Read BOO-1077 for more info.");
		}

		/// <summary>
		/// Finds the enclosing `tutorialdefinition` macro by walking up from __macro and caches the
		/// result. It needs an expansion to have set __macro first; otherwise __macro is null.
		/// </summary>
		Boo.Lang.Compiler.Ast.MacroStatement tutorialdefinition
		{
			get
			{
				// Once found, the parent stays cached for this instance, even across later
				// expansions.
				if ( null == _tutorialdefinition ) _tutorialdefinition = __macro.GetParentMacroByName("tutorialdefinition");
				return _tutorialdefinition;
			}
		}

		/// <summary>
		/// Adds one line of text to the current step and emits a log call that echoes it.
		/// </summary>
		[System.Serializable]
		public sealed class MsgMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			/// <summary>
			/// Holds the macro statement passed to the latest expansion. Both parent-lookup
			/// properties start their search from it.
			/// </summary>
			Boo.Lang.Compiler.Ast.MacroStatement __macro;
			/// <summary>
			/// Cache for the `s` property. It stays null until that property is read.
			/// </summary>
			Boo.Lang.Compiler.Ast.MacroStatement _s;
			Boo.Lang.Compiler.Ast.MacroStatement _tutorialdefinition;
			public MsgMacro()
			{
			}

			/// <summary>
			/// The null check follows the base constructor call, as in the other macros.
			/// </summary>
			public MsgMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
			{
				if ( null == context ) throw new System.ArgumentNullException("context");
			}

			/// <summary>
			/// Yields a block of two statements: `st.text.Add(&lt;literal&gt;)` and an `app_log`
			/// macro call, in that order.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(
					Boo.Lang.Compiler.Ast.MacroStatement msg)
			{
				if ( null == msg ) throw new System.ArgumentNullException("msg");
				__macro = msg;
				// Requires the name `msg` and exactly one string literal. For example, `msg "Tap
				// here"` passes, while `msg greeting` or a bare `msg` throws.
				if ( !(msg.Name == "msg") || 1 != msg.Arguments.Count || !(msg.Arguments[0] is StringLiteralExpression) )
					throw new System.Exception("`msg` macro invocation argument(s) did not match definition: `msg((n as Boo.Lang.Compiler.Ast.StringLiteralExpression))`");
				StringLiteralExpression text = (StringLiteralExpression)msg.Arguments[0];

				// The target is `st.text`, so the step's text member must offer an Add method
				// taking the literal.
				MemberReferenceExpression textMember = new MemberReferenceExpression(LexicalInfo.Empty);
				((ReferenceExpression)textMember).Name = "text";
				textMember.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
				MemberReferenceExpression addMember = new MemberReferenceExpression(LexicalInfo.Empty);
				((ReferenceExpression)addMember).Name = "Add";
				addMember.Target = textMember;
				MethodInvocationExpression addText = new MethodInvocationExpression(LexicalInfo.Empty);
				addText.Target = addMember;
				addText.Arguments = ExpressionCollection.FromArray(new Expression[] { Expression.Lift(text) });

				// Builds an `app_log` macro call with an empty body. For `msg "Tap here"`, the
				// logged argument becomes "msg:" + "Tap here", which is "msg:Tap here".
				MacroStatement log = new MacroStatement(LexicalInfo.Empty);
				log.Name = "app_log";
				BinaryExpression logText = new BinaryExpression(LexicalInfo.Empty);
				logText.Operator = BinaryOperatorType.Addition;
				logText.Left = new StringLiteralExpression(LexicalInfo.Empty) { Value = "msg:" };
				logText.Right = Expression.Lift(text);
				log.Arguments = ExpressionCollection.FromArray(new Expression[] { logText });
				log.Body = new Block(LexicalInfo.Empty);

				// The text is added before the log call, so a failing Add prevents the log line.
				Block block = new Block(LexicalInfo.Empty);
				block.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift(addText), Statement.Lift(log) });
				yield return block;
			}

			/// <summary>
			/// Not supported. Only the generator expansion yields code for `msg`.
			/// </summary>
			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement msg)
			{
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'msg' is using. Read BOO-1077 for more info.");
			}

			/// <summary>
			/// Finds the nearest enclosing `s` macro from __macro and caches it. This requires a
			/// prior expansion to have set __macro.
			/// </summary>
			Boo.Lang.Compiler.Ast.MacroStatement s
			{
				get
				{
					if ( null == _s ) _s = __macro.GetParentMacroByName("s");
					return _s;
				}
			}
			Boo.Lang.Compiler.Ast.MacroStatement tutorialdefinition
			{
				get
				{
					if ( null == _tutorialdefinition ) _tutorialdefinition = __macro.GetParentMacroByName("tutorialdefinition");
					return _tutorialdefinition;
				}
			}
		}

		/// <summary>
		/// Turns off the next button for the current step by assigning false to
		/// `st.withNextButton`.
		/// </summary>
		[System.Serializable]
		public sealed class NonextMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			Boo.Lang.Compiler.Ast.MacroStatement __macro;
			Boo.Lang.Compiler.Ast.MacroStatement _s;
			Boo.Lang.Compiler.Ast.MacroStatement _tutorialdefinition;
			public NonextMacro()
			{
			}

			public NonextMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
			{
				if ( null == context ) throw new System.ArgumentNullException("context");
			}

			/// <summary>
			/// There is no argument check, so any arguments written after `nonext` are ignored.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(
					Boo.Lang.Compiler.Ast.MacroStatement nonext)
			{
				if ( null == nonext ) throw new System.ArgumentNullException("nonext");
				__macro = nonext;
				MemberReferenceExpression withNextButton = new MemberReferenceExpression(LexicalInfo.Empty);
				((ReferenceExpression)withNextButton).Name = "withNextButton";
				withNextButton.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
				// Yields the bare assignment expression rather than a block, since it is a single
				// operation.
				yield return new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = withNextButton, Right = new BoolLiteralExpression(LexicalInfo.Empty) { Value = false } };
			}

			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement nonext)
			{
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'nonext' is using. Read BOO-1077 for more info.");
			}

			Boo.Lang.Compiler.Ast.MacroStatement s
			{
				get
				{
					if ( null == _s ) _s = __macro.GetParentMacroByName("s");
					return _s;
				}
			}
			Boo.Lang.Compiler.Ast.MacroStatement tutorialdefinition
			{
				get
				{
					if ( null == _tutorialdefinition ) _tutorialdefinition = __macro.GetParentMacroByName("tutorialdefinition");
					return _tutorialdefinition;
				}
			}
		}

		/// <summary>
		/// Sets the step's window position from one arbitrary expression.
		/// </summary>
		[System.Serializable]
		public sealed class PosyMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			Boo.Lang.Compiler.Ast.MacroStatement __macro;
			Boo.Lang.Compiler.Ast.MacroStatement _s;
			Boo.Lang.Compiler.Ast.MacroStatement _tutorialdefinition;
			public PosyMacro()
			{
			}

			public PosyMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
			{
				if ( null == context ) throw new System.ArgumentNullException("context");
			}

			/// <summary>
			/// Yields `st.windowPos = &lt;expr&gt;` after checking the name and argument count.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(
					Boo.Lang.Compiler.Ast.MacroStatement posy)
			{
				if ( null == posy ) throw new System.ArgumentNullException("posy");
				__macro = posy;
				// Exactly one argument is needed. For example, `posy 120` passes, while `posy` or
				// `posy 1, 2` throws.
				if ( !(posy.Name == "posy") || 1 != posy.Arguments.Count || !(posy.Arguments[0] is Expression) )
					throw new System.Exception("`posy` macro invocation argument(s) did not match definition: `posy((n as Boo.Lang.Compiler.Ast.Expression))`");
				Expression position = posy.Arguments[0];
				MemberReferenceExpression windowPos = new MemberReferenceExpression(LexicalInfo.Empty);
				((ReferenceExpression)windowPos).Name = "windowPos";
				windowPos.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
				// The expression goes in as written. Its type is checked only when the generated
				// assignment compiles against windowPos.
				yield return new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = windowPos, Right = Expression.Lift(position) };
			}

			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement posy)
			{
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'posy' is using. Read BOO-1077 for more info.");
			}

			Boo.Lang.Compiler.Ast.MacroStatement s
			{
				get
				{
					if ( null == _s ) _s = __macro.GetParentMacroByName("s");
					return _s;
				}
			}
			Boo.Lang.Compiler.Ast.MacroStatement tutorialdefinition
			{
				get
				{
					if ( null == _tutorialdefinition ) _tutorialdefinition = __macro.GetParentMacroByName("tutorialdefinition");
					return _tutorialdefinition;
				}
			}
		}

		/// <summary>
		/// Sets the step's window height from one expression, following the same pattern as posy.
		/// </summary>
		[System.Serializable]
		public sealed class HeightMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			Boo.Lang.Compiler.Ast.MacroStatement __macro;
			Boo.Lang.Compiler.Ast.MacroStatement _s;
			Boo.Lang.Compiler.Ast.MacroStatement _tutorialdefinition;
			public HeightMacro()
			{
			}

			public HeightMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
			{
				if ( null == context ) throw new System.ArgumentNullException("context");
			}

			/// <summary>
			/// Yields `st.windowHeight = &lt;expr&gt;` after the same name and count checks as
			/// posy.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(
					Boo.Lang.Compiler.Ast.MacroStatement height)
			{
				if ( null == height ) throw new System.ArgumentNullException("height");
				__macro = height;
				// For example, `height 300` passes, while `height` with no value, or with two
				// values, throws.
				if ( !(height.Name == "height") || 1 != height.Arguments.Count || !(height.Arguments[0] is Expression) )
					throw new System.Exception("`height` macro invocation argument(s) did not match definition: `height((n as Boo.Lang.Compiler.Ast.Expression))`");
				Expression windowHeightValue = height.Arguments[0];
				MemberReferenceExpression windowHeight = new MemberReferenceExpression(LexicalInfo.Empty);
				((ReferenceExpression)windowHeight).Name = "windowHeight";
				windowHeight.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
				// No range or type check happens here. An unsuitable value fails only when the
				// generated code compiles or runs.
				yield return new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = windowHeight, Right = Expression.Lift(windowHeightValue) };
			}

			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement height)
			{
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'height' is using. Read BOO-1077 for more info.");
			}

			Boo.Lang.Compiler.Ast.MacroStatement s
			{
				get
				{
					if ( null == _s ) _s = __macro.GetParentMacroByName("s");
					return _s;
				}
			}
			Boo.Lang.Compiler.Ast.MacroStatement tutorialdefinition
			{
				get
				{
					if ( null == _tutorialdefinition ) _tutorialdefinition = __macro.GetParentMacroByName("tutorialdefinition");
					return _tutorialdefinition;
				}
			}
		}

		/// <summary>
		/// Points the step at a button by path and hides the next button. It optionally keeps
		/// message sending via `keepmsg` and optionally places an arrow at x, y with an optional
		/// rotation.
		/// </summary>
		[System.Serializable]
		public sealed class OnlybuttonMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			Boo.Lang.Compiler.Ast.MacroStatement __macro;
			Boo.Lang.Compiler.Ast.MacroStatement _s;
			Boo.Lang.Compiler.Ast.MacroStatement _tutorialdefinition;
			public OnlybuttonMacro()
			{
			}

			public OnlybuttonMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
			{
				if ( null == context ) throw new System.ArgumentNullException("context");
			}

			/// <summary>
			/// The argument layout is: path first, then an optional `keepmsg` reference, then zero,
			/// two or three arrow values. `index` marks where the arrow values begin.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(
					Boo.Lang.Compiler.Ast.MacroStatement onlybutton)
			{
				if ( null == onlybutton ) throw new System.ArgumentNullException("onlybutton");
				__macro = onlybutton;
				// The arguments are read positionally, with no type check on the path or arrow
				// values.
				ExpressionCollection args = onlybutton.Arguments;
				int count = args.Count;
				// An invocation with no arguments has no path and is rejected outright.
				if ( count <= 0 ) throw new System.Exception("no arguments for onlybutton");
				Expression path = args[0];
				int index = 1;
				if ( count >= 2 )
				{
					// Only a plain reference named `keepmsg` counts as the flag. Any other second
					// argument leaves `index` at 1 and is treated as the arrow's x value.
					ReferenceExpression option = args[1] as ReferenceExpression;
					if ( (option != null) && (option.Name == "keepmsg") )
					{
						MemberReferenceExpression keepBtnMsgSending = new MemberReferenceExpression(LexicalInfo.Empty);
						((ReferenceExpression)keepBtnMsgSending).Name = "keepBtnMsgSending";
						keepBtnMsgSending.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
						// This assignment is yielded on its own, ahead of the block chosen below.
						// It also happens before the argument count is checked.
						yield return new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = keepBtnMsgSending, Right = new BoolLiteralExpression(LexicalInfo.Empty) { Value = true } };
						// With the flag consumed, arrow values start at the third argument. For
						// example, `onlybutton "p", keepmsg, 10, 20` gives count 4 and index 2.
						index = 2;
					}
				}

				// The case with no arrow values. For example, `onlybutton "p"` (count 1, index 1)
				// or `onlybutton "p", keepmsg` (count 2, index 2) assigns only the path and
				// withNextButton.
				if ( count == index )
				{
					Statement[] statements = new Statement[2];

					MemberReferenceExpression buttonPath = new MemberReferenceExpression(LexicalInfo.Empty);
					((ReferenceExpression)buttonPath).Name = "buttonPath";
					buttonPath.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
					// `st.buttonPath` receives the first argument as written.
					statements[0] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = buttonPath, Right = Expression.Lift(path) });

					MemberReferenceExpression withNextButton = new MemberReferenceExpression(LexicalInfo.Empty);
					((ReferenceExpression)withNextButton).Name = "withNextButton";
					withNextButton.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
					// Every successful branch sets withNextButton to false, matching what nonext
					// does.
					statements[1] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = withNextButton, Right = new BoolLiteralExpression(LexicalInfo.Empty) { Value = false } });

					Block block = new Block(LexicalInfo.Empty);
					block.Statements = StatementCollection.FromArray(statements);
					yield return block;
					// Ending here keeps the arity checks below from also running.
					yield break;
				}

				// The case with x and y. For example, `onlybutton "p", 10, 20` has count 3 and
				// index 1, so x is 10 and y is 20.
				if ( count == index + 2 )
				{
					Expression arrowX = args[index];
					Expression arrowY = args[index + 1];
					Statement[] statements = new Statement[4];

					MemberReferenceExpression buttonPath = new MemberReferenceExpression(LexicalInfo.Empty);
					((ReferenceExpression)buttonPath).Name = "buttonPath";
					buttonPath.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
					statements[0] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = buttonPath, Right = Expression.Lift(path) });

					MemberReferenceExpression withNextButton = new MemberReferenceExpression(LexicalInfo.Empty);
					((ReferenceExpression)withNextButton).Name = "withNextButton";
					withNextButton.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
					statements[1] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = withNextButton, Right = new BoolLiteralExpression(LexicalInfo.Empty) { Value = false } });

					MemberReferenceExpression arrowPosFlag = new MemberReferenceExpression(LexicalInfo.Empty);
					((ReferenceExpression)arrowPosFlag).Name = "arrowPosFlag";
					arrowPosFlag.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
					// arrowPosFlag is set true whenever arrow coordinates are supplied, alongside
					// arrowPos.
					statements[2] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = arrowPosFlag, Right = new BoolLiteralExpression(LexicalInfo.Empty) { Value = true } });

					MemberReferenceExpression arrowPos = new MemberReferenceExpression(LexicalInfo.Empty);
					((ReferenceExpression)arrowPos).Name = "arrowPos";
					arrowPos.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
					// Builds `Vector3(x, y)` with two arguments only. Vector3 is referenced by
					// simple name and must resolve where the expansion lands.
					MethodInvocationExpression vector = new MethodInvocationExpression(LexicalInfo.Empty);
					vector.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "Vector3" };
					vector.Arguments = ExpressionCollection.FromArray(new Expression[] { Expression.Lift(arrowX), Expression.Lift(arrowY) });
					statements[3] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = arrowPos, Right = vector });

					Block block = new Block(LexicalInfo.Empty);
					block.Statements = StatementCollection.FromArray(statements);
					yield return block;
					yield break;
				}

				// The case with x, y and rotation. For example, `onlybutton "p", keepmsg, 10, 20,
				// 45` has count 5 and index 2, so 45 becomes the rotation.
				if ( count == index + 3 )
				{
					Expression arrowX = args[index];
					Expression arrowY = args[index + 1];
					Expression arrowRotation = args[index + 2];
					Statement[] statements = new Statement[5];

					MemberReferenceExpression buttonPath = new MemberReferenceExpression(LexicalInfo.Empty);
					((ReferenceExpression)buttonPath).Name = "buttonPath";
					buttonPath.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
					statements[0] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = buttonPath, Right = Expression.Lift(path) });

					MemberReferenceExpression withNextButton = new MemberReferenceExpression(LexicalInfo.Empty);
					((ReferenceExpression)withNextButton).Name = "withNextButton";
					withNextButton.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
					statements[1] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = withNextButton, Right = new BoolLiteralExpression(LexicalInfo.Empty) { Value = false } });

					MemberReferenceExpression arrowPosFlag = new MemberReferenceExpression(LexicalInfo.Empty);
					((ReferenceExpression)arrowPosFlag).Name = "arrowPosFlag";
					arrowPosFlag.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
					statements[2] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = arrowPosFlag, Right = new BoolLiteralExpression(LexicalInfo.Empty) { Value = true } });

					MemberReferenceExpression arrowPos = new MemberReferenceExpression(LexicalInfo.Empty);
					((ReferenceExpression)arrowPos).Name = "arrowPos";
					arrowPos.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
					MethodInvocationExpression vector = new MethodInvocationExpression(LexicalInfo.Empty);
					vector.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "Vector3" };
					vector.Arguments = ExpressionCollection.FromArray(new Expression[] { Expression.Lift(arrowX), Expression.Lift(arrowY) });
					statements[3] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = arrowPos, Right = vector });

					MemberReferenceExpression arrowRot = new MemberReferenceExpression(LexicalInfo.Empty);
					((ReferenceExpression)arrowRot).Name = "arrowRot";
					arrowRot.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
					// The rotation expression goes to `st.arrowRot` as written.
					statements[4] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = arrowRot, Right = Expression.Lift(arrowRotation) });

					Block block = new Block(LexicalInfo.Empty);
					block.Statements = StatementCollection.FromArray(statements);
					yield return block;
					yield break;
				}

				// Any other count ends up here. For example, `onlybutton "p", keepmsg, 5` has
				// count 3 and index 2, which matches none of index, index+2 or index+3, giving
				// "invalid number of arguments for onlybutton: 3/2".
				throw new System.Exception(new System.Text.StringBuilder("invalid number of arguments for onlybutton: ").Append(count).Append("/").Append(index).ToString());
			}

			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement onlybutton)
			{
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'onlybutton' is using. Read BOO-1077 for more info.");
			}

			Boo.Lang.Compiler.Ast.MacroStatement s
			{
				get
				{
					if ( null == _s ) _s = __macro.GetParentMacroByName("s");
					return _s;
				}
			}
			Boo.Lang.Compiler.Ast.MacroStatement tutorialdefinition
			{
				get
				{
					if ( null == _tutorialdefinition ) _tutorialdefinition = __macro.GetParentMacroByName("tutorialdefinition");
					return _tutorialdefinition;
				}
			}
		}

		/// <summary>
		/// Places an arrow on the current step without a button target. It takes x and y, and
		/// optionally a rotation.
		/// </summary>
		[System.Serializable]
		public sealed class ArrowMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			Boo.Lang.Compiler.Ast.MacroStatement __macro;
			Boo.Lang.Compiler.Ast.MacroStatement _s;
			Boo.Lang.Compiler.Ast.MacroStatement _tutorialdefinition;
			public ArrowMacro()
			{
			}

			public ArrowMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
			{
				if ( null == context ) throw new System.ArgumentNullException("context");
			}

			/// <summary>
			/// Accepts only two or three arguments. Besides the position, both cases set
			/// arrowDisplayOnly, arrowPosFlag and noArrowTarget to true.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(
					Boo.Lang.Compiler.Ast.MacroStatement arrow)
			{
				if ( null == arrow ) throw new System.ArgumentNullException("arrow");
				__macro = arrow;
				ExpressionCollection args = arrow.Arguments;
				int count = args.Count;
				// An empty call gets its own message. A single argument, or more than three, falls
				// through to the generic error at the end.
				if ( count <= 0 ) throw new System.Exception("no arguments for arrow");

				// For example, `arrow 100, 200` takes this branch and assigns `st.arrowPos =
				// Vector3(100, 200)` plus the three flags.
				if ( count == 2 )
				{
					Expression arrowX = args[0];
					Expression arrowY = args[1];
					Statement[] statements = new Statement[4];

					MemberReferenceExpression arrowPos = new MemberReferenceExpression(LexicalInfo.Empty);
					((ReferenceExpression)arrowPos).Name = "arrowPos";
					arrowPos.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
					MethodInvocationExpression vector = new MethodInvocationExpression(LexicalInfo.Empty);
					vector.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "Vector3" };
					// As in onlybutton, the vector is built from only the x and y expressions.
					vector.Arguments = ExpressionCollection.FromArray(new Expression[] { Expression.Lift(arrowX), Expression.Lift(arrowY) });
					statements[0] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = arrowPos, Right = vector });

					MemberReferenceExpression arrowDisplayOnly = new MemberReferenceExpression(LexicalInfo.Empty);
					((ReferenceExpression)arrowDisplayOnly).Name = "arrowDisplayOnly";
					arrowDisplayOnly.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
					// arrowDisplayOnly and noArrowTarget are set here but not by onlybutton, which
					// is what separates a free-standing arrow from one attached to a button.
					statements[1] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = arrowDisplayOnly, Right = new BoolLiteralExpression(LexicalInfo.Empty) { Value = true } });

					MemberReferenceExpression arrowPosFlag = new MemberReferenceExpression(LexicalInfo.Empty);
					((ReferenceExpression)arrowPosFlag).Name = "arrowPosFlag";
					arrowPosFlag.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
					statements[2] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = arrowPosFlag, Right = new BoolLiteralExpression(LexicalInfo.Empty) { Value = true } });

					MemberReferenceExpression noArrowTarget = new MemberReferenceExpression(LexicalInfo.Empty);
					((ReferenceExpression)noArrowTarget).Name = "noArrowTarget";
					noArrowTarget.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
					statements[3] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = noArrowTarget, Right = new BoolLiteralExpression(LexicalInfo.Empty) { Value = true } });

					Block block = new Block(LexicalInfo.Empty);
					block.Statements = StatementCollection.FromArray(statements);
					yield return block;
					yield break;
				}

				// For example, `arrow 100, 200, 90` also assigns 90 to `st.arrowRot`. This makes
				// five statements in total.
				if ( count == 3 )
				{
					Expression arrowX = args[0];
					Expression arrowY = args[1];
					Expression arrowRotation = args[2];
					Statement[] statements = new Statement[5];

					MemberReferenceExpression arrowPos = new MemberReferenceExpression(LexicalInfo.Empty);
					((ReferenceExpression)arrowPos).Name = "arrowPos";
					arrowPos.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
					MethodInvocationExpression vector = new MethodInvocationExpression(LexicalInfo.Empty);
					vector.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "Vector3" };
					vector.Arguments = ExpressionCollection.FromArray(new Expression[] { Expression.Lift(arrowX), Expression.Lift(arrowY) });
					statements[0] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = arrowPos, Right = vector });

					MemberReferenceExpression arrowRot = new MemberReferenceExpression(LexicalInfo.Empty);
					((ReferenceExpression)arrowRot).Name = "arrowRot";
					arrowRot.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
					// The rotation is assigned second here. In onlybutton it comes last.
					statements[1] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = arrowRot, Right = Expression.Lift(arrowRotation) });

					MemberReferenceExpression arrowPosFlag = new MemberReferenceExpression(LexicalInfo.Empty);
					((ReferenceExpression)arrowPosFlag).Name = "arrowPosFlag";
					arrowPosFlag.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
					statements[2] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = arrowPosFlag, Right = new BoolLiteralExpression(LexicalInfo.Empty) { Value = true } });

					MemberReferenceExpression arrowDisplayOnly = new MemberReferenceExpression(LexicalInfo.Empty);
					((ReferenceExpression)arrowDisplayOnly).Name = "arrowDisplayOnly";
					arrowDisplayOnly.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
					statements[3] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = arrowDisplayOnly, Right = new BoolLiteralExpression(LexicalInfo.Empty) { Value = true } });

					MemberReferenceExpression noArrowTarget = new MemberReferenceExpression(LexicalInfo.Empty);
					((ReferenceExpression)noArrowTarget).Name = "noArrowTarget";
					noArrowTarget.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
					statements[4] = Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = noArrowTarget, Right = new BoolLiteralExpression(LexicalInfo.Empty) { Value = true } });

					Block block = new Block(LexicalInfo.Empty);
					block.Statements = StatementCollection.FromArray(statements);
					yield return block;
					yield break;
				}

				// Reached for one argument or for four or more.
				throw new System.Exception("invalid number of arguments for arrow");
			}

			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement arrow)
			{
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'arrow' is using. Read BOO-1077 for more info.");
			}

			Boo.Lang.Compiler.Ast.MacroStatement s
			{
				get
				{
					if ( null == _s ) _s = __macro.GetParentMacroByName("s");
					return _s;
				}
			}
			Boo.Lang.Compiler.Ast.MacroStatement tutorialdefinition
			{
				get
				{
					if ( null == _tutorialdefinition ) _tutorialdefinition = __macro.GetParentMacroByName("tutorialdefinition");
					return _tutorialdefinition;
				}
			}
		}

		/// <summary>
		/// Sets `st.enableUI` to true for the current step. It takes no arguments and ignores any
		/// given.
		/// </summary>
		[System.Serializable]
		public sealed class OkuiMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			Boo.Lang.Compiler.Ast.MacroStatement __macro;
			Boo.Lang.Compiler.Ast.MacroStatement _s;
			Boo.Lang.Compiler.Ast.MacroStatement _tutorialdefinition;
			public OkuiMacro()
			{
			}

			public OkuiMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
			{
				if ( null == context ) throw new System.ArgumentNullException("context");
			}

			/// <summary>
			/// Yields the single assignment without a block, and without any argument check.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(
					Boo.Lang.Compiler.Ast.MacroStatement okui)
			{
				if ( null == okui ) throw new System.ArgumentNullException("okui");
				__macro = okui;
				MemberReferenceExpression enableUI = new MemberReferenceExpression(LexicalInfo.Empty);
				((ReferenceExpression)enableUI).Name = "enableUI";
				enableUI.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
				yield return new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = enableUI, Right = new BoolLiteralExpression(LexicalInfo.Empty) { Value = true } };
			}

			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement okui)
			{
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'okui' is using. Read BOO-1077 for more info.");
			}

			Boo.Lang.Compiler.Ast.MacroStatement s
			{
				get
				{
					if ( null == _s ) _s = __macro.GetParentMacroByName("s");
					return _s;
				}
			}
			Boo.Lang.Compiler.Ast.MacroStatement tutorialdefinition
			{
				get
				{
					if ( null == _tutorialdefinition ) _tutorialdefinition = __macro.GetParentMacroByName("tutorialdefinition");
					return _tutorialdefinition;
				}
			}
		}

		/// <summary>
		/// Sets the current step's text colour to a fixed colour built from constant components.
		/// </summary>
		[System.Serializable]
		public sealed class TextcyanMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			Boo.Lang.Compiler.Ast.MacroStatement __macro;
			Boo.Lang.Compiler.Ast.MacroStatement _s;
			Boo.Lang.Compiler.Ast.MacroStatement _tutorialdefinition;
			public TextcyanMacro()
			{
			}

			public TextcyanMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
			{
				if ( null == context ) throw new System.ArgumentNullException("context");
			}

			/// <summary>
			/// Yields `st.textColor = Color(0, 1, 1, 1)`. Arguments written after `textcyan` are
			/// ignored.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(
					Boo.Lang.Compiler.Ast.MacroStatement textcyan)
			{
				if ( null == textcyan ) throw new System.ArgumentNullException("textcyan");
				__macro = textcyan;
				MemberReferenceExpression textColor = new MemberReferenceExpression(LexicalInfo.Empty);
				((ReferenceExpression)textColor).Name = "textColor";
				textColor.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "st" };
				// Color is referenced by simple name and must resolve in the scope where the
				// generated assignment lands.
				MethodInvocationExpression color = new MethodInvocationExpression(LexicalInfo.Empty);
				color.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "Color" };
				// The integer literals 0, 1, 1, 1 become the red, green, blue and alpha arguments
				// of Color. They are converted to floats when the generated code compiles.
				color.Arguments = ExpressionCollection.FromArray(new Expression[]
				{
					new IntegerLiteralExpression(LexicalInfo.Empty) { Value = 0L, IsLong = false },
					new IntegerLiteralExpression(LexicalInfo.Empty) { Value = 1L, IsLong = false },
					new IntegerLiteralExpression(LexicalInfo.Empty) { Value = 1L, IsLong = false },
					new IntegerLiteralExpression(LexicalInfo.Empty) { Value = 1L, IsLong = false }
				});
				yield return new BinaryExpression(LexicalInfo.Empty) { Operator = BinaryOperatorType.Assign, Left = textColor, Right = color };
			}

			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement textcyan)
			{
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'textcyan' is using. Read BOO-1077 for more info.");
			}

			Boo.Lang.Compiler.Ast.MacroStatement s
			{
				get
				{
					if ( null == _s ) _s = __macro.GetParentMacroByName("s");
					return _s;
				}
			}
			Boo.Lang.Compiler.Ast.MacroStatement tutorialdefinition
			{
				get
				{
					if ( null == _tutorialdefinition ) _tutorialdefinition = __macro.GetParentMacroByName("tutorialdefinition");
					return _tutorialdefinition;
				}
			}
		}
	}
}
