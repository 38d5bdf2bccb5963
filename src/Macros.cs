/*
 * Defines two Boo macros that rewrite a one-argument statement into a polling loop for generator
 * or coroutine code. WAIT_WHILE(cond) becomes a while loop on cond whose body is a single bare
 * yield. WAIT_UNTIL(cond) becomes the same loop on not cond, so each pass hands control back once
 * before the condition is tested again. Both accept exactly one expression argument and throw for
 * anything else, and the generated nodes carry empty lexical info.
 */
using System;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using Boo.Lang.Compiler.TypeSystem;
using Boo.Lang.Compiler.TypeSystem.Services;
using Boo.Lang.Compiler.Util;
using Boo.Lang.Compiler.IO;
using Boo.Lang.Environments;
using Boo.Lang.Runtime;
using System.Collections;

/// <summary>
/// Expands WAIT_WHILE; the loop ends on the first check where the condition is false, so a
/// condition that is false from the start yields nothing.
/// </summary>
[System.Serializable]
public sealed class WAIT_WHILEMacro : LexicalInfoPreservingMacro
{
        Boo.Lang.Compiler.Ast.MacroStatement __macro;
        public WAIT_WHILEMacro()
        {
        }

        /// <summary>
        /// This constructor rejects a null context, while the parameterless one passes none to the
        /// base class.
        /// </summary>
        public WAIT_WHILEMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
        {
                if ((object)context == null)
                        throw new System.ArgumentNullException("context");
        }	

        protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement WAIT_WHILE)
    {
                if ((object)WAIT_WHILE == null)
                        throw new System.ArgumentNullException("WAIT_WHILE");
                // Keeps the statement being expanded, and each call overwrites it.
                __macro = WAIT_WHILE;

                Boo.Lang.Compiler.Ast.MacroStatement statement = WAIT_WHILE;
                if (statement is Boo.Lang.Compiler.Ast.MacroStatement) {
                        if ((statement).Name == "WAIT_WHILE") {
                                // The argument list must hold exactly one expression; zero or
                                // several arguments fall through to the exception below.
                                if (1 == ((System.Collections.ICollection)(statement.Arguments)).Count && ((Boo.Lang.Compiler.Ast.NodeCollection<Boo.Lang.Compiler.Ast.Expression>)(statement.Arguments))[0] is Boo.Lang.Compiler.Ast.Expression) {
                                        Boo.Lang.Compiler.Ast.Expression bexp = ((((Boo.Lang.Compiler.Ast.NodeCollection<Boo.Lang.Compiler.Ast.Expression>)(statement.Arguments)))[0]);
                                        return new Boo.Lang.Compiler.Ast.WhileStatement(Boo.Lang.Compiler.Ast.LexicalInfo.Empty) {Condition = Boo.Lang.Compiler.Ast.Expression.Lift(bexp),Block = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty) {Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(new Boo.Lang.Compiler.Ast.Statement[]{Boo.Lang.Compiler.Ast.Statement.Lift(new Boo.Lang.Compiler.Ast.YieldStatement(Boo.Lang.Compiler.Ast.LexicalInfo.Empty))})}};
                                }
                        }
                }

                throw new System.Exception("`WAIT_WHILE` macro invocation argument(s) did not match definition: `WAIT_WHILE((bexp as Boo.Lang.Compiler.Ast.Expression))`");
    }
}


/// <summary>
/// Mirrors WAIT_WHILE with the condition wrapped in a logical not; a condition that is true at the
/// first check yields nothing.
/// </summary>
[System.Serializable]
public sealed class WAIT_UNTILMacro : LexicalInfoPreservingMacro
{
        MacroStatement __macro;

        public WAIT_UNTILMacro()
        {
        }

        public WAIT_UNTILMacro(CompilerContext context) : base(context)
        {
                if ((object)context == null)
                        throw new System.ArgumentNullException("context");
        }

        protected override Statement ExpandImpl(MacroStatement WAIT_UNTIL)
        {
                if ((object)WAIT_UNTIL == null)
                        throw new System.ArgumentNullException("WAIT_UNTIL");
                __macro = WAIT_UNTIL;

                MacroStatement statement = WAIT_UNTIL;
                if (statement is Boo.Lang.Compiler.Ast.MacroStatement) {
                        if ((statement).Name == "WAIT_UNTIL") {
                                if (1 == ((System.Collections.ICollection)(statement.Arguments)).Count && ((NodeCollection<Expression>)(statement.Arguments))[0] is Expression) {
                                        Boo.Lang.Compiler.Ast.Expression bexp = ((((NodeCollection<Expression>)(statement.Arguments)))[0]);
                                        // Expression.Lift inserts the caller's expression as the
                                        // operand, so it is evaluated again on every pass, after
                                        // each yield.
                                        return new Boo.Lang.Compiler.Ast.WhileStatement(Boo.Lang.Compiler.Ast.LexicalInfo.Empty) {Condition = new Boo.Lang.Compiler.Ast.UnaryExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty) {Operator = Boo.Lang.Compiler.Ast.UnaryOperatorType.LogicalNot,Operand = Boo.Lang.Compiler.Ast.Expression.Lift(bexp)},Block = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty) {Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(new Boo.Lang.Compiler.Ast.Statement[]{Boo.Lang.Compiler.Ast.Statement.Lift(new Boo.Lang.Compiler.Ast.YieldStatement(Boo.Lang.Compiler.Ast.LexicalInfo.Empty))})}};
                                }
                        }
                }

                throw new System.Exception("`WAIT_UNTIL` macro invocation argument(s) did not match definition: `WAIT_UNTIL((bexp as Boo.Lang.Compiler.Ast.Expression))`");
        }
}
