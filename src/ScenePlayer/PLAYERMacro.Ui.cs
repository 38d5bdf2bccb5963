/*
 * Expands two Boo macros nested under PLAYER into AST nodes at compile time. The edmg expansion
 * checks its invocation, then emits a guard on noDamageMode around a call BossUI.decLife(1, e).
 * When the macro has a body, that body runs only if the call's result is at most zero. Each
 * expansion is produced lazily by a generator whose enumerator tracks progress in _state and
 * yields one statement before finishing. The ui macro hands expansion to UiGenerator, which builds
 * a fresh UiEnumerator for each enumeration, carrying the macro statement and the owning macro.
 */
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using System;
using System.Collections;
using System.Collections.Generic;

namespace ScenePlayer {
	public sealed partial class PLAYERMacro : LexicalInfoPreservingGeneratorMacro {

		public sealed partial class EdmgMacro : LexicalInfoPreservingGeneratorMacro {

			internal sealed partial class EdmgGenerator : Boo.Lang.GenericGenerator<Node> {
				internal sealed partial class EdmgEnumerator : Boo.Lang.GenericGeneratorEnumerator<Node>, IEnumerator {

					/// <summary>
					/// Runs as a small state machine. The first call builds and yields a single
					/// statement. The next call lands in state 2 or 3, moves to state 1 and reports
					/// the end. Any later call returns false at once.
					/// </summary>
					public override bool MoveNext() {
						switch (_state) {
						case 1:
							return false;
						case 2:
						case 3:
							YieldDefault(1);
							return false;
						}
						// The null check and the shape check both run only on the first call,
						// before anything is built or yielded.
						if (macro == null) {
							throw new ArgumentNullException("edmg");
						}
						// Stores the invocation on the owning macro so that owner members reading
						// __macro can reach the macro being expanded.
						owner.__macro = macro;
						edmgs = macro;
						edmg = edmgs as MacroStatement;
						// Accepts only a statement named edmg with exactly one argument that is an
						// Expression. Anything else, such as edmg(a, b) or an edmg with no
						// arguments, throws instead of expanding.
						if (edmg == null || !(edmg.Name == "edmg") || 1 != edmg.Arguments.Count || !(edmg.Arguments [0] is Expression)) {
							throw new Exception("`edmg` macro invocation argument(s) did not match definition: `edmg((e as Boo.Lang.Compiler.Ast.Expression))`");
						}
						e = edmg.Arguments [0];
						// The body decides which form is emitted. With a body, the result of
						// decLife is compared with zero before the body runs. Without one, decLife
						// is only called for its effect.
						if (macro.Body != null) {
							// Builds the outer condition `not noDamageMode`. The name is resolved
							// where the expansion lands, not here.
							outerIf = new IfStatement(LexicalInfo.Empty);
							negation = new UnaryExpression(LexicalInfo.Empty);
							negation.Operator = UnaryOperatorType.LogicalNot;
							flagReference = new ReferenceExpression(LexicalInfo.Empty);
							flagReference.Name = "noDamageMode";
							negation.Operand = flagReference;
							outerIf.Condition = negation;
							outerBlock = new Block(LexicalInfo.Empty);
							ifStatement = new IfStatement(LexicalInfo.Empty);
							comparison = new BinaryExpression(LexicalInfo.Empty);
							comparison.Operator = BinaryOperatorType.LessThanOrEqual;
							invocation = new MethodInvocationExpression(LexicalInfo.Empty);
							memberReference = new MemberReferenceExpression(LexicalInfo.Empty);
							memberReference.Name = "decLife";
							uiReference = new ReferenceExpression(LexicalInfo.Empty);
							uiReference.Name = "BossUI";
							memberReference.Target = uiReference;
							invocation.Target = memberReference;
							// Builds the first decLife argument, a plain int literal 1, since
							// IsLong is false. The lifted macro expression e follows it.
							indexLiteral = new IntegerLiteralExpression(LexicalInfo.Empty);
							indexLiteral.Value = 1L;
							indexLiteral.IsLong = false;
							invocation.Arguments = ExpressionCollection.FromArray(new Expression[] { indexLiteral, Expression.Lift(e) });
							comparison.Left = invocation;
							// For example, if decLife(1, e) returns 0 or -3, the comparison with
							// this 0 holds and the body runs. A result of 2 skips the body.
							limitLiteral = new IntegerLiteralExpression(LexicalInfo.Empty);
							limitLiteral.Value = 0L;
							limitLiteral.IsLong = false;
							comparison.Right = limitLiteral;
							ifStatement.Condition = comparison;
							block = new Block(LexicalInfo.Empty);
							// Places the macro's own body as the only statement inside the inner
							// if.
							block.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift(Statement.Lift((Statement)macro.Body)) });
							ifStatement.TrueBlock = block;
							outerBlock.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift((Statement)ifStatement) });
							outerIf.TrueBlock = outerBlock;
							// State 2 records that the bodied form was yielded, so the next
							// MoveNext ends the sequence.
							return Yield(2, outerIf);
						}
						// Builds the bodiless form, using separate fields so it never shares nodes
						// with the bodied form.
						secondIf = new IfStatement(LexicalInfo.Empty);
						secondNegation = new UnaryExpression(LexicalInfo.Empty);
						secondNegation.Operator = UnaryOperatorType.LogicalNot;
						secondFlagReference = new ReferenceExpression(LexicalInfo.Empty);
						secondFlagReference.Name = "noDamageMode";
						secondNegation.Operand = secondFlagReference;
						secondIf.Condition = secondNegation;
						secondBlock = new Block(LexicalInfo.Empty);
						secondInvocation = new MethodInvocationExpression(LexicalInfo.Empty);
						secondMemberReference = new MemberReferenceExpression(LexicalInfo.Empty);
						secondMemberReference.Name = "decLife";
						secondUiReference = new ReferenceExpression(LexicalInfo.Empty);
						secondUiReference.Name = "BossUI";
						secondMemberReference.Target = secondUiReference;
						secondInvocation.Target = secondMemberReference;
						secondIndexLiteral = new IntegerLiteralExpression(LexicalInfo.Empty);
						secondIndexLiteral.Value = 1L;
						secondIndexLiteral.IsLong = false;
						secondInvocation.Arguments = ExpressionCollection.FromArray(new Expression[] { secondIndexLiteral, Expression.Lift(e) });
						// Wraps the invocation as an expression statement, so its return value is
						// discarded.
						secondBlock.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift((Expression)secondInvocation) });
						secondIf.TrueBlock = secondBlock;
						// State 3 marks the bodiless yield and leads to the same finishing path as
						// state 2.
						return Yield(3, secondIf);
					}
				}
			}
		}

		[Serializable]
		public sealed partial class UiMacro : LexicalInfoPreservingGeneratorMacro {
			/// <summary>
			/// Read by the PLAYER property, which dereferences it, so it must be assigned before
			/// PLAYER is first read.
			/// </summary>
			private MacroStatement __macro;

			/// <summary>
			/// Caches the enclosing PLAYER macro so the parent search runs only until a non-null
			/// result is found.
			/// </summary>
			private MacroStatement playerMacro;

			public UiMacro() {
			}

			/// <summary>
			/// Rejects a null context before any expansion can use it.
			/// </summary>
			public UiMacro(CompilerContext context) : base(context) {
				if (context == null) {
					throw new ArgumentNullException("context");
				}
			}

			/// <summary>
			/// Expansion is deferred. The returned generator does no work until it is enumerated.
			/// </summary>
			protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement ui) {
				return new PLAYERMacro.UiMacro.UiGenerator(ui, this);
			}

			/// <summary>
			/// Only the generator path expands ui. This older single-statement entry point always
			/// throws.
			/// </summary>
			protected override Statement ExpandImpl(MacroStatement ui) {
				throw new NotImplementedException("Boo installed version is older than the new macro syntax 'ui' is using. Read BOO-1077 for more info.");
			}

			/// <summary>
			/// Looks up the nearest enclosing macro named PLAYER. A null result is not cached, so
			/// the lookup is retried on the next read.
			/// </summary>
			private MacroStatement PLAYER {
				get {
					if (playerMacro == null) {
						playerMacro = __macro.GetParentMacroByName("PLAYER");
					}
					return playerMacro;
				}
			}

			[Serializable]
			internal sealed partial class UiGenerator : Boo.Lang.GenericGenerator<Node> {

				internal MacroStatement macroStatement;

				internal PLAYERMacro.UiMacro owner;

				public UiGenerator(MacroStatement ui, PLAYERMacro.UiMacro self_) {
					macroStatement = ui;
					owner = self_;
				}

				/// <summary>
				/// Each call builds a new enumerator from the stored statement and owner, so
				/// repeated enumeration starts from the beginning.
				/// </summary>
				public override IEnumerator<Node> GetEnumerator() {
					return new PLAYERMacro.UiMacro.UiGenerator.UiEnumerator(macroStatement, owner);
				}

				[Serializable]
				internal sealed partial class UiEnumerator : Boo.Lang.GenericGeneratorEnumerator<Node>, IEnumerator {

					/// <summary>
					/// These fields hold the enumerator's working values between MoveNext calls.
					/// </summary>
					internal ExpressionCollection arguments;

					internal int index;

					internal string name;

					internal string value;

					internal ReferenceExpression reference1;

					internal MemberReferenceExpression memberReference1;

					internal MethodInvocationExpression invocation1;

					internal ReferenceExpression reference2;

					internal MemberReferenceExpression memberReference2;

					internal MethodInvocationExpression invocation2;

					internal ReferenceExpression reference3;

					internal MemberReferenceExpression memberReference3;

					internal MethodInvocationExpression invocation3;

					internal ReferenceExpression reference4;

					internal ReferenceExpression reference5;

					internal MethodInvocationExpression invocation4;

					internal ReferenceExpression reference6;

					internal MethodInvocationExpression invocation5;

					internal MacroStatement macroStatement;

					internal PLAYERMacro.UiMacro owner;

					/// <summary>
					/// Copies the macro statement and owner so the enumerator can run on its own,
					/// apart from the generator.
					/// </summary>
					public UiEnumerator(MacroStatement ui, PLAYERMacro.UiMacro self_) {
						macroStatement = ui;
						owner = self_;
					}
				}
			}
		}
	}
}
