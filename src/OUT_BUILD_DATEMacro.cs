/*
 * Expands a compile-time macro into one statement that draws a GUILayout label reading "BUILD:"
 * followed by the moment of expansion. ExpandGeneratorImpl builds that call as a syntax tree by
 * hand. ExpandImpl, the non-generator path, only throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using UnityEngine;

[Serializable]
public sealed class OUT_BUILD_DATEMacro : LexicalInfoPreservingGeneratorMacro
{
	/// <summary>
	/// Keeps the most recently expanded macro statement; nothing here reads it back.
	/// </summary>
	MacroStatement __macro;

	public OUT_BUILD_DATEMacro()
	{
	}
	
	public OUT_BUILD_DATEMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
	{
		if ((object) context == null) throw new System.ArgumentNullException("context");
	}

	protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement OUT_BUILD_DATE)
	{
		if ((object) OUT_BUILD_DATE == null) throw new System.ArgumentNullException("OUT_BUILD_DATE");
		__macro = OUT_BUILD_DATE;
		// Read at expansion time, so the label shows when the code was compiled, not when it runs:
		// a two-digit year, month and day, then 24-hour time.
		string StringToOutput = System.DateTime.Now.ToString("yy/MM/dd HH:mm:ss");

		// These nodes together form the call target GUILayout.Label.
		MethodInvocationExpression invocation = new MethodInvocationExpression(LexicalInfo.Empty);
		MemberReferenceExpression labelReference = new MemberReferenceExpression(LexicalInfo.Empty);
		labelReference.Name = "Label";
		ReferenceExpression guiLayoutReference = new ReferenceExpression(LexicalInfo.Empty);
		guiLayoutReference.Name = "GUILayout";
		labelReference.Target = guiLayoutReference;
		invocation.Target = labelReference;

		BinaryExpression concatenation = new BinaryExpression(LexicalInfo.Empty);
		concatenation.Operator = BinaryOperatorType.Addition;
		StringLiteralExpression prefix = new StringLiteralExpression(LexicalInfo.Empty);
		prefix.Value = "BUILD:";
		concatenation.Left = prefix;
		// Lift turns the captured string into a constant, fixing the timestamp into the compiled
		// code.
		concatenation.Right = Boo.Lang.Compiler.Ast.Expression.Lift(StringToOutput);
		invocation.Arguments = ExpressionCollection.FromArray(new Boo.Lang.Compiler.Ast.Expression[] { concatenation });

		// The single yielded call stands in place of the macro statement.
		yield return invocation;
	}	
	
	protected override Statement ExpandImpl(MacroStatement OUT_BUILD_DATE)
	{
		// The generator path is the only working expansion.
		throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'OUT_BUILD_DATE' is using. Read BOO-1077 for more info.");
	}
}
