/*
 * A Boo compiler macro that rewrites `tutorial_play_and_wait expr` into a block. The block first
 * calls Tutorial.Start with the expression, then holds a WAIT_WHILE macro statement with an empty
 * body whose argument is Tutorial.IsBusy(). Only the generator expansion path produces code, and
 * the single-statement expansion path always throws.
 */
using System;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;

[System.Serializable]
public sealed class Tutorial_play_and_waitMacro : LexicalInfoPreservingGeneratorMacro
{
		/// <summary>
		/// Set to the macro statement on each expansion.
		/// </summary>
		MacroStatement __macro;
		
		public Tutorial_play_and_waitMacro()
		{
		}
		
		public Tutorial_play_and_waitMacro(CompilerContext context) : base(context)
		{
			if (null == context) throw new ArgumentNullException("context");
		}
		
		/// <summary>
		/// Accepts only a macro named tutorial_play_and_wait with exactly one expression argument.
		/// Any other shape throws with the expected signature.
		/// </summary>
		override protected System.Collections.Generic.IEnumerable<Node> ExpandGeneratorImpl(MacroStatement tutorial_play_and_wait)
		{
			if (null == tutorial_play_and_wait) throw new ArgumentNullException("tutorial_play_and_wait");
			__macro = tutorial_play_and_wait;
			
			if (tutorial_play_and_wait.Name == "tutorial_play_and_wait" && 1 == tutorial_play_and_wait.Arguments.Count && tutorial_play_and_wait.Arguments[0] is Expression)
			{
				Expression ex = tutorial_play_and_wait.Arguments[0];
				// The argument expression becomes Start's only argument. Tutorial is emitted as a
				// bare name reference, and all nodes carry empty lexical info.
				yield return ( new Block(LexicalInfo.Empty) {
				Statements = StatementCollection.FromArray(new Statement[] {
				Statement.Lift((Expression) new MethodInvocationExpression(LexicalInfo.Empty) {
				Target = new MemberReferenceExpression(LexicalInfo.Empty) {
				Name = "Start",
				Target = new ReferenceExpression(LexicalInfo.Empty) {
				Name = "Tutorial" } },
				Arguments = ExpressionCollection.FromArray(new Expression[] { Expression.Lift(ex) }) }),
				Statement.Lift((Statement) new MacroStatement(LexicalInfo.Empty) {
				Name = "WAIT_WHILE",
				Arguments = ExpressionCollection.FromArray(new Expression[] {
				new MethodInvocationExpression(LexicalInfo.Empty) {
				Target = new MemberReferenceExpression(LexicalInfo.Empty) {
				Name = "IsBusy",
				Target = new ReferenceExpression(LexicalInfo.Empty) {
				Name = "Tutorial" } } } }),
				Body = new Block(LexicalInfo.Empty) }) }) });
				// Exactly one block is produced per expansion.
				yield break;
			}
			
			throw new System.Exception("`tutorial_play_and_wait` macro invocation argument(s) did not match definition: `tutorial_play_and_wait((n as Boo.Lang.Compiler.Ast.Expression))`");
		}
		
		/// <summary>
		/// Every call throws, so expansion must go through ExpandGeneratorImpl.
		/// </summary>
		override protected Statement ExpandImpl(MacroStatement tutorial_play_and_wait)
		{
			throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'tutorial_play_and_wait' is using. Read BOO-1077 for more info.");
		}
}
