/*
 * Expands one Boo macro statement into generated syntax for an asynchronous API request. The API
 * name and options come from the macro arguments, and the ok, staterr and err handler blocks come
 * from its body. The generated block clears two status flags, builds a request-argument object,
 * assigns a success closure and an error closure, and calls the API method with those three
 * values. The success closure branches on the response status: on OK it refreshes user data and
 * runs the ok block, otherwise it logs a warning and runs the staterr block. The optional loading
 * start/end statements run before the request and on every completion path. All working values
 * live in enumerator fields, so MoveNext does the whole expansion in one call and finishes on the
 * next.
 */
using System;
using Boo.Lang.Compiler.Ast;

namespace SysaTra
{
	public sealed partial class ReqnmhspapiMacro
	{
		internal sealed partial class ReqnmhspapiGenerator
		{
			internal sealed partial class ReqnmhspapiEnumerator
			{
				/// <summary>
				/// Expands one reqnmhspapi declaration into a single block that resets the status
				/// flags, builds the request arguments, defines success and error handlers and
				/// calls SyretixApi.&lt;name&gt;. State 2 means the block was already yielded, so the
				/// next call only finishes; state 1 is finished.
				/// </summary>
				public override bool MoveNext()
				{
					// Only a fresh enumerator gets past this switch. Any state other than 1 or 2
					// runs the full expansion below.
					switch (_state)
					{
						case 1:
							return false;
						case 2:
							YieldDefault(1);
							return false;
					}

					// The null check comes before anything is read from the macro, so a missing
					// macro fails with a clear argument error.
					if (macroStatement == null)
						throw new ArgumentNullException("reqnmhspapi");
					// The macro is stored on the owning object before argument checks run, so it
					// is recorded even when a later check throws.
					self.__macro = macroStatement;
					arguments = macroStatement.Arguments;
					intValue1 = arguments.Count;
					// At least the API name is required. A bare 'reqnmhspapi' with no arguments is
					// rejected here.
					if (intValue1 < 1)
						throw new Exception("too few arguments for reqnmhspapi");
					// The first argument is expected to be a plain name. Its Name becomes the API
					// method name, the flag-name suffix and the base of the generated type names.
					reference1 = arguments[0] as ReferenceExpression;
					text1 = reference1.Name;
					expressionPairs = new ExpressionPairCollection();
					// The first letter is upper-cased to form the type names. For example,
					// "profileGet" gives "SyretixProfileGetApiArgs" and "APIRespProfileGet". An
					// empty name would make Substring(0, 1) throw.
					text2 = text1.Substring(0, 1).ToUpper() + text1.Substring(1);
					// The request-argument type name may get an 'Ex' suffix from the 'ex' option
					// below. The response type name never does.
					text3 = "Syretix" + text2 + "ApiArgs";
					text4 = "APIResp" + text2;
					block1 = new Block();
					block2 = new Block();

					// This is a counted loop over argument indices 1 up to, but not including, the
					// argument count. The count is at least 1 here, so the step is always +1. For
					// example, (profileGet, ex, a = 1) has count 3 and visits indices 1 and 2. A
					// lone name visits none.
					intValue3 = 1;
					intValue4 = intValue1;
					intValue5 = 1;
					if (intValue4 < intValue3)
						intValue5 = -1;
					while (intValue3 != intValue4)
					{
						intValue2 = intValue3;
						intValue3 += intValue5;
						// Each option is tried as a bare name, an expression pair and a binary
						// expression, in that order. The first match decides how it is handled.
						expression1 = arguments[intValue2];
						reference2 = expression1 as ReferenceExpression;
						binary1 = expression1 as BinaryExpression;
						pair1 = (object)expression1 as ExpressionPair;
						if (reference2 != null)
						{
							text5 = reference2.Name;
							// 'ex' switches the request to the extended argument type, for example
							// SyretixProfileGetApiArgsEx. Giving it twice appends the suffix
							// twice.
							if (text5 == "ex")
							{
								text3 = text3 + "Ex";
							}
							else if (text5 == "nowloading")
							{
								// 'nowloading' builds a statement calling
								// SystemProgram.GetCommonPanelUI().startNowLoading(). Its block
								// replaces the empty block1, which runs just before the API call.
								macro1 = new MacroStatement(LexicalInfo.Empty);
								macro1.Name = "blk";
								block3 = new Block(LexicalInfo.Empty);
								invocation2 = new MethodInvocationExpression(LexicalInfo.Empty);
								member2 = new MemberReferenceExpression(LexicalInfo.Empty);
								member2.Name = "startNowLoading";
								invocation1 = new MethodInvocationExpression(LexicalInfo.Empty);
								member1 = new MemberReferenceExpression(LexicalInfo.Empty);
								member1.Name = "GetCommonPanelUI";
								reference3 = new ReferenceExpression(LexicalInfo.Empty);
								reference3.Name = "SystemProgram";
								member1.Target = reference3;
								invocation1.Target = member1;
								member2.Target = invocation1;
								invocation2.Target = member2;
								block3.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift(invocation2) });
								macro1.Body = block3;
								block1 = macro1.Block;

								// The matching endNowLoading() call goes into block2. That block
								// is spliced into the OK branch, the status-error branch and the
								// error callback, so loading is ended on each completion path.
								macro2 = new MacroStatement(LexicalInfo.Empty);
								macro2.Name = "blk";
								block4 = new Block(LexicalInfo.Empty);
								invocation4 = new MethodInvocationExpression(LexicalInfo.Empty);
								member4 = new MemberReferenceExpression(LexicalInfo.Empty);
								member4.Name = "endNowLoading";
								invocation3 = new MethodInvocationExpression(LexicalInfo.Empty);
								member3 = new MemberReferenceExpression(LexicalInfo.Empty);
								member3.Name = "GetCommonPanelUI";
								reference4 = new ReferenceExpression(LexicalInfo.Empty);
								reference4.Name = "SystemProgram";
								member3.Target = reference4;
								invocation3.Target = member3;
								member4.Target = invocation3;
								invocation4.Target = member4;
								block4.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift(invocation4) });
								macro2.Body = block4;
								block2 = macro2.Block;
							}
							else
							{
								// Any other bare name is an unknown option and stops the
								// expansion.
								throw new Exception("unknown option " + reference2.Name);
							}
						}
						else if (pair1 != null)
						{
							// Pairs are kept as they are and become named arguments of the
							// request-argument constructor.
							expressionPairs.Add(pair1);
						}
						else if (binary1 != null)
						{
							// Only 'name = value' assignments are accepted as options. Any other
							// operator, such as '==', is rejected with the operator shown.
							if (binary1.Operator != BinaryOperatorType.Assign)
								throw new Exception("not '=' but " + binary1.Operator);
							// An assignment such as 'count = 3' becomes the named argument count:
							// 3 on the request-argument constructor.
							expressionPairs.Add(new ExpressionPair(binary1.Left, binary1.Right));
						}
						else
						{
							// Literals, calls and other expression kinds are not valid options.
							throw new Exception("invalid option " + expression1.ToCodeString());
						}
					}

					// All three handler blocks start empty, so a handler the body leaves out
					// simply adds nothing to the generated code.
					block5 = new Block();
					block6 = new Block();
					block7 = new Block();
					// Each body statement is checked in turn. The enumerator is released in the
					// finally block even when a check throws.
					statementEnumerator = macroStatement.Body.Statements.GetEnumerator();
					try
					{
						while (statementEnumerator.MoveNext())
						{
							statement1 = statementEnumerator.Current;
							expressionStatement1 = statement1 as ExpressionStatement;
							// Every body statement must be an expression statement that calls a
							// plain name with exactly one block argument, such as 'ok { ... }' or
							// 'err { ... }'. Each check below rejects one way of breaking that
							// shape.
							if (expressionStatement1 == null)
								throw new Exception("reqnmhspapi does not allow '" + statement1.ToCodeString() + "'.");
							invocation5 = expressionStatement1.Expression as MethodInvocationExpression;
							if (invocation5 == null)
								throw new Exception("reqnmhspapi does not allow '" + expressionStatement1.ToCodeString() + "'.");
							reference5 = invocation5.Target as ReferenceExpression;
							if (reference5 == null)
								throw new Exception("reqnmhspapi does not allow '" + invocation5.Target.ToCodeString() + ".");
							if (invocation5.Arguments.Count != 1)
								throw new Exception("reqnmhspapi does not allow block argument.");
							blockExpression1 = invocation5.Arguments[0] as BlockExpression;
							if (blockExpression1 == null)
								throw new Exception("reqnmhspapi does not allow non block code: " + invocation5.Arguments[0].ToCodeString() + ".");
							// The handler name picks which block to fill. When the same name
							// appears twice, the later block replaces the earlier one.
							if (reference5.Name == "ok")
								block5 = blockExpression1.Body;
							else if (reference5.Name == "staterr")
								block6 = blockExpression1.Body;
							else if (reference5.Name == "err")
								block7 = blockExpression1.Body;
							else
								throw new Exception("'" + reference5.Name + "' block is prohibited in reqnmhspapi macro(ok/staterr/err).");
						}
					}
					finally
					{
						statementEnumerator.Dispose();
					}

					// Builds the request-argument construction, such as
					// SyretixProfileGetApiArgs(a: 1), with no positional arguments and the
					// collected named arguments.
					invocation6 = new MethodInvocationExpression();
					invocation6.Target = new ReferenceExpression(text3);
					invocation6.Arguments = new ExpressionCollection();
					invocation6.NamedArguments = expressionPairs;
					invocation7 = invocation6;
					// The success, error and argument variables get names unique within the
					// compile context, so several expansions in one scope do not clash.
					reference6 = new ReferenceExpression(self.Context.GetUniqueName(new string[] { "reqnmhspapi", "succ" }));
					reference7 = new ReferenceExpression(self.Context.GetUniqueName(new string[] { "reqnmhspapi", "err" }));
					// The two flag names are fixed rather than unique, for example sync_profileGet
					// and err_profileGet. Every expansion for the same API name shares them, and
					// surrounding code can refer to them.
					reference8 = new ReferenceExpression("sync_" + text1);
					reference9 = new ReferenceExpression("err_" + text1);
					reference10 = new ReferenceExpression(self.Context.GetUniqueName(new string[] { "reqnmhspapi", "arg" }));
					// This reference names the response type, for example APIRespProfileGet. The
					// success closure calls it on the response result.
					reference11 = new ReferenceExpression(text4);

					// The outer block holds seven statements in a set order: clear both flags,
					// build the arguments, define the success closure, define the error closure,
					// run block1, then call the API. The closures must be assigned before the call
					// that receives them.
					block18 = new Block(LexicalInfo.Empty);
					Statement[] outerStatements = new Statement[7];

					// sync flag = false
					binary2 = new BinaryExpression(LexicalInfo.Empty);
					binary2.Operator = BinaryOperatorType.Assign;
					binary2.Left = Expression.Lift(reference8);
					boolLiteral1 = new BoolLiteralExpression(LexicalInfo.Empty);
					boolLiteral1.Value = false;
					binary2.Right = boolLiteral1;
					// Resetting the flags first means values left by an earlier request with the
					// same name are cleared before the new one starts.
					outerStatements[0] = Statement.Lift(binary2);

					// error flag = false
					binary3 = new BinaryExpression(LexicalInfo.Empty);
					binary3.Operator = BinaryOperatorType.Assign;
					binary3.Left = Expression.Lift(reference9);
					boolLiteral2 = new BoolLiteralExpression(LexicalInfo.Empty);
					boolLiteral2.Value = false;
					binary3.Right = boolLiteral2;
					outerStatements[1] = Statement.Lift(binary3);

					// request arguments
					binary4 = new BinaryExpression(LexicalInfo.Empty);
					binary4.Operator = BinaryOperatorType.Assign;
					binary4.Left = Expression.Lift(reference10);
					binary4.Right = Expression.Lift(invocation7);
					// The argument object is stored in a uniquely named variable. That variable is
					// passed to the API call and also read back inside the success closure.
					outerStatements[2] = Statement.Lift(binary4);

					// success callback
					binary27 = new BinaryExpression(LexicalInfo.Empty);
					binary27.Operator = BinaryOperatorType.Assign;
					binary27.Left = Expression.Lift(reference6);
					blockExpression2 = new BlockExpression(LexicalInfo.Empty);
					parameter1 = new ParameterDeclaration(LexicalInfo.Empty);
					parameter1.Name = "respbody";
					typeReference1 = new SimpleTypeReference(LexicalInfo.Empty);
					typeReference1.IsPointer = false;
					typeReference1.Name = "SyretixApiResponse";
					parameter1.Type = typeReference1;
					// The success closure takes one parameter, respbody, of type
					// SyretixApiResponse. Its body has six statements, and the ok and staterr
					// blocks are spliced into it.
					blockExpression2.Parameters = ParameterDeclarationCollection.FromArray(false, new ParameterDeclaration[] { parameter1 });
					block16 = new Block(LexicalInfo.Empty);
					Statement[] successStatements = new Statement[6];

					binary5 = new BinaryExpression(LexicalInfo.Empty);
					binary5.Operator = BinaryOperatorType.Assign;
					reference12 = new ReferenceExpression(LexicalInfo.Empty);
					reference12.Name = "arg";
					binary5.Left = reference12;
					// The request-argument object is copied into a local named 'arg'. The spliced
					// ok and staterr blocks, which run later in this closure, can use that name.
					binary5.Right = Expression.Lift(reference10);
					successStatements[0] = Statement.Lift(binary5);

					binary6 = new BinaryExpression(LexicalInfo.Empty);
					binary6.Operator = BinaryOperatorType.Assign;
					reference13 = new ReferenceExpression(LexicalInfo.Empty);
					reference13.Name = "apiresp";
					binary6.Left = reference13;
					invocation8 = new MethodInvocationExpression(LexicalInfo.Empty);
					// The response type is applied to respbody.result, and the result is stored in
					// 'apiresp' for the handler blocks.
					invocation8.Target = Expression.Lift(reference11);
					member5 = new MemberReferenceExpression(LexicalInfo.Empty);
					member5.Name = "result";
					reference14 = new ReferenceExpression(LexicalInfo.Empty);
					reference14.Name = "respbody";
					member5.Target = reference14;
					invocation8.Arguments = ExpressionCollection.FromArray(new Expression[] { member5 });
					binary6.Right = invocation8;
					successStatements[1] = Statement.Lift(binary6);

					binary7 = new BinaryExpression(LexicalInfo.Empty);
					binary7.Operator = BinaryOperatorType.Assign;
					reference15 = new ReferenceExpression(LexicalInfo.Empty);
					reference15.Name = "status";
					binary7.Left = reference15;
					member6 = new MemberReferenceExpression(LexicalInfo.Empty);
					member6.Name = "status";
					reference16 = new ReferenceExpression(LexicalInfo.Empty);
					reference16.Name = "respbody";
					member6.Target = reference16;
					binary7.Right = member6;
					// The raw status is kept in 'status' for the comparison below. 'estatus' holds
					// the same value cast to SyretixApiResponse.Status for the warning text.
					successStatements[2] = Statement.Lift(binary7);

					binary8 = new BinaryExpression(LexicalInfo.Empty);
					binary8.Operator = BinaryOperatorType.Assign;
					reference17 = new ReferenceExpression(LexicalInfo.Empty);
					reference17.Name = "estatus";
					binary8.Left = reference17;
					cast1 = new CastExpression(LexicalInfo.Empty);
					reference18 = new ReferenceExpression(LexicalInfo.Empty);
					reference18.Name = "status";
					cast1.Target = reference18;
					typeReference2 = new SimpleTypeReference(LexicalInfo.Empty);
					typeReference2.IsPointer = false;
					typeReference2.Name = "SyretixApiResponse.Status";
					cast1.Type = typeReference2;
					binary8.Right = cast1;
					successStatements[3] = Statement.Lift(binary8);

					// if status == SyretixApiResponse.Status.OK
					ifStatement2 = new IfStatement(LexicalInfo.Empty);
					binary9 = new BinaryExpression(LexicalInfo.Empty);
					// The condition tests status against SyretixApiResponse.Status.OK. The true
					// branch runs the data updates and the ok block, and the false branch runs the
					// staterr path.
					binary9.Operator = BinaryOperatorType.Equality;
					reference19 = new ReferenceExpression(LexicalInfo.Empty);
					reference19.Name = "status";
					binary9.Left = reference19;
					member8 = new MemberReferenceExpression(LexicalInfo.Empty);
					member8.Name = "OK";
					member7 = new MemberReferenceExpression(LexicalInfo.Empty);
					member7.Name = "Status";
					reference20 = new ReferenceExpression(LexicalInfo.Empty);
					reference20.Name = "SyretixApiResponse";
					member7.Target = reference20;
					member8.Target = member7;
					binary9.Right = member8;
					ifStatement2.Condition = binary9;

					block14 = new Block(LexicalInfo.Empty);
					Statement[] okStatements = new Statement[6];

					// ud = UserData.Instance()
					binary10 = new BinaryExpression(LexicalInfo.Empty);
					// The OK branch holds six statements. First comes 'ud' as UserData.Instance(),
					// which the three update steps after it use.
					binary10.Operator = BinaryOperatorType.Assign;
					reference21 = new ReferenceExpression(LexicalInfo.Empty);
					reference21.Name = "ud";
					binary10.Left = reference21;
					invocation9 = new MethodInvocationExpression(LexicalInfo.Empty);
					member9 = new MemberReferenceExpression(LexicalInfo.Empty);
					member9.Name = "Instance";
					reference22 = new ReferenceExpression(LexicalInfo.Empty);
					reference22.Name = "UserData";
					member9.Target = reference22;
					invocation9.Target = member9;
					binary10.Right = invocation9;
					okStatements[0] = Statement.Lift(binary10);

					// try: player update
					tryStatement1 = new TryStatement(LexicalInfo.Empty);
					// Reads result["playerUpdate"] and passes it to ud.updatePlayerUpdate only
					// when it is not null.
					block8 = new Block(LexicalInfo.Empty);
					Statement[] playerUpdateStatements = new Statement[2];
					binary11 = new BinaryExpression(LexicalInfo.Empty);
					binary11.Operator = BinaryOperatorType.Assign;
					reference23 = new ReferenceExpression(LexicalInfo.Empty);
					reference23.Name = "pup";
					binary11.Left = reference23;
					slicing1 = new SlicingExpression(LexicalInfo.Empty);
					member10 = new MemberReferenceExpression(LexicalInfo.Empty);
					member10.Name = "result";
					reference24 = new ReferenceExpression(LexicalInfo.Empty);
					reference24.Name = "respbody";
					member10.Target = reference24;
					slicing1.Target = member10;
					slice1 = new Slice(LexicalInfo.Empty);
					stringLiteral1 = new StringLiteralExpression(LexicalInfo.Empty);
					stringLiteral1.Value = "playerUpdate";
					slice1.Begin = stringLiteral1;
					slicing1.Indices = SliceCollection.FromArray(new Slice[] { slice1 });
					binary11.Right = slicing1;
					playerUpdateStatements[0] = Statement.Lift(binary11);

					expressionStatement2 = new ExpressionStatement();
					modifier1 = new StatementModifier(LexicalInfo.Empty);
					modifier1.Type = StatementModifierType.If;
					binary12 = new BinaryExpression(LexicalInfo.Empty);
					binary12.Operator = BinaryOperatorType.Inequality;
					reference25 = new ReferenceExpression(LexicalInfo.Empty);
					reference25.Name = "pup";
					binary12.Left = reference25;
					binary12.Right = new NullLiteralExpression(LexicalInfo.Empty);
					modifier1.Condition = binary12;
					expressionStatement2.Modifier = modifier1;
					invocation10 = new MethodInvocationExpression(LexicalInfo.Empty);
					member11 = new MemberReferenceExpression(LexicalInfo.Empty);
					member11.Name = "updatePlayerUpdate";
					reference26 = new ReferenceExpression(LexicalInfo.Empty);
					reference26.Name = "ud";
					member11.Target = reference26;
					invocation10.Target = member11;
					reference27 = new ReferenceExpression(LexicalInfo.Empty);
					reference27.Name = "pup";
					invocation10.Arguments = ExpressionCollection.FromArray(new Expression[] { reference27 });
					expressionStatement2.Expression = invocation10;
					playerUpdateStatements[1] = Statement.Lift(expressionStatement2);
					block8.Statements = StatementCollection.FromArray(playerUpdateStatements);
					tryStatement1.ProtectedBlock = block8;
					handler1 = new ExceptionHandler(LexicalInfo.Empty);
					handler1.Declaration = new Declaration(LexicalInfo.Empty);
					// The handler catches any exception, binds no name and has an empty body. A
					// failure in this update is dropped, and the next steps still run.
					handler1.Flags = ExceptionHandlerFlags.Anonymous | ExceptionHandlerFlags.Untyped;
					handler1.Block = new Block(LexicalInfo.Empty);
					tryStatement1.ExceptionHandlers = ExceptionHandlerCollection.FromArray(new ExceptionHandler[] { handler1 });
					okStatements[1] = Statement.Lift(tryStatement1);

					// try: player data, except for profileGet/battleStart/battleEnter
					tryStatement2 = new TryStatement(LexicalInfo.Empty);
					block10 = new Block(LexicalInfo.Empty);
					// The player-data step is wrapped in a condition that compares the API name
					// with profileGet, battleStart and battleEnter. The step runs only when the
					// name is none of these three.
					ifStatement1 = new IfStatement(LexicalInfo.Empty);
					binary17 = new BinaryExpression(LexicalInfo.Empty);
					binary17.Operator = BinaryOperatorType.And;
					binary15 = new BinaryExpression(LexicalInfo.Empty);
					binary15.Operator = BinaryOperatorType.And;
					binary13 = new BinaryExpression(LexicalInfo.Empty);
					binary13.Operator = BinaryOperatorType.Inequality;
					// The API name is placed into the generated code as a value, so the comparison
					// itself sits in the output rather than being decided during expansion.
					binary13.Left = Expression.Lift(text1);
					stringLiteral2 = new StringLiteralExpression(LexicalInfo.Empty);
					stringLiteral2.Value = "profileGet";
					binary13.Right = stringLiteral2;
					binary15.Left = binary13;
					binary14 = new BinaryExpression(LexicalInfo.Empty);
					binary14.Operator = BinaryOperatorType.Inequality;
					binary14.Left = Expression.Lift(text1);
					stringLiteral3 = new StringLiteralExpression(LexicalInfo.Empty);
					stringLiteral3.Value = "battleStart";
					binary14.Right = stringLiteral3;
					binary15.Right = binary14;
					binary17.Left = binary15;
					binary16 = new BinaryExpression(LexicalInfo.Empty);
					binary16.Operator = BinaryOperatorType.Inequality;
					binary16.Left = Expression.Lift(text1);
					stringLiteral4 = new StringLiteralExpression(LexicalInfo.Empty);
					stringLiteral4.Value = "battleEnter";
					binary16.Right = stringLiteral4;
					binary17.Right = binary16;
					ifStatement1.Condition = binary17;

					block9 = new Block(LexicalInfo.Empty);
					Statement[] playerStatements = new Statement[2];
					binary18 = new BinaryExpression(LexicalInfo.Empty);
					binary18.Operator = BinaryOperatorType.Assign;
					reference28 = new ReferenceExpression(LexicalInfo.Empty);
					reference28.Name = "pd";
					binary18.Left = reference28;
					slicing2 = new SlicingExpression(LexicalInfo.Empty);
					member12 = new MemberReferenceExpression(LexicalInfo.Empty);
					member12.Name = "result";
					reference29 = new ReferenceExpression(LexicalInfo.Empty);
					reference29.Name = "respbody";
					member12.Target = reference29;
					slicing2.Target = member12;
					slice2 = new Slice(LexicalInfo.Empty);
					stringLiteral5 = new StringLiteralExpression(LexicalInfo.Empty);
					stringLiteral5.Value = "player";
					slice2.Begin = stringLiteral5;
					slicing2.Indices = SliceCollection.FromArray(new Slice[] { slice2 });
					binary18.Right = slicing2;
					playerStatements[0] = Statement.Lift(binary18);

					expressionStatement3 = new ExpressionStatement();
					modifier2 = new StatementModifier(LexicalInfo.Empty);
					modifier2.Type = StatementModifierType.If;
					binary19 = new BinaryExpression(LexicalInfo.Empty);
					binary19.Operator = BinaryOperatorType.Inequality;
					reference30 = new ReferenceExpression(LexicalInfo.Empty);
					reference30.Name = "pd";
					binary19.Left = reference30;
					binary19.Right = new NullLiteralExpression(LexicalInfo.Empty);
					modifier2.Condition = binary19;
					expressionStatement3.Modifier = modifier2;
					invocation11 = new MethodInvocationExpression(LexicalInfo.Empty);
					member13 = new MemberReferenceExpression(LexicalInfo.Empty);
					member13.Name = "updatePlayer";
					reference31 = new ReferenceExpression(LexicalInfo.Empty);
					reference31.Name = "ud";
					member13.Target = reference31;
					invocation11.Target = member13;
					reference32 = new ReferenceExpression(LexicalInfo.Empty);
					reference32.Name = "pd";
					invocation11.Arguments = ExpressionCollection.FromArray(new Expression[] { reference32 });
					expressionStatement3.Expression = invocation11;
					playerStatements[1] = Statement.Lift(expressionStatement3);
					block9.Statements = StatementCollection.FromArray(playerStatements);
					ifStatement1.TrueBlock = block9;
					block10.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift(ifStatement1) });
					tryStatement2.ProtectedBlock = block10;
					handler2 = new ExceptionHandler(LexicalInfo.Empty);
					handler2.Declaration = new Declaration(LexicalInfo.Empty);
					handler2.Flags = ExceptionHandlerFlags.Anonymous | ExceptionHandlerFlags.Untyped;
					handler2.Block = new Block(LexicalInfo.Empty);
					tryStatement2.ExceptionHandlers = ExceptionHandlerCollection.FromArray(new ExceptionHandler[] { handler2 });
					// This step is also wrapped in an empty catch-all handler, so a missing or bad
					// "player" entry does not stop the steps after it.
					okStatements[2] = Statement.Lift(tryStatement2);

					// try: user update
					tryStatement3 = new TryStatement(LexicalInfo.Empty);
					block11 = new Block(LexicalInfo.Empty);
					Statement[] userUpdateStatements = new Statement[2];
					// Reads result["userUpdate"] and, when it is not null, passes it to
					// ud.updatePlayerUpdate.
					binary20 = new BinaryExpression(LexicalInfo.Empty);
					binary20.Operator = BinaryOperatorType.Assign;
					reference33 = new ReferenceExpression(LexicalInfo.Empty);
					reference33.Name = "uup";
					binary20.Left = reference33;
					slicing3 = new SlicingExpression(LexicalInfo.Empty);
					member14 = new MemberReferenceExpression(LexicalInfo.Empty);
					member14.Name = "result";
					reference34 = new ReferenceExpression(LexicalInfo.Empty);
					reference34.Name = "respbody";
					member14.Target = reference34;
					slicing3.Target = member14;
					slice3 = new Slice(LexicalInfo.Empty);
					stringLiteral6 = new StringLiteralExpression(LexicalInfo.Empty);
					stringLiteral6.Value = "userUpdate";
					slice3.Begin = stringLiteral6;
					slicing3.Indices = SliceCollection.FromArray(new Slice[] { slice3 });
					binary20.Right = slicing3;
					userUpdateStatements[0] = Statement.Lift(binary20);

					expressionStatement4 = new ExpressionStatement();
					modifier3 = new StatementModifier(LexicalInfo.Empty);
					modifier3.Type = StatementModifierType.If;
					binary21 = new BinaryExpression(LexicalInfo.Empty);
					binary21.Operator = BinaryOperatorType.Inequality;
					reference35 = new ReferenceExpression(LexicalInfo.Empty);
					reference35.Name = "uup";
					binary21.Left = reference35;
					binary21.Right = new NullLiteralExpression(LexicalInfo.Empty);
					modifier3.Condition = binary21;
					expressionStatement4.Modifier = modifier3;
					invocation12 = new MethodInvocationExpression(LexicalInfo.Empty);
					member15 = new MemberReferenceExpression(LexicalInfo.Empty);
					member15.Name = "updatePlayerUpdate";
					reference36 = new ReferenceExpression(LexicalInfo.Empty);
					reference36.Name = "ud";
					member15.Target = reference36;
					invocation12.Target = member15;
					reference37 = new ReferenceExpression(LexicalInfo.Empty);
					reference37.Name = "uup";
					invocation12.Arguments = ExpressionCollection.FromArray(new Expression[] { reference37 });
					expressionStatement4.Expression = invocation12;
					userUpdateStatements[1] = Statement.Lift(expressionStatement4);
					block11.Statements = StatementCollection.FromArray(userUpdateStatements);
					tryStatement3.ProtectedBlock = block11;
					handler3 = new ExceptionHandler(LexicalInfo.Empty);
					handler3.Declaration = new Declaration(LexicalInfo.Empty);
					handler3.Flags = ExceptionHandlerFlags.Anonymous | ExceptionHandlerFlags.Untyped;
					handler3.Block = new Block(LexicalInfo.Empty);
					tryStatement3.ExceptionHandlers = ExceptionHandlerCollection.FromArray(new ExceptionHandler[] { handler3 });
					okStatements[3] = Statement.Lift(tryStatement3);

					// try: ok block, logging any exception
					tryStatement4 = new TryStatement(LexicalInfo.Empty);
					block12 = new Block(LexicalInfo.Empty);
					// The user's ok block is spliced in here, inside its own try statement.
					block12.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift(Statement.Lift((Statement)block5)) });
					tryStatement4.ProtectedBlock = block12;
					handler4 = new ExceptionHandler(LexicalInfo.Empty);
					declaration1 = new Declaration(LexicalInfo.Empty);
					declaration1.Name = "e";
					handler4.Declaration = declaration1;
					// This handler names the exception 'e', so its text can go into the log
					// message.
					handler4.Flags = ExceptionHandlerFlags.Untyped;
					block13 = new Block(LexicalInfo.Empty);
					macro3 = new MacroStatement(LexicalInfo.Empty);
					// An exception from the ok block is logged through app_err as "reqnmhspapi
					// ok_block: " followed by e.ToString(). It does not leave the closure, so
					// block2 and the sync flag that follow still run.
					macro3.Name = "app_err";
					binary22 = new BinaryExpression(LexicalInfo.Empty);
					binary22.Operator = BinaryOperatorType.Addition;
					stringLiteral7 = new StringLiteralExpression(LexicalInfo.Empty);
					stringLiteral7.Value = "reqnmhspapi ok_block: ";
					binary22.Left = stringLiteral7;
					invocation13 = new MethodInvocationExpression(LexicalInfo.Empty);
					member16 = new MemberReferenceExpression(LexicalInfo.Empty);
					member16.Name = "ToString";
					reference38 = new ReferenceExpression(LexicalInfo.Empty);
					reference38.Name = "e";
					member16.Target = reference38;
					invocation13.Target = member16;
					binary22.Right = invocation13;
					macro3.Arguments = ExpressionCollection.FromArray(new Expression[] { binary22 });
					macro3.Body = new Block(LexicalInfo.Empty);
					block13.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift(macro3) });
					handler4.Block = block13;
					tryStatement4.ExceptionHandlers = ExceptionHandlerCollection.FromArray(new ExceptionHandler[] { handler4 });
					okStatements[4] = Statement.Lift(tryStatement4);
					// block2 comes last in the OK branch, after the ok block's try statement, so
					// the loading end runs even when the ok block throws.
					okStatements[5] = Statement.Lift(Statement.Lift((Statement)block2));
					block14.Statements = StatementCollection.FromArray(okStatements);
					ifStatement2.TrueBlock = block14;

					// status error branch
					block15 = new Block(LexicalInfo.Empty);
					Statement[] statusErrorStatements = new Statement[4];
					// On a non-OK status, block2 runs first, before the warning and the staterr
					// block.
					statusErrorStatements[0] = Statement.Lift(Statement.Lift((Statement)block2));
					macro4 = new MacroStatement(LexicalInfo.Empty);
					// app_warn logs the API name and estatus. For example, an API named battleEnd
					// gives "reqnmhspapi=battleEnd estatus=" followed by the status value.
					macro4.Name = "app_warn";
					binary24 = new BinaryExpression(LexicalInfo.Empty);
					binary24.Operator = BinaryOperatorType.Addition;
					binary23 = new BinaryExpression(LexicalInfo.Empty);
					binary23.Operator = BinaryOperatorType.Addition;
					stringLiteral8 = new StringLiteralExpression(LexicalInfo.Empty);
					stringLiteral8.Value = "reqnmhspapi=";
					binary23.Left = stringLiteral8;
					binary23.Right = Expression.Lift(text1);
					binary24.Left = binary23;
					interpolation1 = new ExpressionInterpolationExpression(LexicalInfo.Empty);
					stringLiteral9 = new StringLiteralExpression(LexicalInfo.Empty);
					stringLiteral9.Value = " estatus=";
					reference39 = new ReferenceExpression(LexicalInfo.Empty);
					reference39.Name = "estatus";
					stringLiteral10 = new StringLiteralExpression(LexicalInfo.Empty);
					stringLiteral10.Value = string.Empty;
					interpolation1.Expressions = ExpressionCollection.FromArray(new Expression[] { stringLiteral9, reference39, stringLiteral10 });
					binary24.Right = interpolation1;
					macro4.Arguments = ExpressionCollection.FromArray(new Expression[] { binary24 });
					macro4.Body = new Block(LexicalInfo.Empty);
					statusErrorStatements[1] = Statement.Lift(macro4);
					binary25 = new BinaryExpression(LexicalInfo.Empty);
					binary25.Operator = BinaryOperatorType.Assign;
					// The error flag is set before the staterr block runs, so that block already
					// sees it as true. The sync flag is still false at this point.
					binary25.Left = Expression.Lift(reference9);
					boolLiteral3 = new BoolLiteralExpression(LexicalInfo.Empty);
					boolLiteral3.Value = true;
					binary25.Right = boolLiteral3;
					statusErrorStatements[2] = Statement.Lift(binary25);
					statusErrorStatements[3] = Statement.Lift(Statement.Lift((Statement)block6));
					block15.Statements = StatementCollection.FromArray(statusErrorStatements);
					ifStatement2.FalseBlock = block15;
					// The status branch is the fifth statement of the success closure. The sync
					// flag is set only after either branch has finished.
					successStatements[4] = Statement.Lift(ifStatement2);

					binary26 = new BinaryExpression(LexicalInfo.Empty);
					binary26.Operator = BinaryOperatorType.Assign;
					binary26.Left = Expression.Lift(reference8);
					boolLiteral4 = new BoolLiteralExpression(LexicalInfo.Empty);
					boolLiteral4.Value = true;
					binary26.Right = boolLiteral4;
					// Setting the sync flag last in the success closure marks the request as done
					// only after every update and handler in that closure has run.
					successStatements[5] = Statement.Lift(binary26);
					block16.Statements = StatementCollection.FromArray(successStatements);
					blockExpression2.Body = block16;
					binary27.Right = blockExpression2;
					outerStatements[3] = Statement.Lift(binary27);

					// error callback
					binary30 = new BinaryExpression(LexicalInfo.Empty);
					binary30.Operator = BinaryOperatorType.Assign;
					binary30.Left = Expression.Lift(reference7);
					blockExpression3 = new BlockExpression(LexicalInfo.Empty);
					parameter2 = new ParameterDeclaration(LexicalInfo.Empty);
					parameter2.Name = "errcode";
					typeReference3 = new SimpleTypeReference(LexicalInfo.Empty);
					typeReference3.IsPointer = false;
					typeReference3.Name = "OsaError";
					parameter2.Type = typeReference3;
					// The error closure takes one parameter, errcode, of type OsaError. Its body
					// has four statements.
					blockExpression3.Parameters = ParameterDeclarationCollection.FromArray(false, new ParameterDeclaration[] { parameter2 });
					block17 = new Block(LexicalInfo.Empty);
					Statement[] errorStatements = new Statement[4];
					// The err block runs before the flags change, so inside it both sync and error
					// flags still hold false.
					errorStatements[0] = Statement.Lift(Statement.Lift((Statement)block7));
					binary28 = new BinaryExpression(LexicalInfo.Empty);
					binary28.Operator = BinaryOperatorType.Assign;
					// After the err block, both the sync flag and the error flag are set to true.
					binary28.Left = Expression.Lift(reference8);
					boolLiteral5 = new BoolLiteralExpression(LexicalInfo.Empty);
					boolLiteral5.Value = true;
					binary28.Right = boolLiteral5;
					errorStatements[1] = Statement.Lift(binary28);
					binary29 = new BinaryExpression(LexicalInfo.Empty);
					binary29.Operator = BinaryOperatorType.Assign;
					binary29.Left = Expression.Lift(reference9);
					boolLiteral6 = new BoolLiteralExpression(LexicalInfo.Empty);
					boolLiteral6.Value = true;
					binary29.Right = boolLiteral6;
					errorStatements[2] = Statement.Lift(binary29);
					// block2 comes last in the error closure, so the loading end also runs when
					// the request fails.
					errorStatements[3] = Statement.Lift(Statement.Lift((Statement)block2));
					block17.Statements = StatementCollection.FromArray(errorStatements);
					blockExpression3.Body = block17;
					binary30.Right = blockExpression3;
					outerStatements[4] = Statement.Lift(binary30);

					// block1 sits just before the call. It is empty unless 'nowloading' was given,
					// in which case it starts the loading display.
					outerStatements[5] = Statement.Lift(Statement.Lift((Statement)block1));

					// SyretixApi.<name>(arg, succ, err)
					invocation14 = new MethodInvocationExpression(LexicalInfo.Empty);
					reference40 = new ReferenceExpression(LexicalInfo.Empty);
					reference40.Name = "SyretixApi";
					// The method name is taken from the first macro argument. For example,
					// 'reqnmhspapi profileGet' calls SyretixApi.profileGet.
					invocation14.Target = new MemberReferenceExpression(reference40, CodeSerializer.LiftName(reference1));
					// The call passes the argument variable, the success closure and the error
					// closure, in that order. It uses the unique names chosen above.
					invocation14.Arguments = ExpressionCollection.FromArray(new Expression[] { Expression.Lift(reference10), Expression.Lift(reference6), Expression.Lift(reference7) });
					outerStatements[6] = Statement.Lift(invocation14);
					block18.Statements = StatementCollection.FromArray(outerStatements);

					// Yield records state 2 and hands out the finished block. The next MoveNext
					// sees state 2, moves to state 1 and returns false, so each macro produces
					// exactly one block.
					return Yield(2, block18);
				}
			}
		}
	}
}
