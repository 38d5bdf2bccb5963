/*
 * Expands each `boss_tutorial_stop(s)` macro use into one guarded block: if `tutorial` is true, it
 * logs the call site through `app_log`, stores `s` in `tutorialStepName`, sets `tutorialStop` to
 * true and then runs `WAIT_WHILE tutorialStop`. The macro class hands expansion to a generator,
 * and the generator's enumerator does the work lazily on its first MoveNext. That call checks the
 * invocation shape, reads the file name and line from the macro's lexical info and builds the if
 * statement node by node. It yields that one statement and then ends.
 */
using Boo.Lang;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
namespace ScenePlayer
{
	[System.Serializable()]
	public sealed class Boss_tutorial_stopMacro : LexicalInfoPreservingGeneratorMacro
	{
		private MacroStatement __macro;
		public Boss_tutorial_stopMacro() : base()
		{
		}
		public Boss_tutorial_stopMacro(CompilerContext context) : base(context)
		{
			// The null check runs after the base constructor, so the base class has already
			// received the null context when this throws ArgumentNullException.
			if (null == context)
			{
				throw new System.ArgumentNullException("context");
			}
		}
		/// <summary>
		/// Returns a new generator without looking at the statement, so a null or malformed
		/// invocation only fails once the result is enumerated.
		/// </summary>
		protected override System.Collections.Generic.IEnumerable<Node> ExpandGeneratorImpl(MacroStatement boss_tutorial_stop)
		{
			return new ExpandGenerator(boss_tutorial_stop, this);
		}
		[System.Serializable()]
		internal sealed class ExpandGenerator : GenericGenerator<Node>
		{
			internal MacroStatement macroStatement;
			internal Boss_tutorial_stopMacro owner;
			public ExpandGenerator(MacroStatement boss_tutorial_stop, Boss_tutorial_stopMacro self_)
			{
				this.macroStatement = boss_tutorial_stop;
				this.owner = self_;
			}
			/// <summary>
			/// Each enumeration creates a new enumerator, so enumerating twice builds two separate
			/// if statements from the same macro statement.
			/// </summary>
			public override System.Collections.Generic.IEnumerator<Node> GetEnumerator()
			{
				return new ExpandEnumerator(macroStatement, owner);
			}
			[System.Serializable()]
			internal sealed class ExpandEnumerator : GenericGeneratorEnumerator<Node>, System.Collections.IEnumerator
			{
				internal MacroStatement matchSubject;
				internal MacroStatement matchedMacro;
				internal Expression stepNameArgument;
				internal string fileName;
				internal int line;
				internal ReferenceExpression conditionReference;
				internal StringLiteralExpression prefixLiteral;
				internal BinaryExpression prefixAndFile;
				internal StringLiteralExpression openParenLiteral;
				internal BinaryExpression withOpenParen;
				internal BinaryExpression withLine;
				internal StringLiteralExpression closeParenLiteral;
				internal BinaryExpression logMessage;
				internal MacroStatement logMacro;
				internal ReferenceExpression stepNameReference;
				internal BinaryExpression stepNameAssignment;
				internal ReferenceExpression stopReference;
				internal BoolLiteralExpression trueLiteral;
				internal BinaryExpression stopAssignment;
				internal ReferenceExpression waitReference;
				internal MacroStatement waitMacro;
				internal Block trueBlock;
				internal IfStatement ifStatement;
				internal MacroStatement macroStatement;
				internal Boss_tutorial_stopMacro owner;
				public ExpandEnumerator(MacroStatement boss_tutorial_stop, Boss_tutorial_stopMacro self_)
				{
					this.macroStatement = boss_tutorial_stop;
					this.owner = self_;
				}
				public override bool MoveNext()
				{
					// State 2 is set by the Yield below. The call after the yield moves to state 1
					// and reports the end, and any later call ends at once, so exactly one node is
					// produced.
					switch (_state)
					{
						case 1:
							return false;
						case 2:
							YieldDefault(1);
							return false;
					}
					// A null statement is detected here on the first MoveNext rather than when the
					// generator is created.
					if (null == macroStatement)
					{
						throw new System.ArgumentNullException("boss_tutorial_stop");
					}
					owner.__macro = macroStatement;
					matchSubject = macroStatement;
					matchedMacro = matchSubject as MacroStatement;
					// The invocation must be named `boss_tutorial_stop` and pass exactly one
					// expression argument. Zero, two or more arguments throw a plain
					// System.Exception with the expected signature.
					if (matchedMacro == null || matchedMacro.Name != "boss_tutorial_stop" || matchedMacro.Arguments.Count != 1 || !(matchedMacro.Arguments[0] is Expression))
					{
						throw new System.Exception("`boss_tutorial_stop` macro invocation argument(s) did not match definition: `boss_tutorial_stop((s as Boo.Lang.Compiler.Ast.Expression))`");
					}
					stepNameArgument = matchedMacro.Arguments[0];
					// Only the log message carries the call site. Every generated node is built
					// with LexicalInfo.Empty.
					fileName = macroStatement.LexicalInfo.FileName;
					line = macroStatement.LexicalInfo.Line;

					ifStatement = new IfStatement(LexicalInfo.Empty);
					conditionReference = new ReferenceExpression(LexicalInfo.Empty);
					conditionReference.Name = "tutorial";
					ifStatement.Condition = conditionReference;

					trueBlock = new Block(LexicalInfo.Empty);
					Statement[] statements = new Statement[4];

					logMacro = new MacroStatement(LexicalInfo.Empty);
					logMacro.Name = "app_log";
					logMessage = new BinaryExpression(LexicalInfo.Empty);
					logMessage.Operator = BinaryOperatorType.Addition;
					withLine = new BinaryExpression(LexicalInfo.Empty);
					withLine.Operator = BinaryOperatorType.Addition;
					withOpenParen = new BinaryExpression(LexicalInfo.Empty);
					withOpenParen.Operator = BinaryOperatorType.Addition;
					prefixAndFile = new BinaryExpression(LexicalInfo.Empty);
					prefixAndFile.Operator = BinaryOperatorType.Addition;
					prefixLiteral = new StringLiteralExpression(LexicalInfo.Empty);
					prefixLiteral.Value = "boss_tutorial_stop: ";
					prefixAndFile.Left = prefixLiteral;
					prefixAndFile.Right = Expression.Lift(fileName);
					withOpenParen.Left = prefixAndFile;
					openParenLiteral = new StringLiteralExpression(LexicalInfo.Empty);
					openParenLiteral.Value = "(";
					withOpenParen.Right = openParenLiteral;
					withLine.Left = withOpenParen;
					withLine.Right = Expression.Lift(line);
					logMessage.Left = withLine;
					closeParenLiteral = new StringLiteralExpression(LexicalInfo.Empty);
					closeParenLiteral.Value = ")";
					logMessage.Right = closeParenLiteral;
					// app_log gets the concatenated message as its single argument and an empty
					// body.
					logMacro.Arguments = ExpressionCollection.FromArray(new Expression[] { logMessage });
					logMacro.Body = new Block(LexicalInfo.Empty);
					statements[0] = Statement.Lift((Statement)logMacro);

					stepNameAssignment = new BinaryExpression(LexicalInfo.Empty);
					stepNameAssignment.Operator = BinaryOperatorType.Assign;
					stepNameReference = new ReferenceExpression(LexicalInfo.Empty);
					stepNameReference.Name = "tutorialStepName";
					stepNameAssignment.Left = stepNameReference;
					// The caller's argument expression is placed on the right of the assignment,
					// so any expression the invocation passed is assigned to `tutorialStepName`.
					stepNameAssignment.Right = Expression.Lift(stepNameArgument);
					statements[1] = Statement.Lift((Expression)stepNameAssignment);

					stopAssignment = new BinaryExpression(LexicalInfo.Empty);
					stopAssignment.Operator = BinaryOperatorType.Assign;
					stopReference = new ReferenceExpression(LexicalInfo.Empty);
					stopReference.Name = "tutorialStop";
					stopAssignment.Left = stopReference;
					trueLiteral = new BoolLiteralExpression(LexicalInfo.Empty);
					trueLiteral.Value = true;
					stopAssignment.Right = trueLiteral;
					// Setting `tutorialStop` before the wait makes the WAIT_WHILE below hold until
					// something else clears the flag.
					statements[2] = Statement.Lift((Expression)stopAssignment);

					waitMacro = new MacroStatement(LexicalInfo.Empty);
					waitMacro.Name = "WAIT_WHILE";
					waitReference = new ReferenceExpression(LexicalInfo.Empty);
					waitReference.Name = "tutorialStop";
					waitMacro.Arguments = ExpressionCollection.FromArray(new Expression[] { waitReference });
					waitMacro.Body = new Block(LexicalInfo.Empty);
					// The four statements must stay in this order: log, step name, stop flag, then
					// wait. If the wait came before the flag was set, it would test a stale value.
					statements[3] = Statement.Lift((Statement)waitMacro);

					trueBlock.Statements = StatementCollection.FromArray(statements);
					ifStatement.TrueBlock = trueBlock;
					return Yield(2, ifStatement);
				}
			}
		}
		protected override Statement ExpandImpl(MacroStatement boss_tutorial_stop)
		{
			// Always throws, so this macro can only be expanded through the generator path above.
			throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'boss_tutorial_stop' is using. Read BOO-1077 for more info.");
		}
	}
}
