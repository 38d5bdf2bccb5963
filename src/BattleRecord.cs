/*
 * Two Boo compiler macros turn a three-argument invocation into a pair of class members. One is a
 * public field named by a string literal. The other is a protected get-only property, named by the
 * third argument, whose getter returns that field. battlerecfield gives both members the
 * referenced type, and battlerecarray gives both an array of that type. Each expansion checks the
 * argument shapes, assembles the members inside a Module that is never yielded itself, and then
 * yields the members one by one. BattleRecord is a serializable behaviour with no members of its
 * own.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Boo.Lang.Compiler.Ast;

[Serializable]
public class BattleRecord : NMHBehaviour {
}

[Serializable]
public sealed class BattlerecfieldMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro {
	private MacroStatement __macro;

	public BattlerecfieldMacro() {}

	/// <summary>
	/// The base constructor receives context before this null check runs.
	/// </summary>
	public BattlerecfieldMacro(Boo.Lang.Compiler.CompilerContext context) : base(context) {
		if (null == context)
			throw new System.ArgumentNullException("context");
	}

	/// <summary>
	/// Because this method is an iterator, the null check and argument validation run only when the
	/// caller starts enumerating, not when the method is called.
	/// </summary>
	protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement battlerecfield) {
		if (null == battlerecfield)
			throw new System.ArgumentNullException("battlerecfield");
		__macro = battlerecfield;
		// An invocation such as battlerecfield "_hp", int, HP passes this check. A first argument
		// that is a name rather than a string literal, or any count other than three, throws.
		if (battlerecfield.Name != "battlerecfield"
			|| 3 != battlerecfield.Arguments.Count
			|| !(battlerecfield.Arguments[0] is StringLiteralExpression)
			|| !(battlerecfield.Arguments[1] is ReferenceExpression)
			|| !(battlerecfield.Arguments[2] is ReferenceExpression))
			throw new System.Exception("`battlerecfield` macro invocation argument(s) did not match definition: `battlerecfield((n as string), (type as Boo.Lang.Compiler.Ast.ReferenceExpression), (pname as Boo.Lang.Compiler.Ast.ReferenceExpression))`");

		string n = ((StringLiteralExpression)battlerecfield.Arguments[0]).Value;
		ReferenceExpression type = (ReferenceExpression)battlerecfield.Arguments[1];
		ReferenceExpression pname = (ReferenceExpression)battlerecfield.Arguments[2];
		// This one reference is both the getter's return expression and the source of the field's
		// name, so the property always reads the field named by n.
		ReferenceExpression fieldRef = new ReferenceExpression(n);

		Module module = new Module(LexicalInfo.Empty);
		module.Name = "BattleRecord$8";

		ReturnStatement returnStatement = new ReturnStatement(LexicalInfo.Empty);
		returnStatement.Expression = Expression.Lift((Expression)fieldRef);
		Block getterBody = new Block(LexicalInfo.Empty);
		getterBody.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift((Statement)returnStatement) });
		Method getter = new Method(LexicalInfo.Empty);
		getter.Name = "get";
		getter.Body = getterBody;

		Property property = new Property(LexicalInfo.Empty);
		property.Modifiers = TypeMemberModifiers.Protected;
		property.Getter = getter;
		// The type argument is lifted separately for the property and for the field, so the two
		// members do not share one TypeReference instance.
		property.Type = TypeReference.Lift(type);
		// For example, battlerecfield "_hp", int, HP yields a public field _hp of type int and a
		// protected property HP of type int that returns _hp.
		property.Name = CodeSerializer.LiftName(pname);

		Field field = new Field(LexicalInfo.Empty);
		field.Modifiers = TypeMemberModifiers.Public;
		field.Type = TypeReference.Lift(type);
		field.IsVolatile = false;
		field.Name = CodeSerializer.LiftName(fieldRef);

		// The members are yielded in this order: the property first, then the field.
		module.Members = TypeMemberCollection.FromArray(new TypeMember[] { property, field });
		module.Globals = new Block(LexicalInfo.Empty);

		foreach (TypeMember member in module.Members)
			yield return member;
	}

	/// <summary>
	/// This path always throws, so only the generator expansion above produces members.
	/// </summary>
	protected override Statement ExpandImpl(MacroStatement battlerecfield) {
		throw new System.NotImplementedException("Boo installed version is older than the new macro syntax '" + "battlerecfield" + "' is using. Read BOO-1077 for more info.");
	}
}

[Serializable]
public sealed class BattlerecarrayMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro {
	private MacroStatement __macro;

	public BattlerecarrayMacro() {}

	public BattlerecarrayMacro(Boo.Lang.Compiler.CompilerContext context) : base(context) {
		if (null == context)
			throw new System.ArgumentNullException("context");
	}

	/// <summary>
	/// As with battlerecfield, validation is deferred until enumeration begins.
	/// </summary>
	protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement battlerecarray) {
		if (null == battlerecarray)
			throw new System.ArgumentNullException("battlerecarray");
		__macro = battlerecarray;
		if (battlerecarray.Name != "battlerecarray"
			|| 3 != battlerecarray.Arguments.Count
			|| !(battlerecarray.Arguments[0] is StringLiteralExpression)
			|| !(battlerecarray.Arguments[1] is ReferenceExpression)
			|| !(battlerecarray.Arguments[2] is ReferenceExpression))
			throw new System.Exception("`battlerecarray` macro invocation argument(s) did not match definition: `battlerecarray((n as string), (type as Boo.Lang.Compiler.Ast.ReferenceExpression), (pname as Boo.Lang.Compiler.Ast.ReferenceExpression))`");

		string n = ((StringLiteralExpression)battlerecarray.Arguments[0]).Value;
		ReferenceExpression type = (ReferenceExpression)battlerecarray.Arguments[1];
		ReferenceExpression pname = (ReferenceExpression)battlerecarray.Arguments[2];
		ReferenceExpression fieldRef = new ReferenceExpression(n);

		Module module = new Module(LexicalInfo.Empty);
		module.Name = "BattleRecord$18";

		ReturnStatement returnStatement = new ReturnStatement(LexicalInfo.Empty);
		returnStatement.Expression = Expression.Lift((Expression)fieldRef);
		Block getterBody = new Block(LexicalInfo.Empty);
		getterBody.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift((Statement)returnStatement) });
		Method getter = new Method(LexicalInfo.Empty);
		getter.Name = "get";
		getter.Body = getterBody;

		Property property = new Property(LexicalInfo.Empty);
		property.Modifiers = TypeMemberModifiers.Protected;
		property.Getter = getter;
		// The property and the field each get their own ArrayTypeReference, wrapping separately
		// lifted copies of the element type.
		ArrayTypeReference propertyType = new ArrayTypeReference(LexicalInfo.Empty);
		propertyType.IsPointer = false;
		propertyType.ElementType = TypeReference.Lift(type);
		property.Type = propertyType;
		// For example, battlerecarray "_units", Unit, Units yields a public field _units and a
		// protected property Units, both typed as arrays of Unit, and the getter returns _units.
		property.Name = CodeSerializer.LiftName(pname);

		Field field = new Field(LexicalInfo.Empty);
		field.Modifiers = TypeMemberModifiers.Public;
		ArrayTypeReference fieldType = new ArrayTypeReference(LexicalInfo.Empty);
		fieldType.IsPointer = false;
		fieldType.ElementType = TypeReference.Lift(type);
		field.Type = fieldType;
		field.IsVolatile = false;
		field.Name = CodeSerializer.LiftName(fieldRef);

		module.Members = TypeMemberCollection.FromArray(new TypeMember[] { property, field });
		module.Globals = new Block(LexicalInfo.Empty);

		foreach (TypeMember member in module.Members)
			yield return member;
	}

	/// <summary>
	/// This path always throws, so only the generator expansion produces the array members.
	/// </summary>
	protected override Statement ExpandImpl(MacroStatement battlerecarray) {
		throw new System.NotImplementedException("Boo installed version is older than the new macro syntax '" + "battlerecarray" + "' is using. Read BOO-1077 for more info.");
	}
}
