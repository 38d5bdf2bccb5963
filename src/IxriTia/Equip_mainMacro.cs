/*
 * Expands the Boo `equip_main` macro into code that adds a closure to `subs`. ExpandGeneratorImpl
 * checks the macro's two or three arguments and passes them to BuildEquipRegistration, which
 * builds the closure's syntax tree node by node. The closure takes an `env` of type `Env`, gets a
 * character index from `env.<side>()`, looks up the character with `env.getChar`, and, when that
 * is not null, calls `equip` with a `Message` member and, if given, an `AttachPosition` member.
 * The non-generator ExpandImpl path only throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using Boo.Lang.Runtime;
namespace IxriTia
{
	[System.Serializable]
	public sealed class Equip_mainMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
	{
		
		/// <summary>
		/// Holds the macro statement most recently passed to ExpandGeneratorImpl; it is overwritten
		/// on each expansion.
		/// </summary>
		private Boo.Lang.Compiler.Ast.MacroStatement __macro;

		public Equip_mainMacro()
		{
		}

		public Equip_mainMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
		{
			if (null == context) throw new System.ArgumentNullException("context");
		}
		
		protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement equip_main)
		{
			if (null == equip_main) throw new System.ArgumentNullException("equip_main");
			__macro = equip_main;

			ExpressionCollection arguments = equip_main.Arguments;
			
			// Two arguments are required before either can be indexed, so a shorter call fails
			// here rather than with an index error.
			if (arguments.Count < 2) throw new System.Exception("invalid (winner|loser)_equip argument1");
			
			// The first argument names the `env` method that returns the character index, and the
			// second names the `Message` member to equip; only the second is null-checked before
			// building.
			ReferenceExpression side = arguments[0] as ReferenceExpression;
			ReferenceExpression message = arguments[1] as ReferenceExpression;
			// The error text includes the first argument and the raw second argument, so a
			// non-reference second argument shows up in the message.
			if (null == message) throw new System.Exception("invalid (winner|loser)_equip argument2:" + side + ":" + arguments[1] + ":");
			
			// The argument count chooses the form: `equip_main winner, Foo` yields
			// `equip(Message.Foo)`, a third reference adds an attach position, and four or more
			// arguments are rejected.
			if (2 == arguments.Count)
			{
				yield return BuildEquipRegistration(side, message, null);
			}
			else if (3 == arguments.Count)
			{
				ReferenceExpression position = arguments[2] as ReferenceExpression;
				if (null == position) throw new System.Exception("invalid (winner|loser)_equip argument");
				yield return BuildEquipRegistration(side, message, position);
			}
			else
			{
				throw new System.Exception("invalid (winner|loser)_equip argument");
			}
		}

		/// <summary>
		/// Builds `subs.Add({ env as Env | ... })` as syntax tree nodes, with a closure of three
		/// statements whose names come from the macro's arguments.
		/// </summary>
		private static MethodInvocationExpression BuildEquipRegistration(ReferenceExpression side, ReferenceExpression message, ReferenceExpression position)
		{
			BlockExpression handler = new BlockExpression(LexicalInfo.Empty);
			ParameterDeclaration envParameter = new ParameterDeclaration(LexicalInfo.Empty);
			envParameter.Name = "env";
			SimpleTypeReference envType = new SimpleTypeReference(LexicalInfo.Empty);
			envType.Name = "Env";
			envParameter.Type = envType;
			handler.Parameters = ParameterDeclarationCollection.FromArray(false, new ParameterDeclaration[] { envParameter });

			GenericTypeReference returnType = new GenericTypeReference(LexicalInfo.Empty);
			returnType.Name = "IEnumerable";
			SimpleTypeReference singleType = new SimpleTypeReference(LexicalInfo.Empty);
			singleType.Name = "single";
			returnType.GenericArguments = TypeReferenceCollection.FromArray(new TypeReference[] { singleType });
			// The closure is declared to return `IEnumerable[of single]`.
			handler.ReturnType = returnType;

			BinaryExpression indexAssignment = new BinaryExpression(LexicalInfo.Empty);
			indexAssignment.Operator = BinaryOperatorType.Assign;
			indexAssignment.Left = CreateReference("cidx");
			MethodInvocationExpression indexLookup = new MethodInvocationExpression(LexicalInfo.Empty);
			// Generates `cidx = env.<side>()`, turning the side reference into a method call on
			// `env`.
			indexLookup.Target = new MemberReferenceExpression(CreateReference("env"), CodeSerializer.LiftName(side));
			indexAssignment.Right = indexLookup;

			BinaryExpression charAssignment = new BinaryExpression(LexicalInfo.Empty);
			charAssignment.Operator = BinaryOperatorType.Assign;
			charAssignment.Left = CreateReference("ch");
			MethodInvocationExpression charLookup = new MethodInvocationExpression(LexicalInfo.Empty);
			MemberReferenceExpression getChar = new MemberReferenceExpression(LexicalInfo.Empty);
			getChar.Name = "getChar";
			getChar.Target = CreateReference("env");
			charLookup.Target = getChar;
			// Generates `ch = env.getChar(cidx)`, reading the index set by the statement before
			// it.
			charLookup.Arguments = ExpressionCollection.FromArray(new Expression[] { CreateReference("cidx") });
			charAssignment.Right = charLookup;

			ExpressionStatement equipStatement = new ExpressionStatement();
			StatementModifier modifier = new StatementModifier(LexicalInfo.Empty);
			// The `if` modifier turns the call into `ch.equip(...) if ch != null`, so the call is
			// skipped when no character is found.
			modifier.Type = StatementModifierType.If;
			BinaryExpression condition = new BinaryExpression(LexicalInfo.Empty);
			condition.Operator = BinaryOperatorType.Inequality;
			condition.Left = CreateReference("ch");
			condition.Right = new NullLiteralExpression(LexicalInfo.Empty);
			modifier.Condition = condition;
			equipStatement.Modifier = modifier;

			MethodInvocationExpression equipCall = new MethodInvocationExpression(LexicalInfo.Empty);
			MemberReferenceExpression equip = new MemberReferenceExpression(LexicalInfo.Empty);
			equip.Name = "equip";
			equip.Target = CreateReference("ch");
			equipCall.Target = equip;
			Expression messageArgument = new MemberReferenceExpression(CreateReference("Message"), CodeSerializer.LiftName(message));
			Expression[] equipArguments;
			// With no position only the message is passed, for example `ch.equip(Message.Foo)`;
			// with position `Left` it becomes `ch.equip(Message.Foo, AttachPosition.Left)`.
			if (null == position)
			{
				equipArguments = new Expression[] { messageArgument };
			}
			else
			{
				equipArguments = new Expression[] { messageArgument, new MemberReferenceExpression(CreateReference("AttachPosition"), CodeSerializer.LiftName(position)) };
			}
			equipCall.Arguments = ExpressionCollection.FromArray(equipArguments);
			equipStatement.Expression = equipCall;

			// The statements must stay in this order: `cidx` is assigned before `getChar` reads
			// it, and `ch` before the null test uses it.
			Block body = new Block(LexicalInfo.Empty);
			body.Statements = StatementCollection.FromArray(new Statement[] {
				Statement.Lift(indexAssignment),
				Statement.Lift(charAssignment),
				Statement.Lift(equipStatement)
			});
			handler.Body = body;

			MethodInvocationExpression registration = new MethodInvocationExpression(LexicalInfo.Empty);
			MemberReferenceExpression add = new MemberReferenceExpression(LexicalInfo.Empty);
			add.Name = "Add";
			add.Target = CreateReference("subs");
			registration.Target = add;
			registration.Arguments = ExpressionCollection.FromArray(new Expression[] { handler });
			return registration;
		}

		/// <summary>
		/// Creates a bare name reference with no source location, like the other generated nodes.
		/// </summary>
		private static ReferenceExpression CreateReference(string name)
		{
			ReferenceExpression reference = new ReferenceExpression(LexicalInfo.Empty);
			reference.Name = name;
			return reference;
		}

		/// <summary>
		/// Only the generator path produces code; this override throws unconditionally.
		/// </summary>
		protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement equip_main)
		{
			
			throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'equip_main' is using. Read BOO-1077 for more info.");
		}
		
	}
	
}
