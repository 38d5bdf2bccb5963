/*
 * Expands a `MASTER_DB_FIELD_INT name as int` macro statement into one public int property whose
 * getter returns `__getattr("name", 0)` and whose setter calls `__setattr("name", value)`.
 * ExpandGeneratorImpl checks the statement's shape, builds the property node by node from the cast
 * target, and yields it as the only node. A statement of any other shape ends in a MatchError.
 * ExpandImpl always throws, so only the generator path produces output.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
[System.Serializable]
public sealed class MASTER_DB_FIELD_INTMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
{
	private Boo.Lang.Compiler.Ast.MacroStatement __macro;

	public MASTER_DB_FIELD_INTMacro()
	{
	}

	/// <summary>
	/// The base constructor receives the context before this null check runs, so a null context
	/// reaches the base first and only then raises ArgumentNullException here.
	/// </summary>
	public MASTER_DB_FIELD_INTMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
	{
		if (null == context)
			throw new System.ArgumentNullException("context");
	}

	/// <summary>
	/// Because this is an iterator, nothing in the body runs until the result is enumerated, not
	/// even the null check; each enumeration builds a fresh property tree.
	/// </summary>
	protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement MASTER_DB_FIELD_INT)
	{
		if (null == MASTER_DB_FIELD_INT) throw new System.ArgumentNullException("MASTER_DB_FIELD_INT");
		this.__macro = MASTER_DB_FIELD_INT;
		Boo.Lang.Compiler.Ast.Node node1 = MASTER_DB_FIELD_INT;
		Boo.Lang.Compiler.Ast.MacroStatement macroStatement = node1 as Boo.Lang.Compiler.Ast.MacroStatement;
		// All four conditions must hold: the statement is a MacroStatement named
		// MASTER_DB_FIELD_INT, it has exactly one argument, and that argument is an `as` cast. For
		// example, `MASTER_DB_FIELD_INT hp as int` passes, while `MASTER_DB_FIELD_INT hp` or two
		// arguments fall through to the MatchError below.
		if (macroStatement != null
		    && macroStatement.Name == "MASTER_DB_FIELD_INT"
		    && 1 == ((System.Collections.ICollection)macroStatement.Arguments).Count
		    && ((Boo.Lang.Compiler.Ast.NodeCollection<Boo.Lang.Compiler.Ast.Expression>)macroStatement.Arguments)[0] is Boo.Lang.Compiler.Ast.TryCastExpression)
		{
			Boo.Lang.Compiler.Ast.TryCastExpression tryCastExpression =
				(Boo.Lang.Compiler.Ast.TryCastExpression)((Boo.Lang.Compiler.Ast.NodeCollection<Boo.Lang.Compiler.Ast.Expression>)macroStatement.Arguments)[0];
			Boo.Lang.Compiler.Ast.Expression target = tryCastExpression.Target;
			Boo.Lang.Compiler.Ast.SimpleTypeReference simpleTypeReference = tryCastExpression.Type as Boo.Lang.Compiler.Ast.SimpleTypeReference;
			// The cast type must be a simple type named exactly "int". So `hp as uint`, or a type
			// that is not a SimpleTypeReference, skips the expansion and also reaches the
			// MatchError.
			if (simpleTypeReference != null && simpleTypeReference.Name == "int")
			{
				// Concatenating with an empty string turns the target node into its text form, so
				// `hp as int` yields "hp". That text is the string key for both accessor calls.
				string fieldName = "" + target;

				Boo.Lang.Compiler.Ast.Property property = new Boo.Lang.Compiler.Ast.Property(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
				property.Modifiers = Boo.Lang.Compiler.Ast.TypeMemberModifiers.Public;
				property.Name = "$";

				// The getter body becomes `return __getattr("hp", 0)`: the field name is lifted to
				// a string literal and followed by the non-long integer literal 0. __getattr is
				// only a name reference here and is resolved wherever the property ends up.
				Boo.Lang.Compiler.Ast.MethodInvocationExpression getCall = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
				getCall.Target = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty) { Name = "__getattr" };
				getCall.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Boo.Lang.Compiler.Ast.Expression[]
				{
					Boo.Lang.Compiler.Ast.Expression.Lift(fieldName),
					new Boo.Lang.Compiler.Ast.IntegerLiteralExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty) { Value = 0L, IsLong = false }
				});
				Boo.Lang.Compiler.Ast.ReturnStatement returnStatement = new Boo.Lang.Compiler.Ast.ReturnStatement(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
				returnStatement.Expression = getCall;
				Boo.Lang.Compiler.Ast.Block getBody = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
				getBody.Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(new Boo.Lang.Compiler.Ast.Statement[]
				{
					Boo.Lang.Compiler.Ast.Statement.Lift((Boo.Lang.Compiler.Ast.Statement)returnStatement)
				});
				Boo.Lang.Compiler.Ast.Method getter = new Boo.Lang.Compiler.Ast.Method(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
				getter.Name = "get";
				getter.Body = getBody;
				property.Getter = getter;

				// The setter body is the single expression statement `__setattr("hp", value)`,
				// which forwards the setter's implicit value parameter under the same key the
				// getter reads.
				Boo.Lang.Compiler.Ast.MethodInvocationExpression setCall = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
				setCall.Target = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty) { Name = "__setattr" };
				setCall.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Boo.Lang.Compiler.Ast.Expression[]
				{
					Boo.Lang.Compiler.Ast.Expression.Lift(fieldName),
					new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty) { Name = "value" }
				});
				Boo.Lang.Compiler.Ast.Block setBody = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
				setBody.Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(new Boo.Lang.Compiler.Ast.Statement[]
				{
					Boo.Lang.Compiler.Ast.Statement.Lift((Boo.Lang.Compiler.Ast.Expression)setCall)
				});
				Boo.Lang.Compiler.Ast.Method setter = new Boo.Lang.Compiler.Ast.Method(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
				setter.Name = "set";
				setter.Body = setBody;
				property.Setter = setter;

				// The property type is int, matching the cast type checked above.
				property.Type = new Boo.Lang.Compiler.Ast.SimpleTypeReference(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
					{
						IsPointer = false,
						Name = "int"
					};
				// The property name is taken from the target itself, so the target must be a
				// ReferenceExpression. Any other expression makes this cast throw
				// InvalidCastException instead of a MatchError.
				property.Name = Boo.Lang.Compiler.Ast.CodeSerializer.LiftName((Boo.Lang.Compiler.Ast.ReferenceExpression)target);

				// Exactly one node is yielded, the finished property, and yield break ends the
				// sequence there.
				yield return property;
				yield break;
			}
		}
		// Reached by every input that failed a check above; the message embeds the text of the
		// rejected node.
		throw new Boo.Lang.PatternMatching.MatchError(new System.Text.StringBuilder("`MASTER_DB_FIELD_INT` failed to match `")
			.Append(node1).Append("`").ToString());
	}

	protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement
		MASTER_DB_FIELD_INT)
	{
		// This expansion path builds nothing and always throws NotImplementedException.
		throw new System.NotImplementedException(
			"Boo installed version is older than the new macro syntax 'MASTER_DB_FIELD_INT' is using. Read BOO-1077 for more info.");
	}
}
