/*
 * Expands a `MASTER_DB_FIELD_UINT name as uint` macro statement into one public uint property that
 * reads through `__getattr("name", 0)` and writes through `__setattr("name", value)`.
 * ExpandGeneratorImpl first checks the statement's shape, then builds the property from the cast
 * target, and yields only that node. Input of any other shape raises a MatchError. ExpandImpl
 * always throws, so output comes only from the generator path.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
[System.Serializable]
public sealed class MASTER_DB_FIELD_UINTMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
{
	private Boo.Lang.Compiler.Ast.MacroStatement __macro;

	public MASTER_DB_FIELD_UINTMacro()
	{
	}

	/// <summary>
	/// base(context) runs before this check, so a null context is passed to the base constructor
	/// first and then rejected here with ArgumentNullException.
	/// </summary>
	public MASTER_DB_FIELD_UINTMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
	{
		if (null == context)
			throw new System.ArgumentNullException("context");
	}

	/// <summary>
	/// As an iterator, this method defers its whole body, including the null check, until the
	/// returned sequence is enumerated.
	/// </summary>
	protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement MASTER_DB_FIELD_UINT)
	{
		if (null == MASTER_DB_FIELD_UINT) throw new System.ArgumentNullException("MASTER_DB_FIELD_UINT");
		this.__macro = MASTER_DB_FIELD_UINT;
		Boo.Lang.Compiler.Ast.Node node1 = MASTER_DB_FIELD_UINT;
		Boo.Lang.Compiler.Ast.MacroStatement macroStatement = node1 as Boo.Lang.Compiler.Ast.MacroStatement;
		// The statement must be named MASTER_DB_FIELD_UINT and carry exactly one argument, which
		// must be an `as` cast. For example, `MASTER_DB_FIELD_UINT id as uint` matches, while
		// `MASTER_DB_FIELD_UINT id` or extra arguments go straight to the MatchError.
		if (macroStatement != null
		    && macroStatement.Name == "MASTER_DB_FIELD_UINT"
		    && 1 == ((System.Collections.ICollection)macroStatement.Arguments).Count
		    && ((Boo.Lang.Compiler.Ast.NodeCollection<Boo.Lang.Compiler.Ast.Expression>)macroStatement.Arguments)[0] is Boo.Lang.Compiler.Ast.TryCastExpression)
		{
			Boo.Lang.Compiler.Ast.TryCastExpression tryCastExpression =
				(Boo.Lang.Compiler.Ast.TryCastExpression)((Boo.Lang.Compiler.Ast.NodeCollection<Boo.Lang.Compiler.Ast.Expression>)macroStatement.Arguments)[0];
			Boo.Lang.Compiler.Ast.Expression target = tryCastExpression.Target;
			Boo.Lang.Compiler.Ast.SimpleTypeReference simpleTypeReference = tryCastExpression.Type as Boo.Lang.Compiler.Ast.SimpleTypeReference;
			// Only a simple type named exactly "uint" is accepted. Both `id as int` and a type
			// that is not a SimpleTypeReference fall through to the MatchError.
			if (simpleTypeReference != null && simpleTypeReference.Name == "uint")
			{
				// Concatenating with an empty string gives the target's text form, for example
				// "id" for `id as uint`. That text is used as the key in both accessors.
				string fieldName = "" + target;

				Boo.Lang.Compiler.Ast.Property property = new Boo.Lang.Compiler.Ast.Property(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
				property.Modifiers = Boo.Lang.Compiler.Ast.TypeMemberModifiers.Public;
				property.Name = "$";

				// The getter body becomes `return __getattr("id", 0)`: the key as a string
				// literal, then a non-long integer literal 0. The __getattr name is left for
				// resolution where the property is placed.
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

				// The setter body is the single expression statement `__setattr("id", value)`,
				// which passes the implicit setter parameter under the getter's key.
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

				// The property is typed uint to match the cast type accepted above.
				property.Type = new Boo.Lang.Compiler.Ast.SimpleTypeReference(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
					{
						IsPointer = false,
						Name = "uint"
					};
				// The target supplies the property name and must be a ReferenceExpression. Any
				// other target makes this cast throw InvalidCastException rather than a
				// MatchError.
				property.Name = Boo.Lang.Compiler.Ast.CodeSerializer.LiftName((Boo.Lang.Compiler.Ast.ReferenceExpression)target);

				// The property is the sole yielded node; yield break stops the sequence after it.
				yield return property;
				yield break;
			}
		}
		// Every input that failed a check above ends here, with the rejected node's text in the
		// message.
		throw new Boo.Lang.PatternMatching.MatchError(new System.Text.StringBuilder("`MASTER_DB_FIELD_UINT` failed to match `")
			.Append(node1).Append("`").ToString());
	}

	protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement
		MASTER_DB_FIELD_UINT)
	{
		// This path never expands anything; it always throws NotImplementedException.
		throw new System.NotImplementedException(
			"Boo installed version is older than the new macro syntax 'MASTER_DB_FIELD_UINT' is using. Read BOO-1077 for more info.");
	}
}
