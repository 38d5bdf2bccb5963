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
			/// Always throws. Expansion output comes only through the generator path.
			/// </summary>
			protected override Statement ExpandImpl(MacroStatement hide_common_panel)
			{
				throw new NotImplementedException( "Boo installed version is older than the new macro syntax 'hide_common_panel' is using. Read BOO-1077 for more info." );
			}
			MacroStatement PLAYER
			{
				get
				{
					// The lookup result is cached only when it is non-null. When no parent is
					// found, the lookup is repeated on every read.
					if( (((object) iyt)  ==  null))
					{
						iyt = __macro.GetParentMacroByName("PLAYER");
					}
					return iyt;
				}
			}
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
				/// <summary>
				/// Each enumeration gets a new enumerator that starts at state 0, so the AST nodes
				/// are rebuilt each time rather than shared.
				/// </summary>
				override public System.Collections.Generic.IEnumerator<Node> GetEnumerator()
				{
					return new PLAYERMacro.Hide_common_panelMacro.ExpansionGenerator.ExpansionEnumerator(_hide_common_panel, _self_);
				}
				[System.Serializable()]
				internal sealed class ExpansionEnumerator : GenericGeneratorEnumerator<Node>, System.Collections.IEnumerator
				{
					internal ReferenceExpression _anonymousReference;
					internal MemberReferenceExpression _anonymousReference1;
					internal MethodInvocationExpression _anonymousReference2;
					internal BinaryExpression _anonymousReference3;
					internal MacroStatement _anonymousReference4;
					internal ReferenceExpression _anonymousReference5;
					internal MemberReferenceExpression _anonymousReference6;
					internal MethodInvocationExpression _anonymousReference7;
					internal MemberReferenceExpression _anonymousReference8;
					internal MethodInvocationExpression _anonymousReference9;
					internal Block _anonymousReference10;
					internal MacroStatement _hide_common_panel;
					internal Hide_common_panelMacro _self_;
					public ExpansionEnumerator( MacroStatement hide_common_panel, Hide_common_panelMacro self_ )
					{
						_hide_common_panel = hide_common_panel;
						_self_ = self_;
					}
					/// <summary>
					/// Runs as a one-shot generator: the first call builds the expansion and yields
					/// it in state 2, the next call moves to state 1 and returns false, and any
					/// later call returns false. The expansion is therefore exactly one node.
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
						// Rejects a null macro statement before anything is stored or built.
						if( ((object) _hide_common_panel)  ==  null ) throw new System.ArgumentNullException ("hide_common_panel") ;
						// This must be set before PLAYER is read, because that getter looks up the
						// enclosing PLAYER macro through this field.
						_self_.__macro = _hide_common_panel;
						_anonymousReference10 = new Block(LexicalInfo.Empty);
						// Emits a nested WAIT_UNTIL macro with the condition
						// SystemProgram.GetCommonPanelUI() != null. That macro is expanded later
						// by whatever defines WAIT_UNTIL.
						_anonymousReference4 = new MacroStatement(LexicalInfo.Empty);
						_anonymousReference4.Name = "WAIT_UNTIL";
						_anonymousReference3 = new BinaryExpression(LexicalInfo.Empty);
						_anonymousReference3.Operator = BinaryOperatorType.Inequality;
						_anonymousReference2 = new MethodInvocationExpression(LexicalInfo.Empty);
						_anonymousReference1 = new MemberReferenceExpression(LexicalInfo.Empty);
						_anonymousReference1.Name = "GetCommonPanelUI";
						_anonymousReference = new ReferenceExpression(LexicalInfo.Empty);
						_anonymousReference.Name = "SystemProgram";
						_anonymousReference1.Target = _anonymousReference;
						_anonymousReference2.Target = _anonymousReference1;
						_anonymousReference3.Left = _anonymousReference2;
						_anonymousReference3.Right = new NullLiteralExpression(LexicalInfo.Empty);
						_anonymousReference4.Arguments = ExpressionCollection.FromArray(new Expression[] { _anonymousReference3 });
						// The body is an empty Block rather than null, so the nested macro always
						// receives a statement block.
						_anonymousReference4.Body = new Block(LexicalInfo.Empty);
						Statement waitStatement = Statement.Lift(_anonymousReference4);
						// This builds a second, separate SystemProgram.GetCommonPanelUI() chain
						// instead of reusing the one inside the wait condition. That way each
						// expression node sits in only one place in the tree.
						_anonymousReference9 = new MethodInvocationExpression(LexicalInfo.Empty);
						_anonymousReference8 = new MemberReferenceExpression(LexicalInfo.Empty);
						_anonymousReference8.Name = "disable";
						_anonymousReference7 = new MethodInvocationExpression(LexicalInfo.Empty);
						_anonymousReference6 = new MemberReferenceExpression(LexicalInfo.Empty);
						_anonymousReference6.Name = "GetCommonPanelUI";
						_anonymousReference5 = new ReferenceExpression(LexicalInfo.Empty);
						_anonymousReference5.Name = "SystemProgram";
						_anonymousReference6.Target = _anonymousReference5;
						_anonymousReference7.Target = _anonymousReference6;
						_anonymousReference8.Target = _anonymousReference7;
						_anonymousReference9.Target = _anonymousReference8;
						Statement disableStatement = Statement.Lift(_anonymousReference9);
						// The wait comes before the disable call, so the panel is only disabled
						// once GetCommonPanelUI() has returned a non-null panel.
						_anonymousReference10.Statements = StatementCollection.FromArray(new Statement[] { waitStatement, disableStatement });
						return Yield(2, _anonymousReference10);
					}
				}
			}
		} //Hide_common_panelMacro
		[System.Serializable()]
		public sealed class InfloopMacro : LexicalInfoPreservingGeneratorMacro
		{
			MacroStatement __macro;
			MacroStatement _PLAYER;
			public InfloopMacro()
			{
			}
			/// <summary>
			/// A null compiler context is rejected here rather than when it is first used.
			/// </summary>
			public InfloopMacro(CompilerContext context) : base(context)
			{
				if( ((object) context)  ==  null ) throw new System.ArgumentNullException ("context") ;
			}
			/// <summary>
			/// Returns a lazy generator, so no nodes are built until the result is enumerated.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Node> ExpandGeneratorImpl(MacroStatement infloop)
			{
				return new PLAYERMacro.InfloopMacro.ExpansionGenerator(infloop, this);
			}
			/// <summary>
			/// Always throws NotImplementedException. Only ExpandGeneratorImpl produces code.
			/// </summary>
			protected override Statement ExpandImpl(MacroStatement infloop)
			{
				throw new NotImplementedException( "Boo installed version is older than the new macro syntax 'infloop' is using. Read BOO-1077 for more info." );
			}
			MacroStatement PLAYER
			{
				get
				{
					// The cache is filled only with a non-null result. A missing parent is looked
					// up again on each read.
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
					internal BoolLiteralExpression _anonymousReference;
					internal Block _anonymousReference1;
					internal WhileStatement _anonymousReference2;
					internal MacroStatement _infloop;
					internal InfloopMacro _self_;
					public ExpansionEnumerator( MacroStatement infloop, InfloopMacro self_ )
					{
						_infloop = infloop;
						_self_ = self_;
					}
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
						// Rejects a null macro statement before anything is stored or built.
						if( ((object) _infloop)  ==  null ) throw new System.ArgumentNullException ("infloop") ;
						// Must come before PLAYER is read, since the getter dereferences this
						// field.
						_self_.__macro = _infloop;
						// Expands to a `while true:` loop whose block holds the macro's own body
						// followed by a bare yield. The first pass runs the body before the first
						// yield, and each later pass yields once. The loop ends only through a
						// break, return or exception inside the body.
						_anonymousReference2 = new WhileStatement(LexicalInfo.Empty);
						_anonymousReference = new BoolLiteralExpression(LexicalInfo.Empty);
						_anonymousReference.Value = true;
						_anonymousReference2.Condition = _anonymousReference;
						_anonymousReference1 = new Block(LexicalInfo.Empty);
						// The body goes before the yield. Swapping them would delay the body's
						// first run by one resume of the enclosing generator.
						_anonymousReference1.Statements = StatementCollection.FromArray(new Statement[] {Statement.Lift(Statement.Lift((Statement) _infloop.Body)), Statement.Lift(new YieldStatement(LexicalInfo.Empty))});
						_anonymousReference2.Block = _anonymousReference1;
						return Yield(2, _anonymousReference2);
					}
				}
			}
		} //InfloopMacro
		[System.Serializable()]
		public sealed class On_gestureMacro : LexicalInfoPreservingGeneratorMacro
		{
			MacroStatement __macro;
			MacroStatement _PLAYER;
			public On_gestureMacro()
			{
			}
			/// <summary>
			/// A null compiler context is rejected here rather than when it is first used.
			/// </summary>
			public On_gestureMacro(CompilerContext context) : base(context)
			{
				if( ((object) context)  ==  null ) throw new System.ArgumentNullException ("context") ;
			}
			protected override System.Collections.Generic.IEnumerable<Node> ExpandGeneratorImpl(MacroStatement on_gesture)
			{
				return new PLAYERMacro.On_gestureMacro.ExpansionGenerator(on_gesture, this);
			}
			/// <summary>
			/// Always throws NotImplementedException. Only ExpandGeneratorImpl produces code.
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
					internal ReferenceExpression _anonymousReference;
					internal MethodInvocationExpression _anonymousReference1;
					internal ReferenceExpression _anonymousReference2;
					internal BoolLiteralExpression _anonymousReference3;
					internal BinaryExpression _anonymousReference4;
					internal Block _anonymousReference5;
					internal MacroStatement _on_gesture;
					internal On_gestureMacro _self_;
					public ExpansionEnumerator( MacroStatement on_gesture, On_gestureMacro self_ )
					{
						_on_gesture = on_gesture;
						_self_ = self_;
					}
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
						// Rejects a null macro statement before anything is stored or built.
						if( ((object) _on_gesture)  ==  null ) throw new System.ArgumentNullException ("on_gesture") ;
						// Must come before PLAYER is read, since the getter dereferences this
						// field.
						_self_.__macro = _on_gesture;
						// Expands to clearAllInputFlags() followed by fingerGestureOk = true.
						// Flags are cleared first so that input recorded before the switch is not
						// acted on once gestures are enabled.
						_anonymousReference5 = new Block(LexicalInfo.Empty);
						_anonymousReference1 = new MethodInvocationExpression(LexicalInfo.Empty);
						_anonymousReference = new ReferenceExpression(LexicalInfo.Empty);
						_anonymousReference.Name = "clearAllInputFlags";
						_anonymousReference1.Target = _anonymousReference;
						Statement clearStatement = Statement.Lift(_anonymousReference1);
						_anonymousReference4 = new BinaryExpression(LexicalInfo.Empty);
						_anonymousReference4.Operator = BinaryOperatorType.Assign;
						_anonymousReference2 = new ReferenceExpression(LexicalInfo.Empty);
						_anonymousReference2.Name = "fingerGestureOk";
						_anonymousReference4.Left = _anonymousReference2;
						_anonymousReference3 = new BoolLiteralExpression(LexicalInfo.Empty);
						// This literal is the only difference from Off_gestureMacro. Both
						// expansions must keep the same clear-then-assign order.
						_anonymousReference3.Value = true;
						_anonymousReference4.Right = _anonymousReference3;
						Statement assignStatement = Statement.Lift(_anonymousReference4);
						_anonymousReference5.Statements = StatementCollection.FromArray(new Statement[] { clearStatement, assignStatement });
						return Yield(2, _anonymousReference5);
					}
				}
			}
		} //On_gestureMacro
		[System.Serializable()]
		public sealed class Off_gestureMacro : LexicalInfoPreservingGeneratorMacro
		{
			MacroStatement __macro;
			MacroStatement _PLAYER;
			public Off_gestureMacro()
			{
			}
			/// <summary>
			/// A null compiler context is rejected here rather than when it is first used.
			/// </summary>
			public Off_gestureMacro(CompilerContext context) : base(context)
			{
				if( ((object) context)  ==  null ) throw new System.ArgumentNullException ("context") ;
			}
			protected override System.Collections.Generic.IEnumerable<Node> ExpandGeneratorImpl(MacroStatement off_gesture)
			{
				return new PLAYERMacro.Off_gestureMacro.ExpansionGenerator(off_gesture, this);
			}
			/// <summary>
			/// Always throws NotImplementedException. Only ExpandGeneratorImpl produces code.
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
					internal ReferenceExpression _anonymousReference;
					internal MethodInvocationExpression _anonymousReference1;
					internal ReferenceExpression _anonymousReference2;
					internal BoolLiteralExpression _anonymousReference3;
					internal BinaryExpression _anonymousReference4;
					internal Block _anonymousReference5;
					internal MacroStatement _off_gesture;
					internal Off_gestureMacro _self_;
					public ExpansionEnumerator( MacroStatement off_gesture, Off_gestureMacro self_ )
					{
						_off_gesture = off_gesture;
						_self_ = self_;
					}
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
						// Rejects a null macro statement before anything is stored or built.
						if( ((object) _off_gesture)  ==  null ) throw new System.ArgumentNullException ("off_gesture") ;
						// Must come before PLAYER is read, since the getter dereferences this
						// field.
						_self_.__macro = _off_gesture;
						// Expands to clearAllInputFlags() followed by fingerGestureOk = false.
						// Flags are cleared first so pending input left over from the enabled
						// period is dropped along with gesture input.
						_anonymousReference5 = new Block(LexicalInfo.Empty);
						_anonymousReference1 = new MethodInvocationExpression(LexicalInfo.Empty);
						_anonymousReference = new ReferenceExpression(LexicalInfo.Empty);
						_anonymousReference.Name = "clearAllInputFlags";
						_anonymousReference1.Target = _anonymousReference;
						Statement clearStatement = Statement.Lift(_anonymousReference1);
						_anonymousReference4 = new BinaryExpression(LexicalInfo.Empty);
						_anonymousReference4.Operator = BinaryOperatorType.Assign;
						_anonymousReference2 = new ReferenceExpression(LexicalInfo.Empty);
						_anonymousReference2.Name = "fingerGestureOk";
						_anonymousReference4.Left = _anonymousReference2;
						_anonymousReference3 = new BoolLiteralExpression(LexicalInfo.Empty);
						// This literal is the only difference from On_gestureMacro. Keep the two
						// expansions in step.
						_anonymousReference3.Value = false;
						_anonymousReference4.Right = _anonymousReference3;
						Statement assignStatement = Statement.Lift(_anonymousReference4);
						_anonymousReference5.Statements = StatementCollection.FromArray(new Statement[] { clearStatement, assignStatement });
						return Yield(2, _anonymousReference5);
					}
				}
			}
		} //Off_gestureMacro
	} //PLAYERMacro
} //ScenePlayer
