/*
 * Defines the compile-time macros p, waitsec and wait, nested in PLAYERMacro, which rewrite script
 * statements into syntax trees. Each macro's ExpandGeneratorImpl returns a lazy generator. The
 * generator's enumerator builds nodes in MoveNext and uses _state to resume between yields. For p
 * and waitsec, the first step stores the macro statement in the owner's __macro, which the cached
 * PLAYER lookup later needs to find the enclosing PLAYER macro. waitsec yields a source-position
 * log node, followed by either a timed polling loop or a WAIT_SEC macro statement. All three
 * macros reject the non-generator ExpandImpl path.
 */
using System;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;

namespace ScenePlayer
{
	public sealed partial class PLAYERMacro : LexicalInfoPreservingGeneratorMacro
	{
		public sealed partial class PMacro : LexicalInfoPreservingGeneratorMacro
		{
			/// <summary>
			/// Carries the p macro statement from PEnumerator into the InvocationGenerator, so the
			/// nested enumerator reads the same statement the outer one validated.
			/// </summary>
			[Serializable()]
			internal class PMacroClosure
			{
				internal MacroStatement Macro;
			}
			
			[Serializable()]
			internal sealed partial class InvocationGenerator : GenericGenerator<MethodInvocationExpression>
			{
				/// <summary>
				/// These three values are only stored here and handed unchanged to each enumerator
				/// that GetEnumerator creates.
				/// </summary>
				internal MethodInvocationExpression invocation;
				
				internal ReferenceExpression reference;
				
				internal PLAYERMacro.PMacro.PMacroClosure closure;
				
				public InvocationGenerator(MethodInvocationExpression a, ReferenceExpression b, PLAYERMacro.PMacro.PMacroClosure c)
				{
					invocation = a;
					reference = b;
					closure = c;
				}
				
				public override IEnumerator<MethodInvocationExpression> GetEnumerator()
				{
					// Every call returns a fresh enumerator over the same stored values, so the
					// sequence can be enumerated more than once.
					return new PLAYERMacro.PMacro.InvocationGenerator.Enumerator(invocation, reference, closure);
				}
			}
			
			[Serializable()]
			internal sealed class PGenerator : GenericGenerator<Node>
			{
				internal MacroStatement macroArgument;
				
				internal PLAYERMacro.PMacro owner;
				
				public PGenerator(MacroStatement p, PLAYERMacro.PMacro self_)
				{
					macroArgument = p;
					owner = self_;
				}
				
				/// <summary>
				/// Nothing is validated here; the null check on the macro runs on the first
				/// MoveNext of the returned enumerator.
				/// </summary>
				public override IEnumerator<Node> GetEnumerator()
				{
					return new PLAYERMacro.PMacro.PGenerator.PEnumerator(macroArgument, owner);
				}
				
				[Serializable()]
				internal sealed class PEnumerator : GenericGeneratorEnumerator<Node>
				{
					/// <summary>
					/// The invocation and reference fields are passed into the InvocationGenerator
					/// as they stand; nothing in this enumerator assigns them.
					/// </summary>
					internal Expression expression;
					
					internal ReferenceExpression reference;
					
					internal MethodInvocationExpression invocation;
					
					internal MethodInvocationExpression current;
					
					internal IEnumerator<MethodInvocationExpression> invocations;
					
					internal PLAYERMacro.PMacro.PMacroClosure closure;
					
					internal MacroStatement macroArgument;
					
					internal PLAYERMacro.PMacro owner;
					
					public PEnumerator(MacroStatement p, PLAYERMacro.PMacro self_)
					{
						macroArgument = p;
						owner = self_;
					}
					
					/// <summary>
					/// Flattens the inner invocation sequence into this generator's output, one
					/// node per call. State 1 means finished. The first call creates the closure
					/// and the inner enumerator, then falls through to pull the first item in the
					/// same call. State 3 means a yield happened, and later calls resume at the
					/// inner MoveNext.
					/// </summary>
					public override bool MoveNext()
					{
						// Stays false only when an exception escapes, so the finally block
						// disposes and the enumerator ends up in state 1.
						bool handled = false;
						try
						{
							if (_state == 1 || _state == 2)
							{
								handled = true;
								return false;
							}
							// The _state check makes the closure, the __macro assignment and the
							// inner enumerator happen only once, on the first call.
							if (_state != 3)
							{
								closure = new PLAYERMacro.PMacro.PMacroClosure();
								closure.Macro = macroArgument;
								if (closure.Macro == null)
								{
									// Thrown before _state becomes 2, so the Dispose in finally
									// only sets state 1 and never touches the still-null
									// invocations.
									throw new ArgumentNullException("p");
								}
								// Must happen before anything reads the PLAYER property, because
								// that lookup starts from __macro.
								owner.__macro = closure.Macro;
								invocations = ((IEnumerable<MethodInvocationExpression>)new PLAYERMacro.PMacro.InvocationGenerator(invocation, reference, closure)).GetEnumerator();
								_state = 2;
							}
							if (invocations.MoveNext())
							{
								current = invocations.Current;
								bool result = Yield(3, current);
								handled = true;
								return result;
							}
							// The inner sequence is exhausted; state 1 is set before disposing so
							// that a later Dispose call does not dispose the inner enumerator a
							// second time.
							_state = 1;
							DisposeInvocations();
							YieldDefault(1);
							handled = true;
							return false;
						}
						finally
						{
							if (!handled)
							{
								Dispose();
							}
						}
					}
					
					private void DisposeInvocations()
					{
						invocations.Dispose();
					}
					
					/// <summary>
					/// The inner enumerator exists only in states 2 and 3, so only those states
					/// dispose it; any other state just marks the enumerator finished.
					/// </summary>
					public override void Dispose()
					{
						if (_state == 2 || _state == 3)
						{
							_state = 1;
							DisposeInvocations();
							return;
						}
						_state = 1;
					}
				}
			}
			
			protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement p)
			{
				return new PLAYERMacro.PMacro.PGenerator(p, this);
			}
			
			/// <summary>
			/// Only the generator-based expansion is supported; this older single-statement path
			/// always throws.
			/// </summary>
			protected override Statement ExpandImpl(MacroStatement p)
			{
				throw new NotImplementedException("Boo installed version is older than the new macro syntax 'p' is using. Read BOO-1077 for more info.");
			}
			
			/// <summary>
			/// Looks up the enclosing PLAYER macro on first use and caches it. A null result is not
			/// cached, so the lookup runs again next time. It requires __macro to have been set by
			/// the enumerator.
			/// </summary>
			private MacroStatement PLAYER
			{
				get
				{
					if (player == null)
					{
						player = __macro.GetParentMacroByName("PLAYER");
					}
					return player;
				}
			}
		}
		
		[Serializable()]
		public sealed class WaitsecMacro : LexicalInfoPreservingGeneratorMacro
		{
			private MacroStatement __macro;
			
			private MacroStatement _PLAYER;
			
			public WaitsecMacro()
			{
			}
			
			/// <summary>
			/// The parameterless constructor skips this check; this one rejects a null compiler
			/// context up front.
			/// </summary>
			public WaitsecMacro(CompilerContext context) : base(context)
			{
				if (context == null)
				{
					throw new ArgumentNullException("context");
				}
			}
			
			[Serializable()]
			internal sealed class WaitsecGenerator : GenericGenerator<Node>
			{
				internal MacroStatement macroArgument;
				
				internal PLAYERMacro.WaitsecMacro owner;
				
				public WaitsecGenerator(MacroStatement waitsec, PLAYERMacro.WaitsecMacro self_)
				{
					macroArgument = waitsec;
					owner = self_;
				}
				
				public override IEnumerator<Node> GetEnumerator()
				{
					return new PLAYERMacro.WaitsecMacro.WaitsecGenerator.WaitsecEnumerator(macroArgument, owner);
				}
				
				[Serializable()]
				internal sealed class WaitsecEnumerator : GenericGeneratorEnumerator<Node>
				{
					internal ExpressionCollection arguments;
					
					internal Expression seconds;
					
					internal Expression condition;
					
					internal ReferenceExpression elapsedRef;
					
					internal ReferenceExpression limitRef;
					
					internal DoubleLiteralExpression zeroLiteral;
					
					internal BinaryExpression elapsedInit;
					
					internal SimpleTypeReference singleType;
					
					internal CastExpression limitCast;
					
					internal BinaryExpression limitInit;
					
					internal BinaryExpression loopCondition;
					
					internal ReferenceExpression timeRef;
					
					internal MemberReferenceExpression deltaTimeRef;
					
					internal BinaryExpression elapsedIncrement;
					
					internal ReferenceExpression passedRef;
					
					internal BinaryExpression passedAssign;
					
					internal Block ifBlock;
					
					internal IfStatement ifStatement;
					
					internal Block loopBlock;
					
					internal WhileStatement whileStatement;
					
					internal Block waitBlock;
					
					internal MacroStatement waitSecMacro;
					
					internal MacroStatement macroArgument;
					
					internal PLAYERMacro.WaitsecMacro owner;
					
					public WaitsecEnumerator(MacroStatement waitsec, PLAYERMacro.WaitsecMacro self_)
					{
						macroArgument = waitsec;
						owner = self_;
					}
					
					/// <summary>
					/// Yields exactly two nodes. Step one validates the arguments and yields a log
					/// node for the seconds expression (state 2). Step two yields either the timed
					/// loop block (state 3) or a WAIT_SEC macro (state 4). The next call ends the
					/// sequence.
					/// </summary>
					public override bool MoveNext()
					{
						if (_state == 1)
						{
							return false;
						}
						if (_state == 3 || _state == 4)
						{
							YieldDefault(1);
							return false;
						}
						if (_state != 2)
						{
							if (macroArgument == null)
							{
								throw new ArgumentNullException("waitsec");
							}
							owner.__macro = macroArgument;
							arguments = macroArgument.Arguments;
							// Zero arguments are rejected. Exactly two select the conditional
							// loop. Any other count, including one, takes the WAIT_SEC path and
							// uses only the first argument.
							if (arguments.Count < 1)
							{
								throw new Exception("no arguments for watisec");
							}
							seconds = (arguments[0] as Expression);
							if (seconds == null)
							{
								throw new Exception("invalid expression for waitsec");
							}
							// Returning here with state 2 means the seconds expression stays in
							// the field and is reused by the second step.
							return Yield(2, PLAYERMacro.SrcPosLogCode("waitsec", seconds));
						}
						if (arguments.Count == 2)
						{
							condition = (arguments[1] as Expression);
							if (condition == null)
							{
								throw new Exception("invalid conditional expression for waitsec");
							}
							// Each call produces its own name, so the elapsed and limit locals
							// differ from each other and from those of other waitsec expansions in
							// the same method.
							elapsedRef = new ReferenceExpression(owner.Context.GetUniqueName("waitsec", "temp"));
							limitRef = new ReferenceExpression(owner.Context.GetUniqueName("waitsec", "temp"));
							
							waitBlock = new Block(LexicalInfo.Empty);
							Statement[] waitStatements = new Statement[3];
							
							elapsedInit = new BinaryExpression(LexicalInfo.Empty);
							elapsedInit.Operator = BinaryOperatorType.Assign;
							elapsedInit.Left = Expression.Lift(elapsedRef);
							// The zero is a single-precision literal, so the elapsed local has the
							// same type as the limit, which is cast to single below.
							zeroLiteral = new DoubleLiteralExpression(LexicalInfo.Empty);
							zeroLiteral.Value = 0;
							zeroLiteral.IsSingle = true;
							elapsedInit.Right = zeroLiteral;
							waitStatements[0] = Statement.Lift(elapsedInit);
							
							limitInit = new BinaryExpression(LexicalInfo.Empty);
							limitInit.Operator = BinaryOperatorType.Assign;
							limitInit.Left = Expression.Lift(limitRef);
							limitCast = new CastExpression(LexicalInfo.Empty);
							limitCast.Target = Expression.Lift(seconds);
							singleType = new SimpleTypeReference(LexicalInfo.Empty);
							singleType.IsPointer = false;
							singleType.Name = "single";
							limitCast.Type = singleType;
							limitInit.Right = limitCast;
							waitStatements[1] = Statement.Lift(limitInit);
							
							// The generated loop is: elapsed = 0; limit = single(seconds); while
							// elapsed < limit, add Time.deltaTime, test the condition, then yield.
							// With seconds 2 and a steady deltaTime of 0.5, the condition is
							// tested at 0.5, 1.0, 1.5 and 2.0, after which the loop exits.
							whileStatement = new WhileStatement(LexicalInfo.Empty);
							loopCondition = new BinaryExpression(LexicalInfo.Empty);
							loopCondition.Operator = BinaryOperatorType.LessThan;
							loopCondition.Left = Expression.Lift(elapsedRef);
							loopCondition.Right = Expression.Lift(limitRef);
							whileStatement.Condition = loopCondition;
							
							loopBlock = new Block(LexicalInfo.Empty);
							Statement[] loopStatements = new Statement[3];
							
							elapsedIncrement = new BinaryExpression(LexicalInfo.Empty);
							elapsedIncrement.Operator = BinaryOperatorType.InPlaceAddition;
							elapsedIncrement.Left = Expression.Lift(elapsedRef);
							deltaTimeRef = new MemberReferenceExpression(LexicalInfo.Empty);
							deltaTimeRef.Name = "deltaTime";
							timeRef = new ReferenceExpression(LexicalInfo.Empty);
							timeRef.Name = "Time";
							deltaTimeRef.Target = timeRef;
							elapsedIncrement.Right = deltaTimeRef;
							loopStatements[0] = Statement.Lift(elapsedIncrement);
							
							// When the condition holds, passed receives the elapsed time, the
							// macro body runs, and the break skips the remaining wait. If the
							// limit is reached first, the body never runs.
							ifStatement = new IfStatement(LexicalInfo.Empty);
							ifStatement.Condition = Expression.Lift(condition);
							ifBlock = new Block(LexicalInfo.Empty);
							Statement[] ifStatements = new Statement[3];
							passedAssign = new BinaryExpression(LexicalInfo.Empty);
							passedAssign.Operator = BinaryOperatorType.Assign;
							passedRef = new ReferenceExpression(LexicalInfo.Empty);
							passedRef.Name = "passed";
							passedAssign.Left = passedRef;
							passedAssign.Right = Expression.Lift(elapsedRef);
							ifStatements[0] = Statement.Lift(passedAssign);
							ifStatements[1] = Statement.Lift(Statement.Lift(macroArgument.Body));
							ifStatements[2] = Statement.Lift(new BreakStatement(LexicalInfo.Empty));
							ifBlock.Statements = StatementCollection.FromArray(ifStatements);
							ifStatement.TrueBlock = ifBlock;
							loopStatements[1] = Statement.Lift(ifStatement);
							
							// The yield comes after the check, so the condition is tested in the
							// same step in which elapsed is advanced, before control is handed
							// back.
							loopStatements[2] = Statement.Lift(new YieldStatement(LexicalInfo.Empty));
							loopBlock.Statements = StatementCollection.FromArray(loopStatements);
							whileStatement.Block = loopBlock;
							waitStatements[2] = Statement.Lift(whileStatement);
							
							waitBlock.Statements = StatementCollection.FromArray(waitStatements);
							return Yield(3, waitBlock);
						}
						// Without a condition, the wait is delegated to a WAIT_SEC macro that
						// takes only the seconds expression and has an empty body.
						waitSecMacro = new MacroStatement(LexicalInfo.Empty);
						waitSecMacro.Name = "WAIT_SEC";
						waitSecMacro.Arguments = ExpressionCollection.FromArray(new Expression[] { Expression.Lift(seconds) });
						waitSecMacro.Body = new Block(LexicalInfo.Empty);
						return Yield(4, waitSecMacro);
					}
				}
			}
			
			protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement waitsec)
			{
				return new PLAYERMacro.WaitsecMacro.WaitsecGenerator(waitsec, this);
			}
			
			protected override Statement ExpandImpl(MacroStatement waitsec)
			{
				throw new NotImplementedException("Boo installed version is older than the new macro syntax 'waitsec' is using. Read BOO-1077 for more info.");
			}
			
			private MacroStatement PLAYER
			{
				get
				{
					if (_PLAYER == null)
					{
						_PLAYER = __macro.GetParentMacroByName("PLAYER");
					}
					return _PLAYER;
				}
			}
		}
		
		[Serializable()]
		public sealed partial class WaitMacro : LexicalInfoPreservingGeneratorMacro
		{
			private MacroStatement __macro;
			
			private MacroStatement _PLAYER;
			
			public WaitMacro()
			{
			}
			
			public WaitMacro(CompilerContext context) : base(context)
			{
				if (context == null)
				{
					throw new ArgumentNullException("context");
				}
			}
			
			/// <summary>
			/// A new lazy generator is returned each time; the wait statement is not examined until
			/// the generator is enumerated.
			/// </summary>
			protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement wait)
			{
				return new PLAYERMacro.WaitMacro.WaitGenerator(wait, this);
			}
			
			protected override Statement ExpandImpl(MacroStatement wait)
			{
				throw new NotImplementedException("Boo installed version is older than the new macro syntax 'wait' is using. Read BOO-1077 for more info.");
			}
			
			/// <summary>
			/// Uses the same lazy parent lookup as the other macros: it reads __macro and caches
			/// only a non-null result.
			/// </summary>
			private MacroStatement PLAYER
			{
				get
				{
					if (_PLAYER == null)
					{
						_PLAYER = __macro.GetParentMacroByName("PLAYER");
					}
					return _PLAYER;
				}
			}
			
			[Serializable()]
			internal sealed partial class WaitGenerator : GenericGenerator<Node>
			{
				internal MacroStatement macroArgument;
				
				internal PLAYERMacro.WaitMacro owner;
				
				public WaitGenerator(MacroStatement wait, PLAYERMacro.WaitMacro self_)
				{
					macroArgument = wait;
					owner = self_;
				}
				
				public override IEnumerator<Node> GetEnumerator()
				{
					return new PLAYERMacro.WaitMacro.WaitGenerator.WaitEnumerator(macroArgument, owner);
				}
				
				[Serializable()]
				internal sealed partial class WaitEnumerator : GenericGeneratorEnumerator<Node>
				{
					internal ExpressionCollection arguments;
					
					internal Expression expression;
					
					internal UnaryExpression firstNotCondition;
					
					internal Block firstLoopBlock;
					
					internal WhileStatement firstLoop;
					
					internal UnaryExpression secondNotCondition;
					
					internal Block secondLoopBlock;
					
					internal WhileStatement secondLoop;
					
					internal MacroStatement macroArgument;
					
					internal PLAYERMacro.WaitMacro owner;
					
					/// <summary>
					/// Keeps the wait statement and the owning macro for the expansion steps, as
					/// the other enumerators in this class do.
					/// </summary>
					public WaitEnumerator(MacroStatement wait, PLAYERMacro.WaitMacro self_)
					{
						macroArgument = wait;
						owner = self_;
					}
				}
			}
		}
	}
}
