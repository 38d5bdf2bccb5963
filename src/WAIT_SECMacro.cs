/*
 * Expands `WAIT_SEC expr` into a block that stores the expression in a temporary and, only when
 * that temporary is greater than zero, emits `yield WaitForSeconds(expr)`. Because the result
 * contains a yield statement, the method it is written in becomes a generator. A zero or negative
 * value yields nothing, so no wait occurs.
 */
using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using Boo.Lang.Compiler.Ast.Visitors;
using Boo.Lang.Compiler.Pipelines;
using Boo.Lang.Compiler.TypeSystem;
using Boo.Lang.Compiler.Steps;
using Boo.Lang.Compiler.Util;
using BooCompiler = Boo.Lang.Compiler.BooCompiler;
[System.Serializable]
public sealed class WAIT_SECMacro : LexicalInfoPreservingMacro
{
    /// <summary>
    /// Set to the statement being expanded on each call to ExpandImpl.
    /// </summary>
    Boo.Lang.Compiler.Ast.MacroStatement __macro;
    public WAIT_SECMacro()
    {
    }
    public WAIT_SECMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
    {
        // A null context fails at construction rather than at expansion time.
        if (null == context) throw new ArgumentNullException("context");
        {
        }
    }
    /// <summary>
    /// Returns a new Block built each call; for `WAIT_SEC 1.5` it assigns 1.5 to the temporary, 1.5
    /// &gt; 0 holds, and `WaitForSeconds(1.5)` is yielded, while `WAIT_SEC 0` assigns 0 and yields
    /// nothing.
    /// </summary>
    protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement WAIT_SEC)
    {
        if (null == WAIT_SEC) throw new ArgumentNullException("WAIT_SEC");
        {
        }
        this.__macro = WAIT_SEC;
        Boo.Lang.Compiler.Ast.MacroStatement _expression_8 = WAIT_SEC;
        if (_expression_8 is Boo.Lang.Compiler.Ast.MacroStatement)
        {
            Boo.Lang.Compiler.Ast.MacroStatement _macroStatement_8_1_ = (Boo.Lang.Compiler.Ast.MacroStatement)_expression_8;
            // Needs the name "WAIT_SEC" and exactly one argument; any expression form is accepted,
            // so only a wrong argument count reaches the exception below.
            if ("WAIT_SEC" == _macroStatement_8_1_.Name && 1 == _macroStatement_8_1_.Arguments.Count && _macroStatement_8_1_.Arguments[0] is Boo.Lang.Compiler.Ast.Expression)
            {
                Boo.Lang.Compiler.Ast.Expression _expression_8_1_1_ = _macroStatement_8_1_.Arguments[0];
                // GetUniqueName gives each expansion its own temporary name, so two WAIT_SEC uses
                // in one method do not share a variable.
                Boo.Lang.Compiler.Ast.ReferenceExpression _tempReference_ = new Boo.Lang.Compiler.Ast.ReferenceExpression(this.Context.GetUniqueName(new string[]{"WAIT_SEC", "temp"}));
                // The comparison is against the integer literal 0, with the assigned temporary on
                // the left.
                return new Boo.Lang.Compiler.Ast.Block(LexicalInfo.Empty)
                {
                    Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(new Statement[] {
                        Boo.Lang.Compiler.Ast.Statement.Lift(new Boo.Lang.Compiler.Ast.BinaryExpression(LexicalInfo.Empty)
                        {
                            Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Assign,
                            Left = Boo.Lang.Compiler.Ast.Expression.Lift(_tempReference_),
                            Right = Boo.Lang.Compiler.Ast.Expression.Lift(_expression_8_1_1_)
                        }),
                        Boo.Lang.Compiler.Ast.Statement.Lift(new Boo.Lang.Compiler.Ast.IfStatement(LexicalInfo.Empty)
                        {
                            Condition = new Boo.Lang.Compiler.Ast.BinaryExpression(LexicalInfo.Empty)
                            {
                                Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.GreaterThan,
                                Left = Boo.Lang.Compiler.Ast.Expression.Lift(_tempReference_),
                                Right = new Boo.Lang.Compiler.Ast.IntegerLiteralExpression(LexicalInfo.Empty) { Value = 0L, IsLong = false }
                            },
                            TrueBlock = new Boo.Lang.Compiler.Ast.Block(LexicalInfo.Empty)
                            {
                                Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(new Statement[] {
                                    Boo.Lang.Compiler.Ast.Statement.Lift(new Boo.Lang.Compiler.Ast.YieldStatement(LexicalInfo.Empty)
                                    {
                                        Expression = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(LexicalInfo.Empty)
                                        {
                                            Target = new Boo.Lang.Compiler.Ast.ReferenceExpression(LexicalInfo.Empty) { Name = "WaitForSeconds" },
                                            Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Boo.Lang.Compiler.Ast.Expression[]{Boo.Lang.Compiler.Ast.Expression.Lift(_expression_8_1_1_)})
                                        }
                                    })
                                })
                            }
                        })
                    })
                };
            }
        }
        // Thrown for zero or more than one argument, or a statement not named WAIT_SEC.
        throw new Exception("`WAIT_SEC` macro invocation argument(s) did not match definition: `WAIT_SEC((time as Boo.Lang.Compiler.Ast.Expression))`");
    }
}
