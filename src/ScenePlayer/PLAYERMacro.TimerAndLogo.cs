/*
 * Expands script macros into Boo AST nodes: ui, stoptimer, starttimer and logo_win each turn one
 * macro statement into a single call on BossUI or an assignment to pauseTimer. Each macro class
 * hands expansion to a generator, and the generator's GetEnumerator builds a fresh enumerator from
 * the stored macro statement and owner. The enumerator's MoveNext runs state 0 once: it records
 * the statement on the owner, builds the node and yields it, and the next call ends the sequence.
 * The owner's __macro field is shared state: enumeration writes it, and the lazy PLAYER property
 * reads it to find the enclosing PLAYER macro.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;

namespace ScenePlayer
{
    public sealed partial class PLAYERMacro : LexicalInfoPreservingGeneratorMacro
    {
        public sealed partial class UiMacro : LexicalInfoPreservingGeneratorMacro
        {
            internal sealed partial class UiGenerator : GenericGenerator<Boo.Lang.Compiler.Ast.Node>
            {
                internal sealed partial class UiEnumerator : GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, IEnumerator
                {
                    /// <summary>
                    /// Reads the ui macro's arguments. The first picks a command and the second is
                    /// its value. It yields exactly one BossUI call, or throws for a bad command or
                    /// argument count.
                    /// </summary>
                    public override bool MoveNext()
                    {
                        // The first call finds _state at 0. Yield then records a state from 2 to
                        // 6, so the following call drops into default and the sequence ends.
                        switch (_state)
                        {
                            case 0:
                            {
                                if ((macroStatement == null))
                                {
                                    throw new System.ArgumentNullException("ui");
                                }
                                // Stored before the argument checks run, so the owner can resolve
                                // its PLAYER parent even when one of the checks below throws.
                                owner.__macro = macroStatement;
                                arguments = macroStatement.Arguments;
                                // index holds the argument count, not a position, and the command
                                // branches below reuse it for their arity checks.
                                index = ((System.Collections.ICollection)(arguments)).Count;
                                // Fewer than two arguments leaves no command or value to read.
                                if ((index < 2))
                                {
                                    throw new System.Exception("invalid arguments for ui");
                                }
                                // Both the command name and the value go through StringValue. Only
                                // arguments[2] and arguments[3] are passed on as they stand.
                                name = PLAYERMacro.StringValue(((NodeCollection<Expression>)(arguments))[0]);
                                value = PLAYERMacro.StringValue(((NodeCollection<Expression>)(arguments))[1]);
                                // "on" never checks the count beyond the minimum of two, so extra
                                // arguments are dropped: ("on", "boss", 7) gives
                                // BossUI.enable("boss").
                                if ((name == "on"))
                                {
                                    invocation1 = new MethodInvocationExpression(LexicalInfo.Empty);
                                    memberReference1 = new MemberReferenceExpression(LexicalInfo.Empty);
                                    memberReference1.Name = "enable";
                                    reference1 = new ReferenceExpression(LexicalInfo.Empty);
                                    reference1.Name = "BossUI";
                                    memberReference1.Target = reference1;
                                    invocation1.Target = memberReference1;
                                    invocation1.Arguments = ExpressionCollection.FromArray(new Expression[] {Expression.Lift(value)});
                                    // Yield stores state 2 and makes the invocation the current
                                    // node. The next MoveNext reaches default.
                                    return Yield(2, invocation1);
                                }
                                // Same shape as "on" with the member disable. Arguments after the
                                // second are likewise ignored.
                                if ((name == "off"))
                                {
                                    invocation2 = new MethodInvocationExpression(LexicalInfo.Empty);
                                    memberReference2 = new MemberReferenceExpression(LexicalInfo.Empty);
                                    memberReference2.Name = "disable";
                                    reference2 = new ReferenceExpression(LexicalInfo.Empty);
                                    reference2.Name = "BossUI";
                                    memberReference2.Target = reference2;
                                    invocation2.Target = memberReference2;
                                    invocation2.Arguments = ExpressionCollection.FromArray(new Expression[] {Expression.Lift(value)});
                                    return Yield(3, invocation2);
                                }
                                // text accepts only exactly three arguments: the command, a key
                                // and the text expression.
                                if ((name == "text"))
                                {
                                    if ((index != 3))
                                    {
                                        throw new System.Exception("ui text takes 3 arguments");
                                    }
                                    invocation3 = new MethodInvocationExpression(LexicalInfo.Empty);
                                    memberReference3 = new MemberReferenceExpression(LexicalInfo.Empty);
                                    memberReference3.Name = "SetText";
                                    reference3 = new ReferenceExpression(LexicalInfo.Empty);
                                    reference3.Name = "BossUI";
                                    memberReference3.Target = reference3;
                                    invocation3.Target = memberReference3;
                                    // For ("text", "title", msg), this builds
                                    // BossUI.SetText("title", msg). The third argument keeps its
                                    // original expression form rather than being converted by
                                    // StringValue.
                                    invocation3.Arguments = ExpressionCollection.FromArray(new Expression[] {Expression.Lift(value), Expression.Lift(((NodeCollection<Expression>)(arguments))[2])});
                                    return Yield(4, invocation3);
                                }
                                // slider and life share the same arity handling and differ only in
                                // which BossUI member is called.
                                if ((name == "slider") || (name == "life"))
                                {
                                    // reference4 only carries a member name. LiftName below reads
                                    // it to name the member on BossUI.
                                    if ((name == "slider"))
                                    {
                                        reference4 = new ReferenceExpression("SetSliderValue");
                                    }
                                    else
                                    {
                                        reference4 = new ReferenceExpression("SetLife");
                                    }
                                    // Three arguments give a two-argument call: ("slider", "hp",
                                    // 50) gives BossUI.SetSliderValue("hp", 50).
                                    if ((index == 3))
                                    {
                                        invocation4 = new MethodInvocationExpression(LexicalInfo.Empty);
                                        reference5 = new ReferenceExpression(LexicalInfo.Empty);
                                        reference5.Name = "BossUI";
                                        invocation4.Target = new MemberReferenceExpression(reference5, CodeSerializer.LiftName(reference4));
                                        invocation4.Arguments = ExpressionCollection.FromArray(new Expression[] {Expression.Lift(value), Expression.Lift(((NodeCollection<Expression>)(arguments))[2])});
                                        return Yield(5, invocation4);
                                    }
                                    // Four arguments give a three-argument call: ("life", "boss",
                                    // 3, 10) gives BossUI.SetLife("boss", 3, 10).
                                    if ((index == 4))
                                    {
                                        invocation5 = new MethodInvocationExpression(LexicalInfo.Empty);
                                        reference6 = new ReferenceExpression(LexicalInfo.Empty);
                                        reference6.Name = "BossUI";
                                        invocation5.Target = new MemberReferenceExpression(reference6, CodeSerializer.LiftName(reference4));
                                        invocation5.Arguments = ExpressionCollection.FromArray(new Expression[] {Expression.Lift(value), Expression.Lift(((NodeCollection<Expression>)(arguments))[2]), Expression.Lift(((NodeCollection<Expression>)(arguments))[3])});
                                        return Yield(6, invocation5);
                                    }
                                    // Any other count for slider or life ends here, for example 2
                                    // or 5 arguments.
                                    throw new System.Exception("ui slider takes 3 or 4 arguments");
                                }
                                // An unmatched command name is appended to the message, so "fade"
                                // reports "unknown ui command:fade".
                                throw new System.Exception(Boo.Lang.Runtime.RuntimeServices.op_Addition("unknown ui command:", (object)name));
                            }
                            // State 1 is the finished state, so any later call returns false.
                            case 1:
                            {
                                return false;
                            }
                            default:
                            {
                                // YieldDefault(1) moves the enumerator into the finished state
                                // after its one node was consumed, so later calls take case 1.
                                YieldDefault(1);
                                return false;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Macro that ignores its arguments and expands to the single statement pauseTimer = true.
        /// </summary>
        [Serializable]
        public sealed class StoptimerMacro : LexicalInfoPreservingGeneratorMacro
        {
            /// <summary>
            /// Written by the enumerator during expansion. The PLAYER getter reads it to search for
            /// the parent macro.
            /// </summary>
            private MacroStatement __macro;
            
            /// <summary>
            /// Cache for the enclosing PLAYER macro, filled on first successful lookup.
            /// </summary>
            private MacroStatement playerMacro;
            
            public StoptimerMacro()
            {
            }
            
            public StoptimerMacro(CompilerContext context) : 
                    base(context)
            {
                // A null context is rejected here before the macro can be used.
                if ((context == null))
                {
                    throw new System.ArgumentNullException("context");
                }
            }
            
            protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(MacroStatement stoptimer)
            {
                // No node is built yet. Work happens only when the returned generator is
                // enumerated.
                return new StoptimerGenerator(stoptimer, this);
            }
            
            protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(MacroStatement stoptimer)
            {
                // The statement-returning expansion always throws, so this macro works only
                // through the generator path.
                throw new System.NotImplementedException("Boo installed version is older than the new macro syntax \'stoptimer\' is using. Read BOO-1077 for more info.");
            }
            
            /// <summary>
            /// Lazy lookup that dereferences __macro, so it can be read only after MoveNext has
            /// stored the statement. A null result is not cached and the search repeats on the next
            /// read. Once found, the value is kept even if __macro is later reassigned.
            /// </summary>
            private MacroStatement PLAYER
            {
                get
                {
                    if ((playerMacro == null))
                    {
                        playerMacro = __macro.GetParentMacroByName("PLAYER");
                    }
                    return playerMacro;
                }
            }
            
            [Serializable]
            internal sealed class StoptimerGenerator : GenericGenerator<Boo.Lang.Compiler.Ast.Node>
            {
                /// <summary>
                /// The macro statement being expanded, handed on unchanged to each new enumerator.
                /// </summary>
                internal MacroStatement macro;
                
                /// <summary>
                /// The macro instance whose __macro field the enumerator sets.
                /// </summary>
                internal StoptimerMacro owner;
                
                public StoptimerGenerator(MacroStatement stoptimer, StoptimerMacro self_)
                {
                    macro = stoptimer;
                    owner = self_;
                }
                
                public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
                {
                    // A new enumerator per call, so enumerating again rebuilds the assignment and
                    // sets owner.__macro again.
                    return new StoptimerEnumerator(macro, owner);
                }
                
                [Serializable]
                internal sealed class StoptimerEnumerator : GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, IEnumerator
                {
                    /// <summary>
                    /// These node fields hold the pieces of the assignment while it is being built.
                    /// After state 0 they refer to the yielded node.
                    /// </summary>
                    internal ReferenceExpression pauseTimerReference;
                    
                    internal BoolLiteralExpression pauseValue;
                    
                    internal BinaryExpression assignment;
                    
                    internal MacroStatement macro;
                    
                    internal StoptimerMacro owner;
                    
                    public StoptimerEnumerator(MacroStatement stoptimer, StoptimerMacro self_)
                    {
                        macro = stoptimer;
                        owner = self_;
                    }
                    
                    public override bool MoveNext()
                    {
                        switch (_state)
                        {
                            case 0:
                            {
                                if ((macro == null))
                                {
                                    throw new System.ArgumentNullException("stoptimer");
                                }
                                // Links the owner to this statement so its PLAYER property can
                                // walk up from it.
                                owner.__macro = macro;
                                // Builds pauseTimer = true. The left side is a bare name
                                // reference, resolved wherever the expanded statement lands.
                                assignment = new BinaryExpression(LexicalInfo.Empty);
                                assignment.Operator = BinaryOperatorType.Assign;
                                pauseTimerReference = new ReferenceExpression(LexicalInfo.Empty);
                                pauseTimerReference.Name = "pauseTimer";
                                assignment.Left = pauseTimerReference;
                                pauseValue = new BoolLiteralExpression(LexicalInfo.Empty);
                                pauseValue.Value = true;
                                assignment.Right = pauseValue;
                                // State 2 is not a case label, so the following MoveNext goes to
                                // default and stops.
                                return Yield(2, assignment);
                            }
                            case 1:
                            {
                                return false;
                            }
                            default:
                            {
                                // Switches to finished state 1 after the single assignment has
                                // been taken.
                                YieldDefault(1);
                                return false;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Counterpart of StoptimerMacro that expands to pauseTimer = false and likewise ignores
        /// its arguments.
        /// </summary>
        [Serializable]
        public sealed class StarttimerMacro : LexicalInfoPreservingGeneratorMacro
        {
            /// <summary>
            /// Set during enumeration and read by PLAYER, as in StoptimerMacro.
            /// </summary>
            private MacroStatement __macro;
            
            private MacroStatement playerMacro;
            
            public StarttimerMacro()
            {
            }
            
            public StarttimerMacro(CompilerContext context) : 
                    base(context)
            {
                // The context constructor throws on null, so the base macro never holds a null
                // context.
                if ((context == null))
                {
                    throw new System.ArgumentNullException("context");
                }
            }
            
            protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(MacroStatement starttimer)
            {
                // Returns a generator. The assignment is built only when it is enumerated.
                return new StarttimerGenerator(starttimer, this);
            }
            
            protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(MacroStatement starttimer)
            {
                // Always throws, so expansion must go through ExpandGeneratorImpl.
                throw new System.NotImplementedException("Boo installed version is older than the new macro syntax \'starttimer\' is using. Read BOO-1077 for more info.");
            }
            
            /// <summary>
            /// Needs __macro set by a prior MoveNext. A failed lookup leaves playerMacro null, so
            /// it is retried on the next read.
            /// </summary>
            private MacroStatement PLAYER
            {
                get
                {
                    if ((playerMacro == null))
                    {
                        playerMacro = __macro.GetParentMacroByName("PLAYER");
                    }
                    return playerMacro;
                }
            }
            
            [Serializable]
            internal sealed class StarttimerGenerator : GenericGenerator<Boo.Lang.Compiler.Ast.Node>
            {
                internal MacroStatement macro;
                
                internal StarttimerMacro owner;
                
                public StarttimerGenerator(MacroStatement starttimer, StarttimerMacro self_)
                {
                    macro = starttimer;
                    owner = self_;
                }
                
                public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
                {
                    // Each enumeration starts at state 0 with a new enumerator and sets
                    // owner.__macro again.
                    return new StarttimerEnumerator(macro, owner);
                }
                
                [Serializable]
                internal sealed class StarttimerEnumerator : GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, IEnumerator
                {
                    /// <summary>
                    /// Parts of the pauseTimer assignment, kept as fields across MoveNext calls.
                    /// </summary>
                    internal ReferenceExpression pauseTimerReference;
                    
                    internal BoolLiteralExpression pauseValue;
                    
                    internal BinaryExpression assignment;
                    
                    internal MacroStatement macro;
                    
                    internal StarttimerMacro owner;
                    
                    public StarttimerEnumerator(MacroStatement starttimer, StarttimerMacro self_)
                    {
                        macro = starttimer;
                        owner = self_;
                    }
                    
                    public override bool MoveNext()
                    {
                        switch (_state)
                        {
                            case 0:
                            {
                                if ((macro == null))
                                {
                                    throw new System.ArgumentNullException("starttimer");
                                }
                                // Must happen before PLAYER is read, since that getter
                                // dereferences __macro.
                                owner.__macro = macro;
                                assignment = new BinaryExpression(LexicalInfo.Empty);
                                assignment.Operator = BinaryOperatorType.Assign;
                                pauseTimerReference = new ReferenceExpression(LexicalInfo.Empty);
                                pauseTimerReference.Name = "pauseTimer";
                                assignment.Left = pauseTimerReference;
                                pauseValue = new BoolLiteralExpression(LexicalInfo.Empty);
                                // false here is the only difference from the stoptimer expansion.
                                pauseValue.Value = false;
                                assignment.Right = pauseValue;
                                // The one node is yielded with state 2. The next call ends the
                                // sequence through default.
                                return Yield(2, assignment);
                            }
                            case 1:
                            {
                                return false;
                            }
                            default:
                            {
                                // Moves to state 1 so repeated calls keep returning false.
                                YieldDefault(1);
                                return false;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Macro that ignores its arguments and expands to BossUI.enable("/Logowin"). It uses the
        /// same target and member as ui on, but with a fixed string literal.
        /// </summary>
        [Serializable]
        public sealed class Logo_winMacro : LexicalInfoPreservingGeneratorMacro
        {
            /// <summary>
            /// Holds the statement stored by the enumerator. PLAYER reads it.
            /// </summary>
            private MacroStatement __macro;
            
            private MacroStatement playerMacro;
            
            public Logo_winMacro()
            {
            }
            
            public Logo_winMacro(CompilerContext context) : 
                    base(context)
            {
                // Rejects a null compiler context at construction.
                if ((context == null))
                {
                    throw new System.ArgumentNullException("context");
                }
            }
            
            protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(MacroStatement logo_win)
            {
                // Defers building the call until the generator is enumerated.
                return new LogoWinGenerator(logo_win, this);
            }
            
            protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(MacroStatement logo_win)
            {
                // This path always throws. Only the generator expansion produces output.
                throw new System.NotImplementedException("Boo installed version is older than the new macro syntax \'logo_win\' is using. Read BOO-1077 for more info.");
            }
            
            /// <summary>
            /// Valid only after enumeration has stored __macro. A successful lookup is cached in
            /// playerMacro.
            /// </summary>
            private MacroStatement PLAYER
            {
                get
                {
                    if ((playerMacro == null))
                    {
                        playerMacro = __macro.GetParentMacroByName("PLAYER");
                    }
                    return playerMacro;
                }
            }
            
            [Serializable]
            internal sealed class LogoWinGenerator : GenericGenerator<Boo.Lang.Compiler.Ast.Node>
            {
                internal MacroStatement macro;
                
                internal Logo_winMacro owner;
                
                public LogoWinGenerator(MacroStatement logo_win, Logo_winMacro self_)
                {
                    macro = logo_win;
                    owner = self_;
                }
                
                public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
                {
                    // A new enumerator per GetEnumerator, so the call node is rebuilt for every
                    // enumeration.
                    return new LogoWinEnumerator(macro, owner);
                }
                
                [Serializable]
                internal sealed class LogoWinEnumerator : GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, IEnumerator
                {
                    /// <summary>
                    /// Fields keeping the parts of BossUI.enable("/Logowin") between MoveNext
                    /// calls.
                    /// </summary>
                    internal ReferenceExpression targetReference;
                    
                    internal MemberReferenceExpression memberReference;
                    
                    internal StringLiteralExpression logoPath;
                    
                    internal MethodInvocationExpression invocation;
                    
                    internal MacroStatement macro;
                    
                    internal Logo_winMacro owner;
                    
                    public LogoWinEnumerator(MacroStatement logo_win, Logo_winMacro self_)
                    {
                        macro = logo_win;
                        owner = self_;
                    }
                    
                    public override bool MoveNext()
                    {
                        switch (_state)
                        {
                            case 0:
                            {
                                if ((macro == null))
                                {
                                    throw new System.ArgumentNullException("logo_win");
                                }
                                // Records this statement on the owner before the call node is
                                // built.
                                owner.__macro = macro;
                                // The member name enable and target name BossUI are plain
                                // identifiers, resolved where the expansion is placed.
                                invocation = new MethodInvocationExpression(LexicalInfo.Empty);
                                memberReference = new MemberReferenceExpression(LexicalInfo.Empty);
                                memberReference.Name = "enable";
                                targetReference = new ReferenceExpression(LexicalInfo.Empty);
                                targetReference.Name = "BossUI";
                                memberReference.Target = targetReference;
                                invocation.Target = memberReference;
                                logoPath = new StringLiteralExpression(LexicalInfo.Empty);
                                // A fixed literal is passed, so no macro argument can change what
                                // enable receives.
                                logoPath.Value = "/Logowin";
                                invocation.Arguments = ExpressionCollection.FromArray(new Expression[] {logoPath});
                                // Yields the single call with state 2. The next MoveNext goes to
                                // default and finishes.
                                return Yield(2, invocation);
                            }
                            case 1:
                            {
                                return false;
                            }
                            default:
                            {
                                // Enters finished state 1 after the call has been consumed.
                                YieldDefault(1);
                                return false;
                            }
                        }
                    }
                }
            }
        }
        [Serializable]
        public sealed partial class Logo_loseMacro : LexicalInfoPreservingGeneratorMacro
        {
            /// <summary>
            /// Written during enumeration and read by the PLAYER getter below, as in the other
            /// macros here.
            /// </summary>
            private MacroStatement __macro;
            
            /// <summary>
            /// Caches the enclosing PLAYER macro once a lookup finds it.
            /// </summary>
            private MacroStatement playerMacro;
            
            public Logo_loseMacro()
            {
            }
            
            public Logo_loseMacro(CompilerContext context) : 
                    base(context)
            {
                // The context constructor refuses a null context.
                if ((context == null))
                {
                    throw new System.ArgumentNullException("context");
                }
            }
            
            protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(MacroStatement logo_lose)
            {
                // Returns a generator carrying this statement and macro. No node is built until
                // enumeration.
                return new LogoLoseGenerator(logo_lose, this);
            }
            
            protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(MacroStatement logo_lose)
            {
                // Always throws, so logo_lose expands only through ExpandGeneratorImpl.
                throw new System.NotImplementedException("Boo installed version is older than the new macro syntax \'logo_lose\' is using. Read BOO-1077 for more info.");
            }
            
            /// <summary>
            /// Dereferences __macro, so reading it before __macro is set throws. A null lookup
            /// result is retried on each read.
            /// </summary>
            private MacroStatement PLAYER
            {
                get
                {
                    if ((playerMacro == null))
                    {
                        playerMacro = __macro.GetParentMacroByName("PLAYER");
                    }
                    return playerMacro;
                }
            }
            
            [Serializable]
            internal sealed partial class LogoLoseGenerator : GenericGenerator<Boo.Lang.Compiler.Ast.Node>
            {
                /// <summary>
                /// The statement this generator expands, stored by its constructor.
                /// </summary>
                internal MacroStatement macro;
                
                /// <summary>
                /// The Logo_loseMacro instance whose __macro the expansion sets.
                /// </summary>
                internal Logo_loseMacro owner;
            }
        }
    }
}
