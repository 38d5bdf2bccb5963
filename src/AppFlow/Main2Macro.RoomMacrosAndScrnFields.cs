/*
 * Expands three screen macros, each into a single argument-less call to a fixed method name, and
 * sets up the generator behind the scrn macro. For each macro, ExpandGeneratorImpl returns a
 * generator object, and the compiler enumerates it. The first MoveNext checks the macro statement,
 * stores it in the owning macro's __macro field and yields one MethodInvocationExpression. The
 * second MoveNext ends the sequence. The main2 and scrn lookup properties walk up from __macro, so
 * they only work once that first step has run. Warning 1591 (missing XML doc comments) is silenced
 * for the whole file and restored at the end.
 */
#pragma warning disable 1591
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;

namespace AppFlow
{
	public sealed partial class Main2Macro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
	{
		public sealed partial class ScrnMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			public sealed partial class Put_friend_charMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
			{
				/// <summary>
				/// Finds the nearest enclosing macro named "scrn" by walking up from __macro, then
				/// caches it. A null result is not cached, so the lookup repeats on every access
				/// until a parent is found. Reading this before the enumerator's first step has set
				/// __macro throws a NullReferenceException.
				/// </summary>
				private MacroStatement scrn
				{
					get
					{
						if ((null == this.scrnStatement))
						{
							this.scrnStatement = this.__macro.GetParentMacroByName("scrn");
						}
						return this.scrnStatement;
					}
				}
				
				/// <summary>
				/// Holds one put_friend_char statement and its owning macro. Each GetEnumerator
				/// call starts a fresh enumerator at state 0, so enumerating twice builds two
				/// separate call nodes and sets __macro again.
				/// </summary>
				[Serializable()]
				internal sealed class FriendCharGenerator : Boo.Lang.GenericGenerator<Node>
				{
					internal MacroStatement macro;
					internal Main2Macro.ScrnMacro.Put_friend_charMacro owner;
					public FriendCharGenerator(MacroStatement put_friend_char,
						 Main2Macro.ScrnMacro.Put_friend_charMacro self_)
					{
						this.macro = put_friend_char;
						this.owner = self_;
					}
					
					[Serializable()]
					internal sealed class FriendCharEnumerator : GenericGeneratorEnumerator<Node>, IEnumerator
					{
						/// <summary>
						/// The nodes under construction are kept in fields rather than locals
						/// because MoveNext returns between steps and must resume from _state.
						/// </summary>
						internal ReferenceExpression reference;
						internal MethodInvocationExpression invocation;
						internal MacroStatement macro;
						internal Main2Macro.ScrnMacro.Put_friend_charMacro owner;
						public FriendCharEnumerator(MacroStatement put_friend_char,
							 Main2Macro.ScrnMacro.Put_friend_charMacro self_)
						{
							this.macro = put_friend_char;
							this.owner = self_;
						}
						
						/// <summary>
						/// Trace: the first call runs case 0, builds reqMyRoomModeFriend(), sets
						/// _state to 2 and returns true. The second call runs case 2, sets _state
						/// to 1 and returns false. Any later call falls to default and returns
						/// false, so exactly one node is produced.
						/// </summary>
						public override bool MoveNext()
						{
							switch (_state)
							{
								case 0:
									{
										// The null check runs on the first MoveNext, not at
										// construction. A null statement therefore fails only when
										// enumeration begins, and the exception names the macro
										// parameter.
										if ((null == this.macro)) {throw new ArgumentNullException("put_friend_char");}
										// Shares the statement with the owner so its parent-lookup
										// properties have a starting point. A later expansion by
										// the same macro object overwrites it, but an already
										// cached parent is kept.
										this.owner.__macro = this.macro;
										// Both nodes start with empty lexical info, and the
										// invocation gets no arguments, so the output is a bare
										// call with no arguments.
										this.invocation = new MethodInvocationExpression(LexicalInfo.Empty);
										this.reference = new ReferenceExpression(LexicalInfo.Empty);
										this.reference.Name = "reqMyRoomModeFriend";
										this.invocation.Target = this.reference;
										// Yield stores the invocation as Current, moves to state 2
										// and reports true in a single step.
										return this.Yield(2, this.invocation);
									}
								case 2:
									{
										// YieldDefault resets Current and moves to state 1, which
										// only the default branch handles, so the sequence stays
										// finished.
										this.YieldDefault(1);
										return false;
									}
								default:
									{
										return false;
									}
							}
						}
					}
					
					public override IEnumerator<Node> GetEnumerator()
					{
						return new Main2Macro.ScrnMacro.Put_friend_charMacro.FriendCharGenerator.FriendCharEnumerator(this.macro, this.owner);
					}
				}
			}
			
			[Serializable()]
			public sealed class Keep_myroom_charMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
			{
				/// <summary>
				/// __macro is empty until the enumerator's first step assigns it. The two cache
				/// fields start null and are filled by the main2 and scrn properties on first
				/// successful lookup.
				/// </summary>
				private MacroStatement __macro;
				private MacroStatement cachedMain2;
				private MacroStatement cachedScrn;
				public Keep_myroom_charMacro()
					: base()
				{
				}
				
				/// <summary>
				/// Rejects a null compiler context at once, instead of letting the base class
				/// receive it.
				/// </summary>
				public Keep_myroom_charMacro(CompilerContext context)
					: base(context)
				{
					if ((null == context)) {throw new ArgumentNullException("context");}
				}
				
				[Serializable()]
				internal sealed class KeepCharGenerator : Boo.Lang.GenericGenerator<Node>
				{
					internal MacroStatement macro;
					internal Main2Macro.ScrnMacro.Keep_myroom_charMacro owner;
					public KeepCharGenerator(MacroStatement keep_myroom_char,
						 Main2Macro.ScrnMacro.Keep_myroom_charMacro self_)
					{
						this.macro = keep_myroom_char;
						this.owner = self_;
					}
					
					[Serializable()]
					internal sealed class KeepCharEnumerator : GenericGeneratorEnumerator<Node>, IEnumerator
					{
						internal ReferenceExpression reference;
						internal MethodInvocationExpression invocation;
						internal MacroStatement macro;
						internal Main2Macro.ScrnMacro.Keep_myroom_charMacro owner;
						public KeepCharEnumerator(MacroStatement keep_myroom_char,
							 Main2Macro.ScrnMacro.Keep_myroom_charMacro self_)
						{
							this.macro = keep_myroom_char;
							this.owner = self_;
						}
						
						public override bool MoveNext()
						{
							switch (_state)
							{
								case 0:
									{
										// The same lazy null check as put_friend_char applies: it
										// runs on the first MoveNext.
										if ((null == this.macro)) {throw new ArgumentNullException("keep_myroom_char");}
										this.owner.__macro = this.macro;
										this.invocation = new MethodInvocationExpression(LexicalInfo.Empty);
										this.reference = new ReferenceExpression(LexicalInfo.Empty);
										// The generated call target is a bare name, so it must
										// resolve to a method visible where the macro is used.
										this.reference.Name = "reqMyRoomModeKeep";
										this.invocation.Target = this.reference;
										return this.Yield(2, this.invocation);
									}
								case 2:
									{
										this.YieldDefault(1);
										return false;
									}
								default:
									{
										return false;
									}
							}
						}
					}
					
					public override IEnumerator<Node> GetEnumerator()
					{
						return new Main2Macro.ScrnMacro.Keep_myroom_charMacro.KeepCharGenerator.KeepCharEnumerator(this.macro, this.owner);
					}
				}
				
				/// <summary>
				/// The compiler gets a lazy sequence here. No node is built and no argument is
				/// checked until it is enumerated.
				/// </summary>
				protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement keep_myroom_char)
				{
					return new Main2Macro.ScrnMacro.Keep_myroom_charMacro.KeepCharGenerator(keep_myroom_char, this);
				}
				
				/// <summary>
				/// The statement-returning expansion always throws, so output can only come from
				/// the generator path above.
				/// </summary>
				protected override Statement ExpandImpl(MacroStatement keep_myroom_char)
				{
					throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'keep_myroom_char' is using. Read BOO-1077 for more info.");
				}
				
				/// <summary>
				/// Same lazy pattern as scrn, looking for the enclosing "main2" macro. A failed
				/// lookup stays null and is retried on each read.
				/// </summary>
				private MacroStatement main2
				{
					get
					{
						if ((null == this.cachedMain2))
						{
							this.cachedMain2 = this.__macro.GetParentMacroByName("main2");
						}
						return this.cachedMain2;
					}
				}
				
				/// <summary>
				/// This cache is filled independently of cachedMain2. Reading one property does not
				/// fill the other.
				/// </summary>
				private MacroStatement scrn
				{
					get
					{
						if ((null == this.cachedScrn))
						{
							this.cachedScrn = this.__macro.GetParentMacroByName("scrn");
						}
						return this.cachedScrn;
					}
				}
			}
			
			[Serializable()]
			public sealed class Clear_all_screen_statesMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
			{
				private MacroStatement __macro;
				private MacroStatement cachedMain2;
				private MacroStatement cachedScrn;
				public Clear_all_screen_statesMacro()
					: base()
				{
				}
				
				public Clear_all_screen_statesMacro(CompilerContext context)
					: base(context)
				{
					// Same context check as the other macros. The parameterless constructor skips
					// it and relies on the base default.
					if ((null == context)) {throw new ArgumentNullException("context");}
				}
				
				[Serializable()]
				internal sealed class ClearStatesGenerator : Boo.Lang.GenericGenerator<Node>
				{
					internal MacroStatement macro;
					internal Main2Macro.ScrnMacro.Clear_all_screen_statesMacro owner;
					public ClearStatesGenerator(MacroStatement clear_all_screen_states,
						 Main2Macro.ScrnMacro.Clear_all_screen_statesMacro self_)
					{
						this.macro = clear_all_screen_states;
						this.owner = self_;
					}
					
					[Serializable()]
					internal sealed class ClearStatesEnumerator : GenericGeneratorEnumerator<Node>, IEnumerator
					{
						internal ReferenceExpression reference;
						internal MethodInvocationExpression invocation;
						internal MacroStatement macro;
						internal Main2Macro.ScrnMacro.Clear_all_screen_statesMacro owner;
						public ClearStatesEnumerator(MacroStatement clear_all_screen_states,
							 Main2Macro.ScrnMacro.Clear_all_screen_statesMacro self_)
						{
							this.macro = clear_all_screen_states;
							this.owner = self_;
						}
						
						public override bool MoveNext()
						{
							switch (_state)
							{
								case 0:
									{
										// The null check and the handoff to owner.__macro follow
										// the same order as the other two macros. The lookups
										// depend on that assignment.
										if ((null == this.macro)) {throw new ArgumentNullException("clear_all_screen_states");}
										this.owner.__macro = this.macro;
										this.invocation = new MethodInvocationExpression(LexicalInfo.Empty);
										this.reference = new ReferenceExpression(LexicalInfo.Empty);
										// Yields a single argument-less clearAllScreenStates()
										// call, with the same state trace of 0 to 2 to 1 as the
										// other enumerators.
										this.reference.Name = "clearAllScreenStates";
										this.invocation.Target = this.reference;
										return this.Yield(2, this.invocation);
									}
								case 2:
									{
										this.YieldDefault(1);
										return false;
									}
								default:
									{
										return false;
									}
							}
						}
					}
					
					public override IEnumerator<Node> GetEnumerator()
					{
						return new Main2Macro.ScrnMacro.Clear_all_screen_statesMacro.ClearStatesGenerator.ClearStatesEnumerator(this.macro, this.owner);
					}
				}
				
				protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement clear_all_screen_states)
				{
					// Each expansion gets its own generator, but every generator shares this macro
					// object and so writes to the same __macro field.
					return new Main2Macro.ScrnMacro.Clear_all_screen_statesMacro.ClearStatesGenerator(clear_all_screen_states, this);
				}
				
				protected override Statement ExpandImpl(MacroStatement clear_all_screen_states)
				{
					// Like keep_myroom_char, this macro has no working statement form.
					throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'clear_all_screen_states' is using. Read BOO-1077 for more info.");
				}
				
				private MacroStatement main2
				{
					get
					{
						if ((null == this.cachedMain2))
						{
							this.cachedMain2 = this.__macro.GetParentMacroByName("main2");
						}
						return this.cachedMain2;
					}
				}
				
				private MacroStatement scrn
				{
					get
					{
						if ((null == this.cachedScrn))
						{
							this.cachedScrn = this.__macro.GetParentMacroByName("scrn");
						}
						return this.cachedScrn;
					}
				}
			}
			
			[Serializable()]
			internal sealed partial class ScrnGenerator : Boo.Lang.GenericGenerator<Node>
			{
				/// <summary>
				/// Keeps the scrn statement and the ScrnMacro instance so that each enumerator
				/// created from this generator starts from the same input.
				/// </summary>
				internal MacroStatement macro;
				internal Main2Macro.ScrnMacro owner;
				public ScrnGenerator(MacroStatement scrn, Main2Macro.ScrnMacro self_)
				{
					this.macro = scrn;
					this.owner = self_;
				}
				
				public override IEnumerator<Node> GetEnumerator()
				{
					// A fresh ScrnEnumerator per call means no working state carries over between
					// enumerations.
					return new Main2Macro.ScrnMacro.ScrnGenerator.ScrnEnumerator(this.macro, this.owner);
				}
				
				[Serializable()]
				internal sealed partial class ScrnEnumerator : GenericGeneratorEnumerator<Node>, IEnumerator
				{
					/// <summary>
					/// These fields hold the scrn expansion's progress between MoveNext calls.
					/// arguments and argumentIndex track a position in an expression list, and
					/// settings maps string keys to string values.
					/// </summary>
					internal ExpressionCollection arguments;
					internal int argumentIndex;
					internal string screenName;
					internal string valueText;
					internal System.Collections.Generic.List<ReferenceExpression> references;
					internal Dictionary<string, string> settings;
					internal int expressionIndex;
					internal Expression[] expressions;
					internal string keyText;
					internal Expression currentExpression;
					internal ReferenceExpression reference1;
					internal ReferenceExpression reference2;
					internal ReferenceExpression reference3;
					internal ReferenceExpression reference4;
					internal MethodInvocationExpression invocation1;
					internal Block block1;
					internal BlockExpression blockExpression;
					internal BinaryExpression binary1;
					internal ReferenceExpression reference5;
					internal MethodInvocationExpression invocation2;
					internal StatementModifier modifier;
					internal StringLiteralExpression literal1;
					internal BinaryExpression binary2;
					internal StringLiteralExpression literal2;
					internal BinaryExpression binary3;
					internal RaiseStatement raiseStatement;
					internal ReferenceExpression reference6;
					internal MethodInvocationExpression invocation3;
					internal BinaryExpression binary4;
					internal Block block2;
					internal BinaryExpression binary5;
					internal ReferenceExpression reference7;
					internal MethodInvocationExpression invocation4;
					internal BinaryExpression binary6;
					internal BinaryExpression binary7;
					internal ReferenceExpression reference8;
					internal MemberReferenceExpression memberReference;
					internal ReferenceExpression reference9;
					internal MethodInvocationExpression invocation5;
					internal ReferenceExpression reference10;
					internal BinaryExpression binary8;
					internal Block block3;
					internal IfStatement ifStatement;
					internal MethodInvocationExpression invocation6;
					internal MethodInvocationExpression invocation7;
					/// <summary>
					/// The three loop counters and the four typed enumerators let nested loops over
					/// BinaryExpression and MethodInvocationExpression sequences resume after each
					/// yield.
					/// </summary>
					internal int loopIndex1;
					internal int loopIndex2;
					internal int loopIndex3;
					internal IEnumerator<BinaryExpression> binaryEnumerator1;
					internal IEnumerator<BinaryExpression> binaryEnumerator2;
					internal IEnumerator<MethodInvocationExpression> invocationEnumerator1;
					internal IEnumerator<MethodInvocationExpression> invocationEnumerator2;
					internal MacroStatement macro;
					internal Main2Macro.ScrnMacro owner;
					/// <summary>
					/// Only the input statement and the owner are set here. Every other field keeps
					/// its default until the state machine assigns it.
					/// </summary>
					public ScrnEnumerator(MacroStatement scrn, Main2Macro.ScrnMacro self_)
					{
						this.macro = scrn;
						this.owner = self_;
					}
				}
			}
		}
	}
}
#pragma warning restore 1591
