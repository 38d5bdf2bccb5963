/*
 * These are Boo compiler macros nested in the PLAYER macro, each turning one macro statement in a
 * scene script into generated AST nodes. logo_lose yields a call to BossUI.enable, playtime
 * assigns UnityEngine.Time.timeScale, and effect and effpdmg pass parsed arguments and a body to
 * the emitEffectCode helper. effpdmg first wraps its body in a damage check. Each expansion stores
 * its statement in __macro, which the PLAYER property needs before it can find the enclosing
 * PLAYER macro.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;

namespace ScenePlayer
{
	public sealed partial class PLAYERMacro : LexicalInfoPreservingGeneratorMacro
	{        
		#region Macros
        
        public sealed partial class Logo_loseMacro : LexicalInfoPreservingGeneratorMacro		
		{
			/// <summary>
			/// This is an ordinary internal method, not an override, and it yields exactly one
			/// node: the expression BossUI.enable("/LogoLose").
			/// </summary>
			internal IEnumerable<Node> LogoLoseNodes (Boo.Lang.Compiler.Ast.MacroStatement logo_lose)
			{
				if (null == logo_lose) throw new System.ArgumentNullException ("logo_lose");
				// The statement is recorded so later lookups through the macro can start from it.
				this.__macro = logo_lose;
				yield return new MethodInvocationExpression(
							new MemberReferenceExpression(new ReferenceExpression ("BossUI"), "enable"),
							new StringLiteralExpression ("/LogoLose"));
			}
		}

        //playing時のTimeScaleを調整
        [System.Serializable]
        public sealed class PlaytimeMacro : LexicalInfoPreservingGeneratorMacro		
		{
			/// <summary>
			/// __macro is overwritten on each expansion, and __playerMacro caches the PLAYER lookup
			/// the first time the property is read.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement __macro;
			private Boo.Lang.Compiler.Ast.MacroStatement __playerMacro;

			public PlaytimeMacro ()
			{
			}

			public PlaytimeMacro (CompilerContext context) : base (context)
			{
				if (null == context) throw new System.ArgumentNullException ("context");
			}
			
            //playing中の時間用のスケールを保持する
			override protected IEnumerable<Node> ExpandGeneratorImpl (Boo.Lang.Compiler.Ast.MacroStatement playtime)
			{
				if (null == playtime)   throw new System.ArgumentNullException ("playtime");
				this.__macro = playtime;
				// Exactly one argument is accepted; for example, `playtime 0.5` yields
				// `UnityEngine.Time.timeScale = 0.5`, while zero or two arguments reach the
				// exception below.
				if (playtime.Name == "playtime" && 1 == playtime.Arguments.Count && playtime.Arguments[0] is Expression) {
					var scale = playtime.Arguments[0];
					// The target is built as the chain UnityEngine.Time.timeScale, so the
					// generated assignment names the property by its full path.
					yield return new BinaryExpression(BinaryOperatorType.Assign,
						new MemberReferenceExpression(new MemberReferenceExpression(new ReferenceExpression("UnityEngine"), "Time"), "timeScale"),
						Expression.Lift(scale));
				}
				else {
					throw new System.Exception("`playtime` macro invocation argument(s) did not match definition: `playtime((scale as Boo.Lang.Compiler.Ast.Expression))`");
				}
			}
				
			/// <summary>
			/// This throws for every call, so expansion succeeds only through ExpandGeneratorImpl.
			/// </summary>
			override protected Statement ExpandImpl (Boo.Lang.Compiler.Ast.MacroStatement playtime)
			{
				throw new System.NotImplementedException ("Boo installed version is older than the new macro syntax 'playtime' is using. Read BOO-1077 for more info.");
				
			}

			/// <summary>
			/// The lookup reads __macro, so the property is meaningful only after an expansion has
			/// set it. A null result is not cached, so the search repeats on each read when no
			/// PLAYER parent exists.
			/// </summary>
			Boo.Lang.Compiler.Ast.MacroStatement PLAYER {
				get {
					if (null == this.__playerMacro) {
						this.__playerMacro = this.__macro.GetParentMacroByName ("PLAYER") as Boo.Lang.Compiler.Ast.MacroStatement;
					}
					return this.__playerMacro;
				}
			}
		}

        /// <summary>
        /// The effect macro parses all of its arguments as options and emits its body through the
        /// shared emitEffectCode helper.
        /// </summary>
        [System.Serializable]
        public sealed class EffectMacro : LexicalInfoPreservingGeneratorMacro		
		{
			private Boo.Lang.Compiler.Ast.MacroStatement __macro;
			private Boo.Lang.Compiler.Ast.MacroStatement __playerMacro;

			public EffectMacro ()
			{
			}

			public EffectMacro (CompilerContext context) : base (context)
			{
				if (null == context) throw new System.ArgumentNullException ("context");
			}
			
			override protected IEnumerable<Node> ExpandGeneratorImpl (Boo.Lang.Compiler.Ast.MacroStatement effect)
			{
				if (null == effect)   throw new System.ArgumentNullException ("effect");
				this.__macro = effect;
                // The arguments are analysed once, and each node from emitEffectCode is re-yielded
                // lazily, so no work runs until the compiler enumerates the result.
                var options = analyseEffectArguments(effect.Arguments);
                foreach(var item in emitEffectCode(options, effect.Body)) {
                    yield return item;
                }
			}

			override protected Statement ExpandImpl (Boo.Lang.Compiler.Ast.MacroStatement effect)
			{
				throw new System.NotImplementedException ("Boo installed version is older than the new macro syntax 'effect' is using. Read BOO-1077 for more info.");
				
			}

			Boo.Lang.Compiler.Ast.MacroStatement PLAYER {
				get {
					if (null == this.__playerMacro) {
						this.__playerMacro = this.__macro.GetParentMacroByName ("PLAYER") as Boo.Lang.Compiler.Ast.MacroStatement;
					}
					return this.__playerMacro;
				}
			}
		}

        /// <summary>
        /// The effpdmg macro is like effect, but its first argument is a damage amount applied
        /// before the body runs.
        /// </summary>
        [System.Serializable]
        public sealed class EffpdmgMacro : LexicalInfoPreservingGeneratorMacro		
		{
			private Boo.Lang.Compiler.Ast.MacroStatement __macro;
			private Boo.Lang.Compiler.Ast.MacroStatement __playerMacro;

			public EffpdmgMacro ()
			{
			}

			public EffpdmgMacro (CompilerContext context) : base (context)
			{
				if (null == context) throw new System.ArgumentNullException ("context");
			}
			
			override protected IEnumerable<Node> ExpandGeneratorImpl (Boo.Lang.Compiler.Ast.MacroStatement effpdmg)
			{
				if (null == effpdmg)   throw new System.ArgumentNullException ("effpdmg");
				this.__macro = effpdmg;
				ExpressionCollection args = effpdmg.Arguments;
				int size  = args.Count;
                // At least one argument is required; `as Expression` leaves number null if the
                // first argument is not an Expression.
                if (size <= 0) throw new System.Exception("no arguments");
                var number = args[0] as Expression;

                // The remaining arguments are copied from index 1 onward; for example, `effpdmg
                // 30, a, b` gives number 30 and options parsed from [a, b].
                var rest = new ExpressionCollection();
                for (int i=1; i<size; ++i)
                    rest.Add(args[i]);

                var options = analyseEffectArguments(rest);
                // Wrapping the check and the body in a single block lets emitEffectCode receive
                // one body, just as the effect macro passes it.
                var block = new MacroStatement()
                {
                    Name = "block",
                    Body = new Block()
                    {
                        Statements = { new IfStatement()
                            {
                                // The generated code is `if not noDamageMode: BossUI.decLife(0,
                                // number)` followed by the original body, so in no-damage mode
                                // neither the life decrease nor the body runs.
                                Condition = new UnaryExpression(UnaryOperatorType.LogicalNot,
                                                                new ReferenceExpression("noDamageMode")),
                                TrueBlock = new Block()
                                {
                                    Statements =
                                    { new ExpressionStatement(new MethodInvocationExpression(
                                                                  new MemberReferenceExpression(new ReferenceExpression("BossUI"), "decLife"),
                                                                  new IntegerLiteralExpression(0), Expression.Lift(number))),
                                      Statement.Lift(Statement.Lift(effpdmg.Body))
                                    }
                                }
                            }
                        }
                    }
                };

                foreach(var item in emitEffectCode(options, block.Body)) {
                    yield return item;
                }
			}

            override protected Statement ExpandImpl (Boo.Lang.Compiler.Ast.MacroStatement effpdmg)
			{
				throw new System.NotImplementedException ("Boo installed version is older than the new macro syntax 'effpdmg' is using. Read BOO-1077 for more info.");
				
			}

			Boo.Lang.Compiler.Ast.MacroStatement PLAYER {
				get {
					if (null == this.__playerMacro) {
						this.__playerMacro = this.__macro.GetParentMacroByName ("PLAYER") as Boo.Lang.Compiler.Ast.MacroStatement;
					}
					return this.__playerMacro;
				}
			}

		}

        [System.Serializable]
        public sealed partial class KilleffMacro : LexicalInfoPreservingGeneratorMacro		
		{
			private Boo.Lang.Compiler.Ast.MacroStatement __macro;
			private Boo.Lang.Compiler.Ast.MacroStatement __playerMacro;

			public KilleffMacro ()
			{
			}

			public KilleffMacro (CompilerContext context) : base (context)
			{
				if (null == context) throw new System.ArgumentNullException ("context");
			}

			/// <summary>
			/// This override throws for every call to ExpandImpl.
			/// </summary>
			override protected Statement ExpandImpl (Boo.Lang.Compiler.Ast.MacroStatement killeff)
			{
				throw new System.NotImplementedException ("Boo installed version is older than the new macro syntax 'killeff' is using. Read BOO-1077 for more info.");
				
			}

			/// <summary>
			/// This is the same lazy lookup for the nearest enclosing PLAYER macro, and it depends
			/// on __macro having been assigned.
			/// </summary>
			Boo.Lang.Compiler.Ast.MacroStatement PLAYER {
				get {
					if (null == this.__playerMacro) {
						this.__playerMacro = this.__macro.GetParentMacroByName ("PLAYER") as Boo.Lang.Compiler.Ast.MacroStatement;
					}
					return this.__playerMacro;
				}
			}
        }
		#endregion
	}
}
