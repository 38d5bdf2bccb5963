/*
 * Expands a `CLASS name, base:` macro into a class definition node whose name comes from the first
 * argument, whose single base type is the second argument, and whose members are the macro body.
 * The compiler calls ExpandGeneratorImpl, which only wraps the statement in a ClassGenerator;
 * enumerating that creates a ClassGeneratorEnumerator, whose MoveNext checks the arguments and
 * yields the one ClassDefinition. The enumerator is a small state machine: the default state
 * matches and yields, state 2 ends the sequence, and state 1 stays finished. The non-generator
 * ExpandImpl path only throws.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Boo.Lang.Runtime;
using Boo.Lang;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using Boo.Lang.Compiler.Ast.Visitors;
using Boo.Lang.Compiler.Pipelines;
using Boo.Lang.Compiler.TypeSystem;
using Boo.Lang.Compiler.Steps;
using Boo.Lang.Compiler.Util;
using BooCompiler = Boo.Lang.Compiler.BooCompiler;
[System.Serializable]
public sealed class CLASSMacro : LexicalInfoPreservingGeneratorMacro
{
    /// <summary>
    /// Set to the statement being expanded each time the enumerator starts matching.
    /// </summary>
    Boo.Lang.Compiler.Ast.MacroStatement __macro;
    public CLASSMacro()
    {
    }
    public CLASSMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
    {
        // A null context fails here, at construction, rather than later during expansion.
        if (null == context) throw new ArgumentNullException("context");
        {
        }
    }
    /// <summary>
    /// Nothing is checked here; argument errors surface only when the returned sequence is first
    /// enumerated.
    /// </summary>
    protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement CLASS) => new ClassGenerator(CLASS, this);
    [System.Serializable]
    internal sealed class ClassGenerator : GenericGenerator<Boo.Lang.Compiler.Ast.Node>
    {
        internal Boo.Lang.Compiler.Ast.MacroStatement macroStatement;
        internal CLASSMacro self;
        public ClassGenerator(Boo.Lang.Compiler.Ast.MacroStatement CLASS, CLASSMacro self_)
        {
            this.macroStatement = CLASS;
            this.self = self_;
        }
        /// <summary>
        /// Each enumeration builds a fresh enumerator, so enumerating twice produces two separate
        /// ClassDefinition nodes.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator() => new ClassGeneratorEnumerator(macroStatement, self);
        [System.Serializable]
        internal sealed class ClassGeneratorEnumerator : GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>
        {
            /// <summary>
            /// These fields keep match results alive between MoveNext calls, since locals would not
            /// survive the return after a yield.
            /// </summary>
            internal Boo.Lang.Compiler.Ast.MacroStatement expression;
            internal Boo.Lang.Compiler.Ast.MacroStatement matchedStatement;
            internal Boo.Lang.Compiler.Ast.ReferenceExpression nameReference;
            internal Boo.Lang.Compiler.Ast.ReferenceExpression baseReference;
            internal Boo.Lang.Compiler.Ast.ClassDefinition classDefinition;
            internal Boo.Lang.Compiler.Ast.MacroStatement macroStatement;
            internal CLASSMacro self;
            public ClassGeneratorEnumerator(Boo.Lang.Compiler.Ast.MacroStatement CLASS, CLASSMacro self_) : base()
            {
                this.macroStatement = CLASS;
                this.self = self_;
            }
            /// <summary>
            /// First call does all the work and returns true with the class as the current node;
            /// the second call returns false, so the sequence holds exactly one node.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    default:
                    {
                        // Reported under the macro's own argument name, and only on the first
                        // MoveNext, not when the generator is created.
                        if (null == macroStatement) throw new ArgumentNullException("CLASS");
                        {
                        }
                        self.__macro = macroStatement;
                        expression = macroStatement;
                        // Null was rejected above, so this type test passes; the real filter is
                        // the name and argument check below.
                        if (expression is Boo.Lang.Compiler.Ast.MacroStatement)
                        {
                            Boo.Lang.Compiler.Ast.MacroStatement statement = (Boo.Lang.Compiler.Ast.MacroStatement)expression;
                            matchedStatement = statement;
                            // Requires the name "CLASS", exactly two arguments, and a reference as
                            // the first; for example `CLASS Foo` (one argument) or `CLASS 3, Bar`
                            // falls through to the exception at the end.
                            if ("CLASS" == matchedStatement.Name && 2 == matchedStatement.Arguments.Count && matchedStatement.Arguments[0] is Boo.Lang.Compiler.Ast.ReferenceExpression)
                            {
                                nameReference = (Boo.Lang.Compiler.Ast.ReferenceExpression)matchedStatement.Arguments[0];
                                if (matchedStatement.Arguments[1] is Boo.Lang.Compiler.Ast.ReferenceExpression)
                                {
                                    baseReference = (Boo.Lang.Compiler.Ast.ReferenceExpression)matchedStatement.Arguments[1];
                                    ClassGeneratorEnumerator enumerator = this;
                                    int nextState = 2;
                                    classDefinition = new Boo.Lang.Compiler.Ast.ClassDefinition(LexicalInfo.Empty);
                                    classDefinition.Name = "$";
                                    // The whole macro body becomes the class members, so fields
                                    // and methods written under the macro land inside the new
                                    // class.
                                    classDefinition.Members = TypeMemberCollection.FromArray(new System.Object[]{TypeMember.Lift(macroStatement.Body)});
                                    classDefinition.BaseTypes = TypeReferenceCollection.FromArray(new Boo.Lang.Compiler.Ast.TypeReference[]{TypeReference.Lift(baseReference)});
                                    // Replaces the "$" set above, so the final class name always
                                    // comes from the first argument.
                                    classDefinition.Name = CodeSerializer.LiftName(nameReference);
                                    bool boolCreateIterator;
                                    // Records state 2 as the next state and the class as the
                                    // current value, then returns true.
                                    boolCreateIterator = enumerator.Yield(nextState, classDefinition);
                                    return boolCreateIterator;
                                }
                            }
                        }
                        // Any mismatch leaves the switch and reaches the exception below.
                        break;
                    }
                    case 1:
                    {
                        return false;
                    }
                    case 2:
                    {
                        // Moves to the finished state 1 so any further MoveNext also returns
                        // false.
                        YieldDefault(1);
                        return false;
                    }
                }
                throw new Exception("`CLASS` macro invocation argument(s) did not match definition: `CLASS((n as Boo.Lang.Compiler.Ast.ReferenceExpression), (inh as Boo.Lang.Compiler.Ast.ReferenceExpression))`");
            }
        }
    }
    /// <summary>
    /// Only the generator path can expand this macro; a caller that uses the statement-returning
    /// path gets this exception.
    /// </summary>
    protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement CLASS) => throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'CLASS' is using. Read BOO-1077 for more info.");
}
