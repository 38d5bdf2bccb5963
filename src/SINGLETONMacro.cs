/*
 * Defines a Boo compiler macro that turns SINGLETON(ClassName, "objectName") into a class derived
 * from NMHBehaviour. ExpandGeneratorImpl checks the two arguments, builds the AST for a static
 * Instance method node by node, and yields one ClassDefinition whose members are the macro body
 * plus that method. The generated Instance looks up a named GameObject, creates and keeps it when
 * missing, then returns the result of SetComponent for the class. ExpandImpl only throws, so all
 * output comes from the generator override.
 */
using System;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using System.Collections.Generic;
using Boo.Lang;
[System.Serializable()]public sealed class SINGLETONMacro: Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro{
	/// <summary>
	/// Holds the macro statement from the latest ExpandGeneratorImpl run; each expansion overwrites
	/// it.
	/// </summary>
	Boo.Lang.Compiler.Ast.MacroStatement __macro;
	public SINGLETONMacro ():base ()
	{
		
 	}
	public SINGLETONMacro (Boo.Lang.Compiler.CompilerContext context):base (context)
	{
		if ((object)(context) == null) throw new System.ArgumentNullException("context");
		
 	}
	/// <summary>
	/// As a C# iterator this body runs only when the caller enumerates it, so even the null and
	/// shape checks are deferred until then; it yields exactly one node.
	/// </summary>
	protected override IEnumerable<Node> ExpandGeneratorImpl (MacroStatement SINGLETON)
	{
		if ((object)(SINGLETON) == null) throw new System.ArgumentNullException("SINGLETON");
		__macro = SINGLETON;
		// The call must match exactly: name "SINGLETON", two arguments, the first a bare reference
		// and the second a string literal; a quoted class name or a third argument throws.
		if (!(SINGLETON.Name == "SINGLETON"
			&& 2 == SINGLETON.Arguments.Count
			&& SINGLETON.Arguments[0] is ReferenceExpression
			&& SINGLETON.Arguments[1] is StringLiteralExpression)) {
			throw new System.Exception("`SINGLETON` macro invocation argument(s) did not match definition: `SINGLETON((classname as Boo.Lang.Compiler.Ast.ReferenceExpression), (objname as Boo.Lang.Compiler.Ast.StringLiteralExpression))`");
		}
		ReferenceExpression classname = (ReferenceExpression)SINGLETON.Arguments[0];
		StringLiteralExpression objname = (StringLiteralExpression)SINGLETON.Arguments[1];

		ClassDefinition singletonClass = new ClassDefinition(LexicalInfo.Empty);

		Method instance = new Method(LexicalInfo.Empty);
		instance.Modifiers = TypeMemberModifiers.Static;
		instance.Name = "Instance";
		// The classname expression is lifted twice, here and as the generic argument below, so the
		// return type and the component type name the same class.
		instance.ReturnType = TypeReference.Lift(classname);

		// oname = <objname>
		BinaryExpression assignName = new BinaryExpression(LexicalInfo.Empty) {
			Operator = BinaryOperatorType.Assign,
			Left = new ReferenceExpression(LexicalInfo.Empty) { Name = "oname" },
			Right = Expression.Lift(objname)
		};

		// o = GameObject.Find("/" + oname)
		BinaryExpression findObject = new BinaryExpression(LexicalInfo.Empty) {
			Operator = BinaryOperatorType.Assign,
			Left = new ReferenceExpression(LexicalInfo.Empty) { Name = "o" },
			Right = new MethodInvocationExpression(LexicalInfo.Empty) {
				Target = new MemberReferenceExpression(LexicalInfo.Empty) {
					Name = "Find",
					Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "GameObject" }
				},
				Arguments = ExpressionCollection.FromArray(new Expression[] {
					new BinaryExpression(LexicalInfo.Empty) {
						// For objname "Audio" the lookup argument is "/Audio", while a newly
						// created object gets the plain name "Audio".
						Operator = BinaryOperatorType.Addition,
						Left = new StringLiteralExpression(LexicalInfo.Empty) { Value = "/" },
						Right = new ReferenceExpression(LexicalInfo.Empty) { Name = "oname" }
					}
				})
			}
		};

		// if o == null: o = GameObject(oname); DontDestroyOnLoad(o)
		BinaryExpression createObject = new BinaryExpression(LexicalInfo.Empty) {
			Operator = BinaryOperatorType.Assign,
			Left = new ReferenceExpression(LexicalInfo.Empty) { Name = "o" },
			Right = new MethodInvocationExpression(LexicalInfo.Empty) {
				Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "GameObject" },
				Arguments = ExpressionCollection.FromArray(new Expression[] {
					new ReferenceExpression(LexicalInfo.Empty) { Name = "oname" }
				})
			}
		};
		MethodInvocationExpression keepObject = new MethodInvocationExpression(LexicalInfo.Empty) {
			Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "DontDestroyOnLoad" },
			Arguments = ExpressionCollection.FromArray(new Expression[] {
				new ReferenceExpression(LexicalInfo.Empty) { Name = "o" }
			})
		};
		Block createBlock = new Block(LexicalInfo.Empty);
		createBlock.Statements = StatementCollection.FromArray(new Statement[] {
			Statement.Lift(createObject),
			Statement.Lift(keepObject)
		});
		// Creation and DontDestroyOnLoad run only when the lookup gave null, so an existing object
		// is reused rather than duplicated.
		IfStatement ifMissing = new IfStatement(LexicalInfo.Empty);
		ifMissing.Condition = new BinaryExpression(LexicalInfo.Empty) {
			Operator = BinaryOperatorType.Equality,
			Left = new ReferenceExpression(LexicalInfo.Empty) { Name = "o" },
			Right = new NullLiteralExpression(LexicalInfo.Empty)
		};
		ifMissing.TrueBlock = createBlock;

		// return o.SetComponent[of <classname>]()
		GenericReferenceExpression setComponent = new GenericReferenceExpression(LexicalInfo.Empty);
		setComponent.Target = new MemberReferenceExpression(LexicalInfo.Empty) {
			Name = "SetComponent",
			Target = new ReferenceExpression(LexicalInfo.Empty) { Name = "o" }
		};
		setComponent.GenericArguments = TypeReferenceCollection.FromArray(new TypeReference[] { TypeReference.Lift(classname) });
		ReturnStatement returnComponent = new ReturnStatement(LexicalInfo.Empty);
		returnComponent.Expression = new MethodInvocationExpression(LexicalInfo.Empty) { Target = setComponent };

		Block body = new Block(LexicalInfo.Empty);
		// Order matters: oname must be assigned before the lookup reads it, and o must be set
		// before the null test and the return use it.
		body.Statements = StatementCollection.FromArray(new Statement[] {
			Statement.Lift(assignName),
			Statement.Lift(findObject),
			Statement.Lift(ifMissing),
			Statement.Lift(returnComponent)
		});
		instance.Body = body;

		// Definitions written inside the macro block are lifted into the generated class next to
		// Instance.
		singletonClass.Members = TypeMemberCollection.FromArray(new object[] {
			TypeMember.Lift(SINGLETON.Body),
			instance
		});

		SimpleTypeReference baseType = new SimpleTypeReference(LexicalInfo.Empty);
		baseType.IsPointer = false;
		// Every generated singleton derives from NMHBehaviour by name, so that type must be
		// visible wherever the macro is used.
		baseType.Name = "NMHBehaviour";
		singletonClass.BaseTypes = TypeReferenceCollection.FromArray(new TypeReference[] { baseType });
		// The class takes the name given as the first argument, e.g. SINGLETON(AudioManager,
		// "Audio") yields class AudioManager.
		singletonClass.Name = CodeSerializer.LiftName(classname);

		yield return singletonClass;
 	}
	/// <summary>
	/// Always throws; this macro has no single-statement expansion.
	/// </summary>
	protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl (Boo.Lang.Compiler.Ast.MacroStatement SINGLETON)
	{
		throw new System.NotImplementedException("Boo installed version is older than the new macro syntax \'SINGLETON\' is using. Read BOO-1077 for more info.");
 	}
}
