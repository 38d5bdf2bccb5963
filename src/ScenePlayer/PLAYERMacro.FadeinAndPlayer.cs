/*
 * Expands scene-script macros into Boo syntax trees at compile time. fadewait and fadein each
 * build a block of three statements: they fetch the common panel UI from SystemProgram, take its
 * Fader, and then either wait until the fader is completed or hidden, or call hide on it. PLAYER
 * wraps its macro body in a class that derives from ScenePlayer.Player and is named after the
 * source file. Each expansion runs through a generator whose enumerator is a two-step state
 * machine: the first MoveNext builds and yields one node, and the second sets the state to 1 and
 * stops. Before building anything, an enumerator stores the macro being expanded on its owning
 * macro object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Boo.Lang;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;

namespace ScenePlayer
{
    public sealed partial class PLAYERMacro : LexicalInfoPreservingGeneratorMacro
    {
        public sealed partial class FadewaitMacro : LexicalInfoPreservingGeneratorMacro
        {
        	internal sealed partial class FadewaitGenerator : GenericGenerator<Node>
        	{
        		internal sealed partial class FadewaitEnumerator : GenericGeneratorEnumerator<Node>
        		{
        			/// <summary>
        			/// When the state is neither 1 nor 2, this builds the block. Yield(2, block)
        			/// makes the block Current and moves to state 2, so the next call finishes the
        			/// sequence and any call after that returns false at once.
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
        				{
        					throw new ArgumentNullException("fadewait");
        				}
        				// Stores the invoking macro on the owner, so that owner members which
        				// start from __macro see the invocation being expanded.
        				owner.__macro = macro;
        				block = new Block(LexicalInfo.Empty);
        				// The order of the three statements matters: the second reads cui, which
        				// the first assigns, and the wait condition reads fader, which the second
        				// assigns.
        				Statement[] statements = new Statement[3];

        				// Builds `cui = SystemProgram.GetCommonPanelUI()`, a call with no
        				// arguments on the SystemProgram name.
        				cuiAssignment = new BinaryExpression(LexicalInfo.Empty);
        				cuiAssignment.Operator = BinaryOperatorType.Assign;
        				cuiTarget = new ReferenceExpression(LexicalInfo.Empty);
        				cuiTarget.Name = "cui";
        				cuiAssignment.Left = cuiTarget;
        				getCommonPanelUICall = new MethodInvocationExpression(LexicalInfo.Empty);
        				getCommonPanelUIMember = new MemberReferenceExpression(LexicalInfo.Empty);
        				getCommonPanelUIMember.Name = "GetCommonPanelUI";
        				systemProgramReference = new ReferenceExpression(LexicalInfo.Empty);
        				systemProgramReference.Name = "SystemProgram";
        				getCommonPanelUIMember.Target = systemProgramReference;
        				getCommonPanelUICall.Target = getCommonPanelUIMember;
        				cuiAssignment.Right = getCommonPanelUICall;
        				statements[0] = Statement.Lift(cuiAssignment);

        				// Builds `fader = cui.Fader` as a property read, not a call, so it has no
        				// MethodInvocationExpression.
        				faderAssignment = new BinaryExpression(LexicalInfo.Empty);
        				faderAssignment.Operator = BinaryOperatorType.Assign;
        				faderTarget = new ReferenceExpression(LexicalInfo.Empty);
        				faderTarget.Name = "fader";
        				faderAssignment.Left = faderTarget;
        				faderMember = new MemberReferenceExpression(LexicalInfo.Empty);
        				faderMember.Name = "Fader";
        				cuiReference = new ReferenceExpression(LexicalInfo.Empty);
        				cuiReference.Name = "cui";
        				faderMember.Target = cuiReference;
        				faderAssignment.Right = faderMember;
        				statements[1] = Statement.Lift(faderAssignment);

        				// Emits a nested WAIT_UNTIL macro statement rather than a loop, so the
        				// compiler expands it like any other macro use.
        				waitMacro = new MacroStatement(LexicalInfo.Empty);
        				waitMacro.Name = "WAIT_UNTIL";
        				Expression[] arguments = new Expression[1];
        				waitCondition = new BinaryExpression(LexicalInfo.Empty);
        				// With Or, the wait ends when either check is true. For example, a fader
        				// that is already hidden releases the wait even if it never reports
        				// completion.
        				waitCondition.Operator = BinaryOperatorType.Or;
        				isCompletedCall = new MethodInvocationExpression(LexicalInfo.Empty);
        				isCompletedMember = new MemberReferenceExpression(LexicalInfo.Empty);
        				isCompletedMember.Name = "isCompleted";
        				completedFaderReference = new ReferenceExpression(LexicalInfo.Empty);
        				completedFaderReference.Name = "fader";
        				isCompletedMember.Target = completedFaderReference;
        				isCompletedCall.Target = isCompletedMember;
        				waitCondition.Left = isCompletedCall;
        				isHiddenCall = new MethodInvocationExpression(LexicalInfo.Empty);
        				isHiddenMember = new MemberReferenceExpression(LexicalInfo.Empty);
        				isHiddenMember.Name = "isHidden";
        				hiddenFaderReference = new ReferenceExpression(LexicalInfo.Empty);
        				hiddenFaderReference.Name = "fader";
        				isHiddenMember.Target = hiddenFaderReference;
        				isHiddenCall.Target = isHiddenMember;
        				waitCondition.Right = isHiddenCall;
        				arguments[0] = waitCondition;
        				waitMacro.Arguments = ExpressionCollection.FromArray(arguments);
        				// Gives the nested macro an empty body block instead of leaving Body
        				// unset.
        				waitMacro.Body = new Block(LexicalInfo.Empty);
        				statements[2] = Statement.Lift(waitMacro);

        				// Statements run in array order, from index 0 to index 2.
        				block.Statements = StatementCollection.FromArray(statements);
        				return Yield(2, block);
        			}
        		}
        	}
        }

        [Serializable]
        public sealed class FadeinMacro : LexicalInfoPreservingGeneratorMacro
        {
        	/// <summary>
        	/// Set by the enumerator each time fadein is expanded. The PLAYER property starts its
        	/// parent search from this value.
        	/// </summary>
        	private MacroStatement __macro;

        	private MacroStatement player;

        	public FadeinMacro()
        	{
        	}

        	/// <summary>
        	/// Rejects a null compiler context before any expansion can use it.
        	/// </summary>
        	public FadeinMacro(CompilerContext context)
        		: base(context)
        	{
        		if (context == null)
        		{
        			throw new ArgumentNullException("context");
        		}
        	}

        	/// <summary>
        	/// Returns a lazy generator, so no nodes are built until the compiler enumerates it.
        	/// </summary>
        	protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement fadein)
        	{
        		return new FadeinGenerator(fadein, this);
        	}

        	/// <summary>
        	/// The non-generator expansion path always throws, so fadein can only be expanded
        	/// through ExpandGeneratorImpl.
        	/// </summary>
        	protected override Statement ExpandImpl(MacroStatement fadein)
        	{
        		throw new NotImplementedException("Boo installed version is older than the new macro syntax 'fadein' is using. Read BOO-1077 for more info.");
        	}

        	/// <summary>
        	/// Finds the enclosing PLAYER macro on first read and caches it in player, so later
        	/// reads return that first result without searching again. The first read needs __macro
        	/// to have been set by an expansion.
        	/// </summary>
        	private MacroStatement PLAYER => player ?? (player = __macro.GetParentMacroByName("PLAYER"));

        	[Serializable]
        	internal sealed class FadeinGenerator : GenericGenerator<Node>
        	{
        		/// <summary>
        		/// The fadein macro statement passed to each enumerator this generator creates.
        		/// </summary>
        		internal MacroStatement macro;

        		internal FadeinMacro self;

        		public FadeinGenerator(MacroStatement fadein, FadeinMacro self_)
        		{
        			macro = fadein;
        			self = self_;
        		}

        		/// <summary>
        		/// Each enumeration gets a new enumerator starting in its initial state, so the
        		/// block is rebuilt with new nodes every time.
        		/// </summary>
        		public override IEnumerator<Node> GetEnumerator()
        		{
        			return new FadeinEnumerator(macro, self);
        		}

        		[Serializable]
        		internal sealed class FadeinEnumerator : GenericGeneratorEnumerator<Node>
        		{
        			/// <summary>
        			/// These node fields are filled during MoveNext while the block is built. They
        			/// hold the parts of the three generated statements.
        			/// </summary>
        			internal ReferenceExpression cuiTarget;

        			internal ReferenceExpression systemProgramReference;

        			internal MemberReferenceExpression getCommonPanelUIReference;

        			internal MethodInvocationExpression getCommonPanelUIInvocation;

        			internal BinaryExpression cuiAssignment;

        			internal ReferenceExpression faderTarget;

        			internal ReferenceExpression cuiReference;

        			internal MemberReferenceExpression faderMemberReference;

        			internal BinaryExpression faderAssignment;

        			internal ReferenceExpression faderReference;

        			internal MemberReferenceExpression hideReference;

        			internal MethodInvocationExpression hideInvocation;

        			internal Block block;

        			internal MacroStatement macro;

        			internal FadeinMacro self;

        			public FadeinEnumerator(MacroStatement fadein, FadeinMacro self_)
        			{
        				macro = fadein;
        				self = self_;
        			}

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
        				{
        					throw new ArgumentNullException("fadein");
        				}
        				self.__macro = macro;
        				// fadein takes no arguments, matching `fadein()`. A use such as `fadein 1`
        				// has an argument count of 1 and fails compilation with this message.
        				if (self.__macro.Arguments.Count != 0)
        				{
        					throw new Exception("`fadein` macro invocation argument(s) did not match definition: `fadein()`");
        				}
        				block = new Block(LexicalInfo.Empty);
        				// Same three-step shape as fadewait, except that the last statement calls
        				// hide on the fader instead of waiting on it.
        				Statement[] statements = new Statement[3];

        				cuiAssignment = new BinaryExpression(LexicalInfo.Empty);
        				cuiAssignment.Operator = BinaryOperatorType.Assign;
        				cuiTarget = new ReferenceExpression(LexicalInfo.Empty);
        				cuiTarget.Name = "cui";
        				cuiAssignment.Left = cuiTarget;
        				getCommonPanelUIInvocation = new MethodInvocationExpression(LexicalInfo.Empty);
        				getCommonPanelUIReference = new MemberReferenceExpression(LexicalInfo.Empty);
        				getCommonPanelUIReference.Name = "GetCommonPanelUI";
        				systemProgramReference = new ReferenceExpression(LexicalInfo.Empty);
        				systemProgramReference.Name = "SystemProgram";
        				getCommonPanelUIReference.Target = systemProgramReference;
        				getCommonPanelUIInvocation.Target = getCommonPanelUIReference;
        				cuiAssignment.Right = getCommonPanelUIInvocation;
        				statements[0] = Statement.Lift(cuiAssignment);

        				// Builds `fader = cui.Fader`. This is a new cui reference node, separate
        				// from cuiTarget.
        				faderAssignment = new BinaryExpression(LexicalInfo.Empty);
        				faderAssignment.Operator = BinaryOperatorType.Assign;
        				faderTarget = new ReferenceExpression(LexicalInfo.Empty);
        				faderTarget.Name = "fader";
        				faderAssignment.Left = faderTarget;
        				faderMemberReference = new MemberReferenceExpression(LexicalInfo.Empty);
        				faderMemberReference.Name = "Fader";
        				cuiReference = new ReferenceExpression(LexicalInfo.Empty);
        				cuiReference.Name = "cui";
        				faderMemberReference.Target = cuiReference;
        				faderAssignment.Right = faderMemberReference;
        				statements[1] = Statement.Lift(faderAssignment);

        				// Builds `fader.hide()`, a call with no arguments on the fader assigned
        				// just above.
        				hideInvocation = new MethodInvocationExpression(LexicalInfo.Empty);
        				hideReference = new MemberReferenceExpression(LexicalInfo.Empty);
        				hideReference.Name = "hide";
        				faderReference = new ReferenceExpression(LexicalInfo.Empty);
        				faderReference.Name = "fader";
        				hideReference.Target = faderReference;
        				hideInvocation.Target = hideReference;
        				statements[2] = Statement.Lift(hideInvocation);

        				block.Statements = StatementCollection.FromArray(statements);
        				return Yield(2, block);
        			}
        		}
        	}
        }

        [Serializable]
        internal sealed class PlayerGenerator : GenericGenerator<Node>
        {
        	/// <summary>
        	/// The PLAYER macro statement whose body becomes the generated class.
        	/// </summary>
        	internal MacroStatement macro;

        	internal PLAYERMacro self;

        	public PlayerGenerator(MacroStatement PLAYER, PLAYERMacro self_)
        	{
        		macro = PLAYER;
        		self = self_;
        	}

        	public override IEnumerator<Node> GetEnumerator()
        	{
        		// Returns a new enumerator per enumeration, so each pass builds its own class
        		// definition.
        		return new PlayerEnumerator(macro, self);
        	}

        	[Serializable]
        	internal sealed class PlayerEnumerator : GenericGeneratorEnumerator<Node>
        	{
        		internal Block body;

        		internal string fileName;

        		internal SimpleTypeReference baseTypeReference;

        		internal ClassDefinition classDefinition;

        		internal MacroStatement macro;

        		internal PLAYERMacro self;

        		public PlayerEnumerator(MacroStatement PLAYER, PLAYERMacro self_)
        		{
        			macro = PLAYER;
        			self = self_;
        		}

        		/// <summary>
        		/// Yields a single ClassDefinition and then ends, following the same state handling
        		/// as the other enumerators.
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
        			{
        				throw new ArgumentNullException("PLAYER");
        			}
        			// Records this PLAYER invocation on the PLAYERMacro instance before the body
        			// is moved into the class.
        			self.__macro = macro;
        			// Sets the "1st" entry on the macro node to null.
        			macro["1st"] = null;
        			body = macro.Body;
        			// The class name comes from the file that holds the macro body. For example, a
        			// body from "scenes/intro.boo" gives "intro".
        			fileName = Path.GetFileNameWithoutExtension(body.LexicalInfo.FileName);
        			classDefinition = new ClassDefinition(LexicalInfo.Empty);
        			classDefinition.Name = "$";
        			// Lifts the whole macro body into one type member, which becomes the class's
        			// only member.
        			classDefinition.Members = TypeMemberCollection.FromArray(new object[1] { TypeMember.Lift(macro.Body) });
        			TypeReference[] baseTypes = new TypeReference[1];
        			// A plain, non-pointer reference to ScenePlayer.Player, used as the single
        			// base type.
        			baseTypeReference = new SimpleTypeReference(LexicalInfo.Empty);
        			baseTypeReference.IsPointer = false;
        			baseTypeReference.Name = "ScenePlayer.Player";
        			baseTypes[0] = baseTypeReference;
        			classDefinition.BaseTypes = TypeReferenceCollection.FromArray(baseTypes);
        			// Overwrites the "$" name with the file name after it is passed through
        			// CodeSerializer.LiftName. The class is yielded under this name.
        			classDefinition.Name = CodeSerializer.LiftName(fileName);
        			return Yield(2, classDefinition);
        		}
        	}
        }

        [Serializable]
        internal sealed partial class EffectCodeGenerator : GenericGenerator<Node>
        {
        	/// <summary>
        	/// The macro argument expressions and body, passed unchanged to each
        	/// EffectCodeEnumerator that GetEnumerator creates.
        	/// </summary>
        	internal Expression[] arguments;

        	internal Block body;

        	public EffectCodeGenerator(Expression[] ep, Block hbody)
        	{
        		arguments = ep;
        		body = hbody;
        	}

        	public override IEnumerator<Node> GetEnumerator()
        	{
        		return new EffectCodeEnumerator(arguments, body);
        	}
        }
    }

}
