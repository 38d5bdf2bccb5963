/*
 * Provides two macros that switch a named compiler warning off or on from source: each accepts one
 * plain name argument, passes that name to DisableWarning or EnableWarning on the compilation's
 * parameters, and returns null so no statement takes the macro's place. The change is made on the
 * shared context parameters, not on the surrounding code.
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
public sealed class WARN_OFFMacro : LexicalInfoPreservingMacro
{
    /// <summary>
    /// Set to the statement being expanded on each call to ExpandImpl.
    /// </summary>
    Boo.Lang.Compiler.Ast.MacroStatement __macro;
    public WARN_OFFMacro()
    {
    }
    public WARN_OFFMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
    {
        // A null context fails at construction rather than at expansion time.
        if (null == context) throw new ArgumentNullException("context");
        {
        }
    }
    protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement WARN_OFF)
    {
        if (null == WARN_OFF) throw new ArgumentNullException("WARN_OFF");
        {
        }
        this.__macro = WARN_OFF;
        Boo.Lang.Compiler.Ast.MacroStatement _expression_8 = WARN_OFF;
        if (_expression_8 is Boo.Lang.Compiler.Ast.MacroStatement)
        {
            Boo.Lang.Compiler.Ast.MacroStatement _macroStatement_8_1_ = (Boo.Lang.Compiler.Ast.MacroStatement)_expression_8;
            // Exactly one argument, and it must be a reference, so `WARN_OFF SomeWarning` matches
            // while a string literal argument does not.
            if ("WARN_OFF" == _macroStatement_8_1_.Name && 1 == _macroStatement_8_1_.Arguments.Count && _macroStatement_8_1_.Arguments[0] is Boo.Lang.Compiler.Ast.ReferenceExpression)
            {
                Boo.Lang.Compiler.Ast.ReferenceExpression _referenceExpression_8_1_1_ = (Boo.Lang.Compiler.Ast.ReferenceExpression)_macroStatement_8_1_.Arguments[0];
                // The reference's name is passed verbatim; it is not checked against any list of
                // known warnings here.
                string warn = _referenceExpression_8_1_1_.Name;
                this.Context.Parameters.DisableWarning(warn);
                // Returning null means the macro leaves no statement behind; its only effect is
                // the parameter change above.
                return null;
            }
        }
        // Thrown for a wrong argument count or a non-reference argument.
        throw new Exception("`WARN_OFF` macro invocation argument(s) did not match definition: `WARN_OFF((warnname as Boo.Lang.Compiler.Ast.ReferenceExpression))`");
    }
}
[System.Serializable]
public sealed class WARN_ONMacro : LexicalInfoPreservingMacro
{
    /// <summary>
    /// Set to the statement being expanded on each call to ExpandImpl.
    /// </summary>
    Boo.Lang.Compiler.Ast.MacroStatement __macro;
    public WARN_ONMacro()
    {
    }
    public WARN_ONMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
    {
        if (null == context) throw new ArgumentNullException("context");
        {
        }
    }
    protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement WARN_ON)
    {
        if (null == WARN_ON) throw new ArgumentNullException("WARN_ON");
        {
        }
        this.__macro = WARN_ON;
        Boo.Lang.Compiler.Ast.MacroStatement _expression_8 = WARN_ON;
        if (_expression_8 is Boo.Lang.Compiler.Ast.MacroStatement)
        {
            Boo.Lang.Compiler.Ast.MacroStatement _macroStatement_8_1_ = (Boo.Lang.Compiler.Ast.MacroStatement)_expression_8;
            // Same shape as WARN_OFF: one reference argument naming the warning.
            if ("WARN_ON" == _macroStatement_8_1_.Name && 1 == _macroStatement_8_1_.Arguments.Count && _macroStatement_8_1_.Arguments[0] is Boo.Lang.Compiler.Ast.ReferenceExpression)
            {
                Boo.Lang.Compiler.Ast.ReferenceExpression _referenceExpression_8_1_1_ = (Boo.Lang.Compiler.Ast.ReferenceExpression)_macroStatement_8_1_.Arguments[0];
                string warn = _referenceExpression_8_1_1_.Name;
                // Hands the name, unchanged, to EnableWarning on the same parameters WARN_OFF
                // changes.
                this.Context.Parameters.EnableWarning(warn);
                // As with WARN_OFF, no statement replaces the macro.
                return null;
            }
        }
        throw new Exception("`WARN_ON` macro invocation argument(s) did not match definition: `WARN_ON((warnname as Boo.Lang.Compiler.Ast.ReferenceExpression))`");
    }
}
