/*
 * Implements the Boo compiler macro DEF_CALLAPI("api", funcName, ArgsClass), which expands into
 * one public static method funcName(args as ArgsClass, onSuccess as callable(SyretixApiResponse),
 * onError as callable(OsaError)) as SyretixApiRequestWrap. ExpandGeneratorImpl checks the
 * invocation's shape, then builds the method's AST with the small factory helpers below. The body
 * passes its three parameters and the API name to callApi and returns the resulting request
 * wrapped in SyretixApiRequestWrap. ExpandImpl exists only to throw.
 */
using System;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;

/// <summary >
/// API呼び出しスタブ作成
/// </summary >
[Serializable ()]
public sealed class DEF_CALLAPIMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
{
	/// <summary>
	/// Set to the macro statement on each expansion; it keeps the last one seen.
	/// </summary>
	private Boo.Lang.Compiler.Ast.MacroStatement __macro;

	protected override global::System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl (Boo.Lang.Compiler.Ast.MacroStatement DEF_CALLAPI)
	{
		if (DEF_CALLAPI == null) throw new global::System.ArgumentNullException ("DEF_CALLAPI");
		__macro = DEF_CALLAPI;
		Boo.Lang.Compiler.Ast.MacroStatement ms = DEF_CALLAPI;

		// Exactly three arguments are accepted: a string literal followed by two plain names. For
		// example, DEF_CALLAPI("echo", echo, SyretixEchoApiArgs) passes, while a string variable
		// in the first slot, or a missing third argument, reaches the exception.
		if (ms.Name != "DEF_CALLAPI"
			|| ((global::System.Collections.ICollection)ms.Arguments).Count != 3
			|| !(ms.Arguments[0] is StringLiteralExpression)
			|| !(ms.Arguments[1] is ReferenceExpression)
			|| !(ms.Arguments[2] is ReferenceExpression)) {
			throw new global::System.Exception ("`DEF_CALLAPI` macro invocation argument(s) did not match definition: `DEF_CALLAPI((apiNam" +
				"e as string), (apiFuncName as Boo.Lang.Compiler.Ast.ReferenceExpression), (argu" +
				"mentsCls as Boo.Lang.Compiler.Ast.ReferenceExpression))`");
		}

		string apiName = ((StringLiteralExpression)ms.Arguments[0]).Value;
		ReferenceExpression apiFuncName = (ReferenceExpression)ms.Arguments[1];
		ReferenceExpression argumentsCls = (ReferenceExpression)ms.Arguments[2];

		Method method = new Method (LexicalInfo.Empty);
		method.Modifiers = TypeMemberModifiers.Public | TypeMemberModifiers.Static;

		// args as argumentsCls
		ParameterDeclaration argsParam = new ParameterDeclaration (LexicalInfo.Empty);
		argsParam.Name = "args";
		// Lift turns the third argument's name into a type reference, so args is typed as whatever
		// class the invocation named.
		argsParam.Type = TypeReference.Lift (argumentsCls);

		// onSuccess as callable(SyretixApiResponse)
		ParameterDeclaration onSuccessParam = new ParameterDeclaration (LexicalInfo.Empty);
		onSuccessParam.Name = "onSuccess";
		// The callback types are named by string only; SyretixApiResponse and OsaError must resolve
		// where the macro is expanded.
		onSuccessParam.Type = CreateCallbackType ("SyretixApiResponse");

		// onError as callable(OsaError)
		ParameterDeclaration onErrorParam = new ParameterDeclaration (LexicalInfo.Empty);
		onErrorParam.Name = "onError";
		onErrorParam.Type = CreateCallbackType ("OsaError");

		method.Parameters = ParameterDeclarationCollection.FromArray (false, new ParameterDeclaration[] { argsParam, onSuccessParam, onErrorParam });
		method.ReturnType = CreateSimpleType ("SyretixApiRequestWrap");

		// request as SyretixApiRequest = callApi(apiName, args, onSuccess, onError)
		Declaration declaration = new Declaration (LexicalInfo.Empty);
		declaration.Name = "request";
		declaration.Type = CreateSimpleType ("SyretixApiRequest");

		MethodInvocationExpression callApi = new MethodInvocationExpression (LexicalInfo.Empty);
		// callApi is bound by name only, so whatever scope receives the generated static method
		// must be able to reach a static callApi that accepts these four arguments.
		callApi.Target = CreateReference ("callApi");
		// The API name is embedded as a string literal; the other three arguments refer to the
		// generated method's own parameter names, so they must stay in step with the names set
		// above.
		callApi.Arguments = ExpressionCollection.FromArray (new Expression[] {
			Expression.Lift (apiName),
			CreateReference ("args"),
			CreateReference ("onSuccess"),
			CreateReference ("onError")
		});

		DeclarationStatement requestStatement = new DeclarationStatement (LexicalInfo.Empty);
		requestStatement.Declaration = declaration;
		// Attaching the initializer yields the single statement request as SyretixApiRequest =
		// callApi(...).
		requestStatement.Initializer = callApi;

		// return SyretixApiRequestWrap(request)
		MethodInvocationExpression wrap = new MethodInvocationExpression (LexicalInfo.Empty);
		wrap.Target = CreateReference ("SyretixApiRequestWrap");
		wrap.Arguments = ExpressionCollection.FromArray (new Expression[] { CreateReference ("request") });

		ReturnStatement returnStatement = new ReturnStatement (LexicalInfo.Empty);
		returnStatement.Expression = wrap;

		Block body = new Block (LexicalInfo.Empty);
		body.Statements = StatementCollection.FromArray (new Statement[] { requestStatement, returnStatement });
		method.Body = body;

		// The method name comes from the second argument, so DEF_CALLAPI("echo", echo, ...)
		// produces a method called echo.
		method.Name = CodeSerializer.LiftName (apiFuncName);

		// Each invocation yields exactly one node, the generated method.
		yield return method;
	}

	/// <summary>
	/// Builds callable(arg0 as T) with no return type set; the parameter name arg0 is fixed.
	/// </summary>
	private static CallableTypeReference CreateCallbackType (string argumentTypeName)
	{
		ParameterDeclaration arg0 = new ParameterDeclaration (LexicalInfo.Empty);
		arg0.Name = "arg0";
		arg0.Type = CreateSimpleType (argumentTypeName);

		CallableTypeReference callable = new CallableTypeReference (LexicalInfo.Empty);
		callable.IsPointer = false;
		callable.Parameters = ParameterDeclarationCollection.FromArray (false, new ParameterDeclaration[] { arg0 });
		return callable;
	}

	private static SimpleTypeReference CreateSimpleType (string name)
	{
		SimpleTypeReference type = new SimpleTypeReference (LexicalInfo.Empty);
		type.IsPointer = false;
		type.Name = name;
		return type;
	}

	private static ReferenceExpression CreateReference (string name)
	{
		ReferenceExpression reference = new ReferenceExpression (LexicalInfo.Empty);
		reference.Name = name;
		return reference;
	}

	/// <summary>
	/// Always throws; expansion is expected to go through ExpandGeneratorImpl instead.
	/// </summary>
	protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl (Boo.Lang.Compiler.Ast.MacroStatement DEF_CALLAPI)
	{
		throw new global::System.NotImplementedException ("Boo installed version is older than the new macro syntax \'" + "DEF_CALLAPI" + "\' i" +
			"s using. Read BOO-1077 for more info.");
	}

	public DEF_CALLAPIMacro ()
	{
	}

	public DEF_CALLAPIMacro (Boo.Lang.Compiler.CompilerContext context) : 
			base (context)
	{
		// Rejects a null compiler context.
		if (context == null) throw new global::System.ArgumentNullException ("context");
	}
}
