/*
 * Turns the go, call and stop statements inside a PLAYER block into small Boo AST blocks, and
 * holds the state fields for scene. Each macro's ExpandGeneratorImpl returns a generator that
 * keeps the macro statement and the owning macro. Its enumerator builds a Block on the first
 * MoveNext, stores the macro statement in the owner's __macro so the lazy PLAYER lookup can start
 * from it, and yields that block once. go and call take a state name from the first argument
 * through PLAYERMacro helpers. stop takes no argument and sets mode to Mode.OUT_OF_PLAY.
 */
using Boo.Lang;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;

namespace ScenePlayer
{
	public sealed partial class PLAYERMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
	{
		public sealed partial class GoMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			internal sealed partial class GoGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
			{
				internal sealed partial class GoEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
				{
					/// <summary>
					/// Two-step state machine. _state 2 means the block has already been handed
					/// out, so YieldDefault(1) marks the enumerator finished and false ends it.
					/// _state 1 is finished. Any other value is the first call, which builds the
					/// block.
					/// </summary>
					public override bool MoveNext()
					{
						switch (_state)
						{
						case 1:
							return false;
						case 2:
							YieldDefault(1);
							return false;
						}
						if (macro == null)
						{
							throw new System.ArgumentNullException("go");
						}
						// Must run before anything reads the owner's PLAYER lookup, which searches
						// upward from this statement.
						owner.__macro = macro;
						arguments = macro.Arguments;
						// go with no arguments cannot name a target state, so expansion fails here
						// rather than emitting a changeCurrent call with missing arguments.
						if (arguments.Count < 1)
						{
							throw new System.Exception("no name for state");
						}
						// Both values come from the same first argument: the label through
						// StringValue and the name through StateName. They are passed to
						// changeCurrent in the order name, then label.
						stateLabel = PLAYERMacro.StringValue(arguments[0]);
						stateName = PLAYERMacro.StateName(arguments[0]);

						block = new Block(LexicalInfo.Empty);
						Statement[] statements = new Statement[3];

						// Builds `EraseAllEffects() if eraseAllEffectAtGo`. Both names are
						// resolved where the block is inserted, so effects are erased only when
						// that flag is true at run time.
						eraseStatement = new ExpressionStatement();
						ifModifier = new StatementModifier(LexicalInfo.Empty);
						ifModifier.Type = StatementModifierType.If;
						conditionReference = new ReferenceExpression(LexicalInfo.Empty);
						conditionReference.Name = "eraseAllEffectAtGo";
						ifModifier.Condition = conditionReference;
						eraseStatement.Modifier = ifModifier;
						eraseAllEffectsCall = new MethodInvocationExpression(LexicalInfo.Empty);
						eraseAllEffectsReference = new ReferenceExpression(LexicalInfo.Empty);
						eraseAllEffectsReference.Name = "EraseAllEffects";
						eraseAllEffectsCall.Target = eraseAllEffectsReference;
						eraseStatement.Expression = eraseAllEffectsCall;
						statements[0] = Statement.Lift(eraseStatement);

						// Builds `changeCurrent(stateName, stateLabel)`, with both strings lifted
						// into AST expressions.
						changeCurrentCall = new MethodInvocationExpression(LexicalInfo.Empty);
						changeCurrentReference = new ReferenceExpression(LexicalInfo.Empty);
						changeCurrentReference.Name = "changeCurrent";
						changeCurrentCall.Target = changeCurrentReference;
						changeCurrentCall.Arguments = ExpressionCollection.FromArray(new Expression[] { Expression.Lift(stateName), Expression.Lift(stateLabel) });
						statements[1] = Statement.Lift(changeCurrentCall);

						// The trailing return ends the enclosing method right after the switch, so
						// statements written after go in the same body never run.
						statements[2] = Statement.Lift(new ReturnStatement(LexicalInfo.Empty));
						block.Statements = StatementCollection.FromArray(statements);
						// Yield makes the block Current and sets _state to 2, so the next MoveNext
						// takes the finishing branch.
						return Yield(2, block);
					}
				}
			}
		}

		[System.Serializable]
		public sealed class CallMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			/// <summary>
			/// The macro statement currently being expanded. The enumerator sets it, and PLAYER
			/// reads it as the start of its upward search.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement __macro;

			/// <summary>
			/// Cache for the PLAYER lookup. It stays null until PLAYER is first read.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement player;


			public CallMacro()
			{
			}

			/// <summary>
			/// The base constructor receives the context before this null check runs.
			/// </summary>
			public CallMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
			{
				if ((object) context == null)
				{
					throw new System.ArgumentNullException("context");
				}
			}

			/// <summary>
			/// Nothing is built here. Each enumeration of the returned generator creates a new
			/// CallEnumerator, which builds a new block.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node>
				ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement call)
			{
				return new PLAYERMacro.CallMacro.CallGenerator(call, this);
			}

			/// <summary>
			/// The single-statement expansion path always throws, so a call statement produces
			/// output only through ExpandGeneratorImpl.
			/// </summary>
			protected override Boo.Lang.Compiler.Ast.Statement
				ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement call)
			{
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'call' is using. Read BOO-1077 for more info.");
			}

			/// <summary>
			/// On the first read this finds the nearest enclosing macro named PLAYER, starting from
			/// __macro, and caches it. __macro must already be set by MoveNext, or the lookup has
			/// no statement to start from.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement
				PLAYER
			{
				get
				{
					if ((object) player == null)
					{
						player = this.__macro.GetParentMacroByName("PLAYER");
					}
					return player;
				}
			}

			/// <summary>
			/// Holds the call statement and the owning macro so that GetEnumerator can pass both to
			/// each new enumerator.
			/// </summary>
			[System.Serializable]
			internal sealed class CallGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
			{
				internal Boo.Lang.Compiler.Ast.MacroStatement macroStatement;

				internal PLAYERMacro.CallMacro owner;

				public CallGenerator(Boo.Lang.Compiler.Ast.MacroStatement call, PLAYERMacro.CallMacro self_)
				{
					macroStatement = call;
					owner = self_;
				}

				public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
				{
					return new PLAYERMacro.CallMacro.CallGenerator.CallEnumerator(macroStatement, owner);
				}

				[System.Serializable]
				internal sealed class CallEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
				{
					internal Boo.Lang.Compiler.Ast.ExpressionCollection arguments;

					internal string stateName;

					/// <summary>
					/// A reference whose name is the state name, so the emitted code calls a member
					/// with that name.
					/// </summary>
					internal Boo.Lang.Compiler.Ast.ReferenceExpression stateReference;

					internal Boo.Lang.Compiler.Ast.ReferenceExpression startCoroutineReference;

					internal Boo.Lang.Compiler.Ast.MethodInvocationExpression stateInvocation;

					internal Boo.Lang.Compiler.Ast.MethodInvocationExpression startCoroutineInvocation;

					internal Boo.Lang.Compiler.Ast.YieldStatement yieldStatement;

					internal Boo.Lang.Compiler.Ast.ReferenceExpression modeReference;

					internal Boo.Lang.Compiler.Ast.ReferenceExpression modeTypeReference;

					internal Boo.Lang.Compiler.Ast.MemberReferenceExpression inPlayReference;

					/// <summary>
					/// Holds the test `mode != Mode.IN_PLAY`, which guards the return after the
					/// called state.
					/// </summary>
					internal Boo.Lang.Compiler.Ast.BinaryExpression notInPlayCondition;

					internal Boo.Lang.Compiler.Ast.StatementModifier returnModifier;

					internal Boo.Lang.Compiler.Ast.ReturnStatement returnStatement;

					internal Boo.Lang.Compiler.Ast.Block block;

					internal Boo.Lang.Compiler.Ast.MacroStatement macroStatement;

					internal PLAYERMacro.CallMacro owner;


					public CallEnumerator(Boo.Lang.Compiler.Ast.MacroStatement call, PLAYERMacro.CallMacro self_)
					{
						macroStatement = call;
						owner = self_;
					}

					/// <summary>
					/// Same state machine as the go enumerator: _state 2 finishes through
					/// YieldDefault(1), 1 is done, and any other value builds the block.
					/// </summary>
					public override bool MoveNext()
					{
						switch (_state)
						{
						case 1:
							return false;
						case 2:
							YieldDefault(1);
							return false;
						}
						if (macroStatement == null)
						{
							throw new System.ArgumentNullException("call");
						}
						// Set before building so that PLAYER on the owner can resolve from this
						// call statement.
						owner.__macro = macroStatement;
						arguments = macroStatement.Arguments;
						if (arguments.Count < 1)
						{
							throw new System.Exception("no name for state");
						}
						// Only the first argument is read. Extra arguments are ignored.
						stateName = PLAYERMacro.StateName(arguments[0]);
						stateReference = new ReferenceExpression(stateName);

						block = new Block(LexicalInfo.Empty);
						Statement[] statements = new Statement[2];

						// Builds `yield StartCoroutine(stateName())`. The state member is invoked
						// with no arguments, and its result is passed to StartCoroutine, whose
						// result is yielded.
						yieldStatement = new YieldStatement(LexicalInfo.Empty);
						startCoroutineInvocation = new MethodInvocationExpression(LexicalInfo.Empty);
						startCoroutineReference = new ReferenceExpression(LexicalInfo.Empty);
						startCoroutineReference.Name = "StartCoroutine";
						startCoroutineInvocation.Target = startCoroutineReference;
						stateInvocation = new MethodInvocationExpression(LexicalInfo.Empty);
						// Lifting the reference gives the invocation a target that names the state
						// member.
						stateInvocation.Target = Expression.Lift(stateReference);
						startCoroutineInvocation.Arguments = ExpressionCollection.FromArray(new Expression[] { stateInvocation });
						yieldStatement.Expression = startCoroutineInvocation;
						statements[0] = Statement.Lift(yieldStatement);

						// Builds `return if mode != Mode.IN_PLAY`, so the caller goes on only
						// while mode is still IN_PLAY. If mode names the same value that stop
						// assigns Mode.OUT_OF_PLAY to, a stop inside the called state makes the
						// caller return too.
						returnStatement = new ReturnStatement(LexicalInfo.Empty);
						returnModifier = new StatementModifier(LexicalInfo.Empty);
						returnModifier.Type = StatementModifierType.If;
						notInPlayCondition = new BinaryExpression(LexicalInfo.Empty);
						notInPlayCondition.Operator = BinaryOperatorType.Inequality;
						modeReference = new ReferenceExpression(LexicalInfo.Empty);
						modeReference.Name = "mode";
						notInPlayCondition.Left = modeReference;
						inPlayReference = new MemberReferenceExpression(LexicalInfo.Empty);
						inPlayReference.Name = "IN_PLAY";
						modeTypeReference = new ReferenceExpression(LexicalInfo.Empty);
						modeTypeReference.Name = "Mode";
						inPlayReference.Target = modeTypeReference;
						notInPlayCondition.Right = inPlayReference;
						returnModifier.Condition = notInPlayCondition;
						returnStatement.Modifier = returnModifier;
						// This statement follows the yield, so the mode check runs only once the
						// yield has resumed.
						statements[1] = Statement.Lift(returnStatement);

						block.Statements = StatementCollection.FromArray(statements);
						// Hands out the two-statement block and sets _state to 2 for the finishing
						// call.
						return Yield(2, block);
					}
				}
			}
		}

		[System.Serializable]
		public sealed class StopMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			/// <summary>
			/// The stop statement being expanded. MoveNext sets it for the PLAYER lookup.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement __macro;

			private Boo.Lang.Compiler.Ast.MacroStatement player;


			public StopMacro()
			{
			}

			/// <summary>
			/// The base constructor receives the context before this null check runs.
			/// </summary>
			public StopMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
			{
				if ((object) context == null)
				{
					throw new System.ArgumentNullException("context");
				}
			}

			/// <summary>
			/// Each enumeration of the returned generator creates a new StopEnumerator and a new
			/// block.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node>
				ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement stop)
			{
				return new PLAYERMacro.StopMacro.StopGenerator(stop, this);
			}

			/// <summary>
			/// The single-statement expansion path always throws. stop expands only through the
			/// generator.
			/// </summary>
			protected override Boo.Lang.Compiler.Ast.Statement
				ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement stop)
			{
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'stop' is using. Read BOO-1077 for more info.");
			}

			/// <summary>
			/// Lazily finds and caches the enclosing PLAYER macro, starting from __macro, which
			/// MoveNext must have set.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement
				PLAYER
			{
				get
				{
					if ((object) player == null)
					{
						player = this.__macro.GetParentMacroByName("PLAYER");
					}
					return player;
				}
			}

			/// <summary>
			/// Keeps the stop statement and its owner so each enumerator is built from them.
			/// </summary>
			[System.Serializable]
			internal sealed class StopGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
			{
				internal Boo.Lang.Compiler.Ast.MacroStatement macroStatement;

				internal PLAYERMacro.StopMacro owner;

				public StopGenerator(Boo.Lang.Compiler.Ast.MacroStatement stop, PLAYERMacro.StopMacro self_)
				{
					macroStatement = stop;
					owner = self_;
				}

				public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
				{
					return new PLAYERMacro.StopMacro.StopGenerator.StopEnumerator(macroStatement, owner);
				}

				[System.Serializable]
				internal sealed class StopEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
				{
					/// <summary>
					/// Left side of the assignment to mode.
					/// </summary>
					internal Boo.Lang.Compiler.Ast.ReferenceExpression modeReference;

					internal Boo.Lang.Compiler.Ast.ReferenceExpression modeTypeReference;

					/// <summary>
					/// Holds `Mode.OUT_OF_PLAY`. Its Target is set to the Mode reference below.
					/// </summary>
					internal Boo.Lang.Compiler.Ast.MemberReferenceExpression outOfPlayReference;

					internal Boo.Lang.Compiler.Ast.BinaryExpression assignment;

					internal Boo.Lang.Compiler.Ast.Block block;

					internal Boo.Lang.Compiler.Ast.MacroStatement macroStatement;

					internal PLAYERMacro.StopMacro owner;


					public StopEnumerator(Boo.Lang.Compiler.Ast.MacroStatement stop, PLAYERMacro.StopMacro self_)
					{
						macroStatement = stop;
						owner = self_;
					}

					/// <summary>
					/// Same state machine as the other enumerators. Unlike go and call, it checks
					/// no argument count and reads no arguments.
					/// </summary>
					public override bool MoveNext()
					{
						switch (_state)
						{
						case 1:
							return false;
						case 2:
							YieldDefault(1);
							return false;
						}
						if (macroStatement == null)
						{
							throw new System.ArgumentNullException("stop");
						}
						owner.__macro = macroStatement;

						block = new Block(LexicalInfo.Empty);
						Statement[] statements = new Statement[2];

						// Builds the expression `mode = Mode.OUT_OF_PLAY` as an
						// assignment-operator BinaryExpression. Statement.Lift turns it into a
						// statement.
						assignment = new BinaryExpression(LexicalInfo.Empty);
						assignment.Operator = BinaryOperatorType.Assign;
						modeReference = new ReferenceExpression(LexicalInfo.Empty);
						modeReference.Name = "mode";
						assignment.Left = modeReference;
						outOfPlayReference = new MemberReferenceExpression(LexicalInfo.Empty);
						outOfPlayReference.Name = "OUT_OF_PLAY";
						modeTypeReference = new ReferenceExpression(LexicalInfo.Empty);
						modeTypeReference.Name = "Mode";
						outOfPlayReference.Target = modeTypeReference;
						assignment.Right = outOfPlayReference;
						statements[0] = Statement.Lift(assignment);

						// The return ends the current method at once, so nothing written after
						// stop in the same body runs.
						statements[1] = Statement.Lift(new ReturnStatement(LexicalInfo.Empty));
						block.Statements = StatementCollection.FromArray(statements);
						// Yields the block and sets _state to 2.
						return Yield(2, block);
					}
				}
			}
		}

		[System.Serializable]
		public sealed partial class SceneMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			/// <summary>
			/// The scene statement being expanded, read by PLAYER as its starting point.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement __macro;

			/// <summary>
			/// Cache for the enclosing PLAYER macro, filled on the first read.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement player;


			public SceneMacro()
			{
			}

			/// <summary>
			/// The base constructor receives the context before this null check runs.
			/// </summary>
			public SceneMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
			{
				if ((object) context == null)
				{
					throw new System.ArgumentNullException("context");
				}
			}

			/// <summary>
			/// Returns a generator. Each enumeration makes a new SceneEnumerator.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node>
				ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement scene)
			{
				return new PLAYERMacro.SceneMacro.SceneGenerator(scene, this);
			}

			/// <summary>
			/// The single-statement expansion path always throws for scene.
			/// </summary>
			protected override Boo.Lang.Compiler.Ast.Statement
				ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement scene)
			{
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'scene' is using. Read BOO-1077 for more info.");
			}

			/// <summary>
			/// Finds the nearest enclosing PLAYER macro from __macro on the first read and keeps
			/// it.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement
				PLAYER
			{
				get
				{
					if ((object) player == null)
					{
						player = this.__macro.GetParentMacroByName("PLAYER");
					}
					return player;
				}
			}

			[System.Serializable]
			internal sealed partial class SceneGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
			{
				/// <summary>
				/// The scene statement given to ExpandGeneratorImpl.
				/// </summary>
				internal Boo.Lang.Compiler.Ast.MacroStatement macro;

				/// <summary>
				/// The owning SceneMacro, passed on to each enumerator.
				/// </summary>
				internal PLAYERMacro.SceneMacro self;

				public SceneGenerator(Boo.Lang.Compiler.Ast.MacroStatement scene, PLAYERMacro.SceneMacro self_)
				{
					macro = scene;
					self = self_;
				}

				public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
				{
					return new PLAYERMacro.SceneMacro.SceneGenerator.SceneEnumerator(macro, self);
				}

				[System.Serializable]
				internal sealed partial class SceneEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
				{
					internal Boo.Lang.Compiler.Ast.ExpressionCollection arguments;

					/// <summary>
					/// Scene name field, null until something assigns it.
					/// </summary>
					internal string sceneName;

					internal Boo.Lang.Compiler.Ast.ReferenceExpression systemProgramReference;

					internal Boo.Lang.Compiler.Ast.MemberReferenceExpression changeAlmightyReference;

					internal Boo.Lang.Compiler.Ast.MethodInvocationExpression invocation;

					internal Boo.Lang.Compiler.Ast.MacroStatement macro;

					internal PLAYERMacro.SceneMacro self;


					/// <summary>
					/// Only stores the scene statement and the owning macro. The AST fields start
					/// out null.
					/// </summary>
					public SceneEnumerator(Boo.Lang.Compiler.Ast.MacroStatement scene, PLAYERMacro.SceneMacro self_)
					{
						macro = scene;
						self = self_;
					}
				}
			}
		}
	}
}
