/*
 * Builds the syntax trees that one PLAYER effect line expands into, as a generator that hands out
 * its nodes one at a time. The enumerator receives the macro's argument expressions and a handler
 * body. Its first step emits `eh = { body }`, so the handler closure exists before anything refers
 * to it. Its second step emits a call to EmitEffect with the arguments reordered. With nine or
 * more arguments it instead emits a block that keeps the result in `ef` and sets its OffsetOnBone
 * from the seventh to ninth arguments, and then the sequence ends.
 */
using System;
using System.Collections;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using Boo;

namespace ScenePlayer
{	
	public sealed partial class PLAYERMacro : LexicalInfoPreservingGeneratorMacro
	{
		internal sealed partial class EffectCodeGenerator : Boo.Lang.GenericGenerator<Node>
		{
			/// <summary>
			/// A state machine over _state: 0 starts, 2 follows the handler assignment, 3 and 4
			/// follow the effect code, and 1 means finished. The node fields below hold each step's
			/// trees between calls to MoveNext.
			/// </summary>
			[System.SerializableAttribute]
			internal sealed class EffectCodeEnumerator : Boo.Lang.GenericGeneratorEnumerator<Node>, System.Collections.IEnumerator
			{
				/// <summary>
				/// Copied from arguments[0] to arguments[5] on the first MoveNext rather than in
				/// the constructor, so arguments must hold at least six expressions or that step
				/// throws IndexOutOfRangeException.
				/// </summary>
				internal Expression argument0;
				
				internal Expression argument1;
				
				internal Expression argument2;
				
				internal Expression argument3;
				
				internal Expression argument4;
				
				internal Expression argument5;
				
				internal ReferenceExpression handlerReference;
				
				internal Block handlerBody;
				
				internal BlockExpression handlerClosure;
				
				internal BinaryExpression handlerAssignment;
				
				internal ReferenceExpression emitEffectReference;
				
				internal BinaryExpression durationExpression;
				
				internal ReferenceExpression handlerArgument;
				
				internal MethodInvocationExpression emitEffectCall;
				
				internal ReferenceExpression effectReference;
				
				internal ReferenceExpression offsetEmitEffectReference;
				
				internal BinaryExpression offsetDurationExpression;
				
				internal ReferenceExpression offsetHandlerArgument;
				
				internal MethodInvocationExpression offsetEmitEffectCall;
				
				internal BinaryExpression effectAssignment;
				
				internal ReferenceExpression offsetTargetReference;
				
				internal MemberReferenceExpression offsetMember;
				
				internal ReferenceExpression vector3Reference;
				
				internal MethodInvocationExpression offsetConstruction;
				
				internal BinaryExpression offsetAssignment;
				
				internal Block offsetBlock;
				
				/// <summary>
				/// The macro's argument expressions: indices 0 to 5 are read on every run, and 6 to
				/// 8 only when the array has nine or more entries.
				/// </summary>
				internal Expression[] arguments;
				
				/// <summary>
				/// Statements of the handler, which become the body of the closure assigned to eh.
				/// </summary>
				internal Block body;
				
				public EffectCodeEnumerator(Expression[] ep, Block hbody)
				{
					arguments = ep;
					body = hbody;
				}
				
				public override bool MoveNext()
				{
					switch (_state)
					{
						case 0:
						{
							break;
						}
						case 1:
						{
							return false;
						}
						case 2:
						{
							// Seven or eight arguments also take this branch, so their extra
							// entries are ignored; the bone offset is added only from nine
							// arguments on.
							if (arguments.Length < 9)
							{
								emitEffectCall = new MethodInvocationExpression(LexicalInfo.Empty);
								emitEffectReference = new ReferenceExpression(LexicalInfo.Empty);
								emitEffectReference.Name = "EmitEffect";
								emitEffectCall.Target = emitEffectReference;
								// The duration is emitted as a subtraction node, not computed
								// here: with argument1 = 2 and argument2 = 5 the call receives the
								// expression 5 - 2, which is 3 when the generated code runs.
								durationExpression = new BinaryExpression(LexicalInfo.Empty);
								durationExpression.Operator = BinaryOperatorType.Subtraction;
								durationExpression.Left = Expression.Lift(argument2);
								durationExpression.Right = Expression.Lift(argument1);
								handlerArgument = new ReferenceExpression(LexicalInfo.Empty);
								handlerArgument.Name = "eh";
								// Argument order is argument0, then argument3 to argument5, then
								// argument1, the duration and the handler eh; for example (a, 2,
								// 5, b, c, d) becomes EmitEffect(a, b, c, d, 2, 5 - 2, eh).
								emitEffectCall.Arguments = ExpressionCollection.FromArray(new Expression[] 
								{
									Expression.Lift(argument0),
									Expression.Lift(argument3),
									Expression.Lift(argument4),
									Expression.Lift(argument5),
									Expression.Lift(argument1),
									durationExpression,
									handlerArgument
								});
								// Next state 3 only ends the sequence once this node has been
								// taken.
								return Yield(3, emitEffectCall);
							}
							
							// With nine arguments the call's result must be kept, so both
							// statements go into one block: ef is assigned first and then
							// dereferenced, and swapping them would read ef before it is set.
							offsetBlock = new Block(LexicalInfo.Empty);
							
							effectAssignment = new BinaryExpression(LexicalInfo.Empty);
							effectAssignment.Operator = BinaryOperatorType.Assign;
							effectReference = new ReferenceExpression(LexicalInfo.Empty);
							effectReference.Name = "ef";
							effectAssignment.Left = effectReference;
							// Same call as in the short branch, built from separate node objects
							// instead of reusing emitEffectCall.
							offsetEmitEffectCall = new MethodInvocationExpression(LexicalInfo.Empty);
							offsetEmitEffectReference = new ReferenceExpression(LexicalInfo.Empty);
							offsetEmitEffectReference.Name = "EmitEffect";
							offsetEmitEffectCall.Target = offsetEmitEffectReference;
							offsetDurationExpression = new BinaryExpression(LexicalInfo.Empty);
							offsetDurationExpression.Operator = BinaryOperatorType.Subtraction;
							offsetDurationExpression.Left = Expression.Lift(argument2);
							offsetDurationExpression.Right = Expression.Lift(argument1);
							offsetHandlerArgument = new ReferenceExpression(LexicalInfo.Empty);
							offsetHandlerArgument.Name = "eh";
							offsetEmitEffectCall.Arguments = ExpressionCollection.FromArray(new Expression[] 
							{
								Expression.Lift(argument0),
								Expression.Lift(argument3),
								Expression.Lift(argument4),
								Expression.Lift(argument5),
								Expression.Lift(argument1),
								offsetDurationExpression,
								offsetHandlerArgument
							});
							effectAssignment.Right = offsetEmitEffectCall;
							
							offsetAssignment = new BinaryExpression(LexicalInfo.Empty);
							offsetAssignment.Operator = BinaryOperatorType.Assign;
							offsetMember = new MemberReferenceExpression(LexicalInfo.Empty);
							offsetMember.Name = "OffsetOnBone";
							offsetTargetReference = new ReferenceExpression(LexicalInfo.Empty);
							offsetTargetReference.Name = "ef";
							offsetMember.Target = offsetTargetReference;
							offsetAssignment.Left = offsetMember;
							offsetConstruction = new MethodInvocationExpression(LexicalInfo.Empty);
							vector3Reference = new ReferenceExpression(LexicalInfo.Empty);
							vector3Reference.Name = "Vector3";
							offsetConstruction.Target = vector3Reference;
							// With arguments[6..8] = 0, 1.5, 0 the second statement becomes
							// ef.OffsetOnBone = Vector3(0, 1.5, 0).
							offsetConstruction.Arguments = ExpressionCollection.FromArray(new Expression[] 
							{
								Expression.Lift(arguments[6]),
								Expression.Lift(arguments[7]),
								Expression.Lift(arguments[8])
							});
							offsetAssignment.Right = offsetConstruction;
							
							offsetBlock.Statements = StatementCollection.FromArray(new Statement[] 
							{
								Statement.Lift((Expression)effectAssignment),
								Statement.Lift((Expression)offsetAssignment)
							});
							return Yield(4, offsetBlock);
						}
						case 3:
						case 4:
						{
							// Both yield states finish the same way, by recording state 1 with a
							// default Current so any further MoveNext returns false at once.
							YieldDefault(1);
							return false;
						}
					}
					argument0 = arguments[0];
					argument1 = arguments[1];
					argument2 = arguments[2];
					argument3 = arguments[3];
					argument4 = arguments[4];
					argument5 = arguments[5];
					// First pass: the handler assignment is built and yielded before the effect
					// code, because the EmitEffect call refers to eh by name.
					handlerAssignment = new BinaryExpression(LexicalInfo.Empty);
					handlerAssignment.Operator = BinaryOperatorType.Assign;
					handlerReference = new ReferenceExpression(LexicalInfo.Empty);
					handlerReference.Name = "eh";
					handlerAssignment.Left = handlerReference;
					handlerClosure = new BlockExpression(LexicalInfo.Empty);
					handlerBody = new Block(LexicalInfo.Empty);
					// The given body becomes the closure's one statement.
					handlerBody.Statements = StatementCollection.FromArray(new Statement[] 
					{
						Statement.Lift(Statement.Lift((Statement)body))
					});
					handlerClosure.Body = handlerBody;
					handlerAssignment.Right = handlerClosure;
					return Yield(2, handlerAssignment);
				}
			}
		}
	}
}
