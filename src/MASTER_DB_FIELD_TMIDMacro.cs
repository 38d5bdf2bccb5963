/*
 * Implements a compiler macro that expands a statement of the form MASTER_DB_FIELD_TMID(Name as
 * uint) into three class members. The macro hands the matched statement to ExpandGenerator, whose
 * enumerator is a hand-written state machine. The first MoveNext checks the argument's shape,
 * derives the member names and yields a private TextMasterField backing field. Later calls yield a
 * uint property over that field's tmid and a getter-only string property over its text. Names
 * computed on the first step are kept in enumerator fields for the later steps.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.IO;
using Boo.Lang.Compiler.Ast;
using System.Runtime.CompilerServices;
using Boo.Lang.Compiler.Ast.Visitors;
[System.Serializable]
public  sealed class MASTER_DB_FIELD_TMIDMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
{
	/// <summary>
	/// Set to the statement being expanded each time an enumerator starts matching; a later
	/// expansion overwrites it.
	/// </summary>
	Boo.Lang.Compiler.Ast.MacroStatement __macro;

	public MASTER_DB_FIELD_TMIDMacro()
	{
	}

	/// <summary>
	/// Rejects a null context before any expansion can run.
	/// </summary>
	public MASTER_DB_FIELD_TMIDMacro(Boo.Lang.Compiler.CompilerContext context) : base (context)
	{
		if (context == null) throw new System.ArgumentNullException("context");
	}

	/// <summary>
	/// Lazy: nothing is validated or built here, only when the returned generator is enumerated.
	/// </summary>
	protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement MASTER_DB_FIELD_TMID)
	{
		return new ExpandGenerator(MASTER_DB_FIELD_TMID, this);
	}

	protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement MASTER_DB_FIELD_TMID)
	{
		// Always throws; the members are produced only by the generator expansion.
		throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'MASTER_DB_FIELD_TMID' is using. Read BOO-1077 for more info.");
	}

	[System.Serializable]
	internal sealed class ExpandGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
	{
		internal MacroStatement macro;

		internal MASTER_DB_FIELD_TMIDMacro self;

		public ExpandGenerator(MacroStatement MASTER_DB_FIELD_TMID, MASTER_DB_FIELD_TMIDMacro self_)
		{
			macro = MASTER_DB_FIELD_TMID;
			self = self_;
		}

		public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
		{
			// Each enumeration gets a new enumerator in its starting state, so enumerating again
			// re-runs matching and builds new nodes.
			return new ExpandEnumerator(macro, self);
		}

		[System.Serializable]
		internal sealed class ExpandEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
		{
			/// <summary>
			/// The statement as matched, kept so CreateMatchError can print it.
			/// </summary>
			internal MacroStatement matched;

			/// <summary>
			/// The expression left of 'as' in the argument, e.g. Foo in Foo as uint.
			/// </summary>
			internal Expression memberName;

			/// <summary>
			/// Reference to the private backing field, e.g. __Foo, used by both property bodies.
			/// </summary>
			internal ReferenceExpression fieldReference;

			/// <summary>
			/// The member name as text, e.g. "Foo", emitted as the first __setattr argument.
			/// </summary>
			internal string masterDbField;

			/// <summary>
			/// Name of the uint property, e.g. Foo_tmid.
			/// </summary>
			internal ReferenceExpression tmidName;

			internal MacroStatement macro;

			internal MASTER_DB_FIELD_TMIDMacro self;

			public ExpandEnumerator(MacroStatement MASTER_DB_FIELD_TMID, MASTER_DB_FIELD_TMIDMacro self_)
			{
				macro = MASTER_DB_FIELD_TMID;
				self = self_;
			}

			public override bool MoveNext()
			{
				// States 2, 3 and 4 each yield or finish one step and 1 means done; any other
				// value, the starting one, skips the switch and runs the matching code below.
				switch (_state)
				{
					case 1:
					{
						return false;
					}
					case 2:
					{
						Property intField;
						// Builds the public uint property whose getter returns __Foo.tmid.
						intField = new Property(LexicalInfo.Empty);
						intField.Modifiers = TypeMemberModifiers.Public;
						// Placeholder; the real name is set from tmidName once the accessors are
						// built.
						intField.Name = "$";
						{
							Method getter;
							getter = new Method(LexicalInfo.Empty);
							getter.Name = "get";
							Block getterBody;
							getterBody = new Block(LexicalInfo.Empty);
							ReturnStatement getterReturn;
							getterReturn = new ReturnStatement(LexicalInfo.Empty);
							MemberReferenceExpression tmidValue;
							tmidValue = new MemberReferenceExpression(LexicalInfo.Empty);
							tmidValue.Name = "tmid";
							tmidValue.Target = Boo.Lang.Compiler.Ast.Expression.Lift(fieldReference);
							getterReturn.Expression = tmidValue;
							getterBody.Statements = StatementCollection.FromArray(new Statement[] { Boo.Lang.Compiler.Ast.Statement.Lift((Statement)getterReturn) });
							getter.Body = getterBody;
							intField.Getter = getter;
						}
						{
							Method setter;
							setter = new Method(LexicalInfo.Empty);
							setter.Name = "set";
							Block setterBody;
							setterBody = new Block(LexicalInfo.Empty);
							BinaryExpression assignment;
							// The setter runs two statements in order: replace the backing field
							// with TextMasterField(value), then call __setattr with the name and
							// the new field's tmid, so __setattr sees the updated value, not the
							// old one.
							assignment = new BinaryExpression(LexicalInfo.Empty);
							assignment.Operator = BinaryOperatorType.Assign;
							assignment.Left = Boo.Lang.Compiler.Ast.Expression.Lift(fieldReference);
							MethodInvocationExpression construct;
							construct = new MethodInvocationExpression(LexicalInfo.Empty);
							ReferenceExpression constructTarget;
							constructTarget = new ReferenceExpression(LexicalInfo.Empty);
							constructTarget.Name = "TextMasterField";
							construct.Target = constructTarget;
							ReferenceExpression valueRef;
							valueRef = new ReferenceExpression(LexicalInfo.Empty);
							valueRef.Name = "value";
							construct.Arguments = ExpressionCollection.FromArray(new Expression[] { valueRef });
							assignment.Right = construct;
							MethodInvocationExpression setattrCall;
							setattrCall = new MethodInvocationExpression(LexicalInfo.Empty);
							ReferenceExpression setattrTarget;
							setattrTarget = new ReferenceExpression(LexicalInfo.Empty);
							setattrTarget.Name = "__setattr";
							setattrCall.Target = setattrTarget;
							MemberReferenceExpression tmidTarget;
							tmidTarget = new MemberReferenceExpression(LexicalInfo.Empty);
							tmidTarget.Name = "tmid";
							tmidTarget.Target = Boo.Lang.Compiler.Ast.Expression.Lift(fieldReference);
							// The name string is lifted into a string literal, so for Foo the call
							// is __setattr("Foo", __Foo.tmid).
							setattrCall.Arguments = ExpressionCollection.FromArray(new Expression[] { Boo.Lang.Compiler.Ast.Expression.Lift(masterDbField), tmidTarget });
							setterBody.Statements = StatementCollection.FromArray(new Statement[] { Boo.Lang.Compiler.Ast.Statement.Lift((Expression)assignment), Boo.Lang.Compiler.Ast.Statement.Lift((Expression)setattrCall) });
							setter.Body = setterBody;
							intField.Setter = setter;
						}
						{
							SimpleTypeReference uintType;
							uintType = new SimpleTypeReference(LexicalInfo.Empty);
							uintType.IsPointer = false;
							uintType.Name = "uint";
							intField.Type = uintType;
						}
						intField.Name = Boo.Lang.Compiler.Ast.CodeSerializer.LiftName(tmidName);
						// Hands the property out as the current node and moves to state 3 for the
						// next MoveNext.
						return Yield(3, intField);
					}
					case 3:
					{
						// Builds a string property with a getter only, returning __Foo.text, so it
						// cannot be assigned through this member.
						Property strField;
						strField = new Property(LexicalInfo.Empty);
						strField.Modifiers = TypeMemberModifiers.Public;
						strField.Name = "$";
						{
							Method getter;
							getter = new Method(LexicalInfo.Empty);
							getter.Name = "get";
							Block getterBody;
							getterBody = new Block(LexicalInfo.Empty);
							ReturnStatement getterReturn;
							getterReturn = new ReturnStatement(LexicalInfo.Empty);
							MemberReferenceExpression textValue;
							textValue = new MemberReferenceExpression(LexicalInfo.Empty);
							textValue.Name = "text";
							textValue.Target = Boo.Lang.Compiler.Ast.Expression.Lift(fieldReference);
							getterReturn.Expression = textValue;
							getterBody.Statements = StatementCollection.FromArray(new Statement[] { Boo.Lang.Compiler.Ast.Statement.Lift((Statement)getterReturn) });
							getter.Body = getterBody;
							strField.Getter = getter;
						}
						{
							SimpleTypeReference stringType;
							stringType = new SimpleTypeReference(LexicalInfo.Empty);
							stringType.IsPointer = false;
							stringType.Name = "string";
							strField.Type = stringType;
						}
						// The property takes the argument's own name; the cast throws
						// InvalidCastException when the target is not a plain reference
						// expression.
						strField.Name = Boo.Lang.Compiler.Ast.CodeSerializer.LiftName((ReferenceExpression)memberName);
						return Yield(4, strField);
					}
					case 4:
					{
						// Marks the enumerator finished (state 1) so further MoveNext calls return
						// false.
						YieldDefault(1);
						return false;
					}
				}
				// Reached only on the first MoveNext.
				if (macro == null) throw new System.ArgumentNullException("MASTER_DB_FIELD_TMID");
				self.__macro = macro;
				matched = macro;
				// Accepts exactly one argument, and it must be a try-cast of the form Name as
				// Type.
				if (!(matched is MacroStatement) || matched.Name != "MASTER_DB_FIELD_TMID" || matched.Arguments.Count != 1 || !(matched.Arguments[0] is TryCastExpression))
				{
					throw CreateMatchError();
				}
				TryCastExpression tryCastExpression = (TryCastExpression)matched.Arguments[0];
				memberName = tryCastExpression.Target;
				// The cast type must be the simple name uint; any other type is a match error.
				if (!(tryCastExpression.Type is SimpleTypeReference) || ((SimpleTypeReference)tryCastExpression.Type).Name != "uint")
				{
					throw CreateMatchError();
				}
				// For Foo as uint this yields __Foo here, "Foo" for masterDbField and Foo_tmid for
				// tmidName, each by concatenating with the expression's text.
				fieldReference = new ReferenceExpression(RuntimeServices.op_Addition("__", (object)memberName));
				masterDbField = RuntimeServices.op_Addition(string.Empty, (object)memberName);
				tmidName = new ReferenceExpression(RuntimeServices.op_Addition((object)memberName, "_tmid"));
				Field intFieldTemp;
				intFieldTemp = new Field(LexicalInfo.Empty);
				// The backing field is private; outside code reaches it only through the generated
				// properties.
				intFieldTemp.Modifiers = TypeMemberModifiers.Private;
				intFieldTemp.Name = "$";
				{
					SimpleTypeReference typeRef;
					typeRef = new SimpleTypeReference(LexicalInfo.Empty);
					typeRef.IsPointer = false;
					typeRef.Name = "TextMasterField";
					intFieldTemp.Type = typeRef;
				}
				{
					MethodInvocationExpression initializer;
					initializer = new MethodInvocationExpression(LexicalInfo.Empty);
					{
						ReferenceExpression TextMasterFieldRef;
						TextMasterFieldRef = new ReferenceExpression(LexicalInfo.Empty);
						TextMasterFieldRef.Name = "TextMasterField";
						initializer.Target = TextMasterFieldRef;
					}
					{
						IntegerLiteralExpression asIntArgRef;
						asIntArgRef = new IntegerLiteralExpression(LexicalInfo.Empty);
						// The field starts as TextMasterField(0), before any setter call.
						asIntArgRef.Value = 0L;
						asIntArgRef.IsLong = false;
						initializer.Arguments = ExpressionCollection.FromArray(new Expression[] { asIntArgRef });
					}
					intFieldTemp.Initializer = initializer;
				}
				intFieldTemp.IsVolatile = false;
				intFieldTemp.Name = Boo.Lang.Compiler.Ast.CodeSerializer.LiftName(fieldReference);
				// Yields the backing field first and moves to state 2, so the field precedes the
				// properties that use it.
				return Yield(2, intFieldTemp);
			}

			private Boo.Lang.PatternMatching.MatchError CreateMatchError()
			{
				// The message embeds the statement's text, e.g. `MASTER_DB_FIELD_TMID` failed to
				// match `...` with the offending source.
				return new Boo.Lang.PatternMatching.MatchError(new System.Text.StringBuilder("`MASTER_DB_FIELD_TMID` failed to match `").Append((object)matched).Append("`").ToString());
			}
		}
	}
}
