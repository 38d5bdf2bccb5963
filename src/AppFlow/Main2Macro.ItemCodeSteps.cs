/*
 * Expands an 'item' or text macro call into Boo AST nodes one at a time, as a hand-written
 * generator enumerator. Step 0 of MoveNext parses the macro arguments into fields: label, child
 * type, body texts, and screen and button slots. It then emits a block that creates the window
 * child. For item-like types, later calls go on to emit numbered body texts, an icon sprite
 * assignment, icon and body buttons, and numbered buttons. Each node is returned together with the
 * step to resume at, so the fields filled in step 0 are shared across calls. The private helpers
 * build the repeated pieces: the newChild assignment, the WindowChild.CType reference, calls on
 * the parent reference and the ChangeScreen callback.
 */
using AppFlow;
using Boo.Lang.Compiler.Ast;

namespace AppFlow {

	public sealed partial class Main2Macro :
		global::Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro {
		
		internal sealed partial class ItemCodeGenerator :
			global::Boo.Lang.GenericGenerator<global::Boo.Lang.Compiler.Ast.Node> {
			
			internal sealed partial class ItemCodeEnumerator :
				global::Boo.Lang.GenericGeneratorEnumerator<global::Boo.Lang.Compiler.Ast.Node>, global::System.Collections.IEnumerator {
				
				/// <summary>
				/// Each step section either returns one node or sets the local step and falls
				/// through to the next section, so a resumed call starts where the previous one
				/// stopped.
				/// </summary>
				public override bool MoveNext() {
					bool finished = false;
					try {
						int step = _state;
						// States 1 and 4 are terminal, so any later call reports that the sequence
						// has ended.
						if( step == 1 || step == 4 ) {
							finished = true;
							return false;
						}
						if( step == 0 ) {
							int count = arguments.Count;
							// Options are read from index 1 on, and arguments[0] becomes the label
							// only for item macros, so for a text macro the first argument is
							// required but never read.
							if( count < 1 ) throw new global::System.Exception("'item' takes at least 1 argument");
							label = string.Empty;
							string type = "item";
							string text = string.Empty;
							texts = new string[10];
							string title = string.Empty;
							string subTitle = string.Empty;
							screens = new string[8];
							buttons = new string[8];
							string gauge = string.Empty;
							if( isTextMacro ) type = "text";
							else label = Main2Macro.toString(arguments[0]);
							// Exact keys are tested before prefixed ones, so 'scrnicon' and
							// 'scrnbody' never reach the numbered 'scrn' branch, and plain 'text'
							// never reaches the numbered 'text' branch.
							for(int i = 1; i < count; ++i) {
								object[] option = Main2Macro.analyseOption(arguments[i]);
								string t0 = ((Node) option[0]).ToCodeString();
								object t1 = option[1];
								if( t0 == "scrn" ) {
									screens[0] = Main2Macro.toString(t1);
								} else if( t0 == "scrnicon" ) {
									iconButton = Main2Macro.toString(t1);
								} else if( t0 == "scrnbody" ) {
									bodyButton = Main2Macro.toString(t1);
								} else if( t0.StartsWith("scrn") && t0.Length > 4 ) {
									int idx;
									try {
										// Numbered keys are 1-based, so 'scrn3' lands in
										// screens[2]. A value that does not parse, or an overflow
										// in the subtraction, is reported as 'not numeric'.
										idx = checked(global::System.Int32.Parse(t0.Substring(4)) - 1);
									} catch( global::System.Exception ) {
										throw new global::System.Exception("not numeric: " + t0);
									}
									// Out-of-range numbers are dropped without error: 'scrn0'
									// gives -1 and 'scrn9' gives 8, both outside the 8 slots.
									// Plain 'scrn' and 'scrn1' share slot 0, and the later one
									// wins.
									if( 0 <= idx && idx < screens.Length ) screens[idx] = Main2Macro.toString(t1);
								} else if( t0 == "popup" || t0 == "pop" ) {
									continue;
								} else if( t0 == "menu" ) {
									continue;
								} else if( t0 == "prefab" ) {
									continue;
								} else if( t0 == "friend" || t0 == "gift" || t0 == "trade" || t0 == "series" ) {
									type = t0;
								} else if( t0 == "label" || t0 == "text" ) {
									text = Main2Macro.toString(t1);
								} else if( t0.StartsWith("text") && t0.Length > 4 ) {
									int idx;
									try {
										idx = checked(global::System.Int32.Parse(t0.Substring(4)) - 1);
									} catch( global::System.Exception ) {
										throw new global::System.Exception("not numeric: " + t0);
									}
									// texts has 10 slots, so 'text1' through 'text10' are kept and
									// higher numbers are ignored.
									if( 0 <= idx && idx < texts.Length ) texts[idx] = Main2Macro.toString(t1);
								} else if( t0 == "title" ) {
									title = Main2Macro.toString(t1);
								} else if( t0 == "button" ) {
									buttons[0] = Main2Macro.toString(t1);
								} else if( t0.StartsWith("button") && t0.Length > 6 ) {
									int idx;
									try {
										idx = checked(global::System.Int32.Parse(t0.Substring(6)) - 1);
									} catch( global::System.Exception ) {
										throw new global::System.Exception("not numeric: " + t0);
									}
									if( 0 <= idx && idx < buttons.Length ) buttons[idx] = Main2Macro.toString(t1);
								} else if( t0 == "gauge" ) {
									gauge = Main2Macro.toString(t1);
								} else if( t0 == "subtitle" ) {
									subTitle = Main2Macro.toString(t1);
								} else throw new global::System.Exception("unknown item property: " + t0);
							}
							parent = Main2Macro.tempRef(context, "item", "item");
							// A text child gets `parent = window.newChild(WindowChild.CType.TEXT)`
							// and then `parent.setButton(0, text, screens[0], callback)`.
							if( type == "text" ) {
								Block textBlock = new Block(LexicalInfo.Empty);
								textBlock.Statements = StatementCollection.FromArray(new Statement[] {
									Statement.Lift(NewChildAssignment(new MemberReferenceExpression(LexicalInfo.Empty) { Name = "TEXT", Target = ChildTypeReference() })),
									Statement.Lift(CallOnParent("setButton",
										new IntegerLiteralExpression(LexicalInfo.Empty) { Value = 0L, IsLong = false },
										Expression.Lift(text),
										Expression.Lift(screens[0]),
										ChangeScreenCallback()))
								});
								finished = true;
								// No section handles step 2, so the next call ends the sequence,
								// and a text child gets none of the numbered texts, icon or
								// buttons.
								return Yield(2, textBlock);
							}
							else if( type == "item" || type == "friend" || type == "gift" || type == "trade" || type == "series" ) {
								// The type name in upper case selects the CType member, for
								// example 'gift' gives WindowChild.CType.GIFT.
								ReferenceExpression typeReference = new ReferenceExpression(type.ToUpper());
								Block itemBlock = new Block(LexicalInfo.Empty);
								itemBlock.Statements = StatementCollection.FromArray(new Statement[] {
									Statement.Lift(NewChildAssignment(new MemberReferenceExpression(ChildTypeReference(), CodeSerializer.LiftName(typeReference)))),
									Statement.Lift(CallOnParent("setTitle", Expression.Lift(title))),
									Statement.Lift(CallOnParent("setSubTitle", Expression.Lift(subTitle))),
									Statement.Lift(CallOnParent("setBodyText", Expression.Lift(text)))
								});
								finished = true;
								// Resuming at step 3 continues with the numbered body texts.
								return Yield(3, itemBlock);
							}
							else throw new global::System.Exception("unknown item type '" + type + "'");
						}
						if( step == 3 ) {
							// Pairs each 0-based slot index with its text, so 'text2', stored in
							// texts[1], is emitted as setBodyText(1, ...).
							textPairs = global::Boo.Lang.Builtins.zip(new object[] { global::Boo.Lang.Builtins.range(texts.Length), texts });
							// The stored state is the terminal 4 until a later yield records a new
							// resume step, while the local step moves straight into the loop.
							_state = 4;
							step = 5;
						}
						if( step == 5 ) {
							// Null or empty slots are skipped. Each non-empty slot returns one
							// call and resumes here, with the pair enumerator kept in a field
							// holding the position.
							while( textPairs.MoveNext() ) {
								object[] pair = (object[]) textPairs.Current;
								int n = global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(pair[0]);
								string s = (string) pair[1];
								if( !string.IsNullOrEmpty(s) ) {
									finished = true;
									return Yield(5, CallOnParent("setBodyText", Expression.Lift(n), Expression.Lift(s)));
								}
							}
							// Once the pairs run out, the enumerator is released and the state set
							// to terminal 1 before the optional statements that follow.
							_state = 1;
							DisposeTextPairs();
							if( !string.IsNullOrEmpty(label) ) {
								ExpressionStatement iconStatement = new ExpressionStatement();
								// Builds `parent.IconSprite.spriteName = label if
								// parent.IconSprite != null`, with the null check as a statement
								// modifier. It is emitted only when a label was given.
								iconStatement.Modifier = new StatementModifier(LexicalInfo.Empty) {
									Type = StatementModifierType.If,
									Condition = new BinaryExpression(LexicalInfo.Empty) {
										Operator = BinaryOperatorType.Inequality,
										Left = new MemberReferenceExpression(LexicalInfo.Empty) { Name = "IconSprite", Target = Expression.Lift(parent) },
										Right = new NullLiteralExpression(LexicalInfo.Empty)
									}
								};
								iconStatement.Expression = new BinaryExpression(LexicalInfo.Empty) {
									Operator = BinaryOperatorType.Assign,
									Left = new MemberReferenceExpression(LexicalInfo.Empty) {
										Name = "spriteName",
										Target = new MemberReferenceExpression(LexicalInfo.Empty) { Name = "IconSprite", Target = Expression.Lift(parent) }
									},
									Right = Expression.Lift(label)
								};
								finished = true;
								return Yield(6, iconStatement);
							}
							step = 6;
						}
						if( step == 6 ) {
							// The icon and body buttons each emit one call only when their key was
							// given, and both use the ChangeScreen callback.
							if( !string.IsNullOrEmpty(iconButton) ) {
								finished = true;
								return Yield(7, CallOnParent("setIconButton", Expression.Lift(iconButton), ChangeScreenCallback()));
							}
							step = 7;
						}
						if( step == 7 ) {
							if( !string.IsNullOrEmpty(bodyButton) ) {
								finished = true;
								return Yield(8, CallOnParent("setBodyButton", Expression.Lift(bodyButton), ChangeScreenCallback()));
							}
							step = 8;
						}
						if( step == 8 ) {
							// The button cursor lives in fields, so the loop can resume partway
							// through after each yield.
							buttonIndex = 0;
							buttonCount = screens.Length;
							step = 9;
						}
						if( step == 9 ) {
							while( buttonIndex < buttonCount ) {
								int i = buttonIndex;
								buttonIndex++;
								string screen = screens[i];
								string button = buttons[i];
								// A numbered button is emitted only when the screen and button
								// slots at the same index are both set. 'scrn2' with 'button2'
								// gives setButton(1, button, screen, callback), while a lone
								// 'button' without 'scrn' emits nothing.
								if( !string.IsNullOrEmpty(screen) && !string.IsNullOrEmpty(button) ) {
									finished = true;
									return Yield(9, CallOnParent("setButton",
										Expression.Lift(i), Expression.Lift(button), Expression.Lift(screen), ChangeScreenCallback()));
								}
							}
						}
						// All sections are done, so the terminal state 1 is passed on and MoveNext
						// returns false.
						YieldDefault(1);
						finished = true;
					} finally {
						// An exception during parsing or building leaves finished false, so the
						// enumerator is disposed before the exception propagates.
						if(!finished)
							Dispose();
					}
					return false;
				}

				/// <summary>
				/// Builds `parent = window.newChild(childType)`, so the later calls on parent act
				/// on the newly created child. Both the text block and the item block start with
				/// it.
				/// </summary>
				private BinaryExpression NewChildAssignment(Expression childType) {
					BinaryExpression assignment = new BinaryExpression(LexicalInfo.Empty);
					assignment.Operator = BinaryOperatorType.Assign;
					assignment.Left = Expression.Lift(parent);
					MethodInvocationExpression newChild = new MethodInvocationExpression(LexicalInfo.Empty);
					newChild.Target = new MemberReferenceExpression(LexicalInfo.Empty) { Name = "newChild", Target = Expression.Lift(window) };
					newChild.Arguments = ExpressionCollection.FromArray(new Expression[] { childType });
					assignment.Right = newChild;
					return assignment;
				}

				/// <summary>
				/// Returns a new `WindowChild.CType` node on each call, for use as the target of
				/// the chosen type member.
				/// </summary>
				private static MemberReferenceExpression ChildTypeReference() {
					return new MemberReferenceExpression(LexicalInfo.Empty) {
						Name = "CType",
						Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "WindowChild" }
					};
				}

				/// <summary>
				/// Builds `parent.methodName(...)` with the arguments in the order given.
				/// </summary>
				private MethodInvocationExpression CallOnParent(string methodName, params Expression[] callArguments) {
					MethodInvocationExpression call = new MethodInvocationExpression(LexicalInfo.Empty);
					call.Target = new MemberReferenceExpression(LexicalInfo.Empty) { Name = methodName, Target = Expression.Lift(parent) };
					call.Arguments = ExpressionCollection.FromArray(callArguments);
					return call;
				}

				/// <summary>
				/// Builds the block `{ p | ChangeScreen(p) }`, passed as the last argument of each
				/// button setter, which forwards its parameter to ChangeScreen.
				/// </summary>
				private static BlockExpression ChangeScreenCallback() {
					BlockExpression callback = new BlockExpression(LexicalInfo.Empty);
					callback.Parameters = ParameterDeclarationCollection.FromArray(false, new ParameterDeclaration[] {
						new ParameterDeclaration(LexicalInfo.Empty) { Name = "p" }
					});
					MethodInvocationExpression changeScreen = new MethodInvocationExpression(LexicalInfo.Empty);
					changeScreen.Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "ChangeScreen" };
					changeScreen.Arguments = ExpressionCollection.FromArray(new Expression[] {
						new ReferenceExpression(LexicalInfo.Empty) { Name = "p" }
					});
					Block body = new Block(LexicalInfo.Empty);
					body.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift(changeScreen) });
					callback.Body = body;
					return callback;
				}
			}
		}
	}
}
