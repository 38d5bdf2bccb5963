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
					/// Generator state: 1 means finished; 2 and 3 mean the single statement was
					/// already yielded, so the next call ends the sequence.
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
						// The macro statement is required; a null invocation fails before anything
						// is built.
						if (____macroStatement_966 == null) {
							throw new ArgumentNullException("edmg");
						}
						___self.__macro = ____macroStatement_966;
						edmgs = ____macroStatement_966;
						edmg = edmgs as MacroStatement;
						// Only the form edmg(expr) is accepted: the name must be "edmg" and there
						// must be exactly one argument, and it must be an expression.
						if (edmg == null || !(edmg.Name == "edmg") || 1 != edmg.Arguments.Count || !(edmg.Arguments [0] is Expression)) {
							throw new Exception("`edmg` macro invocation argument(s) did not match definition: `edmg((e as Boo.Lang.Compiler.Ast.Expression))`");
						}
						e = edmg.Arguments [0];
						// With an attached block the expansion is: unless noDamageMode, if
						// BossUI.decLife(1, amount) <= 0, run the block. The block therefore runs
						// only when the returned life has reached zero or below.
						if (____macroStatement_966.Body != null) {
							is_23 = new IfStatement(LexicalInfo.Empty);
							pp_100 = new UnaryExpression(LexicalInfo.Empty);
							pp_100.Operator = UnaryOperatorType.LogicalNot;
							r2id_64 = new ReferenceExpression(LexicalInfo.Empty);
							r2id_64.Name = "noDamageMode";
							pp_100.Operand = r2id_64;
							is_23.Condition = pp_100;
							b_6 = new Block(LexicalInfo.Empty);
							is_24 = new IfStatement(LexicalInfo.Empty);
							be_7 = new BinaryExpression(LexicalInfo.Empty);
							// LessThanOrEqual rather than equality, so a hit that drives life
							// below zero still triggers the block.
							be_7.Operator = BinaryOperatorType.LessThanOrEqual;
							mie_2 = new MethodInvocationExpression(LexicalInfo.Empty);
							mre_26 = new MemberReferenceExpression(LexicalInfo.Empty);
							mre_26.Name = "decLife";
							r2id_67 = new ReferenceExpression(LexicalInfo.Empty);
							r2id_67.Name = "BossUI";
							mre_26.Target = r2id_67;
							mie_2.Target = mre_26;
							ile_40 = new IntegerLiteralExpression(LexicalInfo.Empty);
							// The first decLife argument is always the literal 1; the macro
							// argument is passed second.
							ile_40.Value = 1L;
							ile_40.IsLong = false;
							// Expression.Lift inserts the macro argument itself into the call, so
							// edmg 30 produces BossUI.decLife(1, 30).
							mie_2.Arguments = ExpressionCollection.FromArray(new Expression[] { ile_40, Expression.Lift(e) });
							be_7.Left = mie_2;
							ile_41 = new IntegerLiteralExpression(LexicalInfo.Empty);
							ile_41.Value = 0L;
							ile_41.IsLong = false;
							be_7.Right = ile_41;
							is_24.Condition = be_7;
							b_7 = new Block(LexicalInfo.Empty);
							// The attached block is inserted unchanged as the only statement of
							// the inner if.
							b_7.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift(Statement.Lift((Statement)____macroStatement_966.Body)) });
							is_24.TrueBlock = b_7;
							b_6.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift((Statement)is_24) });
							is_23.TrueBlock = b_6;
							// State 2 marks that the guarded form was emitted; the block form and
							// the plain form are never both yielded.
							return Yield(2, is_23);
						}
						// Without a block, the expansion is just: unless noDamageMode, call
						// BossUI.decLife(1, amount), and its result is ignored.
						is_25 = new IfStatement(LexicalInfo.Empty);
						pp_101 = new UnaryExpression(LexicalInfo.Empty);
						pp_101.Operator = UnaryOperatorType.LogicalNot;
						r2id_65 = new ReferenceExpression(LexicalInfo.Empty);
						r2id_65.Name = "noDamageMode";
						pp_101.Operand = r2id_65;
						is_25.Condition = pp_101;
						b_8 = new Block(LexicalInfo.Empty);
						mie_1 = new MethodInvocationExpression(LexicalInfo.Empty);
						mre_25 = new MemberReferenceExpression(LexicalInfo.Empty);
						mre_25.Name = "decLife";
						r2id_66 = new ReferenceExpression(LexicalInfo.Empty);
						r2id_66.Name = "BossUI";
						mre_25.Target = r2id_66;
						mie_1.Target = mre_25;
						ile_39 = new IntegerLiteralExpression(LexicalInfo.Empty);
						ile_39.Value = 1L;
						ile_39.IsLong = false;
						mie_1.Arguments = ExpressionCollection.FromArray(new Expression[] { ile_39, Expression.Lift(e) });
						// The call is lifted as an expression statement, so no comparison is made.
						b_8.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift((Expression)mie_1) });
						is_25.TrueBlock = b_8;
						return Yield(3, is_25);
					}
				}
			}
		}

		[Serializable]
		public sealed partial class UiMacro : LexicalInfoPreservingGeneratorMacro {
			private MacroStatement __macro;

			private MacroStatement playerMacro;

			public UiMacro() {
			}

			public UiMacro(CompilerContext context) : base(context) {
				if (context == null) {
					throw new ArgumentNullException("context");
				}
			}

			protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement ui) {
				return new PLAYERMacro.UiMacro.UiGenerator(ui, this);
			}

			protected override Statement ExpandImpl(MacroStatement ui) {
				// Only the generator path expands this macro; the older non-generator entry point
				// always throws.
				throw new NotImplementedException("Boo installed version is older than the new macro syntax 'ui' is using. Read BOO-1077 for more info.");
			}

			/// <summary>
			/// Looked up lazily and cached on first use; this relies on __macro already being set
			/// when it is first read.
			/// </summary>
			private MacroStatement PLAYER {
				get {
					if (playerMacro == null) {
						// GetParentMacroByName looks for an enclosing PLAYER macro, so ui is meant
						// to appear inside a PLAYER block.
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
				/// Each enumeration gets its own enumerator with fresh state, so the generator can
				/// be iterated more than once.
				/// </summary>
				public override IEnumerator<Node> GetEnumerator() {
					return new PLAYERMacro.UiMacro.UiGenerator.UiEnumerator(macroStatement, owner);
				}

				[Serializable]
				internal sealed partial class UiEnumerator : Boo.Lang.GenericGeneratorEnumerator<Node>, IEnumerator {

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

					public UiEnumerator(MacroStatement ui, PLAYERMacro.UiMacro self_) {
						macroStatement = ui;
						owner = self_;
					}
				}
			}
		}
	}
}
