/*
 * Expands the `pdmg` and `edmg` Boo macros at compile time into AST nodes that apply damage
 * through `BossUI.decLife`. Each macro gives the compiler a generator, and the generator's
 * enumerator builds the replacement statement and yields it. For `pdmg`, the macro's argument
 * becomes the second argument of `BossUI.decLife(0, ...)`, and the whole call is guarded by `not
 * noDamageMode`. When the macro has a body, that body runs only if the call returns zero or less.
 * The enumerator stores the macro being expanded on its owning macro object before it builds
 * anything.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using Boo.Lang.Compiler.Ast.Visitors;
using Boo.Lang.Compiler.Steps;
using Boo.Lang.Compiler.Util;
using Boo.Lang.Runtime;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace ScenePlayer
{
public sealed partial class PLAYERMacro : LexicalInfoPreservingGeneratorMacro
{
    public sealed partial class PdmgMacro : LexicalInfoPreservingGeneratorMacro
    {
        internal sealed partial class PdmgGenerator : GenericGenerator<Node>
        {
			
            internal sealed partial class PdmgEnumerator : GenericGeneratorEnumerator<Node>, System.Collections.IEnumerator
            {
                /// <summary>
                /// Advances the generator. State 0 builds and yields one statement. States 2 and 3,
                /// reached only after that yield, finish with YieldDefault(1). State 1 reports
                /// exhaustion. A full enumeration that does not throw therefore yields exactly one
                /// node.
                /// </summary>
                public override bool MoveNext ()
                {
                    switch (this._state)
                    {
                    case 0: break;
                    case 1:
                        return false;
                    case 2:
                    case 3:
                        this.YieldDefault(1);
                        return false;
                    }
                    // A null macro is rejected before anything is recorded on the owner.
                    if (null == this.macro)
                        throw new ArgumentNullException("pdmg");
                    // The macro is recorded on the owner before the shape check, so the owner
                    // holds it even when the check below fails and throws.
                    this.owner.__macro = this.macro;
                    this.subject = this.macro;
                    if (this.subject is MacroStatement)
                    {
                        this.matched = this.subject;
                        // The name must be `pdmg`, with exactly one argument that is an
                        // Expression. Any other shape falls through to the exception at the end;
                        // for example, `pdmg 1, 2` has two arguments and is rejected.
                        if (this.matched.Name == "pdmg" && 1 == this.matched.Arguments.Count && this.matched.Arguments[0] is Expression)
                        {
                            this.argument = this.matched.Arguments[0];
                            // With a body, the output is nested: `if not noDamageMode: if
                            // BossUI.decLife(0, arg) <= 0: body`.
                            if (null != this.macro.Body)
                            {
                                this.outerIf = new IfStatement(LexicalInfo.Empty);
                                this.negation = new UnaryExpression(LexicalInfo.Empty);
                                this.negation.Operator = UnaryOperatorType.LogicalNot;
                                // `noDamageMode` is emitted as a bare name, so it resolves
                                // wherever the expanded code ends up, not in this macro.
                                this.flagReference = new ReferenceExpression(LexicalInfo.Empty);
                                this.flagReference.Name = "noDamageMode";
                                this.negation.Operand = this.flagReference;
                                this.outerIf.Condition = this.negation;
                                this.outerBlock = new Block(LexicalInfo.Empty);
                                this.ifStatement = new IfStatement(LexicalInfo.Empty);
                                this.comparison = new BinaryExpression(LexicalInfo.Empty);
                                this.comparison.Operator = BinaryOperatorType.LessThanOrEqual;
                                this.invocation = new MethodInvocationExpression(LexicalInfo.Empty);
                                this.memberReference = new MemberReferenceExpression(LexicalInfo.Empty);
                                this.memberReference.Name = "decLife";
                                this.uiReference = new ReferenceExpression(LexicalInfo.Empty);
                                this.uiReference.Name = "BossUI";
                                this.memberReference.Target = this.uiReference;
                                this.invocation.Target = this.memberReference;
                                Expression[] damageArguments = new Expression[2];
                                // The first call argument is the literal 0. Setting IsLong to
                                // false keeps it an int literal rather than a long.
                                this.indexLiteral = new IntegerLiteralExpression(LexicalInfo.Empty);
                                this.indexLiteral.Value = 0L;
                                this.indexLiteral.IsLong = false;
                                damageArguments[0] = this.indexLiteral;
                                // The macro's single argument becomes the second call argument,
                                // converted to an Expression node by Lift.
                                damageArguments[1] = Expression.Lift(this.argument);
                                this.invocation.Arguments = ExpressionCollection.FromArray(damageArguments);
                                this.comparison.Left = this.invocation;
                                // The right side of `<=` is the literal 0. A call returning 0 or
                                // -3 runs the body; a call returning 5 does not.
                                this.limitLiteral = new IntegerLiteralExpression(LexicalInfo.Empty);
                                this.limitLiteral.Value = 0L;
                                this.limitLiteral.IsLong = false;
                                this.comparison.Right = this.limitLiteral;
                                this.ifStatement.Condition = this.comparison;
                                this.block = new Block(LexicalInfo.Empty);
                                // The macro body becomes the single statement inside the inner
                                // if's true block.
                                this.block.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift(Statement.Lift((Statement)this.macro.Body)) });
                                this.ifStatement.TrueBlock = this.block;
                                this.outerBlock.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift((Statement)this.ifStatement) });
                                this.outerIf.TrueBlock = this.outerBlock;
                                // Yields with state 2, so the next MoveNext ends the sequence.
                                return this.Yield(2, this.outerIf);
                            }
                            // Without a body, the output is flat: `if not noDamageMode:
                            // BossUI.decLife(0, arg)`, and the call's result is discarded. This
                            // branch builds with its own set of fields, separate from those of the
                            // body branch.
                            this.secondIf = new IfStatement(LexicalInfo.Empty);
                            this.secondNegation = new UnaryExpression(LexicalInfo.Empty);
                            this.secondNegation.Operator = UnaryOperatorType.LogicalNot;
                            this.secondFlagReference = new ReferenceExpression(LexicalInfo.Empty);
                            this.secondFlagReference.Name = "noDamageMode";
                            this.secondNegation.Operand = this.secondFlagReference;
                            this.secondIf.Condition = this.secondNegation;
                            this.secondBlock = new Block(LexicalInfo.Empty);
                            this.secondInvocation = new MethodInvocationExpression(LexicalInfo.Empty);
                            this.secondMemberReference = new MemberReferenceExpression(LexicalInfo.Empty);
                            this.secondMemberReference.Name = "decLife";
                            this.secondUiReference = new ReferenceExpression(LexicalInfo.Empty);
                            this.secondUiReference.Name = "BossUI";
                            this.secondMemberReference.Target = this.secondUiReference;
                            this.secondInvocation.Target = this.secondMemberReference;
                            Expression[] callArguments = new Expression[2];
                            this.secondIndexLiteral = new IntegerLiteralExpression(LexicalInfo.Empty);
                            this.secondIndexLiteral.Value = 0L;
                            this.secondIndexLiteral.IsLong = false;
                            callArguments[0] = this.secondIndexLiteral;
                            callArguments[1] = Expression.Lift(this.argument);
                            this.secondInvocation.Arguments = ExpressionCollection.FromArray(callArguments);
                            // The call is wrapped as an expression statement so it can sit in the
                            // block.
                            this.secondBlock.Statements = StatementCollection.FromArray(new Statement[] { Statement.Lift((Expression)this.secondInvocation) });
                            this.secondIf.TrueBlock = this.secondBlock;
                            // State 3 likewise makes the following MoveNext finish.
                            return this.Yield(3, this.secondIf);
                        }
                    }
                    // Reached when the node is not a MacroStatement, or when its name or argument
                    // count does not fit. The message states the expected form.
                    throw new Exception("`pdmg` macro invocation argument(s) did not match definition: `pdmg((e as Boo.Lang.Compiler.Ast.Expression))`");
                }
				
            }
			
        }
        
    }
	
    [Serializable]
    public sealed partial class EdmgMacro : LexicalInfoPreservingGeneratorMacro
    {
        [Serializable]
        internal sealed partial class EdmgGenerator : GenericGenerator<Node>
        {
			
            [Serializable]
            internal sealed partial class EdmgEnumerator : GenericGeneratorEnumerator<Node>, System.Collections.IEnumerator
            {
                /// <summary>
                /// Holds per-expansion state. The node fields repeat the names the pdmg enumerator
                /// uses: one set for the with-body shape and a `second` set for the bodiless shape.
                /// This keeps nodes reachable across MoveNext calls.
                /// </summary>
                internal MacroStatement edmgs;
                internal MacroStatement edmg;
                internal Expression e;
                internal ReferenceExpression flagReference;
                internal UnaryExpression negation;
                internal ReferenceExpression uiReference;
                internal MemberReferenceExpression memberReference;
                internal IntegerLiteralExpression indexLiteral;
                internal MethodInvocationExpression invocation;
                internal IntegerLiteralExpression limitLiteral;
                internal BinaryExpression comparison;
                internal Block block;
                internal IfStatement ifStatement;
                internal Block outerBlock;
                internal IfStatement outerIf;
                internal ReferenceExpression secondFlagReference;
                internal UnaryExpression secondNegation;
                internal ReferenceExpression secondUiReference;
                internal MemberReferenceExpression secondMemberReference;
                internal IntegerLiteralExpression secondIndexLiteral;
                internal MethodInvocationExpression secondInvocation;
                internal Block secondBlock;
                internal IfStatement secondIf;
                /// <summary>
                /// Only macro and owner are set at construction; every other field starts at its
                /// default value.
                /// </summary>
                internal MacroStatement macro;
                internal PLAYERMacro.EdmgMacro owner;

                public EdmgEnumerator (MacroStatement edmg, PLAYERMacro.EdmgMacro self_)
                {
                    macro = edmg;
                    owner = self_;
                }
            }
			
            /// <summary>
            /// Each call returns a new enumerator with its own fields, so every enumeration of the
            /// generator starts over rather than sharing node state.
            /// </summary>
            public override IEnumerator<Node> GetEnumerator()
            {
                return new PLAYERMacro.EdmgMacro.EdmgGenerator.EdmgEnumerator(macro, owner);
            }
            
            /// <summary>
            /// Kept so every enumerator created by GetEnumerator receives the same macro and owner.
            /// </summary>
            internal MacroStatement macro;
            internal PLAYERMacro.EdmgMacro owner;

            public EdmgGenerator (MacroStatement edmg, PLAYERMacro.EdmgMacro self_)
            {
                macro = edmg;
                owner = self_;
            }
        }
		
        /// <summary>
        /// __PLAYER caches the result of the lookup that the PLAYER property makes from __macro.
        /// </summary>
        private MacroStatement __macro;
        private MacroStatement __PLAYER;
	    public EdmgMacro()
	    {
	    }
		
        /// <summary>
        /// Throws ArgumentNullException when context is null. The check runs after base(context)
        /// has already been called.
        /// </summary>
        public EdmgMacro(CompilerContext context) : 
                base(context)
        {
            if (null == context)
                throw new ArgumentNullException("context");
        }
		
        /// <summary>
        /// Generator-based expansion. Nothing is built here; the compiler gets the replacement
        /// nodes by enumerating the returned generator.
        /// </summary>
        protected override IEnumerable<Node> ExpandGeneratorImpl (MacroStatement edmg) => new EdmgGenerator(edmg, this);
        /// <summary>
        /// This statement-returning expansion path always throws, so expansion only works through
        /// ExpandGeneratorImpl.
        /// </summary>
        protected override Statement ExpandImpl (MacroStatement edmg)
        {
            throw new NotImplementedException("Boo installed version is older than the new macro syntax 'edmg' is using. Read BOO-1077 for more info.");
        }
        
        /// <summary>
        /// Lazily finds the enclosing macro named `PLAYER` from __macro and caches it. __macro must
        /// be set before the first read. A null result is not cached, so the search repeats on
        /// later reads until a match is found.
        /// </summary>
        private MacroStatement PLAYER
        {
            get
            {
                if ((null == this.__PLAYER))
                {
                    this.__PLAYER = this.__macro.GetParentMacroByName("PLAYER");
                }
				return this.__PLAYER;
            }
        }
        
    }
}
}
