/*
 * Expands the Boo `animset` macro into statements that build a play-set record and register it.
 * AnimsetMacro hands each macro statement to ExpansionGenerator, whose ExpansionEnumerator runs as
 * a small state machine. Its first MoveNext parses the arguments and yields one block; the second
 * yields a guard assignment only when a guard argument was given. The block creates a PlaySetData
 * in `pse`, sets its specname and a bodyGenerator closure wrapping the macro body, then adds it to
 * playSetData and playSetNames and increments animSetSerialNo. Those names, plus Style, Message,
 * Env, CurrentCondition and PlayCondition, are emitted as plain references and must resolve where
 * animset is used.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Boo.Lang.Compiler.Ast;
using Boo.Lang.Runtime;

namespace IxriTia
{
	/// <summary>
	/// Animset accepts the following signatures:
	/// 
	/// animset(StyleName, MessageName) {	body }
	/// animset(StyleName, MessageName, guard) {	body }
	/// animset("setName", StyleName, MessageName) {	body }
	/// animset("setName", StyleName, MessageName, guard) {	body }
	/// </summary>
	[global::System.Serializable]
	public sealed class AnimsetMacro : global::Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
	{
		/// <summary>
		/// Set to the statement under expansion when an enumerator first runs, and overwritten by
		/// each later expansion through the same macro instance.
		/// </summary>
		private global::Boo.Lang.Compiler.Ast.MacroStatement __macro;

		public AnimsetMacro()
		{
		}

		/// <summary>
		/// The base constructor receives the context before this null check runs.
		/// </summary>
		public AnimsetMacro(global::Boo.Lang.Compiler.CompilerContext context) : 
			base(context)
		{

			if ((null == (context as object)))
			{
				throw new global::System.ArgumentNullException("context");
			}
		}

		/// <summary>
		/// Expansion is lazy: nothing is parsed here, and argument errors surface only when the
		/// returned sequence is enumerated.
		/// </summary>
		protected override global::System.Collections.Generic.IEnumerable<global::Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(global::Boo.Lang.Compiler.Ast.MacroStatement animset)
		{
            return new IxriTia.AnimsetMacro.ExpansionGenerator(animset, this);
		}

        /// <summary>
        /// Always throws, so animset can only be expanded through ExpandGeneratorImpl.
        /// </summary>
        protected override global::Boo.Lang.Compiler.Ast.Statement ExpandImpl(global::Boo.Lang.Compiler.Ast.MacroStatement animset)
        {
            throw new NotImplementedException("Boo installed version is older than the new macro syntax 'animset' is using. Read BOO-1077 for more info.");
        }

		[global::System.Serializable()]
		internal sealed class ExpansionGenerator : global::Boo.Lang.GenericGenerator<global::Boo.Lang.Compiler.Ast.Node>
		{
			internal global::Boo.Lang.Compiler.Ast.MacroStatement macro;
			internal global::IxriTia.AnimsetMacro owner;
			public ExpansionGenerator(global::Boo.Lang.Compiler.Ast.MacroStatement animset, global::IxriTia.AnimsetMacro self_)
			{
				this.macro = animset;
				this.owner = self_;
			}

			/// <summary>
			/// Each call builds a fresh enumerator over the same macro and owner, so enumerating
			/// twice parses the arguments and builds the nodes twice.
			/// </summary>
			public override global::System.Collections.Generic.IEnumerator<global::Boo.Lang.Compiler.Ast.Node> GetEnumerator()
			{
				return new IxriTia.AnimsetMacro.ExpansionGenerator.ExpansionEnumerator(macro, owner);
			}

			[global::System.Serializable()]
			internal sealed class ExpansionEnumerator : global::Boo.Lang.GenericGeneratorEnumerator<global::Boo.Lang.Compiler.Ast.Node>, global::System.Collections.IEnumerator
			{
				internal global::Boo.Lang.Compiler.Ast.ExpressionCollection arguments;
				internal int argumentCount;
				internal global::Boo.Lang.Compiler.Ast.ReferenceExpression styleName;
				internal global::Boo.Lang.Compiler.Ast.ReferenceExpression messageName;
				internal global::Boo.Lang.Compiler.Ast.Expression guard;
				/// <summary>
				/// Label shared by the PlaySetData call and the playSetNames entry, built from a
				/// name, a colon and a line number.
				/// </summary>
				internal global::Boo.Lang.Compiler.Ast.Expression setLabel;
				/// <summary>
				/// Position of the next unread argument; it moves past index 0 first when a set
				/// name literal leads.
				/// </summary>
				internal int argumentIndex;
				internal global::Boo.Lang.Compiler.Ast.StringLiteralExpression nameLiteral;
				internal int line;
				/// <summary>
				/// Set name written to pse.specname; it is empty when no literal name was given.
				/// </summary>
				internal string specName;
				internal global::Boo.Lang.Compiler.Ast.MacroStatement macro;
				internal global::IxriTia.AnimsetMacro owner;
				public ExpansionEnumerator(global::Boo.Lang.Compiler.Ast.MacroStatement animset, global::IxriTia.AnimsetMacro self_)
				{
					this.macro = animset;
					this.owner = self_;
				}

				/// <summary>
				/// State 0 parses the arguments, yields the main block and moves to 2. State 2
				/// yields the guard assignment and moves to 3, or ends. State 3 ends. Any other
				/// state, including 1 as set by YieldDefault, returns false.
				/// </summary>
				public override bool MoveNext()
				{
					switch (_state)
					{
						// The null and argument-count errors below are thrown on the first
						// MoveNext, not when ExpandGeneratorImpl is called.
						case 0:
							if ((macro == null))
							{
								throw new global::System.ArgumentNullException("animset");
							}
							owner.__macro = macro;
							arguments = macro.Arguments;
							argumentCount = arguments.Count;
							// Two is the minimum for the unnamed form; the named form is checked
							// again once the name has been consumed.
							if ((argumentCount < 2))
							{
								throw new global::System.Exception("too few arguments for animset");
							}
							styleName = null;
							messageName = null;
							guard = null;
							setLabel = null;
							argumentIndex = 0;
							// A leading string literal marks the named form; any other first
							// argument is read as the style.
							nameLiteral = (arguments[argumentIndex] as StringLiteralExpression);
							if ((nameLiteral == null))
							{
								line = macro.Body.LexicalInfo.Line;
								setLabel = new StringLiteralExpression(RuntimeServices.op_Addition("<unknown>:", line));
								specName = string.Empty;
							}
							else
							{
								setLabel = new StringLiteralExpression(RuntimeServices.op_Addition(RuntimeServices.op_Addition(nameLiteral.Value, ":"), nameLiteral.LexicalInfo.Line));
								specName = nameLiteral.Value;
								argumentIndex = checked(argumentIndex + 1);
							}
							// Once a name is consumed, two arguments are no longer enough:
							// animset("walk", Idle) reads Idle as the style and then fails the
							// next check.
							if ((argumentCount <= argumentIndex))
							{
								throw new global::System.Exception("too few arguments for animset");
							}
							// A style that is not a plain reference becomes null here and is
							// rejected after the message and guard are read.
							styleName = (arguments[argumentIndex] as ReferenceExpression);
							argumentIndex = checked(argumentIndex + 1);
							if ((argumentCount <= argumentIndex))
							{
								throw new global::System.Exception("too few arguments for animset");
							}
							messageName = (arguments[argumentIndex] as ReferenceExpression);
							argumentIndex = checked(argumentIndex + 1);
							// Only one further argument is read, as the guard, and it may be any
							// expression; arguments after it are not examined.
							if ((argumentCount > argumentIndex))
							{
								guard = (arguments[argumentIndex] as Expression);
								argumentIndex = checked(argumentIndex + 1);
							}
							// Style and message must be plain names because they are spliced in as
							// member names on Style and Message.
							if (((styleName == null) 
										|| (messageName == null)))
							{
								throw new global::System.Exception("invalid animset arguments");
							}
							// The statements are emitted in the order pse assignment, specname,
							// bodyGenerator, playSetData.Add, playSetNames.Add, then increment.
							// Every later statement reads pse, so its assignment must come first.
							Block setBlock = new Block(LexicalInfo.Empty);
							// The bodyGenerator closure declares a return type of List of
							// callables from Env to IEnumerable of single. Inside with
							// CurrentCondition it creates `subs` as such a list, splices in the
							// macro body, and returns subs, so the body can refer to subs before
							// it is returned.
							setBlock.Statements = StatementCollection.FromArray(
								Statement.Lift(new BinaryExpression(LexicalInfo.Empty)
								{
									Operator = BinaryOperatorType.Assign,
									Left = new ReferenceExpression(LexicalInfo.Empty) { Name = "pse" },
									Right = new MethodInvocationExpression(LexicalInfo.Empty)
									{
										Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "PlaySetData" },
										Arguments = ExpressionCollection.FromArray(
											Expression.Lift(setLabel),
											new MemberReferenceExpression(new ReferenceExpression(LexicalInfo.Empty) { Name = "Style" }, CodeSerializer.LiftName(styleName)),
											new MemberReferenceExpression(new ReferenceExpression(LexicalInfo.Empty) { Name = "Message" }, CodeSerializer.LiftName(messageName)))
									}
								}),
								Statement.Lift(new BinaryExpression(LexicalInfo.Empty)
								{
									Operator = BinaryOperatorType.Assign,
									Left = new MemberReferenceExpression(LexicalInfo.Empty)
									{
										Name = "specname",
										Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "pse" }
									},
									Right = Expression.Lift(specName)
								}),
								Statement.Lift(new BinaryExpression(LexicalInfo.Empty)
								{
									Operator = BinaryOperatorType.Assign,
									Left = new MemberReferenceExpression(LexicalInfo.Empty)
									{
										Name = "bodyGenerator",
										Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "pse" }
									},
									Right = new BlockExpression(LexicalInfo.Empty)
									{
										ReturnType = new GenericTypeReference(LexicalInfo.Empty)
										{
											Name = "List",
											GenericArguments = TypeReferenceCollection.FromArray(
												new CallableTypeReference(LexicalInfo.Empty)
												{
													Parameters = ParameterDeclarationCollection.FromArray(false,
														new ParameterDeclaration(LexicalInfo.Empty)
														{
															Name = "arg0",
															Type = new SimpleTypeReference(LexicalInfo.Empty) { Name = "Env" }
														}),
													ReturnType = new GenericTypeReference(LexicalInfo.Empty)
													{
														Name = "IEnumerable",
														GenericArguments = TypeReferenceCollection.FromArray(
															new SimpleTypeReference(LexicalInfo.Empty) { Name = "single" })
													}
												})
										},
										Body = new Block(LexicalInfo.Empty)
										{
											Statements = StatementCollection.FromArray(
												Statement.Lift(new MacroStatement(LexicalInfo.Empty)
												{
													Name = "with",
													Arguments = ExpressionCollection.FromArray(
														new ReferenceExpression(LexicalInfo.Empty) { Name = "CurrentCondition" }),
													Body = new Block(LexicalInfo.Empty)
													{
														Statements = StatementCollection.FromArray(
															Statement.Lift(new BinaryExpression(LexicalInfo.Empty)
															{
																Operator = BinaryOperatorType.Assign,
																Left = new ReferenceExpression(LexicalInfo.Empty) { Name = "subs" },
																Right = new MethodInvocationExpression(LexicalInfo.Empty)
																{
																	Target = new GenericReferenceExpression(LexicalInfo.Empty)
																	{
																		Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "List" },
																		GenericArguments = TypeReferenceCollection.FromArray(
																			new CallableTypeReference(LexicalInfo.Empty)
																			{
																				Parameters = ParameterDeclarationCollection.FromArray(false,
																					new ParameterDeclaration(LexicalInfo.Empty)
																					{
																						Name = "arg0",
																						Type = new SimpleTypeReference(LexicalInfo.Empty) { Name = "Env" }
																					}),
																				ReturnType = new GenericTypeReference(LexicalInfo.Empty)
																				{
																					Name = "IEnumerable",
																					GenericArguments = TypeReferenceCollection.FromArray(
																						new SimpleTypeReference(LexicalInfo.Empty) { Name = "single" })
																				}
																			})
																	}
																}
															}),
															Statement.Lift(Statement.Lift((Statement)macro.Body)),
															Statement.Lift(new ReturnStatement(LexicalInfo.Empty)
															{
																Expression = new ReferenceExpression(LexicalInfo.Empty) { Name = "subs" }
															}))
													}
												}))
										}
									}
								}),
								Statement.Lift(new MethodInvocationExpression(LexicalInfo.Empty)
								{
									Target = new MemberReferenceExpression(LexicalInfo.Empty)
									{
										Name = "Add",
										Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "playSetData" }
									},
									Arguments = ExpressionCollection.FromArray(
										new ReferenceExpression(LexicalInfo.Empty) { Name = "pse" })
								}),
								Statement.Lift(new MethodInvocationExpression(LexicalInfo.Empty)
								{
									Target = new MemberReferenceExpression(LexicalInfo.Empty)
									{
										Name = "Add",
										Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "playSetNames" }
									},
									Arguments = ExpressionCollection.FromArray(Expression.Lift(setLabel))
								}),
								Statement.Lift(new UnaryExpression(LexicalInfo.Empty)
								{
									Operator = UnaryOperatorType.Increment,
									Operand = new ReferenceExpression(LexicalInfo.Empty) { Name = "animSetSerialNo" }
								}));
							// Hands back the whole set block as the first expanded node; the next
							// MoveNext resumes at state 2.
							return Yield(2, setBlock);
						case 2:
							// The guard assignment is a separate node that follows the block, so
							// pse already holds the new PlaySetData when pse.guard is set.
							if ((guard != null))
							{
								// The guard expression becomes the returned value of a closure
								// that takes p as PlayCondition and returns bool, evaluated inside
								// with p.
								return Yield(3, new BinaryExpression(LexicalInfo.Empty)
								{
									Operator = BinaryOperatorType.Assign,
									Left = new MemberReferenceExpression(LexicalInfo.Empty)
									{
										Name = "guard",
										Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "pse" }
									},
									Right = new BlockExpression(LexicalInfo.Empty)
									{
										Parameters = ParameterDeclarationCollection.FromArray(false,
											new ParameterDeclaration(LexicalInfo.Empty)
											{
												Name = "p",
												Type = new SimpleTypeReference(LexicalInfo.Empty) { Name = "PlayCondition" }
											}),
										ReturnType = new SimpleTypeReference(LexicalInfo.Empty) { Name = "bool" },
										Body = new Block(LexicalInfo.Empty)
										{
											Statements = StatementCollection.FromArray(
												Statement.Lift(new MacroStatement(LexicalInfo.Empty)
												{
													Name = "with",
													Arguments = ExpressionCollection.FromArray(
														new ReferenceExpression(LexicalInfo.Empty) { Name = "p" }),
													Body = new Block(LexicalInfo.Empty)
													{
														Statements = StatementCollection.FromArray(
															Statement.Lift(new ReturnStatement(LexicalInfo.Empty)
															{
																Expression = Expression.Lift(guard)
															}))
													}
												}))
										}
									}
								});
							}
							// Without a guard the sequence ends after the block, and any further
							// MoveNext calls return false.
							YieldDefault(1);
							return false;
						// Reached after the guard node has been consumed; this ends the sequence.
						case 3:
							YieldDefault(1);
							return false;
						default:
							return false;
					}
				}
			}
		}
	}
}
