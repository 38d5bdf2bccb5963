/*
 * Defines compiler macros, nested under a PLAYER macro, that replace scene-script statements with
 * Boo syntax trees at compile time. Each macro class hands the compiler an ExpansionGenerator. The
 * generator's enumerator builds the replacement on its first MoveNext and yields a single node: a
 * block for hide_common_panel, on_gesture and off_gesture, and a while loop for infloop. Building
 * the replacement also stores the macro statement in the owning macro's __macro field, which the
 * lazily cached PLAYER property reads when it looks up the enclosing PLAYER macro. Identifiers in
 * the produced code are bare names, resolved later in the scope where the expansion is placed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
namespace ScenePlayer
{
	public sealed partial class PLAYERMacro : LexicalInfoPreservingGeneratorMacro
	{
		public sealed partial class Hide_common_panelMacro : LexicalInfoPreservingGeneratorMacro
		{
			/// <summary>
			/// Only the generator path expands this macro; this single-statement entry point always
			/// throws, with a message naming the macro.
			/// </summary>
			protected override Statement ExpandImpl(MacroStatement hide_common_panel)
			{
				throw new NotImplementedException( "Boo installed version is older than the new macro syntax 'hide_common_panel' is using. Read BOO-1077 for more info." );
			}
			/// <summary>
			/// On its first read, finds the nearest enclosing macro named PLAYER and caches it. It
			/// walks up from __macro, so it can only be used after an expansion's MoveNext has
			/// stored the current macro statement.
			/// </summary>
			MacroStatement PLAYER
			{
				get
				{
					if( (((object) playerMacro)  ==  null))
					{
						playerMacro = __macro.GetParentMacroByName("PLAYER");
					}
					return playerMacro;
				}
			}
			/// <summary>
			/// Enumerable wrapper holding the macro statement and its owning macro. Each
			/// GetEnumerator call returns a fresh enumerator, so enumerating twice builds the
			/// expansion twice, from new nodes each time.
			/// </summary>
			[System.Serializable()]
			internal sealed class ExpansionGenerator : GenericGenerator<Node>
			{
				internal MacroStatement _hide_common_panel;
				internal Hide_common_panelMacro _self_;
				public ExpansionGenerator( MacroStatement hide_common_panel, Hide_common_panelMacro self_ )
				{
					_hide_common_panel = hide_common_panel;
					_self_ = self_;
				}
				override public System.Collections.Generic.IEnumerator<Node> GetEnumerator()
				{
					return new PLAYERMacro.Hide_common_panelMacro.ExpansionGenerator.ExpansionEnumerator(_hide_common_panel, _self_);
				}
				[System.Serializable()]
				internal sealed class ExpansionEnumerator : GenericGeneratorEnumerator<Node>, System.Collections.IEnumerator
				{
					/// <summary>
					/// The nodes are kept as fields so they outlive the MoveNext call that builds
					/// them. The wait half and the disable half each get their own SystemProgram
					/// reference and GetCommonPanelUI call nodes instead of sharing one subtree.
					/// </summary>
					internal ReferenceExpression waitSystemProgramReference;
					internal MemberReferenceExpression waitGetCommonPanelUIReference;
					internal MethodInvocationExpression waitGetCommonPanelUICall;
					internal BinaryExpression panelNotNull;
					internal MacroStatement waitMacro;
					internal ReferenceExpression disableSystemProgramReference;
					internal MemberReferenceExpression disableGetCommonPanelUIReference;
					internal MethodInvocationExpression disableGetCommonPanelUICall;
					internal MemberReferenceExpression disableReference;
					internal MethodInvocationExpression disableCall;
					internal Block block;
					internal MacroStatement _hide_common_panel;
					internal Hide_common_panelMacro _self_;
					public ExpansionEnumerator( MacroStatement hide_common_panel, Hide_common_panelMacro self_ )
					{
						_hide_common_panel = hide_common_panel;
						_self_ = self_;
					}
					/// <summary>
					/// Three-state machine. From the initial state it builds the block, yields it
					/// and moves to state 2. The next call, from state 2, clears the current value
					/// through YieldDefault(1) and ends; state 1 ends at once. A full enumeration
					/// therefore yields exactly one node.
					/// </summary>
					override public bool MoveNext()
					{
						switch( _state )
						{
							case 1:
							{
								return false;
							}
							case 2:
							{
								YieldDefault(1);
								return false;
							}
						}
						// A null macro statement is rejected before anything is built, so __macro
						// is never overwritten with null.
						if( ((object) _hide_common_panel)  ==  null ) throw new System.ArgumentNullException ("hide_common_panel") ;
						// Stored before any node is built, so the PLAYER property has a statement
						// to walk up from.
						_self_.__macro = _hide_common_panel;
						block = new Block(LexicalInfo.Empty);
						// First statement: WAIT_UNTIL SystemProgram.GetCommonPanelUI() != null,
						// with an empty body. It stays a macro statement that the compiler expands
						// by the name WAIT_UNTIL.
						waitMacro = new MacroStatement(LexicalInfo.Empty);
						waitMacro.Name = "WAIT_UNTIL";
						panelNotNull = new BinaryExpression(LexicalInfo.Empty);
						panelNotNull.Operator = BinaryOperatorType.Inequality;
						waitGetCommonPanelUICall = new MethodInvocationExpression(LexicalInfo.Empty);
						waitGetCommonPanelUIReference = new MemberReferenceExpression(LexicalInfo.Empty);
						waitGetCommonPanelUIReference.Name = "GetCommonPanelUI";
						waitSystemProgramReference = new ReferenceExpression(LexicalInfo.Empty);
						waitSystemProgramReference.Name = "SystemProgram";
						waitGetCommonPanelUIReference.Target = waitSystemProgramReference;
						waitGetCommonPanelUICall.Target = waitGetCommonPanelUIReference;
						panelNotNull.Left = waitGetCommonPanelUICall;
						panelNotNull.Right = new NullLiteralExpression(LexicalInfo.Empty);
						waitMacro.Arguments = ExpressionCollection.FromArray(new Expression[] { panelNotNull });
						waitMacro.Body = new Block(LexicalInfo.Empty);
						Statement waitStatement = Statement.Lift(waitMacro);
						// Second statement: SystemProgram.GetCommonPanelUI().disable(), assembled
						// from the SystemProgram reference outward to the call on disable.
						disableCall = new MethodInvocationExpression(LexicalInfo.Empty);
						disableReference = new MemberReferenceExpression(LexicalInfo.Empty);
						disableReference.Name = "disable";
						disableGetCommonPanelUICall = new MethodInvocationExpression(LexicalInfo.Empty);
						disableGetCommonPanelUIReference = new MemberReferenceExpression(LexicalInfo.Empty);
						disableGetCommonPanelUIReference.Name = "GetCommonPanelUI";
						disableSystemProgramReference = new ReferenceExpression(LexicalInfo.Empty);
						disableSystemProgramReference.Name = "SystemProgram";
						disableGetCommonPanelUIReference.Target = disableSystemProgramReference;
						disableGetCommonPanelUICall.Target = disableGetCommonPanelUIReference;
						disableReference.Target = disableGetCommonPanelUICall;
						disableCall.Target = disableReference;
						Statement disableStatement = Statement.Lift(disableCall);
						// The wait comes before the disable, so disable is reached only after the
						// panel lookup has returned something non-null.
						block.Statements = StatementCollection.FromArray(new Statement[] { waitStatement, disableStatement });
						return Yield(2, block);
					}
				}
			}
		} //Hide_common_panelMacro
		/// <summary>
		/// Expands infloop into an endless while loop that runs the macro's body and then yields
		/// once per pass.
		/// </summary>
		[System.Serializable()]
		public sealed class InfloopMacro : LexicalInfoPreservingGeneratorMacro
		{
			/// <summary>
			/// __macro is set by the expansion enumerator; _PLAYER caches the result of the PLAYER
			/// lookup.
			/// </summary>
			MacroStatement __macro;
			MacroStatement _PLAYER;
			public InfloopMacro()
			{
			}
			/// <summary>
			/// Passes the context to the base constructor, then rejects a null context.
			/// </summary>
			public InfloopMacro(CompilerContext context) : base(context)
			{
				if( ((object) context)  ==  null ) throw new System.ArgumentNullException ("context") ;
			}
			/// <summary>
			/// Returns a lazy generator; no nodes are built until the compiler enumerates it.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Node> ExpandGeneratorImpl(MacroStatement infloop)
			{
				return new PLAYERMacro.InfloopMacro.ExpansionGenerator(infloop, this);
			}
			/// <summary>
			/// Only the generator path expands infloop; this entry point always throws.
			/// </summary>
			protected override Statement ExpandImpl(MacroStatement infloop)
			{
				throw new NotImplementedException( "Boo installed version is older than the new macro syntax 'infloop' is using. Read BOO-1077 for more info." );
			}
			MacroStatement PLAYER
			{
				get
				{
					if( (((object) _PLAYER)  ==  null))
					{
						_PLAYER = __macro.GetParentMacroByName("PLAYER");
					}
					return _PLAYER;
				}
			}
			[System.Serializable()]
			internal sealed class ExpansionGenerator : GenericGenerator<Node>
			{
				internal MacroStatement _infloop;
				internal InfloopMacro _self_;
				public ExpansionGenerator( MacroStatement infloop, InfloopMacro self_ )
				{
					_infloop = infloop;
					_self_ = self_;
				}
				override public System.Collections.Generic.IEnumerator<Node> GetEnumerator()
				{
					return new PLAYERMacro.InfloopMacro.ExpansionGenerator.ExpansionEnumerator(_infloop, _self_);
				}
				[System.Serializable()]
				internal sealed class ExpansionEnumerator : GenericGeneratorEnumerator<Node>, System.Collections.IEnumerator
				{
					internal BoolLiteralExpression trueLiteral;
					internal Block loopBlock;
					internal WhileStatement loop;
					internal MacroStatement _infloop;
					internal InfloopMacro _self_;
					public ExpansionEnumerator( MacroStatement infloop, InfloopMacro self_ )
					{
						_infloop = infloop;
						_self_ = self_;
					}
					/// <summary>
					/// Same three-state machine as hide_common_panel: build and yield once, then
					/// finish on the following call.
					/// </summary>
					override public bool MoveNext()
					{
						switch( _state )
						{
							case 1:
							{
								return false;
							}
							case 2:
							{
								YieldDefault(1);
								return false;
							}
						}
						// Rejects a null macro statement before __macro is touched.
						if( ((object) _infloop)  ==  null ) throw new System.ArgumentNullException ("infloop") ;
						_self_.__macro = _infloop;
						// Condition is the literal true, so the loop never ends through its
						// condition; only code inside the body can leave it.
						loop = new WhileStatement(LexicalInfo.Empty);
						trueLiteral = new BoolLiteralExpression(LexicalInfo.Empty);
						trueLiteral.Value = true;
						loop.Condition = trueLiteral;
						loopBlock = new Block(LexicalInfo.Empty);
						// The loop block holds the macro's body followed by a bare yield
						// statement, so each pass runs the body once and then suspends the method
						// the loop is placed in.
						loopBlock.Statements = StatementCollection.FromArray(new Statement[] {Statement.Lift(Statement.Lift((Statement) _infloop.Body)), Statement.Lift(new YieldStatement(LexicalInfo.Empty))});
						loop.Block = loopBlock;
						// The replacement is the loop itself, not a block around it.
						return Yield(2, loop);
					}
				}
			}
		} //InfloopMacro
		/// <summary>
		/// Expands on_gesture into a block that clears the input flags and then sets
		/// fingerGestureOk to true.
		/// </summary>
		[System.Serializable()]
		public sealed class On_gestureMacro : LexicalInfoPreservingGeneratorMacro
		{
			MacroStatement __macro;
			MacroStatement _PLAYER;
			public On_gestureMacro()
			{
			}
			public On_gestureMacro(CompilerContext context) : base(context)
			{
				if( ((object) context)  ==  null ) throw new System.ArgumentNullException ("context") ;
			}
			/// <summary>
			/// Returns a lazy generator; the block is built only when the compiler enumerates it.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Node> ExpandGeneratorImpl(MacroStatement on_gesture)
			{
				return new PLAYERMacro.On_gestureMacro.ExpansionGenerator(on_gesture, this);
			}
			/// <summary>
			/// Only the generator path expands on_gesture; this entry point always throws.
			/// </summary>
			protected override Statement ExpandImpl(MacroStatement on_gesture)
			{
				throw new NotImplementedException( "Boo installed version is older than the new macro syntax 'on_gesture' is using. Read BOO-1077 for more info." );
			}
			MacroStatement PLAYER
			{
				get
				{
					if( (((object) _PLAYER)  ==  null))
					{
						_PLAYER = __macro.GetParentMacroByName("PLAYER");
					}
					return _PLAYER;
				}
			}
			[System.Serializable()]
			internal sealed class ExpansionGenerator : GenericGenerator<Node>
			{
				internal MacroStatement _on_gesture;
				internal On_gestureMacro _self_;
				public ExpansionGenerator( MacroStatement on_gesture, On_gestureMacro self_ )
				{
					_on_gesture = on_gesture;
					_self_ = self_;
				}
				override public System.Collections.Generic.IEnumerator<Node> GetEnumerator()
				{
					return new PLAYERMacro.On_gestureMacro.ExpansionGenerator.ExpansionEnumerator(_on_gesture, _self_);
				}
				[System.Serializable()]
				internal sealed class ExpansionEnumerator : GenericGeneratorEnumerator<Node>, System.Collections.IEnumerator
				{
					internal ReferenceExpression clearReference;
					internal MethodInvocationExpression clearCall;
					internal ReferenceExpression flagReference;
					internal BoolLiteralExpression flagValue;
					internal BinaryExpression flagAssignment;
					internal Block block;
					internal MacroStatement _on_gesture;
					internal On_gestureMacro _self_;
					public ExpansionEnumerator( MacroStatement on_gesture, On_gestureMacro self_ )
					{
						_on_gesture = on_gesture;
						_self_ = self_;
					}
					/// <summary>
					/// Same three-state machine as the other macros: one block is yielded, then
					/// enumeration ends.
					/// </summary>
					override public bool MoveNext()
					{
						switch( _state )
						{
							case 1:
							{
								return false;
							}
							case 2:
							{
								YieldDefault(1);
								return false;
							}
						}
						// Rejects a null macro statement before __macro is overwritten.
						if( ((object) _on_gesture)  ==  null ) throw new System.ArgumentNullException ("on_gesture") ;
						_self_.__macro = _on_gesture;
						// Produces clearAllInputFlags() followed by fingerGestureOk = true. Both
						// are bare names, bound where the macro is used, not here.
						block = new Block(LexicalInfo.Empty);
						clearCall = new MethodInvocationExpression(LexicalInfo.Empty);
						clearReference = new ReferenceExpression(LexicalInfo.Empty);
						clearReference.Name = "clearAllInputFlags";
						clearCall.Target = clearReference;
						Statement clearStatement = Statement.Lift(clearCall);
						flagAssignment = new BinaryExpression(LexicalInfo.Empty);
						// With the Assign operator, this BinaryExpression becomes an assignment
						// statement once it is lifted.
						flagAssignment.Operator = BinaryOperatorType.Assign;
						flagReference = new ReferenceExpression(LexicalInfo.Empty);
						flagReference.Name = "fingerGestureOk";
						flagAssignment.Left = flagReference;
						flagValue = new BoolLiteralExpression(LexicalInfo.Empty);
						flagValue.Value = true;
						flagAssignment.Right = flagValue;
						Statement assignStatement = Statement.Lift(flagAssignment);
						// The call is placed before the assignment, so the flags are cleared first
						// and the gesture switch is set afterwards.
						block.Statements = StatementCollection.FromArray(new Statement[] { clearStatement, assignStatement });
						return Yield(2, block);
					}
				}
			}
		} //On_gestureMacro
		/// <summary>
		/// Expands off_gesture into the same two-statement block as on_gesture, except that it sets
		/// fingerGestureOk to false.
		/// </summary>
		[System.Serializable()]
		public sealed class Off_gestureMacro : LexicalInfoPreservingGeneratorMacro
		{
			MacroStatement __macro;
			MacroStatement _PLAYER;
			public Off_gestureMacro()
			{
			}
			public Off_gestureMacro(CompilerContext context) : base(context)
			{
				if( ((object) context)  ==  null ) throw new System.ArgumentNullException ("context") ;
			}
			/// <summary>
			/// Returns a lazy generator; the block is built only when the compiler enumerates it.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Node> ExpandGeneratorImpl(MacroStatement off_gesture)
			{
				return new PLAYERMacro.Off_gestureMacro.ExpansionGenerator(off_gesture, this);
			}
			/// <summary>
			/// Only the generator path expands off_gesture; this entry point always throws.
			/// </summary>
			protected override Statement ExpandImpl(MacroStatement off_gesture)
			{
				throw new NotImplementedException( "Boo installed version is older than the new macro syntax 'off_gesture' is using. Read BOO-1077 for more info." );
			}
			MacroStatement PLAYER
			{
				get
				{
					if( (((object) _PLAYER)  ==  null))
					{
						_PLAYER = __macro.GetParentMacroByName("PLAYER");
					}
					return _PLAYER;
				}
			}
			[System.Serializable()]
			internal sealed class ExpansionGenerator : GenericGenerator<Node>
			{
				internal MacroStatement _off_gesture;
				internal Off_gestureMacro _self_;
				public ExpansionGenerator( MacroStatement off_gesture, Off_gestureMacro self_ )
				{
					_off_gesture = off_gesture;
					_self_ = self_;
				}
				override public System.Collections.Generic.IEnumerator<Node> GetEnumerator()
				{
					return new PLAYERMacro.Off_gestureMacro.ExpansionGenerator.ExpansionEnumerator(_off_gesture, _self_);
				}
				[System.Serializable()]
				internal sealed class ExpansionEnumerator : GenericGeneratorEnumerator<Node>, System.Collections.IEnumerator
				{
					internal ReferenceExpression clearReference;
					internal MethodInvocationExpression clearCall;
					internal ReferenceExpression flagReference;
					internal BoolLiteralExpression flagValue;
					internal BinaryExpression flagAssignment;
					internal Block block;
					internal MacroStatement _off_gesture;
					internal Off_gestureMacro _self_;
					public ExpansionEnumerator( MacroStatement off_gesture, Off_gestureMacro self_ )
					{
						_off_gesture = off_gesture;
						_self_ = self_;
					}
					/// <summary>
					/// Yields the block once from the initial state, then ends on the next call, as
					/// in the other macros.
					/// </summary>
					override public bool MoveNext()
					{
						switch( _state )
						{
							case 1:
							{
								return false;
							}
							case 2:
							{
								YieldDefault(1);
								return false;
							}
						}
						// Rejects a null macro statement before any node is built.
						if( ((object) _off_gesture)  ==  null ) throw new System.ArgumentNullException ("off_gesture") ;
						_self_.__macro = _off_gesture;
						// The statements built here match on_gesture's expansion one for one,
						// including clearing the input flags before the assignment.
						block = new Block(LexicalInfo.Empty);
						clearCall = new MethodInvocationExpression(LexicalInfo.Empty);
						clearReference = new ReferenceExpression(LexicalInfo.Empty);
						clearReference.Name = "clearAllInputFlags";
						clearCall.Target = clearReference;
						Statement clearStatement = Statement.Lift(clearCall);
						flagAssignment = new BinaryExpression(LexicalInfo.Empty);
						flagAssignment.Operator = BinaryOperatorType.Assign;
						flagReference = new ReferenceExpression(LexicalInfo.Empty);
						flagReference.Name = "fingerGestureOk";
						flagAssignment.Left = flagReference;
						flagValue = new BoolLiteralExpression(LexicalInfo.Empty);
						// The false literal is the only difference from the on_gesture expansion.
						flagValue.Value = false;
						flagAssignment.Right = flagValue;
						Statement assignStatement = Statement.Lift(flagAssignment);
						block.Statements = StatementCollection.FromArray(new Statement[] { clearStatement, assignStatement });
						return Yield(2, block);
					}
				}
			}
		} //Off_gestureMacro
	} //PLAYERMacro
} //ScenePlayer
