/*
 * Two Boo generator macros each turn a two-argument invocation into a pair of class members. One
 * is a public field named by the string literal. The other is a protected read-only property,
 * named by the reference argument, whose getter returns that field. battlerectext types both
 * members as NMHLabel, and battlerectextlist types them as an array of NMHLabel. Each expansion
 * checks the invocation's shape, builds the members inside a throwaway Module, then yields that
 * module's members to the compiler one by one; the plain statement expansion always throws.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;


[Serializable()]
public sealed class BattlerectextMacro : LexicalInfoPreservingGeneratorMacro {
	/// <summary>
	/// Holds the invocation most recently expanded by this instance, overwritten on each expansion.
	/// </summary>
	private MacroStatement __macro;

	public BattlerectextMacro () {
	}

	public BattlerectextMacro (CompilerContext context) : base(context) {
		if (context == null) {
			throw new ArgumentNullException("context");
		}
	}

	/// <summary>
	/// Because this is an iterator, the null check and argument validation run only when the caller
	/// starts enumerating, not when the method is called. Example: battlerectext("hp", Hp) yields a
	/// protected property Hp of type NMHLabel whose getter returns hp, then a public field hp.
	/// </summary>
	protected override IEnumerable<Node> ExpandGeneratorImpl (MacroStatement battlerectext) {
		if (battlerectext == null) {
			throw new ArgumentNullException("battlerectext");
		}
		__macro = battlerectext;
		// Rejects any other macro name, any argument count other than two, or arguments of the
		// wrong node kinds, so the casts below cannot fail.
		if (battlerectext.Name != "battlerectext"
			|| battlerectext.Arguments.Count != 2
			|| !(battlerectext.Arguments[0] is StringLiteralExpression)
			|| !(battlerectext.Arguments[1] is ReferenceExpression)) {
			throw new Exception("`battlerectext` macro invocation argument(s) did not match definition: `battlerectext((n as string), (pname as Boo.Lang.Compiler.Ast.ReferenceExpression))`");
		}
		string n = ((StringLiteralExpression)battlerectext.Arguments[0]).Value;
		ReferenceExpression pname = (ReferenceExpression)battlerectext.Arguments[1];
		// This reference gives both the getter's return expression and the field's name, which
		// ties the property to the field.
		ReferenceExpression name = new ReferenceExpression(n);

		Module module = new Module(LexicalInfo.Empty);
		module.Name = "BattleRecord$28";

		TypeMember[] members = new TypeMember[2];

		Property property = new Property(LexicalInfo.Empty);
		property.Modifiers = TypeMemberModifiers.Protected;
		property.Name = "$";
		Method getter = new Method(LexicalInfo.Empty);
		getter.Name = "get";
		Block body = new Block(LexicalInfo.Empty);
		ReturnStatement returnStatement = new ReturnStatement(LexicalInfo.Empty);
		returnStatement.Expression = Expression.Lift((Expression)name);
		body.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift((Statement)returnStatement) });
		getter.Body = body;
		property.Getter = getter;
		SimpleTypeReference propertyType = new SimpleTypeReference(LexicalInfo.Empty);
		propertyType.IsPointer = false;
		propertyType.Name = "NMHLabel";
		property.Type = propertyType;
		// Replaces the placeholder name set above, so the property takes the reference argument's
		// name.
		property.Name = CodeSerializer.LiftName(pname);
		members[0] = property;

		Field field = new Field(LexicalInfo.Empty);
		field.Modifiers = TypeMemberModifiers.Public;
		field.Name = "$";
		SimpleTypeReference fieldType = new SimpleTypeReference(LexicalInfo.Empty);
		fieldType.IsPointer = false;
		fieldType.Name = "NMHLabel";
		field.Type = fieldType;
		field.IsVolatile = false;
		// The field name comes from the string literal, so it matches the name the getter returns.
		field.Name = CodeSerializer.LiftName(name);
		members[1] = field;

		module.Members = TypeMemberCollection.FromArray(members);
		module.Globals = new Block(LexicalInfo.Empty);

		// Members are yielded in array order: the property first, then the field.
		foreach (TypeMember member in module.Members) {
			yield return member;
		}
	}

	protected override Statement ExpandImpl (MacroStatement battlerectext) {
		// Only ExpandGeneratorImpl produces output; a caller that uses the statement form of
		// expansion always gets this exception.
		throw new NotImplementedException("Boo installed version is older than the new macro syntax 'battlerectext' is using. Read BOO-1077 for more info.");
	}
}


[Serializable()]
public sealed class BattlerectextlistMacro : LexicalInfoPreservingGeneratorMacro {
	private MacroStatement __macro;

	public BattlerectextlistMacro () {
	}

	public BattlerectextlistMacro (CompilerContext context) : base(context) {
		if (context == null) {
			throw new ArgumentNullException("context");
		}
	}

	/// <summary>
	/// Expands the same way as battlerectext, except that both members are typed as an array of
	/// NMHLabel rather than a single NMHLabel.
	/// </summary>
	protected override IEnumerable<Node> ExpandGeneratorImpl (MacroStatement battlerectextlist) {
		if (battlerectextlist == null) {
			throw new ArgumentNullException("battlerectextlist");
		}
		__macro = battlerectextlist;
		if (battlerectextlist.Name != "battlerectextlist"
			|| battlerectextlist.Arguments.Count != 2
			|| !(battlerectextlist.Arguments[0] is StringLiteralExpression)
			|| !(battlerectextlist.Arguments[1] is ReferenceExpression)) {
			throw new Exception("`battlerectextlist` macro invocation argument(s) did not match definition: `ba" + "ttlerectextlist((n as string), (pname as Boo.Lang.Compiler.Ast.ReferenceExpression" + "))`");
		}
		string n = ((StringLiteralExpression)battlerectextlist.Arguments[0]).Value;
		ReferenceExpression pname = (ReferenceExpression)battlerectextlist.Arguments[1];
		ReferenceExpression name = new ReferenceExpression(n);

		Module module = new Module(LexicalInfo.Empty);
		module.Name = "BattleRecord$38";

		TypeMember[] members = new TypeMember[2];

		Property property = new Property(LexicalInfo.Empty);
		property.Modifiers = TypeMemberModifiers.Protected;
		property.Name = "$";
		Method getter = new Method(LexicalInfo.Empty);
		getter.Name = "get";
		Block body = new Block(LexicalInfo.Empty);
		ReturnStatement returnStatement = new ReturnStatement(LexicalInfo.Empty);
		returnStatement.Expression = Expression.Lift((Expression)name);
		body.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift((Statement)returnStatement) });
		getter.Body = body;
		property.Getter = getter;
		// The array type wraps the element type built just below. The field builds its own
		// separate type nodes, so the two members share no type node.
		ArrayTypeReference propertyType = new ArrayTypeReference(LexicalInfo.Empty);
		propertyType.IsPointer = false;
		SimpleTypeReference propertyElementType = new SimpleTypeReference(LexicalInfo.Empty);
		propertyElementType.IsPointer = false;
		propertyElementType.Name = "NMHLabel";
		propertyType.ElementType = propertyElementType;
		property.Type = propertyType;
		property.Name = CodeSerializer.LiftName(pname);
		members[0] = property;

		Field field = new Field(LexicalInfo.Empty);
		field.Modifiers = TypeMemberModifiers.Public;
		field.Name = "$";
		ArrayTypeReference fieldType = new ArrayTypeReference(LexicalInfo.Empty);
		fieldType.IsPointer = false;
		SimpleTypeReference fieldElementType = new SimpleTypeReference(LexicalInfo.Empty);
		fieldElementType.IsPointer = false;
		fieldElementType.Name = "NMHLabel";
		fieldType.ElementType = fieldElementType;
		field.Type = fieldType;
		field.IsVolatile = false;
		field.Name = CodeSerializer.LiftName(name);
		members[1] = field;

		module.Members = TypeMemberCollection.FromArray(members);
		module.Globals = new Block(LexicalInfo.Empty);

		foreach (TypeMember member in module.Members) {
			yield return member;
		}
	}

	protected override Statement ExpandImpl (MacroStatement battlerectextlist) {
		// As with battlerectext, the statement form of expansion always throws; only the generator
		// path works.
		throw new NotImplementedException("Boo installed version is older than the new macro syntax 'battlerectextlist' is using. Read BOO-1077 for more info.");
	}
}
