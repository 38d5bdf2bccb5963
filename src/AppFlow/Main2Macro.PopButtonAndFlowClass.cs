/*
 * Builds Boo compiler AST nodes lazily: each enumerator's MoveNext returns at most one node per
 * call and records in _state where to resume. The button enumerator turns a macro's argument list
 * into a SetButtonText call on lastOpenedPopup(), then one event-wiring node per option that
 * follows. The flow generator wraps the macro body into a class derived from FlowBase2 and named
 * from the source file. Its DoInitialize override assigns InitStateName and then runs that body.
 * Each enumerator finishes by calling YieldDefault(1) and returning false, and state 1 makes every
 * later call return false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using Boo.Lang.Runtime;

namespace AppFlow
{
	public sealed partial class Main2Macro : LexicalInfoPreservingGeneratorMacro
	{
		public sealed partial class PopMacro : LexicalInfoPreservingGeneratorMacro
		{
			internal sealed partial class ButtonGenerator : GenericGenerator<Node>
			{
				internal sealed partial class ButtonEnumerator : GenericGeneratorEnumerator<Node>, IEnumerator
				{
					/// <summary>
					/// Resumes at the step stored in _state. The first call emits the text call,
					/// state 2 sets up the option loop, and states 3 to 5 continue after an
					/// option's node. Example: arguments ("OK", close) produce SetButtonText, then
					/// AddCloseHandler, then the end.
					/// </summary>
					public override bool MoveNext()
					{
						switch (this._state)
						{
							// Iteration has finished, so later calls yield nothing.
							case 1:
								return false;

							// Sets up a loop over argument indices 1 to the argument count,
							// inclusive start, exclusive end. With one argument the start equals
							// the end, so no options are read; step would only go downward if the
							// count were below 1, which the earlier check rules out.
							case 2:
								this.nextIndex = 1;
								this.endIndex = this.argumentCount;
								this.step = 1;
								if (this.endIndex < this.nextIndex)
								{
									this.step = -1;
								}
								break;

							// An option's node was just returned, so no setup is needed and
							// control goes straight to the index check below.
							case 3:
							case 4:
							case 5:
								break;

							default:
								// First call. Index 0 is the button label, so at least one
								// argument is required.
								this.argumentCount = ((ICollection) this.arguments).Count;
								if (this.argumentCount < 1)
								{
									throw new Exception("no arguments for 'text'");
								}
								this.label = Main2Macro.toString(this.arguments[0]);
								// Generated code is lastOpenedPopup().SetButtonText(buttonId,
								// label). State 2 makes the next call set up the option loop.
								return this.Yield(2, new MethodInvocationExpression(LexicalInfo.Empty) { Target=new MemberReferenceExpression(LexicalInfo.Empty) { Name="SetButtonText", Target=new MethodInvocationExpression(LexicalInfo.Empty) { Target=new ReferenceExpression(LexicalInfo.Empty) { Name="lastOpenedPopup" } } }, Arguments=ExpressionCollection.FromArray(Expression.Lift(this.buttonId), Expression.Lift(this.label)) });
						}

						// The end index is exclusive, so arguments[endIndex] is never read and the
						// loop stops once every option has been handled.
						if (this.nextIndex == this.endIndex)
						{
							this.YieldDefault(1);
							return false;
						}

						this.argumentIndex = this.nextIndex;
						// The index advances before any yield, because the yield leaves MoveNext
						// and the next call resumes at the check above.
						this.nextIndex += this.step;
						// Part 0 of the analysed option is its name, compared as code text. Part 1
						// is its value, read only by scrn.
						this.optionParts = Main2Macro.analyseOption(this.arguments[this.argumentIndex]);
						this.optionName = ((Node) this.optionParts[0]).ToCodeString();
						// Generated code assigns method a block calling ChangeScreen(screenName),
						// then registers it via lastOpenedPopup().AddEventHandler(buttonId,
						// method).
						if (this.optionName == "scrn")
						{
							this.screenName = Main2Macro.toString(this.optionParts[1]);
							// A null screen name stops expansion with an error instead of
							// generating the handler.
							if (this.screenName == null)
							{
								throw new Exception("no screen name for 'scrn'");
							}
							return this.Yield(3, new Block(LexicalInfo.Empty) { Statements=StatementCollection.FromArray(new Statement[] { Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator=BinaryOperatorType.Assign, Left=new ReferenceExpression(LexicalInfo.Empty) { Name="method" }, Right=new BlockExpression(LexicalInfo.Empty) { Body=new Block(LexicalInfo.Empty) { Statements=StatementCollection.FromArray(new Statement[] { Statement.Lift(new MethodInvocationExpression(LexicalInfo.Empty) { Target=new ReferenceExpression(LexicalInfo.Empty) { Name="ChangeScreen" }, Arguments=ExpressionCollection.FromArray(Expression.Lift(this.screenName)) }) }) } } }), Statement.Lift(new MethodInvocationExpression(LexicalInfo.Empty) { Target=new MemberReferenceExpression(LexicalInfo.Empty) { Name="AddEventHandler", Target=new MethodInvocationExpression(LexicalInfo.Empty) { Target=new ReferenceExpression(LexicalInfo.Empty) { Name="lastOpenedPopup" } } }, Arguments=ExpressionCollection.FromArray(Expression.Lift(this.buttonId), new ReferenceExpression(LexicalInfo.Empty) { Name="method" }) }) }) });
						}
						if (this.optionName == "close")
						{
							// close takes no value. The popup's close handler is attached for this
							// button.
							return this.Yield(4, new MethodInvocationExpression(LexicalInfo.Empty) { Target=new MemberReferenceExpression(LexicalInfo.Empty) { Name="AddCloseHandler", Target=new MethodInvocationExpression(LexicalInfo.Empty) { Target=new ReferenceExpression(LexicalInfo.Empty) { Name="lastOpenedPopup" } } }, Arguments=ExpressionCollection.FromArray(Expression.Lift(this.buttonId)) });
						}
						// Any option other than scrn, close or logout aborts expansion, and the
						// error message names the option.
						if (!(this.optionName == "logout"))
						{
							throw new Exception(RuntimeServices.op_Addition("unknown property: ", this.optionName));
						}
						// Same shape as scrn, but the handler block calls logout() with no
						// arguments.
						return this.Yield(5, new Block(LexicalInfo.Empty) { Statements=StatementCollection.FromArray(new Statement[] { Statement.Lift(new BinaryExpression(LexicalInfo.Empty) { Operator=BinaryOperatorType.Assign, Left=new ReferenceExpression(LexicalInfo.Empty) { Name="method" }, Right=new BlockExpression(LexicalInfo.Empty) { Body=new Block(LexicalInfo.Empty) { Statements=StatementCollection.FromArray(new Statement[] { Statement.Lift(new MethodInvocationExpression(LexicalInfo.Empty) { Target=new ReferenceExpression(LexicalInfo.Empty) { Name="logout" } }) }) } } }), Statement.Lift(new MethodInvocationExpression(LexicalInfo.Empty) { Target=new MemberReferenceExpression(LexicalInfo.Empty) { Name="AddEventHandler", Target=new MethodInvocationExpression(LexicalInfo.Empty) { Target=new ReferenceExpression(LexicalInfo.Empty) { Name="lastOpenedPopup" } } }, Arguments=ExpressionCollection.FromArray(Expression.Lift(this.buttonId), new ReferenceExpression(LexicalInfo.Empty) { Name="method" }) }) }) });
					}
				}
			}
		}

		/// <summary>
		/// Stores only the macro and its owner. Each GetEnumerator call returns a new enumerator
		/// that builds the class again.
		/// </summary>
		[Serializable]
		internal sealed class Main2Generator : GenericGenerator<Node>
		{
			internal MacroStatement main2;
			internal Main2Macro owner;

			public Main2Generator(MacroStatement main2, Main2Macro self_)
			{
				this.main2 = main2;
				this.owner = self_;
			}

			public override IEnumerator<Node> GetEnumerator()
			{
				return new Main2Macro.Main2Generator.Main2Enumerator(this.main2, this.owner);
			}

			[Serializable]
			internal sealed class Main2Enumerator : GenericGeneratorEnumerator<Node>, IEnumerator
			{
				/// <summary>
				/// These fields keep the AST pieces that MoveNext builds on its first call.
				/// </summary>
				internal Block body;
				internal string fileName;
				internal ExpressionCollection arguments;
				internal int argumentCount;
				internal string initStateName;
				internal ReferenceExpression initStateReference;
				internal BinaryExpression initStateAssignment;
				internal Block initializeBody;
				internal Method initializeMethod;
				internal SimpleTypeReference baseTypeReference;
				internal ClassDefinition flowClass;
				internal MacroStatement main2;
				internal Main2Macro owner;

				public Main2Enumerator(MacroStatement main2, Main2Macro self_)
				{
					this.main2 = main2;
					this.owner = self_;
				}

				/// <summary>
				/// The first call builds and yields the class with state 2, the second call ends
				/// iteration, and later calls return false.
				/// </summary>
				public override bool MoveNext()
				{
					switch (this._state)
					{
						case 1:
							return false;

						case 2:
							this.YieldDefault(1);
							return false;
					}
					if (this.main2 == null)
					{
						throw new ArgumentNullException("main2");
					}
					// The macro is put on the owner and given a new "methods" Hash, replacing any
					// earlier value under that key.
					this.owner.__macro = this.main2;
					this.main2["methods"] = new Hash();
					this.body = this.main2.Body;
					this.fileName = Main2Macro.FileName(this.body);
					this.arguments = this.main2.Arguments;
					this.argumentCount = ((ICollection) this.arguments).Count;
					// With no arguments, InitStateName is assigned string.Empty. Otherwise the
					// first argument is converted, so main2 "start" yields InitStateName =
					// "start".
					this.initStateName = string.Empty;
					if (this.argumentCount > 0)
					{
						this.initStateName = Main2Macro.toString(this.arguments[0]);
					}
					this.flowClass = new ClassDefinition(LexicalInfo.Empty);
					this.flowClass.Name = "$";
					this.initializeMethod = new Method(LexicalInfo.Empty);
					this.initializeMethod.Modifiers = TypeMemberModifiers.Override;
					this.initializeMethod.Name = "DoInitialize";
					this.initializeBody = new Block(LexicalInfo.Empty);
					this.initStateAssignment = new BinaryExpression(LexicalInfo.Empty);
					this.initStateAssignment.Operator = BinaryOperatorType.Assign;
					this.initStateReference = new ReferenceExpression(LexicalInfo.Empty);
					this.initStateReference.Name = "InitStateName";
					this.initStateAssignment.Left = this.initStateReference;
					this.initStateAssignment.Right = Expression.Lift(this.initStateName);
					// The InitStateName assignment comes before the macro's own statements, so
					// code in the body sees it already set.
					this.initializeBody.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift(this.initStateAssignment), Statement.Lift(Statement.Lift(this.main2.Body)) });
					this.initializeMethod.Body = this.initializeBody;
					this.flowClass.Members = TypeMemberCollection.FromArray(new TypeMember[] { this.initializeMethod });
					this.baseTypeReference = new SimpleTypeReference(LexicalInfo.Empty);
					this.baseTypeReference.IsPointer = false;
					this.baseTypeReference.Name = "FlowBase2";
					this.flowClass.BaseTypes = TypeReferenceCollection.FromArray(new TypeReference[] { this.baseTypeReference });
					// The name "$" set earlier is replaced by one derived from the source file
					// name.
					this.flowClass.Name = CodeSerializer.LiftName(this.fileName);
					// State 2 makes the next call end iteration after this single class.
					return this.Yield(2, this.flowClass);
				}
			}
		}
	}
}
