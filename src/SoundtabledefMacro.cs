/*
 * Expands a `soundtabledef name, pubname` macro into four class members, yielded in this order: a
 * public AudioClip field named pubname, a read-only property named name that returns that field,
 * and two public static helpers named play_<name> and get_<name>. Each static helper first runs
 * `ins = Instance()` and only touches `ins.<name>` when both ins and that clip are non-null. The
 * private builders each create a new AST node with empty lexical info, so no node object is shared
 * between the generated members.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;

[System.Serializable]
public sealed class SoundtabledefMacro
	: Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
{
	
	private Boo.Lang.Compiler.Ast.MacroStatement __macro;
	
	public SoundtabledefMacro()
	{
	}
	
	public SoundtabledefMacro(Boo.Lang.Compiler.CompilerContext context)
	: base(context)
	{
		// This check runs only after the base constructor has already been given context.
		if ((context == null))
		{
			throw new System.ArgumentNullException("context");
		}
	}
	
	protected override Statement ExpandImpl(MacroStatement soundtabledef)
	{
		// Only the generator form of expansion is supported; this path always throws.
		throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'soundtabledef' is using. Read BOO-1077 for more info.");
	}
	
	protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement soundtabledef)
	{
		if ((soundtabledef == null))
		{
			throw new System.ArgumentNullException("soundtabledef");
		}
		this.__macro = soundtabledef;
		MacroStatement macro = soundtabledef;
		// The invocation must carry exactly two reference arguments. For example, `soundtabledef
		// hit, hitClip` passes, while a string literal, a number or a third argument throws.
		if (macro.Name != "soundtabledef"
			|| macro.Arguments.Count != 2
			|| !(macro.Arguments[0] is ReferenceExpression)
			|| !(macro.Arguments[1] is ReferenceExpression))
		{
			throw new System.Exception("`soundtabledef` macro invocation argument(s) did not match definition: `soundtabledef((name as Boo.Lang.Compiler.Ast.ReferenceExpression), (pubname as Boo.Lang.Compiler.Ast.ReferenceExpression))`");
		}
		ReferenceExpression name = (ReferenceExpression)macro.Arguments[0];
		ReferenceExpression pubname = (ReferenceExpression)macro.Arguments[1];
		// The helper names come from name, not pubname: `soundtabledef hit, hitClip` gives
		// play_hit and get_hit.
		ReferenceExpression playName = new ReferenceExpression("play_" + name.Name);
		ReferenceExpression getName = new ReferenceExpression("get_" + name.Name);
		
		// public <pubname> as AudioClip
		Field field = new Field(LexicalInfo.Empty);
		field.Modifiers = TypeMemberModifiers.Public;
		field.Type = AudioClipType();
		field.IsVolatile = false;
		// The field takes pubname, so the example above yields a field hitClip and a property hit.
		field.Name = CodeSerializer.LiftName(pubname);
		yield return field;
		
		// public <name> as AudioClip: get: return <pubname>
		Property property = new Property(LexicalInfo.Empty);
		property.Modifiers = TypeMemberModifiers.Public;
		Method getter = new Method(LexicalInfo.Empty);
		getter.Name = "get";
		ReturnStatement getterReturn = new ReturnStatement(LexicalInfo.Empty);
		// The getter body is a bare reference to pubname, which resolves to the field yielded just
		// above.
		getterReturn.Expression = Expression.Lift(pubname);
		getter.Body = BlockOf(Statement.Lift(getterReturn));
		property.Getter = getter;
		property.Type = AudioClipType();
		property.Name = CodeSerializer.LiftName(name);
		yield return property;
		
		// static def play_<name>(): plays the clip at Vector3.zero
		Method playMethod = new Method(LexicalInfo.Empty);
		playMethod.Modifiers = TypeMemberModifiers.Public | TypeMemberModifiers.Static;
		MemberReferenceExpression playClipAtPoint = new MemberReferenceExpression(LexicalInfo.Empty);
		playClipAtPoint.Name = "PlayClipAtPoint";
		// AudioSource and Vector3 are emitted as plain names, so they must resolve where the macro
		// is used.
		playClipAtPoint.Target = Reference("AudioSource");
		MemberReferenceExpression zero = new MemberReferenceExpression(LexicalInfo.Empty);
		zero.Name = "zero";
		zero.Target = Reference("Vector3");
		MethodInvocationExpression playCall = new MethodInvocationExpression(LexicalInfo.Empty);
		playCall.Target = playClipAtPoint;
		playCall.Arguments = ExpressionCollection.FromArray(new Expression[] { InstanceClip(name), zero });
		IfStatement playCheck = new IfStatement(LexicalInfo.Empty);
		playCheck.Condition = InstanceAndClipNotNull(name);
		playCheck.TrueBlock = BlockOf(Statement.Lift(playCall));
		// The assignment comes before the guard, so the check sees the instance just fetched. When
		// either ins or the clip is null, play_<name> does nothing.
		playMethod.Body = BlockOf(AssignInstance(), Statement.Lift(playCheck));
		playMethod.Name = CodeSerializer.LiftName(playName);
		yield return playMethod;
		
		// static def get_<name>() as AudioClip: returns the clip or null
		Method getMethod = new Method(LexicalInfo.Empty);
		getMethod.Modifiers = TypeMemberModifiers.Public | TypeMemberModifiers.Static;
		getMethod.ReturnType = AudioClipType();
		ReturnStatement clipReturn = new ReturnStatement(LexicalInfo.Empty);
		clipReturn.Expression = InstanceClip(name);
		ReturnStatement nullReturn = new ReturnStatement(LexicalInfo.Empty);
		nullReturn.Expression = new NullLiteralExpression(LexicalInfo.Empty);
		IfStatement getCheck = new IfStatement(LexicalInfo.Empty);
		getCheck.Condition = InstanceAndClipNotNull(name);
		getCheck.TrueBlock = BlockOf(Statement.Lift(clipReturn));
		getCheck.FalseBlock = BlockOf(Statement.Lift(nullReturn));
		// A null return covers both a missing instance and an unset clip, so callers cannot tell
		// the two cases apart.
		getMethod.Body = BlockOf(AssignInstance(), Statement.Lift(getCheck));
		getMethod.Name = CodeSerializer.LiftName(getName);
		yield return getMethod;
	}
	
	private static ReferenceExpression Reference(string name)
	{
		ReferenceExpression reference = new ReferenceExpression(LexicalInfo.Empty);
		reference.Name = name;
		return reference;
	}
	
	private static SimpleTypeReference AudioClipType()
	{
		SimpleTypeReference type = new SimpleTypeReference(LexicalInfo.Empty);
		type.IsPointer = false;
		type.Name = "AudioClip";
		return type;
	}
	
	private static BinaryExpression Binary(BinaryOperatorType op, Expression left, Expression right)
	{
		BinaryExpression expression = new BinaryExpression(LexicalInfo.Empty);
		expression.Operator = op;
		expression.Left = left;
		expression.Right = right;
		return expression;
	}
	
	private static Block BlockOf(params Statement[] statements)
	{
		Block block = new Block(LexicalInfo.Empty);
		block.Statements = StatementCollection.FromArray(statements);
		return block;
	}
	
	// ins.<name>
	private static Expression InstanceClip(ReferenceExpression name)
	{
		// This reads `ins.<name>`, which is the property, not the pubname field, though the
		// property returns that field.
		return new MemberReferenceExpression(Reference("ins"), CodeSerializer.LiftName(name));
	}
	
	// ins = Instance()
	private static Statement AssignInstance()
	{
		MethodInvocationExpression instanceCall = new MethodInvocationExpression(LexicalInfo.Empty);
		instanceCall.Target = Reference("Instance");
		// The assignment is built as a binary Assign expression wrapped in a statement. No
		// declaration for ins is emitted here.
		return Statement.Lift(Binary(BinaryOperatorType.Assign, Reference("ins"), instanceCall));
	}
	
	// ins != null and ins.<name> != null
	private static Expression InstanceAndClipNotNull(ReferenceExpression name)
	{
		// Boo's `and` short-circuits, so `ins.<name>` is evaluated only after ins has been found
		// non-null.
		return Binary(BinaryOperatorType.And,
			Binary(BinaryOperatorType.Inequality, Reference("ins"), new NullLiteralExpression(LexicalInfo.Empty)),
			Binary(BinaryOperatorType.Inequality, InstanceClip(name), new NullLiteralExpression(LexicalInfo.Empty)));
	}
}
