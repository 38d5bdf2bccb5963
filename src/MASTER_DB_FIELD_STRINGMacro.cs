/*
 * Expands the MASTER_DB_FIELD_STRING macro into a public string property whose getter and setter
 * call __getattr and __setattr with the field's name as the key. The macro class hands the
 * statement to a generator. The generator's enumerator checks that the argument has the shape
 * `name as string`, builds the property node by node, and yields it. Any other argument shape ends
 * in a MatchError. For example, `MASTER_DB_FIELD_STRING title as string` yields a string property
 * title with getter `return __getattr("title", "")` and setter `__setattr("title", value)`.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using Boo.Lang.Compiler;

[System.Serializable]
public sealed class MASTER_DB_FIELD_STRINGMacro : LexicalInfoPreservingGeneratorMacro {
	
	/// <summary>
	/// Holds the statement being expanded; the enumerator's MoveNext writes it before matching.
	/// </summary>
	Boo.Lang.Compiler.Ast.MacroStatement __macro;
	
	public MASTER_DB_FIELD_STRINGMacro()
	{
	}
	
	public MASTER_DB_FIELD_STRINGMacro(CompilerContext context) : 
			base(context)
	{
		if (context == null) throw new ArgumentNullException("context");
	}
	
	/// <summary>
	/// Expansion goes through this generator path, and the returned sequence is lazy, so nothing is
	/// matched or built until the compiler enumerates it.
	/// </summary>
	protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement MASTER_DB_FIELD_STRING){
		return new FieldStringGenerator(MASTER_DB_FIELD_STRING, this);
	}
	
	/// <summary>
	/// The single-statement expansion path is not supported and always throws, so expansion relies
	/// on the generator form above.
	/// </summary>
	protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement MASTER_DB_FIELD_STRING)
	{
		throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'MASTER_DB_FIELD_STRING' is using. Read BOO-1077 for more info.");
	}
	/// <summary>
	/// Keeps the statement and owning macro so that each GetEnumerator call starts a fresh
	/// expansion.
	/// </summary>
	[System.Serializable]
	internal sealed class FieldStringGenerator : GenericGenerator<Boo.Lang.Compiler.Ast.Node> {
		
		internal Boo.Lang.Compiler.Ast.MacroStatement macroStatement;
		
		internal MASTER_DB_FIELD_STRINGMacro macro;
		
		public FieldStringGenerator(Boo.Lang.Compiler.Ast.MacroStatement MASTER_DB_FIELD_STRING, MASTER_DB_FIELD_STRINGMacro self_)
		{
			macroStatement = MASTER_DB_FIELD_STRING;
			macro = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
		{
			return new FieldStringEnumerator(macroStatement, macro);
		}
		/// <summary>
		/// Builds the property on its first MoveNext; the many fields hold intermediate nodes, and
		/// each is set and used within that one call.
		/// </summary>
		[System.Serializable]
		internal sealed class FieldStringEnumerator : GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator {
			
			internal Boo.Lang.Compiler.Ast.MacroStatement matchedNode;
			
			internal Boo.Lang.Compiler.Ast.MacroStatement macroMatch;
			
			internal Boo.Lang.Compiler.Ast.TryCastExpression tryCast;
			
			internal Boo.Lang.Compiler.Ast.Expression fieldExpression;
			
			internal Boo.Lang.Compiler.Ast.SimpleTypeReference typeReference;
			
			internal string fieldName;
			
			internal Boo.Lang.Compiler.Ast.ReferenceExpression getattrReference;
			
			internal Boo.Lang.Compiler.Ast.StringLiteralExpression emptyLiteral;
			
			internal Boo.Lang.Compiler.Ast.MethodInvocationExpression getattrInvocation;
			
			internal Boo.Lang.Compiler.Ast.ReturnStatement returnStatement;
			
			internal Boo.Lang.Compiler.Ast.Block getterBody;
			
			internal Boo.Lang.Compiler.Ast.Method getter;
			
			internal Boo.Lang.Compiler.Ast.ReferenceExpression setattrReference;
			
			internal Boo.Lang.Compiler.Ast.ReferenceExpression valueReference;
			
			internal Boo.Lang.Compiler.Ast.MethodInvocationExpression setattrInvocation;
			
			internal Boo.Lang.Compiler.Ast.Block setterBody;
			
			internal Boo.Lang.Compiler.Ast.Method setter;
			
			internal Boo.Lang.Compiler.Ast.SimpleTypeReference stringType;
			
			internal Boo.Lang.Compiler.Ast.Property property;
			
			internal Boo.Lang.Compiler.Ast.MacroStatement macroStatement;
			
			internal MASTER_DB_FIELD_STRINGMacro macro;
			
			public FieldStringEnumerator(Boo.Lang.Compiler.Ast.MacroStatement MASTER_DB_FIELD_STRING, MASTER_DB_FIELD_STRINGMacro self_)
			{
				macroStatement = MASTER_DB_FIELD_STRING;
				macro = self_;
			}
			
			/// <summary>
			/// _state 1 means finished and 2 means the property was already yielded; any other
			/// value runs the match-and-build path below. A fresh enumerator yields one node and
			/// then reports the end.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					// After the single yield, the next call resets the current value to its
					// default, moves to the finished state and ends the sequence.
					case 2:
						YieldDefault(1);
						return false;
				}
				// A null statement is rejected before the owning macro's __macro field is written.
				if (macroStatement == null) throw new System.ArgumentNullException("MASTER_DB_FIELD_STRING");
				macro.__macro = macroStatement;
				matchedNode = macroStatement;
				if (matchedNode is Boo.Lang.Compiler.Ast.MacroStatement)
				{
					macroMatch = matchedNode;
					// The statement must carry exactly one argument, and it must be a try-cast (`x
					// as T`); zero or two arguments, or a bare name, fall through to the
					// MatchError.
					if (macroMatch.Name == "MASTER_DB_FIELD_STRING" && 1 == macroMatch.Arguments.Count && macroMatch.Arguments[0] is Boo.Lang.Compiler.Ast.TryCastExpression)
					{
						tryCast = (Boo.Lang.Compiler.Ast.TryCastExpression)macroMatch.Arguments[0];
						fieldExpression = tryCast.Target;
						if (tryCast.Type is Boo.Lang.Compiler.Ast.SimpleTypeReference)
						{
							typeReference = (Boo.Lang.Compiler.Ast.SimpleTypeReference)tryCast.Type;
							// Only the type name string is accepted, so `count as int` fails to
							// match.
							if (typeReference.Name == "string")
							{
								// Adding the expression to an empty string gives its text, for
								// example "title" for the reference title; that text is lifted
								// into a string literal for both accessor calls.
								fieldName = RuntimeServices.op_Addition(string.Empty, fieldExpression);
								
								property = new Boo.Lang.Compiler.Ast.Property(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								property.Modifiers = Boo.Lang.Compiler.Ast.TypeMemberModifiers.Public;
								// Placeholder name, replaced from the field expression just before
								// the property is yielded.
								property.Name = "$";
								
								getter = new Boo.Lang.Compiler.Ast.Method(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								getter.Name = "get";
								getterBody = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								returnStatement = new Boo.Lang.Compiler.Ast.ReturnStatement(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								getattrInvocation = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								getattrReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								getattrReference.Name = "__getattr";
								getattrInvocation.Target = getattrReference;
								Boo.Lang.Compiler.Ast.Expression[] getattrArguments = new Boo.Lang.Compiler.Ast.Expression[2];
								getattrArguments[0] = Boo.Lang.Compiler.Ast.Expression.Lift(fieldName);
								// The getter passes an empty string literal as the second
								// __getattr argument.
								emptyLiteral = new Boo.Lang.Compiler.Ast.StringLiteralExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								emptyLiteral.Value = string.Empty;
								getattrArguments[1] = emptyLiteral;
								getattrInvocation.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(getattrArguments);
								returnStatement.Expression = getattrInvocation;
								Boo.Lang.Compiler.Ast.Statement[] getterStatements = new Boo.Lang.Compiler.Ast.Statement[1];
								getterStatements[0] = Boo.Lang.Compiler.Ast.Statement.Lift((Boo.Lang.Compiler.Ast.Statement)returnStatement);
								getterBody.Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(getterStatements);
								getter.Body = getterBody;
								property.Getter = getter;
								
								setter = new Boo.Lang.Compiler.Ast.Method(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								setter.Name = "set";
								setterBody = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								setattrInvocation = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								setattrReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								setattrReference.Name = "__setattr";
								setattrInvocation.Target = setattrReference;
								Boo.Lang.Compiler.Ast.Expression[] setattrArguments = new Boo.Lang.Compiler.Ast.Expression[2];
								setattrArguments[0] = Boo.Lang.Compiler.Ast.Expression.Lift(fieldName);
								valueReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								// value is the setter's implicit parameter, so the assigned value
								// is forwarded as the second __setattr argument.
								valueReference.Name = "value";
								setattrArguments[1] = valueReference;
								setattrInvocation.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(setattrArguments);
								Boo.Lang.Compiler.Ast.Statement[] setterStatements = new Boo.Lang.Compiler.Ast.Statement[1];
								// Lifting the invocation wraps it as an expression statement,
								// because the setter returns nothing.
								setterStatements[0] = Boo.Lang.Compiler.Ast.Statement.Lift((Boo.Lang.Compiler.Ast.Expression)setattrInvocation);
								setterBody.Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(setterStatements);
								setter.Body = setterBody;
								property.Setter = setter;
								
								stringType = new Boo.Lang.Compiler.Ast.SimpleTypeReference(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								stringType.IsPointer = false;
								stringType.Name = "string";
								property.Type = stringType;
								// The property takes the identifier written in the macro, so
								// callers use the same name as the key passed to __getattr and
								// __setattr.
								property.Name = Boo.Lang.Compiler.Ast.CodeSerializer.LiftName((Boo.Lang.Compiler.Ast.ReferenceExpression)fieldExpression);
								// Records state 2 and hands the property to the compiler as the
								// only node of this expansion.
								return Yield(2, property);
							}
						}
					}
				}
				// Reached when any of the nested checks fails; the message embeds the text of the
				// statement that failed to match.
				throw new Boo.Lang.PatternMatching.MatchError(new System.Text.StringBuilder("`MASTER_DB_FIELD_STRING` failed to match `").Append((object)matchedNode).Append("`").ToString());
			}
		}
	}
}
