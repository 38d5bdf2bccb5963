/*
 * Defines Boo compiler macros nested in PLAYERMacro, each rewriting one macro statement into a
 * single generated node. show becomes an enableChar(arg, true) call, psetlife and esetlife become
 * BossUI.initLife calls with index 0 or 1, and nodmgmode becomes the assignment noDamageMode =
 * true. Each macro's ExpandGeneratorImpl returns a generator, and its GetEnumerator makes a fresh
 * enumerator. That enumerator's MoveNext checks the statement, stores it on the owning macro as
 * __macro, builds the node and yields it once. The stored __macro is what the lazy PLAYER property
 * later uses to find the enclosing PLAYER macro, and ExpandImpl only throws, so expansion must go
 * through the generator path.
 */
using System;
using Boo.Lang;
using System.Collections;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using Boo.Lang.Runtime;
namespace ScenePlayer
{
	public sealed partial class PLAYERMacro : LexicalInfoPreservingGeneratorMacro
	{
		#region ShowMacro
		public sealed partial class ShowMacro : LexicalInfoPreservingGeneratorMacro
		{
			#region ShowGenerator
			internal sealed partial class ShowGenerator : GenericGenerator<Node>
			{
				#region ShowEnumerator
				/// <summary>
				/// Expands `show x` into the call enableChar(x, true); for example `show hero`
				/// yields enableChar(hero, true).
				/// </summary>
				[System.Serializable]
				internal sealed class ShowEnumerator : GenericGeneratorEnumerator<Node>, IEnumerator
				{
					/// <summary>
					/// The macro's argument list, read once in MoveNext; it must hold exactly one
					/// entry.
					/// </summary>
					internal ExpressionCollection arguments;
					
					internal ReferenceExpression target;
					
					internal BoolLiteralExpression flag;
					
					internal MethodInvocationExpression invocation;
					
					internal MacroStatement macro;
					
					/// <summary>
					/// Receives the statement in its __macro field during MoveNext, so the owner's
					/// later lookups see the most recently expanded statement.
					/// </summary>
					internal PLAYERMacro.ShowMacro owner;
					
					public ShowEnumerator(MacroStatement show, ShowMacro self_)
					{
						macro = show;
						owner = self_;
					}
					
					/// <summary>
					/// Runs the body once: the first call builds and yields the node and moves to
					/// state 2, the second call moves to state 1 and returns false, and every call
					/// after that returns false at once.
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
						// The null check comes before the owner is touched, so a null statement
						// leaves the owner's __macro unchanged.
						if (macro == null)
						{
							throw new System.ArgumentNullException("show");
						}
						owner.__macro = macro;
						arguments = macro.Arguments;
						// Zero arguments, or two or more, fail the whole expansion with a plain
						// Exception instead of yielding a node.
						if (((System.Collections.ICollection)arguments).Count != 1)
						{
							throw new System.Exception("show takes 1 argument");
						}
						// Nodes are built with empty lexical info rather than the position of the
						// source statement.
						invocation = new MethodInvocationExpression(LexicalInfo.Empty);
						target = new ReferenceExpression(LexicalInfo.Empty);
						target.Name = "enableChar";
						invocation.Target = target;
						Expression[] values = new Expression[2];
						// The single macro argument is passed through Expression.Lift to become
						// the first call argument.
						values[0] = Expression.Lift(arguments[0]);
						// The second call argument is always the literal true, so this expansion
						// can only pass true, never false.
						flag = new BoolLiteralExpression(LexicalInfo.Empty);
						flag.Value = true;
						values[1] = flag;
						invocation.Arguments = ExpressionCollection.FromArray(values);
						// State 2 records that the one node has been yielded; the switch at the
						// top then ends the sequence on the next call.
						return Yield(2, invocation);
					}
				}
				
				#endregion
				
			}
			
			#endregion
			
		}
		
		#endregion
		
		#region PsetlifeMacro
		/// <summary>
		/// Expands `psetlife e` into BossUI.initLife(0, e); for example `psetlife 100` yields
		/// BossUI.initLife(0, 100).
		/// </summary>
		[System.Serializable]
		public sealed class PsetlifeMacro : LexicalInfoPreservingGeneratorMacro
		{
			/// <summary>
			/// Set by the enumerator each time an expansion runs; the PLAYER property reads it, so
			/// it depends on an expansion having happened first.
			/// </summary>
			private MacroStatement __macro;
			
			/// <summary>
			/// Cache for the PLAYER lookup; stays null until the property finds a match.
			/// </summary>
			private MacroStatement player;
			
			/// <summary>
			/// This form passes no context to the base, unlike the other constructor, which rejects
			/// a null context.
			/// </summary>
			public PsetlifeMacro()
			{
			}
			
			/// <summary>
			/// A null context is rejected only after it has already been handed to the base
			/// constructor.
			/// </summary>
			public PsetlifeMacro(CompilerContext context) : base(context)
			{
				if (context == null)
				{
					throw new System.ArgumentNullException("context");
				}
			}
			
			/// <summary>
			/// Returns a lazy generator; nothing is checked or built until it is enumerated.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Node> ExpandGeneratorImpl(MacroStatement psetlife)
			{
				return new PLAYERMacro.PsetlifeMacro.PsetlifeGenerator(psetlife, this);
			}
			
			#region PsetlifeGenerator
			[System.Serializable]
			internal sealed class PsetlifeGenerator : GenericGenerator<Node>
			{
				internal MacroStatement macro;
				
				internal PsetlifeMacro owner;
				
				public PsetlifeGenerator(MacroStatement psetlife, PsetlifeMacro self_)
				{
					macro = psetlife;
					owner = self_;
				}
				
				/// <summary>
				/// Each call creates a new enumerator over the same statement and owner, so
				/// enumerating twice rebuilds the node and sets the owner's __macro again.
				/// </summary>
				public override System.Collections.Generic.IEnumerator<Node> GetEnumerator()
				{
					return new PsetlifeGenerator.PsetlifeEnumerator(macro, owner);
				}
				
				#region PsetlifeEnumerator
				[System.Serializable]
				internal sealed class PsetlifeEnumerator : GenericGeneratorEnumerator<Node>, IEnumerator
				{
					/// <summary>
					/// subject and matched both end up referring to the incoming statement; they
					/// carry the pattern match below.
					/// </summary>
					internal MacroStatement subject;
					
					internal MacroStatement matched;
					
					/// <summary>
					/// The macro's single argument, later lifted into the second initLife argument.
					/// </summary>
					internal Expression lifeExpression;
					
					internal ReferenceExpression bossUI;
					
					internal MemberReferenceExpression initLife;
					
					/// <summary>
					/// The literal first argument of initLife: 0 here, 1 in the esetlife expansion.
					/// </summary>
					internal IntegerLiteralExpression index;
					
					internal MethodInvocationExpression invocation;
					
					internal MacroStatement macro;
					
					internal PsetlifeMacro owner;
					
					public PsetlifeEnumerator(MacroStatement psetlife, PsetlifeMacro self_)
					{
						macro = psetlife;
						owner = self_;
					}
					
					/// <summary>
					/// Same one-shot state handling as in ShowEnumerator: build and yield once,
					/// then report the end.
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
							throw new System.ArgumentNullException("psetlife");
						}
						owner.__macro = macro;
						subject = macro;
						// The type test always passes for a non-null statement, so the real checks
						// are the name, argument count and argument type on the next condition.
						if (subject is MacroStatement)
						{
							matched = subject;
							// Any mismatch, such as `psetlife` with no argument or with two, skips
							// this block and reaches the exception at the end instead of yielding.
							if (matched.Name == "psetlife" && 1 == ((ICollection) matched.Arguments).Count && matched.Arguments[0] is Expression)
							{
								lifeExpression = matched.Arguments[0];
								invocation = new MethodInvocationExpression(LexicalInfo.Empty);
								initLife = new MemberReferenceExpression(LexicalInfo.Empty);
								initLife.Name = "initLife";
								bossUI = new ReferenceExpression(LexicalInfo.Empty);
								bossUI.Name = "BossUI";
								initLife.Target = bossUI;
								invocation.Target = initLife;
								Expression[] values = new Expression[2];
								// IsLong false makes the index an int literal, even though Value
								// is stored as a long.
								index = new IntegerLiteralExpression(LexicalInfo.Empty);
								index.Value = 0L;
								index.IsLong = false;
								values[0] = index;
								values[1] = Expression.Lift(lifeExpression);
								invocation.Arguments = ExpressionCollection.FromArray(values);
								return Yield(2, invocation);
							}
						}
						// Reached whenever the pattern fails; the message quotes the expected form
						// of the macro.
						throw new System.Exception("`psetlife` macro invocation argument(s) did not match definition: `psetlife((e as Boo.Lang.Compiler.Ast.Expression))`");
					}
				}
				
				#endregion
				
			}
			
			#endregion
			
			/// <summary>
			/// Only the generator path expands this macro; this statement-based entry point always
			/// throws.
			/// </summary>
			protected override Statement ExpandImpl(MacroStatement psetlife)
			{
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'psetlife' is using. Read BOO-1077 for more info.");
			}
			
			/// <summary>
			/// Finds the nearest enclosing macro named PLAYER on first access and caches it; a null
			/// result is not cached, so the search repeats on each read. It needs __macro to have
			/// been set by an expansion first.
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
		
		#endregion
		
		#region EsetlifeMacro
		/// <summary>
		/// Same as PsetlifeMacro except that the index passed to BossUI.initLife is 1: `esetlife
		/// 100` yields BossUI.initLife(1, 100).
		/// </summary>
		[System.Serializable]
		public sealed class EsetlifeMacro : LexicalInfoPreservingGeneratorMacro
		{
			/// <summary>
			/// Set on each expansion by the enumerator and read by the PLAYER property.
			/// </summary>
			private MacroStatement __macro;
			
			private MacroStatement player;
			
			public EsetlifeMacro()
			{
			}
			
			public EsetlifeMacro(CompilerContext context) : base(context)
			{
				if (context == null)
				{
					throw new System.ArgumentNullException("context");
				}
			}
			
			protected override System.Collections.Generic.IEnumerable<Node> ExpandGeneratorImpl(MacroStatement esetlife)
			{
				return new PLAYERMacro.EsetlifeMacro.EsetlifeGenerator(esetlife, this);
			}
			
			#region EsetlifeGenerator
			[System.Serializable]
			internal sealed class EsetlifeGenerator : GenericGenerator<Node>
			{
				internal MacroStatement macro;
				
				internal EsetlifeMacro owner;
				
				public EsetlifeGenerator(MacroStatement esetlife, EsetlifeMacro self_)
				{
					macro = esetlife;
					owner = self_;
				}
				
				/// <summary>
				/// Returns a fresh enumerator per call, so each enumeration repeats the check and
				/// rebuild.
				/// </summary>
				public override System.Collections.Generic.IEnumerator<Node> GetEnumerator()
				{
					return new EsetlifeGenerator.EsetlifeEnumerator(macro, owner);
				}
				
				#region EsetlifeEnumerator
				[System.Serializable]
				internal sealed class EsetlifeEnumerator : GenericGeneratorEnumerator<Node>, IEnumerator
				{
					internal MacroStatement subject;
					
					internal MacroStatement matched;
					
					internal Expression lifeExpression;
					
					internal ReferenceExpression bossUI;
					
					internal MemberReferenceExpression initLife;
					
					internal IntegerLiteralExpression index;
					
					internal MethodInvocationExpression invocation;
					
					internal MacroStatement macro;
					
					internal EsetlifeMacro owner;
					
					public EsetlifeEnumerator(MacroStatement esetlife, EsetlifeMacro self_)
					{
						macro = esetlife;
						owner = self_;
					}
					
					/// <summary>
					/// Builds and yields one node on the first call, then ends, as in the other
					/// enumerators.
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
							throw new System.ArgumentNullException("esetlife");
						}
						owner.__macro = macro;
						subject = macro;
						if (subject is MacroStatement)
						{
							matched = subject;
							// Wrong name, argument count or argument type falls through to the
							// exception below.
							if (matched.Name == "esetlife" && 1 == ((ICollection) matched.Arguments).Count && matched.Arguments[0] is Expression)
							{
								lifeExpression = matched.Arguments[0];
								invocation = new MethodInvocationExpression(LexicalInfo.Empty);
								initLife = new MemberReferenceExpression(LexicalInfo.Empty);
								initLife.Name = "initLife";
								bossUI = new ReferenceExpression(LexicalInfo.Empty);
								bossUI.Name = "BossUI";
								initLife.Target = bossUI;
								invocation.Target = initLife;
								Expression[] values = new Expression[2];
								index = new IntegerLiteralExpression(LexicalInfo.Empty);
								// Index 1 is the only difference from the psetlife expansion.
								index.Value = 1L;
								index.IsLong = false;
								values[0] = index;
								values[1] = Expression.Lift(lifeExpression);
								invocation.Arguments = ExpressionCollection.FromArray(values);
								return Yield(2, invocation);
							}
						}
						// Thrown for any statement that fails the pattern above.
						throw new System.Exception("`esetlife` macro invocation argument(s) did not match definition: `esetlife((e as Boo.Lang.Compiler.Ast.Expression))`");
					}
				}
				
				#endregion
				
			}
			
			#endregion
			
			/// <summary>
			/// Always throws; expansion must go through ExpandGeneratorImpl.
			/// </summary>
			protected override Statement ExpandImpl(MacroStatement esetlife)
			{
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'esetlife' is using. Read BOO-1077 for more info.");
			}
			
			/// <summary>
			/// Lazily finds and caches the enclosing PLAYER macro from the last expanded statement;
			/// a null result is searched for again on the next read.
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
		
		#endregion
		
		#region NodmgmodeMacro
		/// <summary>
		/// Expands `nodmgmode` into the assignment statement noDamageMode = true.
		/// </summary>
		[System.Serializable]
		public sealed class NodmgmodeMacro : LexicalInfoPreservingGeneratorMacro
		{
			private MacroStatement __macro;
			
			private MacroStatement player;
			
			public NodmgmodeMacro()
			{
			}
			
			public NodmgmodeMacro(CompilerContext context) : base(context)
			{
				if (context == null)
				{
					throw new System.ArgumentNullException("context");
				}
			}
			
			/// <summary>
			/// Returns a lazy generator whose enumerator builds the assignment.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Node> ExpandGeneratorImpl(MacroStatement nodmgmode)
			{
				return new PLAYERMacro.NodmgmodeMacro.NodmgmodeGenerator(nodmgmode, this);
			}
			
			#region NodmgmodeGenerator
			[System.Serializable]
			internal sealed class NodmgmodeGenerator : GenericGenerator<Node>
			{
				internal MacroStatement macro;
				
				internal NodmgmodeMacro owner;
				
				public NodmgmodeGenerator(MacroStatement nodmgmode, NodmgmodeMacro self_)
				{
					macro = nodmgmode;
					owner = self_;
				}
				
				public override System.Collections.Generic.IEnumerator<Node> GetEnumerator()
				{
					return new NodmgmodeGenerator.NodmgmodeEnumerator(macro, owner);
				}
				
				#region NodmgmodeEnumerator
				[System.Serializable]
				internal sealed class NodmgmodeEnumerator : GenericGeneratorEnumerator<Node>, IEnumerator
				{
					internal ReferenceExpression target;
					
					internal BoolLiteralExpression value;
					
					internal BinaryExpression assignment;
					
					internal MacroStatement macro;
					
					internal NodmgmodeMacro owner;
					
					public NodmgmodeEnumerator(MacroStatement nodmgmode, NodmgmodeMacro self_)
					{
						macro = nodmgmode;
						owner = self_;
					}
					
					/// <summary>
					/// There is no pattern match here, so any argument list on the macro is ignored
					/// and the same assignment is yielded.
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
							throw new System.ArgumentNullException("nodmgmode");
						}
						owner.__macro = macro;
						// The assignment is represented as a BinaryExpression with the Assign
						// operator, with the target on the left and the value on the right.
						assignment = new BinaryExpression(LexicalInfo.Empty);
						assignment.Operator = BinaryOperatorType.Assign;
						target = new ReferenceExpression(LexicalInfo.Empty);
						target.Name = "noDamageMode";
						assignment.Left = target;
						value = new BoolLiteralExpression(LexicalInfo.Empty);
						// Always true; this macro has no form that clears the flag.
						value.Value = true;
						assignment.Right = value;
						// Yields the single assignment node and moves to state 2, after which the
						// next call ends the sequence.
						return Yield(2, assignment);
					}
				}
				
				#endregion
				
			}
			
			#endregion
			
			/// <summary>
			/// Always throws; only the generator path expands this macro.
			/// </summary>
			protected override Statement ExpandImpl(MacroStatement nodmgmode)
			{
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'nodmgmode' is using. Read BOO-1077 for more info.");
			}
			
			/// <summary>
			/// Lazily finds and caches the enclosing PLAYER macro; it needs an expansion to have
			/// set __macro first.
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
		
		#endregion
		
		#region PdmgMacro
		[System.Serializable]
		public sealed partial class PdmgMacro : LexicalInfoPreservingGeneratorMacro
		{
			/// <summary>
			/// Holds the statement stored by an expansion, for the PLAYER property to search from.
			/// </summary>
			private MacroStatement __macro;
			
			private MacroStatement player;
			
			public PdmgMacro()
			{
			}
			
			public PdmgMacro(CompilerContext context) : base(context)
			{
				if (context == null)
				{
					throw new System.ArgumentNullException("context");
				}
			}
			
			/// <summary>
			/// Returns a generator whose enumeration is carried out by PdmgEnumerator.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Node> ExpandGeneratorImpl(MacroStatement pdmg)
			{
				return new PLAYERMacro.PdmgMacro.PdmgGenerator(pdmg, this);
			}
			
			#region PdmgGenerator
			[System.Serializable]
			internal sealed partial class PdmgGenerator : GenericGenerator<Node>
			{
				internal MacroStatement macro;
				
				internal PdmgMacro owner;
				
				public PdmgGenerator(MacroStatement pdmg, PdmgMacro self_)
				{
					macro = pdmg;
					owner = self_;
				}
				
				/// <summary>
				/// Creates a new PdmgEnumerator over the same statement and owner on every call.
				/// </summary>
				public override System.Collections.Generic.IEnumerator<Node> GetEnumerator()
				{
					return new PdmgGenerator.PdmgEnumerator(macro, owner);
				}
				
				#region PdmgEnumerator
				[System.Serializable]
				internal sealed partial class PdmgEnumerator : GenericGeneratorEnumerator<Node>, IEnumerator
				{
					internal MacroStatement subject;
					
					internal MacroStatement matched;
					
					internal Expression argument;
					
					/// <summary>
					/// The fields come in a first and a second set, each with a reference, a
					/// negation, a member reference, an index literal, a call, a block and an if
					/// statement; they start null when the enumerator is created.
					/// </summary>
					internal ReferenceExpression flagReference;
					
					internal UnaryExpression negation;
					
					internal ReferenceExpression uiReference;
					
					internal MemberReferenceExpression memberReference;
					
					internal IntegerLiteralExpression indexLiteral;
					
					internal MethodInvocationExpression invocation;
					
					internal IntegerLiteralExpression limitLiteral;
					
					internal BinaryExpression comparison;
					
					internal Block block;
					
					internal IfStatement ifStatement;
					
					internal Block outerBlock;
					
					internal IfStatement outerIf;
					
					internal ReferenceExpression secondFlagReference;
					
					internal UnaryExpression secondNegation;
					
					internal ReferenceExpression secondUiReference;
					
					internal MemberReferenceExpression secondMemberReference;
					
					internal IntegerLiteralExpression secondIndexLiteral;
					
					internal MethodInvocationExpression secondInvocation;
					
					internal Block secondBlock;
					
					internal IfStatement secondIf;
					
					internal MacroStatement macro;
					
					internal PdmgMacro owner;
					
					/// <summary>
					/// Only captures the statement and the owning macro; none of the node fields
					/// are set here.
					/// </summary>
					public PdmgEnumerator(MacroStatement pdmg, PdmgMacro self_)
					{
						macro = pdmg;
						owner = self_;
					}
				}
				
				#endregion
				
			}
			
			#endregion
			
			/// <summary>
			/// Always throws; expansion must go through ExpandGeneratorImpl.
			/// </summary>
			protected override Statement ExpandImpl(MacroStatement pdmg)
			{
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'pdmg' is using. Read BOO-1077 for more info.");
			}
			
			/// <summary>
			/// Finds the enclosing PLAYER macro from the stored statement on first access and
			/// caches a non-null result.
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
		
		#endregion
		
	}
}
