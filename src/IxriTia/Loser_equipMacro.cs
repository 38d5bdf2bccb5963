/*
 * Implements the loser_equip macro, which turns `loser_equip Name` or `loser_equip Name, Pos` into
 * one statement that calls `subs.Add` with a closure taking `env as Env` and returning
 * `IEnumerable[of single]`. The closure looks up an index with `env.getLoserIndex()`, fetches `ch
 * = env.getChar(cidx)`, and calls `ch.equip(Message.Name)` only when `ch` is not null. The
 * two-argument form also passes `AttachPosition.Pos`. The macro hands expansion to a nested
 * generator, whose enumerator builds the syntax tree on its first MoveNext, yields that single
 * node and then ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using Boo.Lang.Compiler.IO;
using Boo.Lang.Compiler.Steps;

namespace IxriTia
{
	/// <summary>
	/// Expansion only runs through the generator path (ExpandGeneratorImpl). The
	/// statement-returning path is not supported.
	/// </summary>
	[System.Serializable]
	public sealed class	Loser_equipMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
	{
		/// <summary>
		/// Set to the statement being expanded each time an enumerator starts building its node, so
		/// it holds the most recently expanded loser_equip statement.
		/// </summary>
		private Boo.Lang.Compiler.Ast.MacroStatement __macro;
		public Loser_equipMacro()
		{
		}

		/// <summary>
		/// The base constructor receives the context before the null check runs, so a null context
		/// is rejected only after base construction. The parameterless constructor leaves the
		/// context to the base type's defaults.
		/// </summary>
		public Loser_equipMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
		{
			if (null == context) throw new System.ArgumentNullException("context");
		}

		/// <summary>
		/// Nothing is built here. The returned generator only captures the statement and this
		/// macro, and the nodes are created lazily when it is enumerated.
		/// </summary>
		protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement loser_equip)
		{
			return new Loser_equipMacro.ExpandGenerator(loser_equip, this);
		}

		/// <summary>
		/// Always throws, so callers must go through ExpandGeneratorImpl.
		/// </summary>
		protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement loser_equip)
		{
			throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'loser_equip' is using. Read BOO-1077 for more info.");
		}

		/// <summary>
		/// Enumerable wrapper around a single macro statement. Each GetEnumerator call creates a
		/// fresh enumerator, so enumerating it twice builds two separate, equal node trees.
		/// </summary>
		[System.Serializable]
		internal sealed class ExpandGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
		{
			internal Boo.Lang.Compiler.Ast.MacroStatement macroStatement;

			internal Loser_equipMacro macro;

			/// <summary>
			/// Only stores its arguments. Validation is deferred to the enumerator's first
			/// MoveNext.
			/// </summary>
			public ExpandGenerator(Boo.Lang.Compiler.Ast.MacroStatement loser_equip, Loser_equipMacro self_)
			{
				this.macroStatement = loser_equip;
				this.macro = self_;
			}

			/// <summary>
			/// Passes the captured statement and macro into a new enumerator, so enumerators never
			/// share node fields.
			/// </summary>
			public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
			{
				return new Loser_equipMacro.ExpandGenerator.ExpandEnumerator(this.macroStatement, this.macro);
			}

			/// <summary>
			/// State machine that produces exactly one Node, either the one-argument or the
			/// two-argument subs.Add call, and then reports the end of the sequence.
			/// </summary>
			[System.Serializable]
			internal sealed class ExpandEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
			{
				/// <summary>
				/// Each node of the generated tree is kept in its own field. The one-argument
				/// branch fills the plain-named fields and the two-argument branch fills the
				/// attach-prefixed ones. Only addInvocation or attachAddInvocation is yielded, and
				/// every other node is reachable from it.
				/// </summary>
				internal Boo.Lang.Compiler.Ast.ExpressionCollection arguments;

				internal Boo.Lang.Compiler.Ast.ReferenceExpression messageName;

				internal Boo.Lang.Compiler.Ast.ReferenceExpression subsReference;

				internal Boo.Lang.Compiler.Ast.MemberReferenceExpression addReference;

				internal Boo.Lang.Compiler.Ast.SimpleTypeReference envType;

				internal Boo.Lang.Compiler.Ast.ParameterDeclaration envParameter;

				internal Boo.Lang.Compiler.Ast.SimpleTypeReference singleType;

				internal Boo.Lang.Compiler.Ast.GenericTypeReference enumerableType;

				internal Boo.Lang.Compiler.Ast.ReferenceExpression indexTarget;

				internal Boo.Lang.Compiler.Ast.ReferenceExpression indexEnv;

				internal Boo.Lang.Compiler.Ast.MemberReferenceExpression loserIndexReference;

				internal Boo.Lang.Compiler.Ast.MethodInvocationExpression loserIndexInvocation;

				internal Boo.Lang.Compiler.Ast.BinaryExpression indexAssignment;

				internal Boo.Lang.Compiler.Ast.ReferenceExpression charTarget;

				internal Boo.Lang.Compiler.Ast.ReferenceExpression charEnv;

				internal Boo.Lang.Compiler.Ast.MemberReferenceExpression getCharReference;

				internal Boo.Lang.Compiler.Ast.ReferenceExpression charIndexArgument;

				internal Boo.Lang.Compiler.Ast.MethodInvocationExpression getCharInvocation;

				internal Boo.Lang.Compiler.Ast.BinaryExpression charAssignment;

				internal Boo.Lang.Compiler.Ast.ReferenceExpression nullCheckTarget;

				internal Boo.Lang.Compiler.Ast.BinaryExpression nullCheck;

				internal Boo.Lang.Compiler.Ast.StatementModifier ifModifier;

				internal Boo.Lang.Compiler.Ast.ReferenceExpression equipTarget;

				internal Boo.Lang.Compiler.Ast.MemberReferenceExpression equipReference;

				internal Boo.Lang.Compiler.Ast.ReferenceExpression messageReference;

				internal Boo.Lang.Compiler.Ast.MethodInvocationExpression equipInvocation;

				internal Boo.Lang.Compiler.Ast.ExpressionStatement equipStatement;

				/// <summary>
				/// Holds the three statements of the closure in order. The index assignment must
				/// come first because `getChar` reads `cidx`, and `ch` must be assigned before the
				/// guarded equip call reads it.
				/// </summary>
				internal Boo.Lang.Compiler.Ast.Block body;

				internal Boo.Lang.Compiler.Ast.BlockExpression block;

				internal Boo.Lang.Compiler.Ast.MethodInvocationExpression addInvocation;

				internal Boo.Lang.Compiler.Ast.ReferenceExpression positionName;

				internal Boo.Lang.Compiler.Ast.ReferenceExpression attachSubsReference;

				internal Boo.Lang.Compiler.Ast.MemberReferenceExpression attachAddReference;

				internal Boo.Lang.Compiler.Ast.SimpleTypeReference attachEnvType;

				internal Boo.Lang.Compiler.Ast.ParameterDeclaration attachEnvParameter;

				internal Boo.Lang.Compiler.Ast.SimpleTypeReference attachSingleType;

				internal Boo.Lang.Compiler.Ast.GenericTypeReference attachEnumerableType;

				internal Boo.Lang.Compiler.Ast.ReferenceExpression attachIndexTarget;

				internal Boo.Lang.Compiler.Ast.ReferenceExpression attachIndexEnv;

				internal Boo.Lang.Compiler.Ast.MemberReferenceExpression attachLoserIndexReference;

				internal Boo.Lang.Compiler.Ast.MethodInvocationExpression attachLoserIndexInvocation;

				internal Boo.Lang.Compiler.Ast.BinaryExpression attachIndexAssignment;

				internal Boo.Lang.Compiler.Ast.ReferenceExpression attachCharTarget;

				internal Boo.Lang.Compiler.Ast.ReferenceExpression attachCharEnv;

				internal Boo.Lang.Compiler.Ast.MemberReferenceExpression attachGetCharReference;

				internal Boo.Lang.Compiler.Ast.ReferenceExpression attachCharIndexArgument;

				internal Boo.Lang.Compiler.Ast.MethodInvocationExpression attachGetCharInvocation;

				internal Boo.Lang.Compiler.Ast.BinaryExpression attachCharAssignment;

				internal Boo.Lang.Compiler.Ast.ReferenceExpression attachNullCheckTarget;

				internal Boo.Lang.Compiler.Ast.BinaryExpression attachNullCheck;

				internal Boo.Lang.Compiler.Ast.StatementModifier attachIfModifier;

				internal Boo.Lang.Compiler.Ast.ReferenceExpression attachEquipTarget;

				internal Boo.Lang.Compiler.Ast.MemberReferenceExpression attachEquipReference;

				internal Boo.Lang.Compiler.Ast.ReferenceExpression attachMessageReference;

				internal Boo.Lang.Compiler.Ast.ReferenceExpression attachPositionReference;

				internal Boo.Lang.Compiler.Ast.MethodInvocationExpression attachEquipInvocation;

				internal Boo.Lang.Compiler.Ast.ExpressionStatement attachEquipStatement;

				internal Boo.Lang.Compiler.Ast.Block attachBody;

				internal Boo.Lang.Compiler.Ast.BlockExpression attachBlock;

				internal Boo.Lang.Compiler.Ast.MethodInvocationExpression attachAddInvocation;

				/// <summary>
				/// Same statement the generator captured. It is checked for null at the start of
				/// MoveNext, not in the constructor.
				/// </summary>
				internal Boo.Lang.Compiler.Ast.MacroStatement macroStatement;

				internal Loser_equipMacro macro;

				public ExpandEnumerator(Boo.Lang.Compiler.Ast.MacroStatement loser_equip, Loser_equipMacro self_)
				{
					this.macroStatement = loser_equip;
					this.macro = self_;
				}

				/// <summary>
				/// On the first call (any state other than 1, 2 or 3), this validates the
				/// arguments, builds the tree and yields it with state 2 or 3. The next call sees
				/// that state, moves to state 1 and returns false. Every later call then returns
				/// false at once.
				/// </summary>
				public override bool MoveNext()
				{
					switch (this._state)
					{
					case 1:
						return false;
					// States 2 and 3 mark that the node for the one-argument or two-argument form
					// has already been yielded. The sequence ends here, after exactly one element.
					case 2:
					case 3:
						this.YieldDefault(1);
						return false;
					}
					// A null statement surfaces here, on the first MoveNext, rather than when the
					// generator is created.
					if (null == this.macroStatement)
					{
						throw new System.ArgumentNullException("loser_equip");
					}
					// Records the statement on the owning macro instance, shared by every
					// enumerator that instance creates, so it ends up holding whichever expansion
					// ran last.
					this.macro.__macro = this.macroStatement;
					this.arguments = this.macroStatement.Arguments;
					// The first argument must be a bare name such as `Hit`. A string, a call or a
					// dotted name fails the `as` cast, leaves messageName null and triggers the
					// exception below.
					this.messageName = ((Boo.Lang.Compiler.Ast.NodeCollection<Boo.Lang.Compiler.Ast.Expression>)this.arguments)[0] as Boo.Lang.Compiler.Ast.ReferenceExpression;
					if (null == this.messageName)
					{
						throw new System.Exception("invalid winner_equip argument");
					}
					// The argument count chooses the shape. With one argument, the equip call gets
					// only the Message member. With two, it also gets an AttachPosition member.
					// Any other count throws.
					if (((System.Collections.ICollection) this.arguments).Count == 1)
					{
						// Builds the outer `subs.Add(...)` call. Its single argument, the closure,
						// is attached last, once the body is complete.
						this.addInvocation = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						this.addInvocation.Target = (this.addReference = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
							{
								Name = "Add",
								Target = (this.subsReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
									{
										Name = "subs"
									})
							});
						// The closure takes one parameter `env` of type `Env` and declares
						// `IEnumerable[of single]` as its return type, so the expanded code
						// depends on `Env`, `subs` and `single` resolving at the expansion site.
						this.block = new Boo.Lang.Compiler.Ast.BlockExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						this.envParameter = new Boo.Lang.Compiler.Ast.ParameterDeclaration(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
						{
							Name = "env",
							Type = (this.envType = new Boo.Lang.Compiler.Ast.SimpleTypeReference(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
							{
								IsPointer = false,
								Name = "Env"
							})
						};
						this.block.Parameters = Boo.Lang.Compiler.Ast.ParameterDeclarationCollection.FromArray(false, this.envParameter);
						this.block.ReturnType = (this.enumerableType = new Boo.Lang.Compiler.Ast.GenericTypeReference(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
						{
							IsPointer = false,
							Name = "IEnumerable",
							GenericArguments = Boo.Lang.Compiler.Ast.TypeReferenceCollection.FromArray(this.singleType = new Boo.Lang.Compiler.Ast.SimpleTypeReference(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
							{
								IsPointer = false,
								Name = "single"
							})
						});
						// First closure statement, `cidx = env.getLoserIndex()`. The call takes no
						// arguments.
						this.indexAssignment = new Boo.Lang.Compiler.Ast.BinaryExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
						{
							Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Assign,
							Left = (this.indexTarget = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
							{
								Name = "cidx"
							}),
							Right = (this.loserIndexInvocation = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
							{
								Target = (this.loserIndexReference = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
								{
									Name = "getLoserIndex",
									Target = (this.indexEnv = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
									{
										Name = "env"
									})
								})
							})
						};
						// Second closure statement, `ch = env.getChar(cidx)`, which reads the
						// variable assigned by the first statement.
						this.charAssignment = new Boo.Lang.Compiler.Ast.BinaryExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
						{
							Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Assign,
							Left = (this.charTarget = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
							{
								Name = "ch"
							}),
							Right = (this.getCharInvocation = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
							{
								Target = (this.getCharReference = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
								{
									Name = "getChar",
									Target = (this.charEnv = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
									{
										Name = "env"
									})
								}),
								Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(this.charIndexArgument = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
								{
									Name = "cidx"
								})
							})
						};
						// Builds the `if ch != null` suffix so the equip call is skipped when
						// `getChar` returns null and not invoked on a null `ch`.
						this.ifModifier = new Boo.Lang.Compiler.Ast.StatementModifier(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
						{
							Type = Boo.Lang.Compiler.Ast.StatementModifierType.If,
							Condition = (this.nullCheck = new Boo.Lang.Compiler.Ast.BinaryExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
							{
								Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Inequality,
								Left = (this.nullCheckTarget = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
								{
									Name = "ch"
								}),
								Right = new Boo.Lang.Compiler.Ast.NullLiteralExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
							})
						};
						// Created without lexical info, unlike the other nodes, which use
						// LexicalInfo.Empty. The modifier is attached before the expression, and
						// together they form `ch.equip(...) if ch != null`.
						this.equipStatement = new Boo.Lang.Compiler.Ast.ExpressionStatement();
						this.equipStatement.Modifier = this.ifModifier;
						// The argument is `Message.<name>`, with the member name lifted from the
						// first macro argument. For example, `loser_equip Hit` yields
						// `ch.equip(Message.Hit)`.
						this.equipStatement.Expression = (this.equipInvocation = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
						{
							Target = (this.equipReference = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
							{
								Name = "equip",
								Target = (this.equipTarget = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
								{
									Name = "ch"
								})
							}),
							Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(
								new Boo.Lang.Compiler.Ast.MemberReferenceExpression((this.messageReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
								{
									Name = "Message"
								}), Boo.Lang.Compiler.Ast.CodeSerializer.LiftName(this.messageName)))
						});
						// Lift turns each expression or statement into a statement for the
						// collection. The order here fixes the run order of the closure body.
						this.body = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						this.body.Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(
							Boo.Lang.Compiler.Ast.Statement.Lift(this.indexAssignment),
							Boo.Lang.Compiler.Ast.Statement.Lift(this.charAssignment),
							Boo.Lang.Compiler.Ast.Statement.Lift((Boo.Lang.Compiler.Ast.Statement)this.equipStatement));
						this.block.Body = this.body;
						this.addInvocation.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(this.block);
						// Records state 2 and hands back the finished `subs.Add({...})` call as
						// the single yielded node. For `loser_equip Hit`, the result is
						// `subs.Add({ env as Env | cidx = env.getLoserIndex(); ch =
						// env.getChar(cidx); ch.equip(Message.Hit) if ch != null })`.
						return this.Yield(2, this.addInvocation);
					}
					else
					{
						// Two arguments select the attach form. Three or more, like a count other
						// than one or two, fall through to the exception below.
						if (((System.Collections.ICollection) this.arguments).Count == 2)
						{
							// The second argument must also be a bare name, since it becomes the
							// member name after `AttachPosition.`. Anything else is rejected the
							// same way as a bad first argument.
							this.positionName = ((Boo.Lang.Compiler.Ast.NodeCollection<Boo.Lang.Compiler.Ast.Expression>)this.arguments)[1] as Boo.Lang.Compiler.Ast.ReferenceExpression;
							if (null == this.positionName)
							{
								throw new System.Exception("invalid winner_equip argument");
							}
							// From here down, the tree repeats the one-argument construction node
							// for node with fresh nodes in the attach-prefixed fields, differing
							// only in the equip call's arguments.
							this.attachAddInvocation = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
							this.attachAddInvocation.Target = (this.attachAddReference = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
								{
									Name = "Add",
									Target = (this.attachSubsReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
										{
											Name = "subs"
										})
								});
							this.attachBlock = new Boo.Lang.Compiler.Ast.BlockExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
							this.attachEnvParameter = new Boo.Lang.Compiler.Ast.ParameterDeclaration(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
							{
								Name = "env",
								Type = (this.attachEnvType = new Boo.Lang.Compiler.Ast.SimpleTypeReference(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
								{
									IsPointer = false,
									Name = "Env"
								})
							};
							this.attachBlock.Parameters = Boo.Lang.Compiler.Ast.ParameterDeclarationCollection.FromArray(false, this.attachEnvParameter);
							this.attachBlock.ReturnType = (this.attachEnumerableType = new Boo.Lang.Compiler.Ast.GenericTypeReference(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
							{
								IsPointer = false,
								Name = "IEnumerable",
								GenericArguments = Boo.Lang.Compiler.Ast.TypeReferenceCollection.FromArray(this.attachSingleType = new Boo.Lang.Compiler.Ast.SimpleTypeReference(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
								{
									IsPointer = false,
									Name = "single"
								})
							});
							// `cidx = env.getLoserIndex()`, built as in the one-argument branch.
							this.attachIndexAssignment = new Boo.Lang.Compiler.Ast.BinaryExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
							{
								Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Assign,
								Left = (this.attachIndexTarget = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
								{
									Name = "cidx"
								}),
								Right = (this.attachLoserIndexInvocation = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
								{
									Target = (this.attachLoserIndexReference = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
									{
										Name = "getLoserIndex",
										Target = (this.attachIndexEnv = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
										{
											Name = "env"
										})
									})
								})
							};
							this.attachCharAssignment = new Boo.Lang.Compiler.Ast.BinaryExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
							{
								Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Assign,
								Left = (this.attachCharTarget = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
								{
									Name = "ch"
								}),
								Right = (this.attachGetCharInvocation = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
								{
									Target = (this.attachGetCharReference = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
									{
										Name = "getChar",
										Target = (this.attachCharEnv = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
										{
											Name = "env"
										})
									}),
									Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(this.attachCharIndexArgument = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
									{
										Name = "cidx"
									})
								})
							};
							this.attachIfModifier = new Boo.Lang.Compiler.Ast.StatementModifier(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
							{
								Type = Boo.Lang.Compiler.Ast.StatementModifierType.If,
								Condition = (this.attachNullCheck = new Boo.Lang.Compiler.Ast.BinaryExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
								{
									Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Inequality,
									Left = (this.attachNullCheckTarget = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
									{
										Name = "ch"
									}),
									Right = new Boo.Lang.Compiler.Ast.NullLiteralExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
								})
							};
							this.attachEquipStatement = new Boo.Lang.Compiler.Ast.ExpressionStatement();
							this.attachEquipStatement.Modifier = this.attachIfModifier;
							// The equip call gets two arguments in fixed order, the message and
							// then the position. For example, `loser_equip Hit, Back` produces
							// `ch.equip(Message.Hit, AttachPosition.Back) if ch != null`.
							this.attachEquipStatement.Expression = (this.attachEquipInvocation = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
							{
								Target = (this.attachEquipReference = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
								{
									Name = "equip",
									Target = (this.attachEquipTarget = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
									{
										Name = "ch"
									})
								}),
								Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(
									new Boo.Lang.Compiler.Ast.MemberReferenceExpression((this.attachMessageReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
									{
										Name = "Message"
									}), Boo.Lang.Compiler.Ast.CodeSerializer.LiftName(this.messageName)),
									new Boo.Lang.Compiler.Ast.MemberReferenceExpression((this.attachPositionReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
									{
										Name = "AttachPosition"
									}), Boo.Lang.Compiler.Ast.CodeSerializer.LiftName(this.positionName)))
							});
							// Same three-statement order as the one-argument body: index, then
							// character, then the guarded equip.
							this.attachBody = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
							this.attachBody.Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(
								Boo.Lang.Compiler.Ast.Statement.Lift(this.attachIndexAssignment),
								Boo.Lang.Compiler.Ast.Statement.Lift(this.attachCharAssignment),
								Boo.Lang.Compiler.Ast.Statement.Lift((Boo.Lang.Compiler.Ast.Statement)this.attachEquipStatement));
							this.attachBlock.Body = this.attachBody;
							this.attachAddInvocation.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(this.attachBlock);
							// Records state 3 so the next MoveNext ends the sequence. The yielded
							// node is the attach-form `subs.Add(...)` call.
							return this.Yield(3, this.attachAddInvocation);
						}
						else
						{
							// Reached when the macro has zero arguments or more than two. This
							// error uses the same text as the argument-shape errors above.
							throw new System.Exception("invalid winner_equip argument");
						}
					}
				}
			}
		}
	}
}
