/*
 * Turns a `warn` statement with one argument into an `app_warn` macro statement that carries the
 * same message and has an empty body. The macro class hands the statement to a generator, and the
 * generator's enumerator checks the statement's shape and yields the replacement as its single
 * node. A statement of any other shape makes that first step throw. The plain expansion entry
 * point throws as well, so expansion works through the generator path.
 */
using System;
using System.Collections;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using Boo;

namespace ScenePlayer
{	
	[System.SerializableAttribute]
	public sealed class WarnMacro : LexicalInfoPreservingGeneratorMacro
	{
		/// <summary>
		/// Set by the enumerator to the statement being expanded, at the start of each expansion.
		/// </summary>
		private Boo.Lang.Compiler.Ast.MacroStatement __macro;
		
		public WarnMacro()
		{
		}
		
		public WarnMacro(Boo.Lang.Compiler.CompilerContext context) : 
				base(context)
		{
			// This check runs after the base constructor has already received context.
			if ((object)context == null) throw new System.ArgumentNullException("context");
		}

		protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement warn)
		{
			return new WarnMacro.WarnGenerator(warn, this);
		}
		
		protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement warn)
		{
			throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'warn' is using. Read BOO-1077 for more info.");
		}
	
		[System.SerializableAttribute]
		internal sealed class WarnGenerator : Boo.Lang.GenericGenerator<Node>
		{
			internal Boo.Lang.Compiler.Ast.MacroStatement warnStatement;
			
			internal WarnMacro owner;
			
			public WarnGenerator(Boo.Lang.Compiler.Ast.MacroStatement warn, WarnMacro self_)
			{
				warnStatement = warn;
				owner = self_;
			}
			
			/// <summary>
			/// Each call returns a new enumerator over the same statement and owner, so the
			/// expansion can be enumerated again from the start.
			/// </summary>
			public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
			{
				return new WarnMacro.WarnGenerator.WarnEnumerator(warnStatement, owner);
			}		
			
			[System.SerializableAttribute]
			internal sealed class WarnEnumerator : Boo.Lang.GenericGeneratorEnumerator<Node>, System.Collections.IEnumerator
			{
				internal Boo.Lang.Compiler.Ast.MacroStatement node;
				
				internal Boo.Lang.Compiler.Ast.MacroStatement matchedMacro;
				
				internal Boo.Lang.Compiler.Ast.Expression message;
				
				internal Boo.Lang.Compiler.Ast.MacroStatement appWarnMacro;
				
				internal Boo.Lang.Compiler.Ast.MacroStatement warnStatement;
				
				internal WarnMacro owner;
				
				public WarnEnumerator(Boo.Lang.Compiler.Ast.MacroStatement warn, WarnMacro self_)
				{
					warnStatement = warn;
					owner = self_;
				}
				
				/// <summary>
				/// State 0 does the matching and yields, state 2 follows that yield and ends, and
				/// state 1 returns false.
				/// </summary>
				public override bool MoveNext()
				{
					switch (_state)
					{
						case 0:
						{
							break;
						}
						case 1:
						{
							return false;
						}
						case 2:
						{
							YieldDefault(1);
							return false;
						}
					}
					// The null check waits until the first MoveNext, so a null statement fails
					// when enumeration starts, not when the generator is created.
					if (warnStatement == null) throw new System.ArgumentNullException("warn");
					owner.__macro = warnStatement;
					node = warnStatement;
					if (node is Boo.Lang.Compiler.Ast.MacroStatement)
					{
						matchedMacro = node;
						// Requires the name warn and exactly one argument: `warn "a", "b"` or a
						// bare `warn` falls through to the exception below.
						if (matchedMacro.Name == "warn" && matchedMacro.Arguments.Count == 1 && matchedMacro.Arguments[0] is Boo.Lang.Compiler.Ast.Expression)
						{
							message = matchedMacro.Arguments[0];
							appWarnMacro = new Boo.Lang.Compiler.Ast.MacroStatement(LexicalInfo.Empty);
							appWarnMacro.Name = "app_warn";
							appWarnMacro.Arguments = ExpressionCollection.FromArray(new Expression[] 
							{
								Expression.Lift(message)
							});
							// The generated app_warn statement gets an empty block as its body.
							appWarnMacro.Body = new Boo.Lang.Compiler.Ast.Block(LexicalInfo.Empty);
							return Yield(2, appWarnMacro);
						}
					}
					throw new System.Exception("`warn` macro invocation argument(s) did not match definition: `warn(msg)`");
				}
			}
		}
	}
}
