/*
 * Expands a `winner_equip` macro statement into one `subs.Add(...)` call whose argument is a
 * closure over an `env` of type `Env`. When run, the closure asks `env` for the winner's index,
 * fetches the character at that index and, if it is not null, calls `equip` on it. The first macro
 * argument is a bare name that becomes a member of `Message`. An optional second bare name becomes
 * a member of `AttachPosition` and is passed to `equip` as a second argument. Any other argument
 * shape throws during expansion, and only the generator path yields nodes.
 */
using System;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;

namespace IxriTia
{
	/// <summary>
	/// Marked serializable and sealed; all expansion work happens in ExpandGeneratorImpl, which
	/// yields exactly one node for each valid macro use.
	/// </summary>
	[Serializable]
	public sealed class Winner_equipMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
	{		
		/// <summary>
		/// Overwritten with the statement being expanded each time ExpandGeneratorImpl starts
		/// enumerating.
		/// </summary>
		MacroStatement __macro;
					
		/// <summary>
		/// Parameterless form leaves the base class to set up its context on its own.
		/// </summary>
		public Winner_equipMacro()
		{
		}
		
		/// <summary>
		/// The base constructor receives the context before this body runs, so the null check fires
		/// only after base construction.
		/// </summary>
		public Winner_equipMacro(CompilerContext context) : base(context)
		{			
			if (null == context) throw new ArgumentNullException("context");
		}
		
		/// <summary>
		/// An iterator method, so the null check and every argument check run only when the caller
		/// starts enumerating, not when the method is called. For example, `winner_equip Foo`
		/// yields `subs.Add({ env as Env | cidx = env.getWinnerIndex(); ch = env.getChar(cidx);
		/// ch.equip(Message.Foo) if ch != null })`.
		/// </summary>
		protected override System.Collections.Generic.IEnumerable<Node> ExpandGeneratorImpl(MacroStatement winner_equip)
		{
			if (null == winner_equip) throw new ArgumentNullException("winner_equip");
			__macro = winner_equip;
			ExpressionCollection arguments = winner_equip.Arguments;
			// The first argument must be a plain name; a literal, call or member access makes `as`
			// give null and fails expansion.
			ReferenceExpression message = arguments[0] as ReferenceExpression;
			if (null == message) throw new Exception("invalid winner_equip argument");
			// One argument: `equip` is called with the `Message` member alone.
			if (1 == arguments.Count)
			{
				// The yielded node is an expression; each node is built with empty lexical info,
				// and position data is left to the lexical-info-preserving base class.
				yield return new MethodInvocationExpression(LexicalInfo.Empty)
				{
					Target = new MemberReferenceExpression(LexicalInfo.Empty)
					{
						Target = new ReferenceExpression(LexicalInfo.Empty)
						{
							Name = "subs",
						},
						Name = "Add",
					},
					Arguments = new ExpressionCollection
					{
						new BlockExpression(LexicalInfo.Empty)
						{
							// The closure's only parameter is named `env` and typed `Env`, which
							// the body uses for both lookups.
							Parameters = ParameterDeclarationCollection.FromArray(false, new ParameterDeclaration[]
							{
								new ParameterDeclaration(LexicalInfo.Empty)
								{
									Name = "env",
									Type = new SimpleTypeReference(LexicalInfo.Empty)
									{
										IsPointer = false,
										Name = "Env",
									},
								},
							}),
							ReturnType = new GenericTypeReference(LexicalInfo.Empty)
							{
								IsPointer = false,
								Name = "IEnumerable",
								GenericArguments = new TypeReferenceCollection
								{
									new SimpleTypeReference(LexicalInfo.Empty)
									{
										// Declares the closure's return type as IEnumerable of
										// `single`.
										IsPointer = false,
										Name = "single",
									},
								},
							},
							Body = new Block(LexicalInfo.Empty)
							{
								Statements = new StatementCollection
								{
									Statement.Lift(new BinaryExpression(LexicalInfo.Empty)
									{
										Operator = BinaryOperatorType.Assign,
										Left = new ReferenceExpression(LexicalInfo.Empty)
										{
											Name = "cidx",
										},
										Right = new MethodInvocationExpression(LexicalInfo.Empty)
										{
											Target = new MemberReferenceExpression(LexicalInfo.Empty)
											{
												Target = new ReferenceExpression(LexicalInfo.Empty)
												{
													Name = "env",
												},
												Name = "getWinnerIndex",
											},
										},
									}),
									Statement.Lift(new BinaryExpression(LexicalInfo.Empty)
									{
										Operator = BinaryOperatorType.Assign,
										Left = new ReferenceExpression(LexicalInfo.Empty)
										{
											Name = "ch",
										},
										Right = new MethodInvocationExpression(LexicalInfo.Empty)
										{
											Target = new MemberReferenceExpression(LexicalInfo.Empty)
											{
												Target = new ReferenceExpression(LexicalInfo.Empty)
												{
													Name = "env",
												},
												Name = "getChar",
											},
											Arguments = new ExpressionCollection
											{
												new ReferenceExpression(LexicalInfo.Empty)
												{
													// Passing `cidx` ties the character lookup to the
													// winner index found in the previous statement.
													Name = "cidx",
												},
											},
										},
									}),
									new ExpressionStatement
									{
										Modifier = new StatementModifier(LexicalInfo.Empty)
										{
											Type = StatementModifierType.If,
											Condition = new BinaryExpression(LexicalInfo.Empty)
											{
												Operator = BinaryOperatorType.Inequality,
												Left = new ReferenceExpression(LexicalInfo.Empty)
												{
													Name = "ch",
												},
												Right = new NullLiteralExpression(LexicalInfo.Empty),
											},
										},
										Expression = new MethodInvocationExpression(LexicalInfo.Empty)
										{
											Target = new MemberReferenceExpression(LexicalInfo.Empty)
											{
												Target = new ReferenceExpression(LexicalInfo.Empty)
												{
													Name = "ch",
												},
												Name = "equip",
											},
											Arguments = new ExpressionCollection
											{
												new MemberReferenceExpression(new ReferenceExpression(LexicalInfo.Empty)
												{
													Name = "Message",
												}, CodeSerializer.LiftName(message)),
											},
										},
									},
								},
							},
						},
					},
				}
				// Ends the one-argument case here, so the second-argument checks below are never
				// reached for it.
				;
				yield break;
			}
			// Reached only with two or more arguments, and the second must also be a plain name,
			// or expansion fails.
			ReferenceExpression attachPosition = arguments[1] as ReferenceExpression;
			if (null == attachPosition) throw new Exception("invalid winner_equip argument");
			// Two arguments: same closure, but `equip` also gets the `AttachPosition` member, for
			// example `winner_equip Foo, Bar` gives `ch.equip(Message.Foo, AttachPosition.Bar)`.
			if (2 == arguments.Count)
			{
				yield return new MethodInvocationExpression(LexicalInfo.Empty)
				{
					Target = new MemberReferenceExpression(LexicalInfo.Empty)
					{
						Target = new ReferenceExpression(LexicalInfo.Empty)
						{
							Name = "subs",
						},
						Name = "Add",
					},
					Arguments = new ExpressionCollection
					{
						new BlockExpression(LexicalInfo.Empty)
						{
							// Parameter list mirrors the one-argument case so both shapes register
							// closures of the same signature.
							Parameters = ParameterDeclarationCollection.FromArray(false, new ParameterDeclaration[]
							{
								new ParameterDeclaration(LexicalInfo.Empty)
								{
									Name = "env",
									Type = new SimpleTypeReference(LexicalInfo.Empty)
									{
										IsPointer = false,
										Name = "Env",
									},
								},
							}),
							ReturnType = new GenericTypeReference(LexicalInfo.Empty)
							{
								IsPointer = false,
								Name = "IEnumerable",
								GenericArguments = new TypeReferenceCollection
								{
									new SimpleTypeReference(LexicalInfo.Empty)
									{
										IsPointer = false,
										Name = "single",
									},
								},
							},
							Body = new Block(LexicalInfo.Empty)
							{
								Statements = new StatementCollection
								{
									Statement.Lift(new BinaryExpression(LexicalInfo.Empty)
									{
										Operator = BinaryOperatorType.Assign,
										Left = new ReferenceExpression(LexicalInfo.Empty)
										{
											Name = "cidx",
										},
										Right = new MethodInvocationExpression(LexicalInfo.Empty)
										{
											Target = new MemberReferenceExpression(LexicalInfo.Empty)
											{
												Target = new ReferenceExpression(LexicalInfo.Empty)
												{
													Name = "env",
												},
												Name = "getWinnerIndex",
											},
										},
									}),
									Statement.Lift(new BinaryExpression(LexicalInfo.Empty)
									{
										Operator = BinaryOperatorType.Assign,
										Left = new ReferenceExpression(LexicalInfo.Empty)
										{
											Name = "ch",
										},
										Right = new MethodInvocationExpression(LexicalInfo.Empty)
										{
											Target = new MemberReferenceExpression(LexicalInfo.Empty)
											{
												Target = new ReferenceExpression(LexicalInfo.Empty)
												{
													Name = "env",
												},
												Name = "getChar",
											},
											Arguments = new ExpressionCollection
											{
												new ReferenceExpression(LexicalInfo.Empty)
												{
													// Same winner lookup as the one-argument case; only
													// the `equip` call below differs.
													Name = "cidx",
												},
											},
										},
									}),
									new ExpressionStatement
									{
										Modifier = new StatementModifier(LexicalInfo.Empty)
										{
											Type = StatementModifierType.If,
											Condition = new BinaryExpression(LexicalInfo.Empty)
											{
												Operator = BinaryOperatorType.Inequality,
												Left = new ReferenceExpression(LexicalInfo.Empty)
												{
													Name = "ch",
												},
												Right = new NullLiteralExpression(LexicalInfo.Empty),
											},
										},
										Expression = new MethodInvocationExpression(LexicalInfo.Empty)
										{
											Target = new MemberReferenceExpression(LexicalInfo.Empty)
											{
												Target = new ReferenceExpression(LexicalInfo.Empty)
												{
													Name = "ch",
												},
												Name = "equip",
											},
											Arguments = new ExpressionCollection
											{
												new MemberReferenceExpression(new ReferenceExpression(LexicalInfo.Empty)
												{
													Name = "Message",
												}, CodeSerializer.LiftName(message)),
												new MemberReferenceExpression(new ReferenceExpression(LexicalInfo.Empty)
												{
													Name = "AttachPosition",
												}, CodeSerializer.LiftName(attachPosition)),
											},
										},
									},
								},
							},
						},
					},
				}
				;
				// Stops after the single yielded node so the fall-through throw below is skipped.
				yield break;
			}
			// Three or more arguments land here, after the first two were each checked as plain
			// names.
			throw new Exception("invalid winner_equip argument");
		}
											
		/// <summary>
		/// Always throws, so this macro works only through the generator expansion above.
		/// </summary>
		protected override Statement ExpandImpl(MacroStatement winner_equip)
		{
			throw new NotImplementedException("Boo installed version is older than the new macro syntax 'winner_equip' is using. Read BOO-1077 for more info.");
		}
	}
}
