/*
 * A Boo compiler macro. For each YIELD_WWW use, the compiler calls ExpandGeneratorImpl, which
 * returns a generator G. Enumerating G runs Enumerator.MoveNext, which checks the invocation's
 * shape and builds a single yield statement with a while modifier out of AST nodes. Enumerator is
 * a hand-written state machine: state 0 builds and yields the node, state 2 finishes, and state 1
 * stays ended. The older ExpandImpl entry point only throws.
 */
using System;
using Boo.Lang;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;

[Serializable]
public sealed class YIELD_WWWMacro : LexicalInfoPreservingGeneratorMacro
{
	/// <summary>
	/// Set to the macro being expanded at the start of each enumeration.
	/// </summary>
	MacroStatement __macro;
	
	public YIELD_WWWMacro()
	{
	}
	
	public YIELD_WWWMacro(CompilerContext context)
	:
		base(context)
	{
		// A compiler context is required. The parameterless constructor skips this check.
		if (context == null)
			throw new ArgumentNullException("context");
	}
	
	override protected System.Collections.Generic.IEnumerable<Node> ExpandGeneratorImpl(MacroStatement YIELD_WWW)
	{
		return new G(YIELD_WWW, this);
	}
	
	override protected Statement ExpandImpl(MacroStatement YIELD_WWW)
	{
		// Reached only by compilers that use the older single-statement expansion path.
		throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'YIELD_WWW' is using. Read BOO-1077 for more info.");
	}
	
	[Serializable]
	sealed class G : GenericGenerator<Node>
	{
		
		internal MacroStatement macro;
		
		internal YIELD_WWWMacro self;
		
		public G(MacroStatement YIELD_WWW, YIELD_WWWMacro self_)
		{
			this.macro = YIELD_WWW;
			this.self = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<Node> GetEnumerator()
		{
			return new Enumerator(macro, self);
		}
		
		// Expands YIELD_WWW(www) into: yield while not (www.isDone or www.error != null)
		[Serializable]
		sealed class Enumerator : GenericGeneratorEnumerator<Node>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Thrown whenever the invocation does not have exactly the shape shown in this
			/// message.
			/// </summary>
			const string MismatchMessage = "`YIELD_WWW` macro invocation argument(s) did not match definition: `YIELD_WWW((www as Boo.Lang.Compiler.Ast.Expression))`";
			
			internal MacroStatement subject;
			
			internal MacroStatement matched;
			
			internal Expression www;
			
			internal MemberReferenceExpression isDoneReference;
			
			internal MemberReferenceExpression errorReference;
			
			internal BinaryExpression errorCheck;
			
			internal BinaryExpression doneOrError;
			
			internal UnaryExpression notDone;
			
			internal StatementModifier modifier;
			
			internal YieldStatement yieldStatement;
			
			internal MacroStatement macro;
			
			internal YIELD_WWWMacro self;
			
			public Enumerator(MacroStatement YIELD_WWW, YIELD_WWWMacro self_)
			{
				this.macro = YIELD_WWW;
				this.self = self_;
			}
			
			/// <summary>
			/// Yields one node from state 0 and moves to state 2. The next call sets state 1 and
			/// returns false, and later calls return false.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						YieldDefault(1);
						return false;
				}
				if (macro == null)
					throw new System.ArgumentNullException("YIELD_WWW");
				self.__macro = macro;
				subject = macro;
				if (!(subject is MacroStatement))
					throw new System.Exception(MismatchMessage);
				matched = subject;
				// The name must be YIELD_WWW with exactly one Expression argument. For example,
				// YIELD_WWW(a, b) fails with MismatchMessage.
				if (matched.Name != "YIELD_WWW" || matched.Arguments.Count != 1 || !(matched.Arguments[0] is Expression))
					throw new System.Exception(MismatchMessage);
				www = matched.Arguments[0];
				
				yieldStatement = new YieldStatement(LexicalInfo.Empty);
				modifier = new StatementModifier(LexicalInfo.Empty);
				modifier.Type = StatementModifierType.While;
				notDone = new UnaryExpression(LexicalInfo.Empty);
				notDone.Operator = UnaryOperatorType.LogicalNot;
				doneOrError = new BinaryExpression(LexicalInfo.Empty);
				doneOrError.Operator = BinaryOperatorType.Or;
				
				isDoneReference = new MemberReferenceExpression(LexicalInfo.Empty);
				isDoneReference.Name = "isDone";
				// The argument is cloned here and again for error, because an AST node can have
				// only one parent and www is used twice.
				isDoneReference.Target = (Expression)www.CloneNode();
				doneOrError.Left = isDoneReference;
				
				errorCheck = new BinaryExpression(LexicalInfo.Empty);
				errorCheck.Operator = BinaryOperatorType.Inequality;
				errorReference = new MemberReferenceExpression(LexicalInfo.Empty);
				errorReference.Name = "error";
				errorReference.Target = (Expression)www.CloneNode();
				errorCheck.Left = errorReference;
				// Comparing error with null makes the loop stop as soon as the request reports an
				// error, even if isDone is still false.
				errorCheck.Right = new NullLiteralExpression(LexicalInfo.Empty);
				doneOrError.Right = errorCheck;
				
				notDone.Operand = doneOrError;
				modifier.Condition = notDone;
				yieldStatement.Modifier = modifier;
				// Hands the compiler the statement that replaces the macro and moves the state
				// machine to 2.
				return Yield(2, yieldStatement);
			}
		}
	}
}
