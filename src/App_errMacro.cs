/*
 * Compile-time Boo macro that rewrites `app_err(expr)` into a generated block: it stores
 * `expr.ToString()` in a fresh local, passes that text to `NetLogger.AppLog` with the source file
 * name and line of the argument, then to `Debug.LogError`. Expansion happens in the generator
 * method; the plain statement expansion only throws.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;

using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using Boo.Lang.Compiler.Steps;

[Serializable]
public sealed class App_errMacro : LexicalInfoPreservingGeneratorMacro {
	public App_errMacro()
	{
	}
	
	public App_errMacro(CompilerContext context) : base(context)
	{
		// A null context is rejected here, before the base class stores it.
		if (null == context) throw new ArgumentNullException("context");
	}
	
	private MacroStatement __macro;
	protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement app_err)
	{
		if (null == app_err) throw new ArgumentNullException("app_err");
		__macro = app_err;
		Node node;
		node = app_err;
		MacroStatement macroStatement;
		if ((((macroStatement = (node as MacroStatement))) != null)) {
			MacroStatement macro;
			macro = macroStatement;
			// Only a macro named `app_err` with exactly one non-null argument matches; anything
			// else falls through to the exception below.
			if ("app_err" == macro.Name && 1 == macro.Arguments.Count && null != macro.Arguments[0]) {
				Expression argument;
				argument = macro.Arguments[0];
				var msg = Path.GetFileNameWithoutExtension(argument.LexicalInfo.FileName);
				var line = argument.LexicalInfo.Line;
				// A compiler-unique name keeps several expansions in one scope from clashing.
				var logmsg = new ReferenceExpression(Context.GetUniqueName(new String[] {"app_log","logmsg"}));
				// The argument is evaluated once and its string reused by both logging calls, in
				// this order.
				yield return new Block(LexicalInfo.Empty) {
					Statements = StatementCollection.FromArray(new Statement[] {
						Statement.Lift(new BinaryExpression(LexicalInfo.Empty) {
							Operator = BinaryOperatorType.Assign,
							Left = Expression.Lift(logmsg),
							Right = new MethodInvocationExpression(LexicalInfo.Empty) {
								Target = new MemberReferenceExpression(LexicalInfo.Empty) {
									Name = "ToString",
									Target = Expression.Lift(argument)
								}
							}
						}),
						Statement.Lift(new MethodInvocationExpression(LexicalInfo.Empty) {
							Target = new MemberReferenceExpression(LexicalInfo.Empty) {
								Name = "AppLog",
								Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "NetLogger" }
							},
							Arguments = ExpressionCollection.FromArray(new Expression[] {
								Expression.Lift(logmsg),
								Expression.Lift(msg),
								Expression.Lift(line)
							})
						}),
						Statement.Lift(new MethodInvocationExpression(LexicalInfo.Empty) {
							Target = new MemberReferenceExpression(LexicalInfo.Empty) {
								Name = "LogError",
								Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "Debug" }
							},
							Arguments = ExpressionCollection.FromArray(new Expression[] {
								Expression.Lift(logmsg)
							})
						})
					})
				};
				yield break;
			}
		}
		// Raised for any statement that did not match the pattern above.
		throw new Exception("`app_err` macro invocation argument(s) did not match definition: `app_err((msg as Boo.Lang.Compiler.Ast.Expression))`");
	}
	
	protected override Statement ExpandImpl(MacroStatement app_err)
	{
		throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'app_err' is using. Read BOO-1077 for more info.");
	}
}
