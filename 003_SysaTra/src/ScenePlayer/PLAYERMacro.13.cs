using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using System;
using System.Collections;
using System.Collections.Generic;

namespace ScenePlayer {
	public sealed partial class PLAYERMacro : LexicalInfoPreservingGeneratorMacro {

		public sealed partial class EdmgMacro : LexicalInfoPreservingGeneratorMacro {

			internal sealed partial class alx : Boo.Lang.GenericGenerator<Node> {
				internal sealed partial class aly : Boo.Lang.GenericGeneratorEnumerator<Node>, IEnumerator {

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
						if (ips == null) {
							throw new ArgumentNullException("edmg");
						}
						ipt.__macro = ips;
						iov = ips;
						iow = iov as MacroStatement;
						// Only the form edmg(expr) is accepted: the name must be "edmg" and there
						// must be exactly one argument, and it must be an expression.
						if (iow == null || !(iow.Name == "edmg") || 1 != iow.Arguments.Count || !(iow.Arguments [0] is Expression)) {
							throw new Exception("`edmg` macro invocation argument(s) did not match definition: `edmg((e as Boo.Lang.Compiler.Ast.Expression))`");
						}
						iox = iow.Arguments [0];
						// With an attached block the expansion is: unless noDamageMode, if
						// BossUI.decLife(1, amount) <= 0, run the block. The block therefore runs
						// only when the returned life has reached zero or below.
						if (ips.Body != null) {
							ipj = new IfStatement(LexicalInfo.Empty);
							ioz = new UnaryExpression(LexicalInfo.Empty);
							ioz.Operator = UnaryOperatorType.LogicalNot;
							ioy = new ReferenceExpression(LexicalInfo.Empty);
							ioy.Name = "noDamageMode";
							ioz.Operand = ioy;
							ipj.Condition = ioz;
							ipi = new Block(LexicalInfo.Empty);
							iph = new IfStatement(LexicalInfo.Empty);
							ipf = new BinaryExpression(LexicalInfo.Empty);
							// LessThanOrEqual rather than equality, so a hit that drives life
							// below zero still triggers the block.
							ipf.Operator = BinaryOperatorType.LessThanOrEqual;
							ipd = new MethodInvocationExpression(LexicalInfo.Empty);
							ipb = new MemberReferenceExpression(LexicalInfo.Empty);
							ipb.Name = "decLife";
							ipa = new ReferenceExpression(LexicalInfo.Empty);
							ipa.Name = "BossUI";
							ipb.Target = ipa;
							ipd.Target = ipb;
							ipc = new IntegerLiteralExpression(LexicalInfo.Empty);
							// The first decLife argument is always the literal 1; the macro
							// argument is passed second.
							ipc.Value = 1L;
							ipc.IsLong = false;
							// Expression.Lift inserts the macro argument itself into the call, so
							// edmg 30 produces BossUI.decLife(1, 30).
							ipd.Arguments = ExpressionCollection.FromArray(new Expression[] { ipc, Expression.Lift(iox) });
							ipf.Left = ipd;
							ipe = new IntegerLiteralExpression(LexicalInfo.Empty);
							ipe.Value = 0L;
							ipe.IsLong = false;
							ipf.Right = ipe;
							iph.Condition = ipf;
							ipg = new Block(LexicalInfo.Empty);
							// The attached block is inserted unchanged as the only statement of
							// the inner if.
							ipg.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift(Statement.Lift((Statement)ips.Body)) });
							iph.TrueBlock = ipg;
							ipi.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift((Statement)iph) });
							ipj.TrueBlock = ipi;
							// State 2 marks that the guarded form was emitted; the block form and
							// the plain form are never both yielded.
							return Yield(2, ipj);
						}
						// Without a block, the expansion is just: unless noDamageMode, call
						// BossUI.decLife(1, amount), and its result is ignored.
						ipr = new IfStatement(LexicalInfo.Empty);
						ipl = new UnaryExpression(LexicalInfo.Empty);
						ipl.Operator = UnaryOperatorType.LogicalNot;
						ipk = new ReferenceExpression(LexicalInfo.Empty);
						ipk.Name = "noDamageMode";
						ipl.Operand = ipk;
						ipr.Condition = ipl;
						ipq = new Block(LexicalInfo.Empty);
						ipp = new MethodInvocationExpression(LexicalInfo.Empty);
						ipn = new MemberReferenceExpression(LexicalInfo.Empty);
						ipn.Name = "decLife";
						ipm = new ReferenceExpression(LexicalInfo.Empty);
						ipm.Name = "BossUI";
						ipn.Target = ipm;
						ipp.Target = ipn;
						ipo = new IntegerLiteralExpression(LexicalInfo.Empty);
						ipo.Value = 1L;
						ipo.IsLong = false;
						ipp.Arguments = ExpressionCollection.FromArray(new Expression[] { ipo, Expression.Lift(iox) });
						// The call is lifted as an expression statement, so no comparison is made.
						ipq.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift((Expression)ipp) });
						ipr.TrueBlock = ipq;
						return Yield(3, ipr);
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
				return new PLAYERMacro.UiMacro.alz(ui, this);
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
			internal sealed partial class alz : Boo.Lang.GenericGenerator<Node> {

				internal MacroStatement macroStatement;

				internal PLAYERMacro.UiMacro owner;

				public alz(MacroStatement ui, PLAYERMacro.UiMacro self_) {
					macroStatement = ui;
					owner = self_;
				}

				/// <summary>
				/// Each enumeration gets its own enumerator with fresh state, so the generator can
				/// be iterated more than once.
				/// </summary>
				public override IEnumerator<Node> GetEnumerator() {
					return new PLAYERMacro.UiMacro.alz.ama(macroStatement, owner);
				}

				[Serializable]
				internal sealed partial class ama : Boo.Lang.GenericGeneratorEnumerator<Node>, IEnumerator {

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

					public ama(MacroStatement ui, PLAYERMacro.UiMacro self_) {
						macroStatement = ui;
						owner = self_;
					}
				}
			}
		}
	}
}
