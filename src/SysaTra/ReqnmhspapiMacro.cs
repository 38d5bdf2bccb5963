/*
 * Expands a Boo macro statement lazily, by way of a generator rather than a single statement. The
 * macro object hands the statement and itself to a generator, and each enumeration of that
 * generator builds a fresh enumerator carrying the same statement and macro. The enumerator's many
 * fields hold its working state, such as counters, collections and syntax-tree nodes, for the life
 * of one enumeration. The plain statement-expansion override always throws, so any expansion has
 * to go through the generator path.
 */
using System;
using Boo.Lang;
using Boo.Lang.Compiler.Ast;
using System.Collections;
using System.Collections.Generic;
using System.Collections;
using SysaTra;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Steps;
using System.Runtime.CompilerServices;
using UnityEngine;
using SysaTra;

namespace SysaTra
{
	[System.Serializable]
	public sealed partial class ReqnmhspapiMacro : LexicalInfoPreservingGeneratorMacro
	{
		// The statement being expanded (set by the enumerator).
		private MacroStatement __macro;

		/// <summary>
		/// Parameterless constructor, which gives the base class no compiler context.
		/// </summary>
		public ReqnmhspapiMacro()
		{
		}

		/// <summary>
		/// The base constructor runs with the given context before this body executes, so a null
		/// context reaches the base class first and only afterwards triggers the exception below.
		/// </summary>
		public ReqnmhspapiMacro(CompilerContext context) : base(context)
		{
			// Only null is rejected here. Any non-null context has already been handed to the base
			// constructor unchanged.
			if (context == null)
				throw new ArgumentNullException("context");
		}

		/// <summary>
		/// No expansion work happens here. The returned generator is lazy, so the statement is only
		/// processed once a caller enumerates the result.
		/// </summary>
		protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement reqnmhspapi)
		{
			// The generator keeps the original statement and this macro instance so that each
			// enumerator it creates can reach both.
			return new ReqnmhspapiGenerator(reqnmhspapi, this);
		}

		/// <summary>
		/// Always throws, whatever statement is passed, so a caller taking the single-statement
		/// expansion route gets a NotImplementedException instead of a result.
		/// </summary>
		protected override Statement ExpandImpl(MacroStatement reqnmhspapi)
		{
			// The message is fixed text. It includes nothing from the statement being expanded.
			throw new NotImplementedException("Boo installed version is older than the new macro syntax 'reqnmhspapi' is using. Read BOO-1077 for more info.");
		}

		[System.Serializable]
		internal sealed partial class ReqnmhspapiGenerator : GenericGenerator<Node>
		{
			/// <summary>
			/// Set once by the constructor and passed unchanged to every enumerator this generator
			/// creates.
			/// </summary>
			internal MacroStatement macroStatement;

			/// <summary>
			/// The macro instance that created this generator, forwarded to each enumerator
			/// alongside the statement.
			/// </summary>
			internal ReqnmhspapiMacro self;

			/// <summary>
			/// Stores both arguments as given, with no null checks, so a null statement or macro is
			/// carried on into every enumerator.
			/// </summary>
			public ReqnmhspapiGenerator(MacroStatement reqnmhspapi, ReqnmhspapiMacro self_)
			{
				macroStatement = reqnmhspapi;
				self = self_;
			}

			/// <summary>
			/// Each call constructs a new enumerator, so two enumerations of the same generator
			/// start from the same inputs and do not share progress or field values.
			/// </summary>
			public override IEnumerator<Node> GetEnumerator()
			{
				// Only the stored statement and macro are passed on. Every other piece of
				// enumerator state begins empty for this enumeration.
				return new ReqnmhspapiEnumerator(macroStatement, self);
			}

			[System.Serializable]
			internal sealed partial class ReqnmhspapiEnumerator : GenericGeneratorEnumerator<Node>, IEnumerator
			{
				/// <summary>
				/// The constructor assigns only macroStatement and self. This field and every other
				/// reference field below therefore start as null when an enumerator is created,
				/// until something assigns them.
				/// </summary>
				internal ExpressionCollection arguments;
				
				/// <summary>
				/// Like the other int fields, this starts at 0 for each new enumerator. Because it
				/// is a field, its value persists from one step of the enumeration to the next.
				/// </summary>
				internal int intValue1;
				
				internal ReferenceExpression reference1;
				
				internal string text1;
				
				internal ExpressionPairCollection expressionPairs;
				
				internal string text2;
				
				internal string text3;
				
				internal string text4;
				
				internal Block block1;
				
				internal Block block2;
				
				/// <summary>
				/// A second int counter, independent of intValue1. It also starts at 0 on each
				/// fresh enumerator.
				/// </summary>
				internal int intValue2;
				
				internal Expression expression1;
				
				internal ReferenceExpression reference2;
				
				internal BinaryExpression binary1;
				
				internal ExpressionPair pair1;
				
				internal string text5;
				
				internal ReferenceExpression reference3;
				
				internal MemberReferenceExpression member1;
				
				internal MethodInvocationExpression invocation1;
				
				internal MemberReferenceExpression member2;
				
				internal MethodInvocationExpression invocation2;
				
				internal Block block3;
				
				internal MacroStatement macro1;
				
				internal ReferenceExpression reference4;
				
				internal MemberReferenceExpression member3;
				
				internal MethodInvocationExpression invocation3;
				
				internal MemberReferenceExpression member4;
				
				internal MethodInvocationExpression invocation4;
				
				internal Block block4;
				
				internal MacroStatement macro2;
				
				internal Block block5;
				
				internal Block block6;
				
				internal Block block7;
				
				internal Statement statement1;
				
				internal ExpressionStatement expressionStatement1;
				
				internal MethodInvocationExpression invocation5;
				
				internal ReferenceExpression reference5;
				
				internal BlockExpression blockExpression1;
				
				internal MethodInvocationExpression invocation6;
				
				internal MethodInvocationExpression invocation7;
				
				internal ReferenceExpression reference6;
				
				internal ReferenceExpression reference7;
				
				internal ReferenceExpression reference8;
				
				internal ReferenceExpression reference9;
				
				internal ReferenceExpression reference10;
				
				internal ReferenceExpression reference11;
				
				internal BoolLiteralExpression boolLiteral1;
				
				internal BinaryExpression binary2;
				
				internal BoolLiteralExpression boolLiteral2;
				
				internal BinaryExpression binary3;
				
				internal BinaryExpression binary4;
				
				internal SimpleTypeReference typeReference1;
				
				internal ParameterDeclaration parameter1;
				
				internal ReferenceExpression reference12;
				
				internal BinaryExpression binary5;
				
				internal ReferenceExpression reference13;
				
				internal ReferenceExpression reference14;
				
				internal MemberReferenceExpression member5;
				
				internal MethodInvocationExpression invocation8;
				
				internal BinaryExpression binary6;
				
				internal ReferenceExpression reference15;
				
				internal ReferenceExpression reference16;
				
				internal MemberReferenceExpression member6;
				
				internal BinaryExpression binary7;
				
				internal ReferenceExpression reference17;
				
				internal ReferenceExpression reference18;
				
				internal SimpleTypeReference typeReference2;
				
				internal CastExpression cast1;
				
				internal BinaryExpression binary8;
				
				internal ReferenceExpression reference19;
				
				internal ReferenceExpression reference20;
				
				internal MemberReferenceExpression member7;
				
				internal MemberReferenceExpression member8;
				
				internal BinaryExpression binary9;
				
				internal ReferenceExpression reference21;
				
				internal ReferenceExpression reference22;
				
				internal MemberReferenceExpression member9;
				
				internal MethodInvocationExpression invocation9;
				
				internal BinaryExpression binary10;
				
				internal ReferenceExpression reference23;
				
				internal ReferenceExpression reference24;
				
				internal MemberReferenceExpression member10;
				
				internal StringLiteralExpression stringLiteral1;
				
				/// <summary>
				/// A Slice node paired with the SlicingExpression field after it. Both stay null
				/// until assigned during enumeration.
				/// </summary>
				internal Slice slice1;
				
				internal SlicingExpression slicing1;
				
				internal BinaryExpression binary11;
				
				internal ReferenceExpression reference25;
				
				internal BinaryExpression binary12;
				
				internal StatementModifier modifier1;
				
				internal ReferenceExpression reference26;
				
				internal MemberReferenceExpression member11;
				
				internal ReferenceExpression reference27;
				
				internal MethodInvocationExpression invocation10;
				
				internal ExpressionStatement expressionStatement2;
				
				internal Block block8;
				
				internal ExceptionHandler handler1;
				
				internal TryStatement tryStatement1;
				
				internal StringLiteralExpression stringLiteral2;
				
				internal BinaryExpression binary13;
				
				internal StringLiteralExpression stringLiteral3;
				
				internal BinaryExpression binary14;
				
				internal BinaryExpression binary15;
				
				internal StringLiteralExpression stringLiteral4;
				
				internal BinaryExpression binary16;
				
				internal BinaryExpression binary17;
				
				internal ReferenceExpression reference28;
				
				internal ReferenceExpression reference29;
				
				internal MemberReferenceExpression member12;
				
				internal StringLiteralExpression stringLiteral5;
				
				internal Slice slice2;
				
				internal SlicingExpression slicing2;
				
				internal BinaryExpression binary18;
				
				internal ReferenceExpression reference30;
				
				internal BinaryExpression binary19;
				
				internal StatementModifier modifier2;
				
				internal ReferenceExpression reference31;
				
				internal MemberReferenceExpression member13;
				
				internal ReferenceExpression reference32;
				
				internal MethodInvocationExpression invocation11;
				
				internal ExpressionStatement expressionStatement3;
				
				internal Block block9;
				
				internal IfStatement ifStatement1;
				
				internal Block block10;
				
				internal ExceptionHandler handler2;
				
				internal TryStatement tryStatement2;
				
				internal ReferenceExpression reference33;
				
				internal ReferenceExpression reference34;
				
				internal MemberReferenceExpression member14;
				
				internal StringLiteralExpression stringLiteral6;
				
				internal Slice slice3;
				
				internal SlicingExpression slicing3;
				
				internal BinaryExpression binary20;
				
				internal ReferenceExpression reference35;
				
				internal BinaryExpression binary21;
				
				internal StatementModifier modifier3;
				
				internal ReferenceExpression reference36;
				
				internal MemberReferenceExpression member15;
				
				internal ReferenceExpression reference37;
				
				internal MethodInvocationExpression invocation12;
				
				internal ExpressionStatement expressionStatement4;
				
				internal Block block11;
				
				internal ExceptionHandler handler3;
				
				internal TryStatement tryStatement3;
				
				internal Block block12;
				
				internal Declaration declaration1;
				
				internal StringLiteralExpression stringLiteral7;
				
				internal ReferenceExpression reference38;
				
				internal MemberReferenceExpression member16;
				
				internal MethodInvocationExpression invocation13;
				
				internal BinaryExpression binary22;
				
				internal MacroStatement macro3;
				
				internal Block block13;
				
				internal ExceptionHandler handler4;
				
				internal TryStatement tryStatement4;
				
				internal Block block14;
				
				internal StringLiteralExpression stringLiteral8;
				
				internal BinaryExpression binary23;
				
				internal StringLiteralExpression stringLiteral9;
				
				internal ReferenceExpression reference39;
				
				internal StringLiteralExpression stringLiteral10;
				
				internal ExpressionInterpolationExpression interpolation1;
				
				internal BinaryExpression binary24;
				
				internal MacroStatement macro4;
				
				internal BoolLiteralExpression boolLiteral3;
				
				internal BinaryExpression binary25;
				
				internal Block block15;
				
				internal IfStatement ifStatement2;
				
				internal BoolLiteralExpression boolLiteral4;
				
				internal BinaryExpression binary26;
				
				internal Block block16;
				
				internal BlockExpression blockExpression2;
				
				internal BinaryExpression binary27;
				
				internal SimpleTypeReference typeReference3;
				
				internal ParameterDeclaration parameter2;
				
				internal BoolLiteralExpression boolLiteral5;
				
				internal BinaryExpression binary28;
				
				internal BoolLiteralExpression boolLiteral6;
				
				internal BinaryExpression binary29;
				
				internal Block block17;
				
				internal BlockExpression blockExpression3;
				
				internal BinaryExpression binary30;
				
				internal ReferenceExpression reference40;
				
				internal MethodInvocationExpression invocation14;
				
				internal Block block18;
				
				/// <summary>
				/// intValue3, intValue4 and intValue5 are further int fields. Each begins at 0 on
				/// every new enumerator instance.
				/// </summary>
				internal int intValue3;
				
				internal int intValue4;
				
				internal int intValue5;
				
				/// <summary>
				/// Holds an enumerator over statements as part of this object's state. It starts
				/// null and is not created by the constructor.
				/// </summary>
				internal IEnumerator<Statement> statementEnumerator;
				
				/// <summary>
				/// The same statement the generator received, copied in by the constructor so this
				/// enumerator can read it without going back through the generator.
				/// </summary>
				internal MacroStatement macroStatement;
				
				/// <summary>
				/// Reference to the macro that started the expansion, as passed down through the
				/// generator's GetEnumerator call.
				/// </summary>
				internal ReqnmhspapiMacro self;
				
				
				/// <summary>
				/// Calls the base constructor with no arguments and then stores the two inputs.
				/// Nothing else is initialised here, so all remaining state begins at its default
				/// value.
				/// </summary>
				public ReqnmhspapiEnumerator(MacroStatement reqnmhspapi, ReqnmhspapiMacro self_) : base()
				{
					// Assigned in the same order as in the generator's constructor. Neither value
					// is checked for null.
					macroStatement = reqnmhspapi;
					self = self_;
				}
			}
		}
	}
}
