/*
 * Boo compiler macro that expands touch_fields Type, "a", "b" into generated statements. It first
 * emits an assignment that stores a new Type instance in a freshly named variable, then one block
 * per string argument, in argument order. Each block logs the type name, the field name and the
 * field's current value through the app_log macro, then calls checkField with the type and the
 * field name. Only the generator expansion is supported, because the single-statement ExpandImpl
 * always throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using static Boo.Lang.Builtins;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using Boo.Lang.Runtime;

[Serializable]
public sealed class Touch_fieldsMacro : LexicalInfoPreservingGeneratorMacro
{
	private MacroStatement __macro;
	
	public Touch_fieldsMacro()
	{
	}
	
	public Touch_fieldsMacro(CompilerContext context) : base(context)
	{
		if (context == null) throw new ArgumentNullException("context");
	}
	
	/// <summary>
	/// As an iterator, none of the checks below run until the compiler enumerates the result. The
	/// assignment is yielded before the field arguments are validated, so a non-string argument
	/// throws after earlier nodes were already produced.
	/// </summary>
	protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement touch_fields)
	{
		if (touch_fields == null) throw new ArgumentNullException("touch_fields");
		__macro = touch_fields;
		ExpressionCollection arguments = touch_fields.Arguments;
		int count = arguments.Count;
		// With only the type argument, the expansion is just the assignment.
		if (count <= 0) throw new Exception("no argument for touch_fields macro");
		ReferenceExpression typeRef = arguments[0] as ReferenceExpression;
		if (typeRef == null) throw new Exception(arguments[0].ToString() + " is not of ReferenceExpression");
		// GetUniqueName gives each expansion its own variable, so two uses in one scope do not
		// collide.
		ReferenceExpression insVar = new ReferenceExpression(Context.GetUniqueName("touch_fields", "insvar"));
		
		// insvar = Type()
		BinaryExpression assign = new BinaryExpression(LexicalInfo.Empty);
		assign.Operator = BinaryOperatorType.Assign;
		assign.Left = Expression.Lift(insVar);
		MethodInvocationExpression create = new MethodInvocationExpression(LexicalInfo.Empty);
		// Calling the type reference like a method constructs an instance with its parameterless
		// constructor.
		create.Target = Expression.Lift(typeRef);
		assign.Right = create;
		yield return assign;
		
		for (int i = 1; i < count; ++i)
		{
			StringLiteralExpression literal = arguments[i] as StringLiteralExpression;
			if (literal == null) throw new Exception(arguments[i].ToCodeString() + " is not a string literal.");
			ReferenceExpression memberName = new ReferenceExpression(literal.Value);
			
			// app_log "Type " + "field" + "=" + insvar.field
			BinaryExpression typePart = new BinaryExpression(LexicalInfo.Empty);
			typePart.Operator = BinaryOperatorType.Addition;
			typePart.Left = Expression.Lift(typeRef.Name);
			StringLiteralExpression space = new StringLiteralExpression(LexicalInfo.Empty);
			space.Value = " ";
			typePart.Right = space;
			
			BinaryExpression fieldPart = new BinaryExpression(LexicalInfo.Empty);
			fieldPart.Operator = BinaryOperatorType.Addition;
			fieldPart.Left = typePart;
			fieldPart.Right = Expression.Lift(literal);
			
			BinaryExpression equalsPart = new BinaryExpression(LexicalInfo.Empty);
			equalsPart.Operator = BinaryOperatorType.Addition;
			equalsPart.Left = fieldPart;
			StringLiteralExpression equalsSign = new StringLiteralExpression(LexicalInfo.Empty);
			equalsSign.Value = "=";
			equalsPart.Right = equalsSign;
			
			// For touch_fields MobageError, "code" the argument becomes "MobageError" + " " +
			// "code" + "=" + insvar.code, which logs "MobageError code=" followed by the value.
			BinaryExpression message = new BinaryExpression(LexicalInfo.Empty);
			message.Operator = BinaryOperatorType.Addition;
			message.Left = equalsPart;
			message.Right = new MemberReferenceExpression(Expression.Lift(insVar), CodeSerializer.LiftName(memberName));
			
			MacroStatement log = new MacroStatement(LexicalInfo.Empty);
			log.Name = "app_log";
			log.Arguments = ExpressionCollection.FromArray(new Expression[] { message });
			log.Body = new Block(LexicalInfo.Empty);
			
			// checkField(Type, "field")
			MethodInvocationExpression check = new MethodInvocationExpression(LexicalInfo.Empty);
			ReferenceExpression checkTarget = new ReferenceExpression(LexicalInfo.Empty);
			// The bare name resolves to whatever checkField is visible where the macro is
			// expanded.
			checkTarget.Name = "checkField";
			check.Target = checkTarget;
			check.Arguments = ExpressionCollection.FromArray(new Expression[] { Expression.Lift(typeRef), Expression.Lift(literal) });
			
			Block block = new Block(LexicalInfo.Empty);
			// The log statement reads the member before checkField runs on it.
			block.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift(log), Statement.Lift(check) });
			yield return block;
		}
	}
	
	protected override Statement ExpandImpl(MacroStatement touch_fields)
	{
		throw new NotImplementedException("Boo installed version is older than the new macro syntax 'touch_fields' is using. Read BOO-1077 for more info.");
	}
}
