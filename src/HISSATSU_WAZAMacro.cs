/*
 * Expands a HISSATSU_WAZA macro statement into one block of three generated statements: a
 * StartPlaySet call taking the setname and wid arguments, a WAIT_WHILE macro statement whose
 * argument is an isCameraPlaying call, and an EndPlaySet call. The invocation must carry exactly
 * three expression arguments, or expansion fails with an exception. Only the generator expansion
 * path yields nodes; the plain expansion path throws.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;

[System.Serializable]
public sealed class HISSATSU_WAZAMacro : LexicalInfoPreservingGeneratorMacro
{
    /// <summary>
    /// Holds the most recent invocation passed to ExpandGeneratorImpl; each expansion overwrites
    /// it.
    /// </summary>
    Boo.Lang.Compiler.Ast.MacroStatement __macro;
    
    public HISSATSU_WAZAMacro()
    {
    }
    
    public HISSATSU_WAZAMacro(Boo.Lang.Compiler.CompilerContext context) : 
            base(context)
    {
        // The base constructor has already received the context by the time this null check runs.
        if ((context == null))
        {
            throw new System.ArgumentNullException("context");
        }
    }
    
    /// <summary>
    /// Because this is an iterator, the null check and argument validation below run on the first
    /// MoveNext of the returned sequence, not when the method is called; the sequence yields
    /// exactly one Block.
    /// </summary>
    protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement HISSATSU_WAZA)
    {
        if ((HISSATSU_WAZA == null))
        {
            throw new System.ArgumentNullException("HISSATSU_WAZA");
        }
        __macro = HISSATSU_WAZA;
        Boo.Lang.Compiler.Ast.MacroStatement macro = HISSATSU_WAZA;
        // Accepts only an invocation named HISSATSU_WAZA with exactly three arguments, each an
        // Expression; two or four arguments, for example, fall through to the exception below.
        if (!((macro.Name == "HISSATSU_WAZA")
                    && (macro.Arguments.Count == 3)
                    && (macro.Arguments[0] is Boo.Lang.Compiler.Ast.Expression)
                    && (macro.Arguments[1] is Boo.Lang.Compiler.Ast.Expression)
                    && (macro.Arguments[2] is Boo.Lang.Compiler.Ast.Expression)))
        {
            throw new System.Exception("`HISSATSU_WAZA` macro invocation argument(s) did not match definition: `HISSATSU_WAZA((sty" +
                    "le as Boo.Lang.Compiler.Ast.Expression), (wid as Boo.Lang.Compiler.Ast.Expression" +
                    "), (setname as Boo.Lang.Compiler.Ast.Expression))`");
        }
        // Arguments are taken by position: index 1 is wid and index 2 is setname, matching the
        // definition quoted in the exception message.
        Boo.Lang.Compiler.Ast.Expression wid = macro.Arguments[1];
        Boo.Lang.Compiler.Ast.Expression setname = macro.Arguments[2];

        // Every generated node uses LexicalInfo.Empty, so none of them carries a source position
        // of its own.
        Boo.Lang.Compiler.Ast.Block block = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);

        Boo.Lang.Compiler.Ast.MethodInvocationExpression startPlaySet = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
        Boo.Lang.Compiler.Ast.ReferenceExpression startTarget = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
        startTarget.Name = "StartPlaySet";
        startPlaySet.Target = startTarget;
        // Argument order in the generated call is setname first, then wid, the reverse of their
        // order in the macro invocation.
        startPlaySet.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Boo.Lang.Compiler.Ast.Expression[2] {
                    Boo.Lang.Compiler.Ast.Expression.Lift(setname),
                    Boo.Lang.Compiler.Ast.Expression.Lift(wid)});

        // The wait is emitted as a nested macro statement with an empty body, so its meaning comes
        // from whatever handles WAIT_WHILE when it is expanded.
        Boo.Lang.Compiler.Ast.MacroStatement waitWhile = new Boo.Lang.Compiler.Ast.MacroStatement(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
        waitWhile.Name = "WAIT_WHILE";
        Boo.Lang.Compiler.Ast.MethodInvocationExpression isCameraPlaying = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
        Boo.Lang.Compiler.Ast.ReferenceExpression cameraTarget = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
        cameraTarget.Name = "isCameraPlaying";
        isCameraPlaying.Target = cameraTarget;
        waitWhile.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Boo.Lang.Compiler.Ast.Expression[1] {
                    isCameraPlaying});
        waitWhile.Body = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);

        Boo.Lang.Compiler.Ast.MethodInvocationExpression endPlaySet = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
        Boo.Lang.Compiler.Ast.ReferenceExpression endTarget = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
        endTarget.Name = "EndPlaySet";
        endPlaySet.Target = endTarget;

        // Order matters: StartPlaySet comes first, the WAIT_WHILE sits between it and EndPlaySet,
        // and Statement.Lift wraps each call expression as a statement.
        block.Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(new Boo.Lang.Compiler.Ast.Statement[3] {
                    Boo.Lang.Compiler.Ast.Statement.Lift(((Boo.Lang.Compiler.Ast.Expression)(startPlaySet))),
                    Boo.Lang.Compiler.Ast.Statement.Lift(((Boo.Lang.Compiler.Ast.Statement)(waitWhile))),
                    Boo.Lang.Compiler.Ast.Statement.Lift(((Boo.Lang.Compiler.Ast.Expression)(endPlaySet)))});
        yield return block;
    }
    
    /// <summary>
    /// The single-statement expansion path always throws; callers must use the generator path
    /// above.
    /// </summary>
    protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement HISSATSU_WAZA)
    {
        throw new System.NotImplementedException("Boo installed version is older than the new macro syntax \'HISSATSU_WAZA\' is using. Read BOO-1077 for more info.");
    }
}
