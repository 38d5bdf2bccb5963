/*
 * Compiler macros that turn a one-argument statement into generated AST nodes. Each class first
 * checks that the invocation has its own name and exactly one non-null argument. It then builds
 * nodes in a lazy iterator that the generator hook returns. Net_errMacro emits a block that
 * converts the argument to a string once and passes that string to three static logging calls. The
 * other two classes read the argument's source file and line but yield no nodes.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;

[Serializable]
public sealed class Net_errMacro : LexicalInfoPreservingGeneratorMacro
{
    private MacroStatement __macro;

    public Net_errMacro()
    {
    }

    public Net_errMacro(CompilerContext context) : base(context)
    {
        if (context == null) throw new ArgumentNullException("context");
    }

    protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement net_err)
    {
        // Because Expand is an iterator, its null and shape checks run only when the caller
        // enumerates the result, not when this method returns.
        return Expand(net_err);
    }

    protected override Statement ExpandImpl(MacroStatement net_err)
    {
        // Only the generator path is supported, so a caller that asks for a single expanded
        // statement gets this exception.
        throw new NotImplementedException("Boo installed version is older than the new macro syntax 'net_err' is using. Read BOO-1077 for more info.");
    }

    private IEnumerable<Node> Expand(MacroStatement net_err)
    {
        if (net_err == null) throw new ArgumentNullException("net_err");
        __macro = net_err;
        // The name must match exactly and exactly one non-null argument is required, so net_err(a,
        // b) or a differently named statement throws here.
        if (net_err.Name != "net_err" || net_err.Arguments.Count != 1 || net_err.Arguments[0] == null)
            throw new Exception("`net_err` macro invocation argument(s) did not match definition: `net_err((msg as Boo.Lang.Compiler.Ast.Expression))`");
        Expression msg = net_err.Arguments[0];

        // A fresh compiler-generated name keeps the temporary from colliding with identifiers
        // already in the user's code around the expansion site.
        var logmsg = new ReferenceExpression(Context.GetUniqueName(new string[] { "app_log", "logmsg" }));

        // $(logmsg) = $(msg).ToString()
        var toString = new MethodInvocationExpression(LexicalInfo.Empty);
        // The argument expression appears only here, so it is evaluated and converted once even
        // though three calls consume the result.
        toString.Target = Member(Expression.Lift(msg), "ToString");
        var assign = new BinaryExpression(LexicalInfo.Empty);
        assign.Operator = BinaryOperatorType.Assign;
        assign.Left = Expression.Lift(logmsg);
        assign.Right = toString;

        var block = new Block(LexicalInfo.Empty);
        // The assignment must come first so the temporary holds the string before any logging call
        // reads it. For net_err("boot failed") the block is logmsg = "boot failed".ToString(),
        // then NetLogger.NetLog, Debug.LogError and a third static Log call, each passed logmsg.
        block.Statements = StatementCollection.FromArray(new Statement[]
        {
            Statement.Lift(assign),
            Statement.Lift(Call("NetLogger", "NetLog", logmsg)),
            Statement.Lift(Call("Debug", "LogError", logmsg)),
            Statement.Lift(Call("TestFlightSDK", "Log", logmsg))
        });
        yield return block;
    }

    /// <summary>
    /// Builds target.name with empty lexical info, matching the rest of the generated nodes.
    /// </summary>
    private static MemberReferenceExpression Member(Expression target, string name)
    {
        var member = new MemberReferenceExpression(LexicalInfo.Empty);
        member.Name = name;
        member.Target = target;
        return member;
    }

    /// <summary>
    /// Produces typeName.methodName(argument), where typeName is a plain reference that binds to
    /// whatever that name means at the expansion site.
    /// </summary>
    private static MethodInvocationExpression Call(string typeName, string methodName, ReferenceExpression argument)
    {
        var type = new ReferenceExpression(LexicalInfo.Empty);
        type.Name = typeName;
        var call = new MethodInvocationExpression(LexicalInfo.Empty);
        call.Target = Member(type, methodName);
        call.Arguments = ExpressionCollection.FromArray(new Expression[] { Expression.Lift(argument) });
        return call;
    }
}

[Serializable]
public sealed class App_logMacro : LexicalInfoPreservingGeneratorMacro
{
    private MacroStatement __macro;

    public App_logMacro()
    {
    }

    public App_logMacro(CompilerContext context) : base(context)
    {
        if (context == null) throw new ArgumentNullException("context");
    }

    protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement app_log)
    {
        return Expand(app_log);
    }

    protected override Statement ExpandImpl(MacroStatement app_log)
    {
        throw new NotImplementedException("Boo installed version is older than the new macro syntax 'app_log' is using. Read BOO-1077 for more info.");
    }

    private IEnumerable<Node> Expand(MacroStatement app_log)
    {
        if (app_log == null) throw new ArgumentNullException("app_log");
        __macro = app_log;
        // Same shape rule as net_err: exactly one non-null argument under the name app_log,
        // otherwise an exception is thrown.
        if (app_log.Name != "app_log" || app_log.Arguments.Count != 1 || app_log.Arguments[0] == null)
            throw new Exception("`app_log` macro invocation argument(s) did not match definition: `app_log((msg as Boo.Lang.Compiler.Ast.Expression))`");
        Expression msg = app_log.Arguments[0];

        // The file name drops directory and extension, so "src/Player.boo" gives "Player", and
        // line is the source line of the argument.
        var file = System.IO.Path.GetFileNameWithoutExtension(msg.LexicalInfo.FileName);
        var line = msg.LexicalInfo.Line;
        var logmsg = new ReferenceExpression(Context.GetUniqueName(new string[] { "app_log", "logmsg" }));
        yield break;
    }
}

[Serializable]
public sealed class App_warnMacro : LexicalInfoPreservingGeneratorMacro
{
    private MacroStatement __macro;

    public App_warnMacro()
    {
    }

    public App_warnMacro(CompilerContext context) : base(context)
    {
        if (context == null) throw new ArgumentNullException("context");
    }

    protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement app_warn)
    {
        return Expand(app_warn);
    }

    protected override Statement ExpandImpl(MacroStatement app_warn)
    {
        throw new NotImplementedException("Boo installed version is older than the new macro syntax 'app_warn' is using. Read BOO-1077 for more info.");
    }

    private IEnumerable<Node> Expand(MacroStatement app_warn)
    {
        if (app_warn == null) throw new ArgumentNullException("app_warn");
        __macro = app_warn;
        // Same shape rule again, under the name app_warn.
        if (app_warn.Name != "app_warn" || app_warn.Arguments.Count != 1 || app_warn.Arguments[0] == null)
            throw new Exception("`app_warn` macro invocation argument(s) did not match definition: `app_warn((msg as Boo.Lang.Compiler.Ast.Expression))`");
        Expression msg = app_warn.Arguments[0];

        var file = System.IO.Path.GetFileNameWithoutExtension(msg.LexicalInfo.FileName);
        var line = msg.LexicalInfo.Line;
        var logmsg = new ReferenceExpression(Context.GetUniqueName(new string[] { "app_log", "logmsg" }));
        yield break;
    }
}
