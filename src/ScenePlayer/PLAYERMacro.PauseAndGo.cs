/*
 * Compiler macros for Boo that expand the `wait`, `pause` and `go` statements written inside a
 * PLAYER block into ordinary AST nodes. Each macro hands back a generator whose enumerator is a
 * small state machine: its first step checks the first argument, stores the macro statement on the
 * owning macro and emits a source-position log node; the next step emits the replacement code, and
 * the one after that ends the sequence. `wait` becomes a loop that yields until its condition
 * holds, and `pause` becomes a timed loop or a `WAIT_SEC` macro. The owner's `PLAYER` property
 * reads `__macro`, so it works only after that first step has run.
 */
namespace ScenePlayer
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Boo.Lang.Compiler;
	using Boo.Lang.Compiler.Ast;
	
	public sealed partial class PLAYERMacro : LexicalInfoPreservingGeneratorMacro
	{
		public sealed partial class WaitMacro : LexicalInfoPreservingGeneratorMacro
		{
			internal sealed partial class  WaitGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
			{
				internal sealed partial class  WaitEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
				{
					/// <summary>
					/// Steps through the wait expansion; Yield records the next state and the node
					/// to hand out, so each call resumes at the case numbered by the previous call.
					/// </summary>
					public override bool MoveNext()
					{
						switch (this._state)
						{
							// State 1 is the finished state that YieldDefault(1) leaves behind.
							case 1:
								return false;
							case 2:
								// Without a body the expansion is `while not condition: yield`;
								// the condition is tested before each pass, so if it already holds
								// on entry nothing is yielded at all.
								if (null == (object) this.macroArgument.Body)
								{
									this.secondLoop = new WhileStatement(LexicalInfo.Empty);
									this.secondNotCondition = new UnaryExpression(LexicalInfo.Empty);
									this.secondNotCondition.Operator = UnaryOperatorType.LogicalNot;
									this.secondNotCondition.Operand = Expression.Lift(this.expression);
									this.secondLoop.Condition = this.secondNotCondition;
									this.secondLoopBlock = new Block(LexicalInfo.Empty);
									this.secondLoopBlock.Statements = StatementCollection.FromArray(new Statement[] {
										Statement.Lift((Statement) new YieldStatement(LexicalInfo.Empty))
									});
									this.secondLoop.Block = this.secondLoopBlock;
									return this.Yield(4, this.secondLoop);
								}
								// With a body the user statements run on each pass before the
								// yield, for as long as the condition is false.
								this.firstLoop = new WhileStatement(LexicalInfo.Empty);
								this.firstNotCondition = new UnaryExpression(LexicalInfo.Empty);
								this.firstNotCondition.Operator = UnaryOperatorType.LogicalNot;
								this.firstNotCondition.Operand = Expression.Lift(this.expression);
								this.firstLoop.Condition = this.firstNotCondition;
								this.firstLoopBlock = new Block(LexicalInfo.Empty);
								this.firstLoopBlock.Statements = StatementCollection.FromArray(new Statement[] {
									Statement.Lift(Statement.Lift((Statement) this.macroArgument.Body)),
									Statement.Lift((Statement) new YieldStatement(LexicalInfo.Empty))
								});
								this.firstLoop.Block = this.firstLoopBlock;
								return this.Yield(3, this.firstLoop);
							// Both loop shapes finish the same way: the sequence is closed and no
							// further nodes are produced.
							case 3:
							case 4:
								this.YieldDefault(1);
								return false;
							// First call: validates the macro statement and takes its first
							// argument as the condition; any further arguments are ignored.
							default:
								if (null == (object) macroArgument)
									throw new System.ArgumentNullException("wait"); 
								// Must happen before any code reads the owner's PLAYER property,
								// which dereferences this field.
								this.owner.__macro = macroArgument;
								this.arguments = this.macroArgument.Arguments;
								if (this.arguments.Count < 1)
									throw new System.Exception("no arguments for wait");
								this.expression = this.arguments[0];
								if (null == (object) this.expression)
									throw new System.Exception("invalid expression for wait");
								// The log node comes out before the loop, so it precedes the loop
								// in the expanded code.
								return this.Yield(2, (Node) ScenePlayer.PLAYERMacro.SrcPosLogCode("wait", this.expression));
						}
					}
					
				}
				
			}
			
		}
		
		/// <summary>
		/// Macro for `pause`: one argument gives the duration, and an optional body runs once per
		/// pass while the pause lasts.
		/// </summary>
		[Serializable]
		public sealed class PauseMacro : LexicalInfoPreservingGeneratorMacro
		{
			/// <summary>
			/// Set by the enumerator's first step; stays null until then.
			/// </summary>
			Boo.Lang.Compiler.Ast.MacroStatement __macro;
			
			Boo.Lang.Compiler.Ast.MacroStatement playerMacro;
			/// <summary>
			/// Looks up the enclosing macro named PLAYER once and caches it; a null lookup result
			/// is not cached, so the search repeats on the next read.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement PLAYER
			{
				get
				{
					if (null == this.playerMacro)
						this.playerMacro = this.__macro.GetParentMacroByName("PLAYER"); 
					return this.playerMacro;
				}
				
			}
			
			public PauseMacro()
			{
			}
			
			/// <summary>
			/// Rejects a null compiler context, which later supplies unique variable names.
			/// </summary>
			public PauseMacro(Boo.Lang.Compiler.CompilerContext context) : base (context)
			{
				if (null == (object) context)
					throw new System.ArgumentNullException("context"); 
			}
			
			/// <summary>
			/// Expansion goes through a generator, so nodes are built lazily as the compiler
			/// enumerates them.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement pause)
			{
				return new ScenePlayer.PLAYERMacro.PauseMacro.PauseGenerator(pause, this);
			}
			
			/// <summary>
			/// Only the generator form is supported; the plain expansion path always throws.
			/// </summary>
			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement pause)
			{
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'pause' is using. Read BOO-1077 for more info.");
			}
			
			/// <summary>
			/// Captures the macro statement and owner so that every enumeration starts from the
			/// same inputs.
			/// </summary>
			[Serializable]
			internal sealed class  PauseGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
			{
				internal Boo.Lang.Compiler.Ast.MacroStatement macro;
				internal ScenePlayer.PLAYERMacro.PauseMacro owner;
				public PauseGenerator(Boo.Lang.Compiler.Ast.MacroStatement pause, ScenePlayer.PLAYERMacro.PauseMacro self_)
				{
					this.macro = pause;
					this.owner = self_;
				}
				
				/// <summary>
				/// Each call returns a fresh enumerator in its initial state, so enumerating twice
				/// builds the nodes twice.
				/// </summary>
				public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
				{
					return new ScenePlayer.PLAYERMacro.PauseMacro.PauseGenerator.PauseEnumerator(this.macro, this.owner);
				}
				
				/// <summary>
				/// The fields keep intermediate AST nodes alive between MoveNext calls, since each
				/// state picks up where the previous one stopped.
				/// </summary>
				[Serializable]
				internal sealed class  PauseEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
				{
					internal Boo.Lang.Compiler.Ast.ExpressionCollection arguments;
					internal Boo.Lang.Compiler.Ast.Expression duration;
					internal Boo.Lang.Compiler.Ast.MacroStatement waitMacro;
					internal Boo.Lang.Compiler.Ast.ReferenceExpression elapsed;
					internal Boo.Lang.Compiler.Ast.ReferenceExpression limit;
					internal Boo.Lang.Compiler.Ast.DoubleLiteralExpression zero;
					internal Boo.Lang.Compiler.Ast.BinaryExpression elapsedInit;
					internal Boo.Lang.Compiler.Ast.SimpleTypeReference singleType;
					internal Boo.Lang.Compiler.Ast.CastExpression limitCast;
					internal Boo.Lang.Compiler.Ast.BinaryExpression limitInit;
					internal Boo.Lang.Compiler.Ast.BinaryExpression loopCondition;
					internal Boo.Lang.Compiler.Ast.ReferenceExpression timeReference;
					internal Boo.Lang.Compiler.Ast.MemberReferenceExpression deltaTime;
					internal Boo.Lang.Compiler.Ast.BinaryExpression elapsedIncrement;
					internal Boo.Lang.Compiler.Ast.Block loopBlock;
					internal Boo.Lang.Compiler.Ast.WhileStatement loop;
					internal Boo.Lang.Compiler.Ast.Block result;
					internal Boo.Lang.Compiler.Ast.MacroStatement macro;
					internal ScenePlayer.PLAYERMacro.PauseMacro owner;
					public PauseEnumerator(Boo.Lang.Compiler.Ast.MacroStatement pause, ScenePlayer.PLAYERMacro.PauseMacro self_)
					{
						this.macro = pause;
						this.owner = self_;
					}
					
					/// <summary>
					/// Same state layout as wait: default validates and logs, 2 emits the
					/// expansion, 3 and 4 finish, 1 is done.
					/// </summary>
					public override bool MoveNext()
					{
						switch (this._state)
						{
							case 1:
								return false;
							case 2:
								// A non-empty body needs an explicit timed loop so the body can
								// run every pass; otherwise the simpler WAIT_SEC form is used.
								if (this.macro.Body.Statements.Count > 0)
								{
									// The two temporaries are requested separately so elapsed and
									// limit get distinct names.
									this.elapsed = new ReferenceExpression(this.owner.Context.GetUniqueName(new string[] {"pause", "temp"}));
									this.limit = new ReferenceExpression(this.owner.Context.GetUniqueName(new string[] {"pause", "temp"}));
									this.result = new Block(LexicalInfo.Empty);
									
									this.elapsedInit = new BinaryExpression(LexicalInfo.Empty);
									this.elapsedInit.Operator = BinaryOperatorType.Assign;
									this.elapsedInit.Left = Expression.Lift((Expression) this.elapsed);
									// The zero literal is marked single so that elapsed has the
									// same type as the single-cast limit it is compared with and
									// added to.
									this.zero = new DoubleLiteralExpression(LexicalInfo.Empty);
									this.zero.Value = 0;
									this.zero.IsSingle = true;
									this.elapsedInit.Right = this.zero;
									
									this.limitInit = new BinaryExpression(LexicalInfo.Empty);
									this.limitInit.Operator = BinaryOperatorType.Assign;
									this.limitInit.Left = Expression.Lift((Expression) this.limit);
									// Casting the duration to single lets integer or double
									// durations, such as 2 or 0.5, be compared with the single
									// accumulator.
									this.limitCast = new CastExpression(LexicalInfo.Empty);
									this.limitCast.Target = Expression.Lift(this.duration);
									this.singleType = new SimpleTypeReference(LexicalInfo.Empty);
									this.singleType.IsPointer = false;
									this.singleType.Name = "single";
									this.limitCast.Type = this.singleType;
									this.limitInit.Right = this.limitCast;
									
									this.loop = new WhileStatement(LexicalInfo.Empty);
									// Loop runs while elapsed < limit; with a duration of 0 the
									// test 0 < 0 fails at once and the body never runs.
									this.loopCondition = new BinaryExpression(LexicalInfo.Empty);
									this.loopCondition.Operator = BinaryOperatorType.LessThan;
									this.loopCondition.Left = Expression.Lift((Expression) this.elapsed);
									this.loopCondition.Right = Expression.Lift((Expression) this.limit);
									this.loop.Condition = this.loopCondition;
									
									this.loopBlock = new Block(LexicalInfo.Empty);
									// Elapsed is increased by Time.deltaTime before the body, so
									// on the first pass the body already sees one frame's time;
									// with 0.5 seconds at a steady 1/60 step the loop runs about
									// 30 passes, single rounding of the sum deciding the last one.
									this.elapsedIncrement = new BinaryExpression(LexicalInfo.Empty);
									this.elapsedIncrement.Operator = BinaryOperatorType.InPlaceAddition;
									this.elapsedIncrement.Left = Expression.Lift((Expression) this.elapsed);
									this.deltaTime = new MemberReferenceExpression(LexicalInfo.Empty);
									this.deltaTime.Name = "deltaTime";
									this.timeReference = new ReferenceExpression(LexicalInfo.Empty);
									this.timeReference.Name = "Time";
									this.deltaTime.Target = this.timeReference;
									this.elapsedIncrement.Right = this.deltaTime;
									this.loopBlock.Statements = StatementCollection.FromArray(new Statement[] {
										Statement.Lift((Expression) this.elapsedIncrement),
										Statement.Lift(Statement.Lift((Statement) this.macro.Body)),
										Statement.Lift((Statement) new YieldStatement(LexicalInfo.Empty))
									});
									this.loop.Block = this.loopBlock;
									
									// Initialisation order matters: both temporaries are assigned
									// before the loop condition first reads them.
									this.result.Statements = StatementCollection.FromArray(new Statement[] {
										Statement.Lift((Expression) this.elapsedInit),
										Statement.Lift((Expression) this.limitInit),
										Statement.Lift((Statement) this.loop)
									});
									return this.Yield(4, this.result);
								}
								// An empty body reduces the pause to a WAIT_SEC macro with the
								// same duration and an empty block, to be expanded by the compiler
								// in turn.
								this.waitMacro = new MacroStatement(LexicalInfo.Empty);
								this.waitMacro.Name = "WAIT_SEC";
								this.waitMacro.Arguments = ExpressionCollection.FromArray(new Expression[] {Expression.Lift(this.duration)});
								this.waitMacro.Body = new Block(LexicalInfo.Empty);
								return this.Yield(3, this.waitMacro);
							case 3:
							case 4:
								this.YieldDefault(1);
								return false;
							// First call: validates the macro statement, records it on the owner
							// and takes the first argument as the duration.
							default:
								if (null == (object) this.macro)
									throw new System.ArgumentNullException("pause"); 
								this.owner.__macro = this.macro;
								this.arguments = this.macro.Arguments;
								if (this.arguments.Count < 1)
									throw new System.Exception("no arguments for wait");
								this.duration = this.arguments[0];
								if (null == (object) this.duration)
									throw new System.Exception("invalid expression for wait");
								// The log node uses the raw duration expression, before any cast
								// to single.
								return this.Yield(2, (Node) ScenePlayer.PLAYERMacro.SrcPosLogCode("pause", this.duration));
						}
					}
					
				}
				
			}
			
		}
		
		[Serializable]
		public sealed partial class GoMacro : LexicalInfoPreservingGeneratorMacro
		{
			/// <summary>
			/// Set when the go enumerator records the macro; PLAYER must not be read before then.
			/// </summary>
			Boo.Lang.Compiler.Ast.MacroStatement __macro;
			
			Boo.Lang.Compiler.Ast.MacroStatement playerMacro;
			/// <summary>
			/// Same lazy lookup of the enclosing PLAYER macro as in the pause macro.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement PLAYER
			{
				get
				{
					if (null == this.playerMacro)
						this.playerMacro = this.__macro.GetParentMacroByName("PLAYER"); 
					return this.playerMacro;
				}
				
			}
			
			public GoMacro()
			{
			}
			
			/// <summary>
			/// Rejects a null compiler context.
			/// </summary>
			public GoMacro(Boo.Lang.Compiler.CompilerContext context) : base (context)
			{
				if (null == (object) context)
					throw new System.ArgumentNullException("context"); 
			}
			
			/// <summary>
			/// Go expansion is likewise produced lazily through a generator.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement go)
			{
				return new ScenePlayer.PLAYERMacro.GoMacro.GoGenerator(go, this);
			}
			
			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement go)
			{
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'go' is using. Read BOO-1077 for more info.");
			}
			
			[Serializable]
			internal sealed partial class  GoGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
			{
				internal Boo.Lang.Compiler.Ast.MacroStatement macro;
				internal ScenePlayer.PLAYERMacro.GoMacro owner;
				/// <summary>
				/// Keeps the macro statement and owning macro for each enumerator created later.
				/// </summary>
				public GoGenerator(Boo.Lang.Compiler.Ast.MacroStatement go, ScenePlayer.PLAYERMacro.GoMacro self_)
				{
					this.macro = go;
					this.owner = self_;
				}
				
				/// <summary>
				/// A new enumerator per call, so each enumeration starts from its initial state.
				/// </summary>
				public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
				{
					return new ScenePlayer.PLAYERMacro.GoMacro.GoGenerator.GoEnumerator(this.macro, this.owner);
				}
				
				[Serializable]
				internal sealed partial class  GoEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
				{
					/// <summary>
					/// Working fields for the go expansion, kept on the enumerator so they survive
					/// between steps.
					/// </summary>
					internal Boo.Lang.Compiler.Ast.ExpressionCollection arguments;
					internal string stateLabel;
					internal string stateName;
					internal Boo.Lang.Compiler.Ast.ReferenceExpression conditionReference;
					internal Boo.Lang.Compiler.Ast.StatementModifier ifModifier;
					internal Boo.Lang.Compiler.Ast.ReferenceExpression eraseAllEffectsReference;
					internal Boo.Lang.Compiler.Ast.MethodInvocationExpression eraseAllEffectsCall;
					internal Boo.Lang.Compiler.Ast.ExpressionStatement eraseStatement;
					internal Boo.Lang.Compiler.Ast.ReferenceExpression changeCurrentReference;
					internal Boo.Lang.Compiler.Ast.MethodInvocationExpression changeCurrentCall;
					internal Boo.Lang.Compiler.Ast.Block block;
					internal Boo.Lang.Compiler.Ast.MacroStatement macro;
					internal ScenePlayer.PLAYERMacro.GoMacro owner;
					public GoEnumerator(Boo.Lang.Compiler.Ast.MacroStatement go, ScenePlayer.PLAYERMacro.GoMacro self_)
					{
						this.macro = go;
						this.owner = self_;
					}
					
				}
				
			}
			
		}
		
	}
	
}
