/*
 * Defines the fadeout and fadewait Boo macros nested in PLAYERMacro, which rewrite a macro
 * statement into ordinary statements that drive the fader of the common panel UI. Each macro's
 * ExpandGeneratorImpl returns a generator. The generator hands out a fresh enumerator whose
 * MoveNext builds the replacement nodes. For fadeout, the first MoveNext checks the three color
 * arguments, yields one Block of four statements and then ends. The enumerator also writes the
 * statement into the owning macro's __macro field, which the lazy PLAYER property later uses to
 * find the enclosing PLAYER macro.
 */
#pragma warning disable 219, 414, 649, 1591, 0108

using Boo.Lang;
using UnityEngine;

namespace ScenePlayer
{
	public sealed partial class PLAYERMacro : global::Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
	{
		/// <summary>
		/// Handles `fadeout r, g, b` statements through the generator form of expansion, so the
		/// nodes yielded by the returned sequence stand in for the macro statement.
		/// </summary>
		[global::System.Serializable]
		public sealed class FadeoutMacro : global::Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			/// <summary>
			/// Set to the statement being expanded on the first MoveNext of an enumerator and null
			/// until then, so PLAYER must not be read before enumeration starts or the lookup
			/// dereferences null.
			/// </summary>
			private global::Boo.Lang.Compiler.Ast.MacroStatement __macro;

			/// <summary>
			/// Cache for PLAYER. If no parent macro named PLAYER is found it stays null, and the
			/// lookup runs again on the next read.
			/// </summary>
			private global::Boo.Lang.Compiler.Ast.MacroStatement player;

			public FadeoutMacro()
			{
				
			}

			/// <summary>
			/// The null check runs after the base constructor has already received context, and it
			/// rejects a missing context with ArgumentNullException.
			/// </summary>
			public FadeoutMacro(global::Boo.Lang.Compiler.CompilerContext context) : base(context)
			{
				if (context == null)
				{
					throw new global::System.ArgumentNullException("context");
				}
			}

			/// <summary>
			/// Does no work itself. The argument check and node building are deferred until the
			/// returned sequence is enumerated, and each enumeration gets a new FadeoutEnumerator.
			/// </summary>
			protected override global::System.Collections.Generic.IEnumerable<global::Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(global::Boo.Lang.Compiler.Ast.MacroStatement fadeout)
			{
				return new FadeoutGenerator(fadeout, this);
			}

			/// <summary>
			/// Only the generator form of expansion is supported, so this statement-returning path
			/// always throws.
			/// </summary>
			protected override global::Boo.Lang.Compiler.Ast.Statement ExpandImpl(global::Boo.Lang.Compiler.Ast.MacroStatement fadeout)
			{
				throw new global::System.NotImplementedException("Boo installed version is older than the new macro syntax 'fadeout' is using. Read BOO-1077 for more info.");
			}

			/// <summary>
			/// Lazily finds the nearest enclosing macro named PLAYER, starting from __macro, and
			/// keeps it in player.
			/// </summary>
			private global::Boo.Lang.Compiler.Ast.MacroStatement PLAYER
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

			/// <summary>
			/// Holds the statement and the owning macro so that each GetEnumerator call can start
			/// an independent expansion.
			/// </summary>
			[global::System.Serializable]
			internal sealed class FadeoutGenerator : global::Boo.Lang.GenericGenerator<global::Boo.Lang.Compiler.Ast.Node>
			{
				internal global::Boo.Lang.Compiler.Ast.MacroStatement fadeout;

				internal global::ScenePlayer.PLAYERMacro.FadeoutMacro owner;

				public FadeoutGenerator(global::Boo.Lang.Compiler.Ast.MacroStatement fadeout, global::ScenePlayer.PLAYERMacro.FadeoutMacro self_)
				{
					this.fadeout = fadeout;
					this.owner = self_;
				}

				public override global::System.Collections.Generic.IEnumerator<global::Boo.Lang.Compiler.Ast.Node> GetEnumerator()
				{
					return new FadeoutEnumerator(fadeout, owner);
				}

				/// <summary>
				/// Each node-valued field is filled during the first MoveNext and keeps the node
				/// built for one part of the output.
				/// </summary>
				[global::System.Serializable]
				internal sealed class FadeoutEnumerator : global::Boo.Lang.GenericGeneratorEnumerator<global::Boo.Lang.Compiler.Ast.Node>, global::System.Collections.IEnumerator
				{
					internal global::Boo.Lang.Compiler.Ast.MacroStatement macroNode;

					internal global::Boo.Lang.Compiler.Ast.MacroStatement matchedMacro;

					/// <summary>
					/// red, green and blue are the first, second and third macro arguments, used as
					/// the numerators of the three color divisions.
					/// </summary>
					internal global::Boo.Lang.Compiler.Ast.Expression red;

					internal global::Boo.Lang.Compiler.Ast.Expression green;

					internal global::Boo.Lang.Compiler.Ast.Expression blue;

					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression cuiTarget;

					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression systemProgramReference;

					internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression getCommonPanelUIMember;

					internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression getCommonPanelUICall;

					internal global::Boo.Lang.Compiler.Ast.BinaryExpression cuiAssignment;

					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression faderTarget;

					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression cuiReference;

					internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression faderMember;

					internal global::Boo.Lang.Compiler.Ast.BinaryExpression faderAssignment;

					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression faderReference;

					internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression colorMember;

					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression colorReference;

					/// <summary>
					/// The three divisors are separate literal nodes with the same value 256.0, one
					/// for each division.
					/// </summary>
					internal global::Boo.Lang.Compiler.Ast.DoubleLiteralExpression redDivisor;

					internal global::Boo.Lang.Compiler.Ast.BinaryExpression redScaled;

					internal global::Boo.Lang.Compiler.Ast.DoubleLiteralExpression greenDivisor;

					internal global::Boo.Lang.Compiler.Ast.BinaryExpression greenScaled;

					internal global::Boo.Lang.Compiler.Ast.DoubleLiteralExpression blueDivisor;

					internal global::Boo.Lang.Compiler.Ast.BinaryExpression blueScaled;

					/// <summary>
					/// Alpha is the integer literal 1, passed as the fourth Color argument.
					/// </summary>
					internal global::Boo.Lang.Compiler.Ast.IntegerLiteralExpression alphaLiteral;

					internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression colorCall;

					internal global::Boo.Lang.Compiler.Ast.BinaryExpression colorAssignment;

					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression showTarget;

					internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression showMember;

					internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression showCall;

					internal global::Boo.Lang.Compiler.Ast.Block block;

					internal global::Boo.Lang.Compiler.Ast.MacroStatement fadeout;

					internal global::ScenePlayer.PLAYERMacro.FadeoutMacro owner;

					/// <summary>
					/// Only stores its inputs; the null check and argument validation run in
					/// MoveNext.
					/// </summary>
					public FadeoutEnumerator(global::Boo.Lang.Compiler.Ast.MacroStatement fadeout, global::ScenePlayer.PLAYERMacro.FadeoutMacro self_)
					{
						this.fadeout = fadeout;
						this.owner = self_;
					}

					public override bool MoveNext()
					{
						// State 1 means finished. State 2 means the block has already been
						// yielded, so the next call moves to state 1 and reports the end. Any
						// other state, including the initial one, falls through and builds the
						// block.
						switch (_state)
						{
							case 1:
								return false;
							case 2:
								YieldDefault(1);
								return false;
						}

						if (fadeout == null)
						{
							throw new global::System.ArgumentNullException("fadeout");
						}
						// Publishing the statement to the owner is what makes the owner's PLAYER
						// property usable. It happens before validation, so it is set even when
						// the arguments are then rejected.
						owner.__macro = fadeout;
						macroNode = fadeout;
						matchedMacro = macroNode;
						// The statement must be named fadeout and carry exactly three arguments.
						// For example, `fadeout 255, 0, 0` passes, while a call with two or four
						// arguments throws.
						if (matchedMacro.Name != "fadeout"
							|| matchedMacro.Arguments.Count != 3
							|| !(matchedMacro.Arguments[0] is global::Boo.Lang.Compiler.Ast.Expression)
							|| !(matchedMacro.Arguments[1] is global::Boo.Lang.Compiler.Ast.Expression)
							|| !(matchedMacro.Arguments[2] is global::Boo.Lang.Compiler.Ast.Expression))
						{
							throw new global::System.Exception("`fadeout` macro invocation argument(s) did not match definition: `fadeout((r as Boo.Lang.Compiler.Ast.Expression), (g as Boo.Lang.Compiler.Ast.Expression), (b as Boo.Lang.Compiler.Ast.Expression))`");
						}
						red = matchedMacro.Arguments[0];
						green = matchedMacro.Arguments[1];
						blue = matchedMacro.Arguments[2];

						// The four statements fill a fixed array in the order they must run,
						// because each one reads the variable the previous one assigned.
						block = new global::Boo.Lang.Compiler.Ast.Block(global::Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						global::Boo.Lang.Compiler.Ast.Statement[] statements = new global::Boo.Lang.Compiler.Ast.Statement[4];

						// cui = SystemProgram.GetCommonPanelUI()
						systemProgramReference = NewReference("SystemProgram");
						getCommonPanelUIMember = NewMember(systemProgramReference, "GetCommonPanelUI");
						getCommonPanelUICall = NewInvocation(getCommonPanelUIMember);
						cuiTarget = NewReference("cui");
						cuiAssignment = NewBinary(global::Boo.Lang.Compiler.Ast.BinaryOperatorType.Assign, cuiTarget, getCommonPanelUICall);
						statements[0] = global::Boo.Lang.Compiler.Ast.Statement.Lift(cuiAssignment);

						// fader = cui.Fader
						cuiReference = NewReference("cui");
						// A new cui reference is built here instead of reusing cuiTarget, so no
						// node is attached at two places in the tree.
						faderMember = NewMember(cuiReference, "Fader");
						faderTarget = NewReference("fader");
						faderAssignment = NewBinary(global::Boo.Lang.Compiler.Ast.BinaryOperatorType.Assign, faderTarget, faderMember);
						statements[1] = global::Boo.Lang.Compiler.Ast.Statement.Lift(faderAssignment);

						// fader._color = Color(r / 256.0F, g / 256.0F, b / 256.0F, 1)
						faderReference = NewReference("fader");
						colorMember = NewMember(faderReference, "_color");
						colorReference = NewReference("Color");
						// NewSingle marks 256.0 as single precision, so each channel is a float
						// division. For example, r = 128 gives 128 / 256.0F = 0.5, and r = 255
						// gives 0.99609375.
						redDivisor = NewSingle(256.0);
						// Expression.Lift turns the macro argument into the expression node used
						// as the left side of the division.
						redScaled = NewBinary(global::Boo.Lang.Compiler.Ast.BinaryOperatorType.Division, global::Boo.Lang.Compiler.Ast.Expression.Lift(red), redDivisor);
						greenDivisor = NewSingle(256.0);
						greenScaled = NewBinary(global::Boo.Lang.Compiler.Ast.BinaryOperatorType.Division, global::Boo.Lang.Compiler.Ast.Expression.Lift(green), greenDivisor);
						blueDivisor = NewSingle(256.0);
						blueScaled = NewBinary(global::Boo.Lang.Compiler.Ast.BinaryOperatorType.Division, global::Boo.Lang.Compiler.Ast.Expression.Lift(blue), blueDivisor);
						alphaLiteral = new global::Boo.Lang.Compiler.Ast.IntegerLiteralExpression(global::Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						alphaLiteral.Value = 1L;
						// IsLong false keeps the alpha literal an int rather than a long.
						alphaLiteral.IsLong = false;
						colorCall = NewInvocation(colorReference);
						// The argument order is red, green, blue, alpha, which the Color call
						// receives as its four positional arguments.
						colorCall.Arguments = global::Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new global::Boo.Lang.Compiler.Ast.Expression[] { redScaled, greenScaled, blueScaled, alphaLiteral });
						// The assignment target is the _color member on fader rather than a local
						// variable.
						colorAssignment = NewBinary(global::Boo.Lang.Compiler.Ast.BinaryOperatorType.Assign, colorMember, colorCall);
						statements[2] = global::Boo.Lang.Compiler.Ast.Statement.Lift(colorAssignment);

						// fader.show()
						showTarget = NewReference("fader");
						showMember = NewMember(showTarget, "show");
						showCall = NewInvocation(showMember);
						// The call is lifted to a statement on its own, so its return value is
						// discarded.
						statements[3] = global::Boo.Lang.Compiler.Ast.Statement.Lift(showCall);

						block.Statements = global::Boo.Lang.Compiler.Ast.StatementCollection.FromArray(statements);
						// Yield sets the block as Current, moves to state 2 and returns true, so
						// each enumeration delivers exactly one node.
						return Yield(2, block);
					}

					/// <summary>
					/// Builds a bare name node with empty lexical info.
					/// </summary>
					private static global::Boo.Lang.Compiler.Ast.ReferenceExpression NewReference(string name)
					{
						global::Boo.Lang.Compiler.Ast.ReferenceExpression reference = new global::Boo.Lang.Compiler.Ast.ReferenceExpression(global::Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						reference.Name = name;
						return reference;
					}

					/// <summary>
					/// Builds target.name. The cast sets Name through the ReferenceExpression base
					/// type.
					/// </summary>
					private static global::Boo.Lang.Compiler.Ast.MemberReferenceExpression NewMember(global::Boo.Lang.Compiler.Ast.Expression target, string name)
					{
						global::Boo.Lang.Compiler.Ast.MemberReferenceExpression member = new global::Boo.Lang.Compiler.Ast.MemberReferenceExpression(global::Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						((global::Boo.Lang.Compiler.Ast.ReferenceExpression) member).Name = name;
						member.Target = target;
						return member;
					}

					/// <summary>
					/// Builds a call with no arguments. Callers that need arguments assign them
					/// afterwards, as the Color call does.
					/// </summary>
					private static global::Boo.Lang.Compiler.Ast.MethodInvocationExpression NewInvocation(global::Boo.Lang.Compiler.Ast.Expression target)
					{
						global::Boo.Lang.Compiler.Ast.MethodInvocationExpression invocation = new global::Boo.Lang.Compiler.Ast.MethodInvocationExpression(global::Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						invocation.Target = target;
						return invocation;
					}

					/// <summary>
					/// Builds left op right. For Assign, the left side is the assignment target.
					/// </summary>
					private static global::Boo.Lang.Compiler.Ast.BinaryExpression NewBinary(global::Boo.Lang.Compiler.Ast.BinaryOperatorType op, global::Boo.Lang.Compiler.Ast.Expression left, global::Boo.Lang.Compiler.Ast.Expression right)
					{
						global::Boo.Lang.Compiler.Ast.BinaryExpression binary = new global::Boo.Lang.Compiler.Ast.BinaryExpression(global::Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						binary.Operator = op;
						binary.Left = left;
						binary.Right = right;
						return binary;
					}

					/// <summary>
					/// Builds a float literal. IsSingle makes it a single rather than a double, so
					/// divisions by it stay in float.
					/// </summary>
					private static global::Boo.Lang.Compiler.Ast.DoubleLiteralExpression NewSingle(double value)
					{
						global::Boo.Lang.Compiler.Ast.DoubleLiteralExpression literal = new global::Boo.Lang.Compiler.Ast.DoubleLiteralExpression(global::Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						literal.Value = value;
						literal.IsSingle = true;
						return literal;
					}
				}
			}
		}

		[global::System.Serializable]
		public sealed partial class FadewaitMacro : global::Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			/// <summary>
			/// PLAYER reads this field, so it must hold the statement before PLAYER is used.
			/// </summary>
			private global::Boo.Lang.Compiler.Ast.MacroStatement __macro;

			private global::Boo.Lang.Compiler.Ast.MacroStatement player;

			public FadewaitMacro()
			{
				
			}

			/// <summary>
			/// Rejects a null context after the base constructor has received it.
			/// </summary>
			public FadewaitMacro(global::Boo.Lang.Compiler.CompilerContext context) : base(context)
			{
				if (context == null)
				{
					throw new global::System.ArgumentNullException("context");
				}
			}

			/// <summary>
			/// Follows the same deferred pattern as fadeout: FadewaitGenerator produces nothing
			/// until it is enumerated.
			/// </summary>
			protected override global::System.Collections.Generic.IEnumerable<global::Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(global::Boo.Lang.Compiler.Ast.MacroStatement fadewait)
			{
				return new FadewaitGenerator(fadewait, this);
			}

			/// <summary>
			/// Only the generator form is supported, so this path always throws.
			/// </summary>
			protected override global::Boo.Lang.Compiler.Ast.Statement ExpandImpl(global::Boo.Lang.Compiler.Ast.MacroStatement fadewait)
			{
				throw new global::System.NotImplementedException("Boo installed version is older than the new macro syntax 'fadewait' is using. Read BOO-1077 for more info.");
			}

			/// <summary>
			/// Lazily looks up the enclosing PLAYER macro from __macro and caches it in player,
			/// retrying while the result is null.
			/// </summary>
			private global::Boo.Lang.Compiler.Ast.MacroStatement PLAYER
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

			[global::System.Serializable]
			internal sealed partial class FadewaitGenerator : global::Boo.Lang.GenericGenerator<global::Boo.Lang.Compiler.Ast.Node>
			{
				/// <summary>
				/// The fadewait statement, passed on to every enumerator this generator creates.
				/// </summary>
				internal global::Boo.Lang.Compiler.Ast.MacroStatement fadewait;

				internal global::ScenePlayer.PLAYERMacro.FadewaitMacro owner;

				public FadewaitGenerator(global::Boo.Lang.Compiler.Ast.MacroStatement fadewait, global::ScenePlayer.PLAYERMacro.FadewaitMacro self_)
				{
					this.fadewait = fadewait;
					this.owner = self_;
				}

				/// <summary>
				/// Returns a new enumerator on each call, so two enumerations of the same generator
				/// share no state.
				/// </summary>
				public override global::System.Collections.Generic.IEnumerator<global::Boo.Lang.Compiler.Ast.Node> GetEnumerator()
				{
					return new FadewaitEnumerator(fadewait, owner);
				}

				[global::System.Serializable]
				internal sealed partial class FadewaitEnumerator : global::Boo.Lang.GenericGeneratorEnumerator<global::Boo.Lang.Compiler.Ast.Node>, global::System.Collections.IEnumerator
				{
					/// <summary>
					/// These fields hold the same kinds of cui and fader nodes that the fadeout
					/// enumerator builds.
					/// </summary>
					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression cuiTarget;

					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression systemProgramReference;

					internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression getCommonPanelUIMember;

					internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression getCommonPanelUICall;

					internal global::Boo.Lang.Compiler.Ast.BinaryExpression cuiAssignment;

					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression faderTarget;

					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression cuiReference;

					internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression faderMember;

					internal global::Boo.Lang.Compiler.Ast.BinaryExpression faderAssignment;

					/// <summary>
					/// There are separate fader reference nodes for the two method calls, one for
					/// each call node.
					/// </summary>
					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression completedFaderReference;

					internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression isCompletedMember;

					internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression isCompletedCall;

					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression hiddenFaderReference;

					internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression isHiddenMember;

					internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression isHiddenCall;

					/// <summary>
					/// A binary expression node that sits alongside a macro statement node and the
					/// output block.
					/// </summary>
					internal global::Boo.Lang.Compiler.Ast.BinaryExpression waitCondition;

					internal global::Boo.Lang.Compiler.Ast.MacroStatement waitMacro;

					internal global::Boo.Lang.Compiler.Ast.Block block;

					/// <summary>
					/// Holds the statement under the name macro, whereas the fadeout enumerator
					/// stores it as fadeout.
					/// </summary>
					internal global::Boo.Lang.Compiler.Ast.MacroStatement macro;

					internal global::ScenePlayer.PLAYERMacro.FadewaitMacro owner;

					/// <summary>
					/// The constructor only stores the macro statement and the owning macro.
					/// </summary>
					public FadewaitEnumerator(global::Boo.Lang.Compiler.Ast.MacroStatement fadewait, global::ScenePlayer.PLAYERMacro.FadewaitMacro self_)
					{
						this.macro = fadewait;
						this.owner = self_;
					}
				}
			}
		}
	}
}
