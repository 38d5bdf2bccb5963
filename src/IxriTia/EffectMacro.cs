/*
 * Expands an `effect` macro statement into one expression, `subs.Add(closure)`, where the closure
 * takes an `env` of type `Env` and returns `IEnumerable[of single]`. The closure body creates a
 * player through `env.createEffectPlayer()`, starts it with `Play`, sets members on it and then
 * yields once. ExpandGeneratorImpl checks the first six arguments and fills three offset
 * components from arguments seven to nine, or from zeros. It then builds one of two bodies, chosen
 * by whether the fourth argument is a string literal, while ExpandImpl only throws. The generated
 * code uses the names `e`, `env`, `subs` and `Vector3`, which must resolve where the macro is
 * used.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using Boo.Lang;
using Boo.Lang.Runtime;
using BooRuntime = Boo.Lang.Runtime.RuntimeServices;
namespace IxriTia
{
    [System.Serializable]
    public sealed class EffectMacro : LexicalInfoPreservingGeneratorMacro
    {
        /// <summary>
        /// Set to the statement being expanded at the start of each call to ExpandGeneratorImpl.
        /// </summary>
        MacroStatement __macro;
        
        public EffectMacro()
        {
        }
        
        /// <summary>
        /// The base constructor runs before this check, so a null context reaches the base class
        /// before ArgumentNullException is thrown.
        /// </summary>
        public EffectMacro(CompilerContext context) : base(context)
        {
            if (null == context) throw new ArgumentNullException("context");
        }
        
        /// <summary>
        /// Yields exactly one node per expansion; because this is an iterator, none of the argument
        /// checks run until the caller starts enumerating.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<Node> ExpandGeneratorImpl(MacroStatement effect)
        {
            
            
            {
            	if(effect == null)
            		throw new ArgumentNullException("effect");
            	
            	__macro = effect;
            	ExpressionCollection args = effect.Arguments;
            	var argc = args.Count;
            	// Fewer than six arguments fails here; seven or eight pass, but their extras are
            	// ignored because the offset components are read only when there are exactly nine.
            	if(argc < 6)
            		throw new Exception("not enought arguments for 'effect'");
            	// Only the first argument has a real shape requirement, a string literal; entries
            	// of an ExpressionCollection are already Expressions, so the other null checks
            	// fail only for null entries.
            	var fxname = args[0] as StringLiteralExpression;
            	var bone = args[1] as Expression;
            	var offset = args[2] as Expression;
            	var wl = args[3] as Expression;
            	var sticky = args[4] as Expression;
            	var reverseScale = args[5] as Expression;
            	if(fxname == null)
            		throw new Exception("invalid argument 1st '" + args[0].ToCodeString() + "' for effect");
            	if(bone == null)
            		throw new Exception("invalid argument 2nd '" + args[1].ToCodeString() + "' for effect");
            	if(offset == null)
            		throw new Exception("invalid argument 3rd '" + args[2].ToCodeString() + "' for effect");
            	if(wl == null)
            		throw new Exception("invalid argument 4th '" + args[3].ToCodeString() + "' for effect");
            	if(sticky == null)
            		throw new Exception("invalid argument 5th '" + args[4].ToCodeString() + "' for effect");
            	if(reverseScale == null )
            		throw new Exception("invalid argument 6th '" + args[5].ToCodeString() + "' for effect");
            	
            	var vecs = new Expression[3];
            	// With nine arguments the last three become the OffsetOnBone components as
            	// written; otherwise each is the literal 0, giving `Vector3(0, 0, 0)`.
            	if(argc == 9)
            	{
            		for(int i=0;i<3;i++)
            			vecs[i] = args[6+i] as Expression;
            	}
            	else
            	{
            		for(int i=0;i<3;i++)
            			vecs[i] = new IntegerLiteralExpression(0);
            	}
            		
            	
            	// For example, a name literal "spark" gives the asset path "Effects/spark".
            	var fxid = "Effects/" + fxname.Value;
            	// A string literal in the fourth slot selects the bone-on-target form, e.g.
            	// `effect "hit", b, o, "Head", winner, s` sets BoneName to "Head" and Model to
            	// `env.winner().charModel`.
            	var reversetarget = wl as StringLiteralExpression;
            	if(reversetarget != null)
            	{
            		var targetref = sticky as ReferenceExpression;
            		if(targetref == null)
            			throw new Exception("5th argument must be winner/loser");
            		var targetname = targetref.Name;
            		// The fifth argument must be a bare reference whose name is exactly winner or
            		// loser; any other name or expression kind is rejected.
            		if(targetname != "winner" && targetname != "loser")
            			throw new Exception("5th argument must be winner/loser");
            		
            		var targetexpr = new ReferenceExpression(targetname);
            		
            		var body = new Block();
            		body.Add(Statement.Lift(new BinaryExpression(BinaryOperatorType.Assign,
            			new ReferenceExpression("e"),
            			new MethodInvocationExpression(new MemberReferenceExpression(new ReferenceExpression("env"), "createEffectPlayer")))));
            		// Play receives the asset path, the bone expression and `offset - bone`; the
            		// subtraction is built as a tree, so it is evaluated when the closure runs,
            		// not during expansion.
            		body.Add(Statement.Lift(new MethodInvocationExpression(
            			new MemberReferenceExpression(new ReferenceExpression("e"), "Play"),
            			Expression.Lift(fxid),
            			Expression.Lift(bone),
            			new BinaryExpression(BinaryOperatorType.Subtraction, Expression.Lift(offset), Expression.Lift(bone)))));
            		body.Add(Statement.Lift(new BinaryExpression(BinaryOperatorType.Assign,
            			new MemberReferenceExpression(new ReferenceExpression("e"), "BoneName"),
            			Expression.Lift(reversetarget))));
            		// Calls the env method named after the target, producing
            		// `env.winner().charModel` or `env.loser().charModel`.
            		body.Add(Statement.Lift(new BinaryExpression(BinaryOperatorType.Assign,
            			new MemberReferenceExpression(new ReferenceExpression("e"), "Model"),
            			new MemberReferenceExpression(
            				new MethodInvocationExpression(new MemberReferenceExpression(new ReferenceExpression("env"), targetexpr.Name)),
            				"charModel"))));
            		// In this form Sticky is assigned from the sixth argument.
            		body.Add(Statement.Lift(new BinaryExpression(BinaryOperatorType.Assign,
            			new MemberReferenceExpression(new ReferenceExpression("e"), "Sticky"),
            			Expression.Lift(reverseScale))));
            		body.Add(Statement.Lift(new BinaryExpression(BinaryOperatorType.Assign,
            			new MemberReferenceExpression(new ReferenceExpression("e"), "OffsetOnBone"),
            			new MethodInvocationExpression(new ReferenceExpression("Vector3"),
            				Expression.Lift(vecs[0]), Expression.Lift(vecs[1]), Expression.Lift(vecs[2])))));
            		// The bare yield makes the closure a generator, which matches the declared
            		// `IEnumerable[of single]` return type.
            		body.Add(new YieldStatement());
            		
            		var returnType = new GenericTypeReference();
            		returnType.Name = "IEnumerable";
            		returnType.GenericArguments = TypeReferenceCollection.FromArray(new TypeReference[] { new SimpleTypeReference("single") });
            		
            		var closure = new BlockExpression();
            		// The parameter name `env` is what the `env.createEffectPlayer()` and target
            		// calls in the body refer to.
            		closure.Parameters = ParameterDeclarationCollection.FromArray(false, new ParameterDeclaration[] { new ParameterDeclaration("env", new SimpleTypeReference("Env")) });
            		closure.ReturnType = returnType;
            		closure.Body = body;
            		
            		// The closure is handed to `subs.Add`, so `subs` must be visible at the
            		// expansion site.
            		yield return new MethodInvocationExpression(
            			new MemberReferenceExpression(new ReferenceExpression("subs"), "Add"),
            			closure);
            	}
            	else
            	{
            		// Otherwise the fourth to sixth arguments become a position, e.g. `effect
            		// "hit", b, o, 1, 2, 3` gives `e.Play("Effects/hit", Vector3(1, 2, 3), b, o -
            		// b)`. BoneName, Model and Sticky are not assigned in this form.
            		var body = new Block();
            		body.Add(Statement.Lift(new BinaryExpression(BinaryOperatorType.Assign,
            			new ReferenceExpression("e"),
            			new MethodInvocationExpression(new MemberReferenceExpression(new ReferenceExpression("env"), "createEffectPlayer")))));
            		body.Add(Statement.Lift(new MethodInvocationExpression(
            			new MemberReferenceExpression(new ReferenceExpression("e"), "Play"),
            			Expression.Lift(fxid),
            			new MethodInvocationExpression(new ReferenceExpression("Vector3"),
            				Expression.Lift(wl), Expression.Lift(sticky), Expression.Lift(reverseScale)),
            			Expression.Lift(bone),
            			new BinaryExpression(BinaryOperatorType.Subtraction, Expression.Lift(offset), Expression.Lift(bone)))));
            		body.Add(Statement.Lift(new BinaryExpression(BinaryOperatorType.Assign,
            			new MemberReferenceExpression(new ReferenceExpression("e"), "OffsetOnBone"),
            			new MethodInvocationExpression(new ReferenceExpression("Vector3"),
            				Expression.Lift(vecs[0]), Expression.Lift(vecs[1]), Expression.Lift(vecs[2])))));
            		body.Add(new YieldStatement());
            		
            		var returnType = new GenericTypeReference();
            		returnType.Name = "IEnumerable";
            		returnType.GenericArguments = TypeReferenceCollection.FromArray(new TypeReference[] { new SimpleTypeReference("single") });
            		
            		var closure = new BlockExpression();
            		closure.Parameters = ParameterDeclarationCollection.FromArray(false, new ParameterDeclaration[] { new ParameterDeclaration("env", new SimpleTypeReference("Env")) });
            		closure.ReturnType = returnType;
            		closure.Body = body;
            		
            		yield return new MethodInvocationExpression(
            			new MemberReferenceExpression(new ReferenceExpression("subs"), "Add"),
            			closure);
            			
            	}
            }
            
        }
        
        /// <summary>
        /// The non-generator path always throws, so `effect` can only be expanded through
        /// ExpandGeneratorImpl.
        /// </summary>
        protected override Statement ExpandImpl(MacroStatement effect)
        {
            
            
            {
            	throw new NotImplementedException("Boo installed version is older than the new macro syntax 'effect' is using. Read BOO-1077 for more info.");
            }
            
        }
    }
}
