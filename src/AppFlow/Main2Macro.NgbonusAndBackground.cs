/*
 * Defines Boo compiler macros nested under main2 and scrn that each turn a macro statement into a
 * generated block of AST nodes rather than running code. ngbonus expands to `ud =
 * UserData.Instance()` followed by `if ud.sp_point <= 0:` wrapping the macro's own body. backoff
 * and backon expand to `cui = SystemProgram.GetCommonPanelUI()` followed by
 * `cui.DisableBackground()` or `cui.EnableBackground()`. The compiler calls ExpandGeneratorImpl,
 * which returns a generator whose enumerator builds the block on its first MoveNext and yields it
 * once. That first MoveNext also stores the macro statement in the owning macro's __macro field,
 * which the lazy main2 and scrn lookups read.
 */
namespace AppFlow {
    using Boo.Lang.Compiler.Ast;
    
    
    public sealed partial class Main2Macro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro {
        
        public sealed partial class ScrnMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro {
            
            public sealed partial class NgbonusMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro {
                internal sealed partial class NgbonusGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node> {
                    internal sealed partial class NgbonusEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator {
                        /// <summary>
                        /// Works as a three-state machine. From the starting state it builds the
                        /// block, yields it and moves to state 2. The next call, in state 2, clears
                        /// Current through YieldDefault, moves to state 1 and reports the end.
                        /// Every later call in state 1 returns false, so one enumeration produces
                        /// exactly one Node.
                        /// </summary>
                        public override bool MoveNext() {
                            switch (this._state) {
                                case 1:
                                    return false;
                                case 2:
                                    this.YieldDefault(1);
                                    return false;
                            }
                            // The null check runs at the first MoveNext, not at construction, so a
                            // null macro only surfaces once enumeration starts.
                            if ((this.macro == null)) {
                                throw new System.ArgumentNullException("ngbonus");
                            }
                            // The owner must hold the macro before anything reads its main2 or
                            // scrn properties, because both lookups start from __macro.
                            this.owner.__macro = this.macro;
                            // Each expansion allocates fresh nodes with empty lexical info, so two
                            // expansion sites never share AST objects.
                            this.block = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            // Two slots in a fixed order: the ud assignment first, then the if
                            // statement, because the condition reads ud.
                            Boo.Lang.Compiler.Ast.Statement[] statements = new Boo.Lang.Compiler.Ast.Statement[2];
                            // Builds `ud = UserData.Instance()`. The left side is a bare name, so
                            // in Boo the assignment introduces ud as a local when it is not
                            // already declared.
                            this.udAssignment = new Boo.Lang.Compiler.Ast.BinaryExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            this.udAssignment.Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Assign;
                            this.udTarget = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            this.udTarget.Name = "ud";
                            this.udAssignment.Left = this.udTarget;
                            this.instanceCall = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            // The member reference targets the UserData name set below, and the
                            // call targets the member reference, which gives UserData.Instance()
                            // with no arguments.
                            this.instanceReference = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            ((Boo.Lang.Compiler.Ast.ReferenceExpression)(this.instanceReference)).Name = "Instance";
                            this.userDataReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            this.userDataReference.Name = "UserData";
                            this.instanceReference.Target = this.userDataReference;
                            this.instanceCall.Target = this.instanceReference;
                            this.udAssignment.Right = this.instanceCall;
                            // Lift wraps the assignment expression in a statement so it can go
                            // into the block's statement collection.
                            statements[0] = Boo.Lang.Compiler.Ast.Statement.Lift(this.udAssignment);
                            this.ifStatement = new Boo.Lang.Compiler.Ast.IfStatement(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            // The condition is `ud.sp_point <= 0`. For example, sp_point 0 or -2
                            // runs the body, while sp_point 5 skips it.
                            this.condition = new Boo.Lang.Compiler.Ast.BinaryExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            this.condition.Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.LessThanOrEqual;
                            this.spPointReference = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            ((Boo.Lang.Compiler.Ast.ReferenceExpression)(this.spPointReference)).Name = "sp_point";
                            // A second ud reference is built instead of reusing udTarget, since
                            // each AST node records a single parent.
                            this.udReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            this.udReference.Name = "ud";
                            this.spPointReference.Target = this.udReference;
                            this.condition.Left = this.spPointReference;
                            // Value is a long property, hence 0L. Setting IsLong to false makes
                            // the generated literal a plain int 0 rather than a long.
                            this.zeroLiteral = new Boo.Lang.Compiler.Ast.IntegerLiteralExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            this.zeroLiteral.Value = 0L;
                            this.zeroLiteral.IsLong = false;
                            this.condition.Right = this.zeroLiteral;
                            ((Boo.Lang.Compiler.Ast.ConditionalStatement)(this.ifStatement)).Condition = this.condition;
                            this.trueBlock = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            // The statements written under ngbonus become the only entry of the
                            // true block. There is no else branch, so when sp_point is positive
                            // none of the body runs.
                            Boo.Lang.Compiler.Ast.Statement body = this.macro.Body;
                            this.trueBlock.Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(new Boo.Lang.Compiler.Ast.Statement[] {
                                        Boo.Lang.Compiler.Ast.Statement.Lift(Boo.Lang.Compiler.Ast.Statement.Lift(body))});
                            this.ifStatement.TrueBlock = this.trueBlock;
                            // The if statement fills the second slot, after the ud assignment it
                            // depends on.
                            statements[1] = Boo.Lang.Compiler.Ast.Statement.Lift(this.ifStatement);
                            this.block.Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(statements);
                            // Yield stores the block as Current and sets state 2, so the caller
                            // receives one Block node for this ngbonus statement.
                            return this.Yield(2, this.block);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Expands a backoff statement. As with the other macros here, the generator path does
            /// the work and ExpandImpl always throws.
            /// </summary>
            [System.Serializable()]
            public sealed class BackoffMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro {
                /// <summary>
                /// The statement currently being expanded. The enumerator writes it, not this
                /// class, and it stays null until the first MoveNext.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement __macro;
                
                /// <summary>
                /// Caches the enclosing main2 statement once a lookup finds one.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement main2Macro;
                
                /// <summary>
                /// Caches the enclosing scrn statement once a lookup finds one.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement scrnMacro;
                
                public BackoffMacro() {
                }
                
                /// <summary>
                /// A null context is rejected only after the base constructor has already received
                /// it.
                /// </summary>
                public BackoffMacro(Boo.Lang.Compiler.CompilerContext context) : 
                        base(context) {
                    if ((context == null)) {
                        throw new System.ArgumentNullException("context");
                    }
                }
                
                /// <summary>
                /// Returns a lazy generator, so no AST is built until the compiler enumerates it.
                /// Each enumeration creates a new Enumerator and fresh nodes.
                /// </summary>
                protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement backoff) {
                    return new BackoffGenerator(backoff, this);
                }
                
                /// <summary>
                /// This expansion path always throws NotImplementedException, so backoff can only
                /// be expanded through ExpandGeneratorImpl.
                /// </summary>
                protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement backoff) {
                    throw new System.NotImplementedException("Boo installed version is older than the new macro syntax \'backoff\' is" +
                            " using. Read BOO-1077 for more info.");
                }
                
                /// <summary>
                /// Looks up an enclosing macro named main2 starting from __macro and caches it. A
                /// null result is not cached, so the lookup repeats on the next read. A found value
                /// stays cached even after __macro points at another statement.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement main2 {
                    get {
                        if ((this.main2Macro == null)) {
                            this.main2Macro = this.__macro.GetParentMacroByName("main2");
                        }
                        return this.main2Macro;
                    }
                }
                
                /// <summary>
                /// Same lazy, cached lookup as main2, for the enclosing macro named scrn, and with
                /// the same need for __macro to be set first.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement scrn {
                    get {
                        if ((this.scrnMacro == null)) {
                            this.scrnMacro = this.__macro.GetParentMacroByName("scrn");
                        }
                        return this.scrnMacro;
                    }
                }
                
                /// <summary>
                /// Holds only the macro statement and its owner. GetEnumerator passes both to a new
                /// Enumerator, so enumerating twice expands twice.
                /// </summary>
                [System.Serializable()]
                internal sealed class BackoffGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node> {
                    internal Boo.Lang.Compiler.Ast.MacroStatement macro;
                    internal Main2Macro.ScrnMacro.BackoffMacro owner;
                    public BackoffGenerator(Boo.Lang.Compiler.Ast.MacroStatement backoff, Main2Macro.ScrnMacro.BackoffMacro self_) {
                        this.macro = backoff;
                        this.owner = self_;
                    }
                    public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator() {
                        return new Main2Macro.ScrnMacro.BackoffMacro.BackoffGenerator.Enumerator(this.macro, this.owner);
                    }
                    /// <summary>
                    /// The fields hold the nodes under construction, so they live in the
                    /// enumerator's state instead of in locals.
                    /// </summary>
                    [System.Serializable()]
                    internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator {
                        internal Boo.Lang.Compiler.Ast.ReferenceExpression cuiTarget;
                        internal Boo.Lang.Compiler.Ast.ReferenceExpression systemProgramReference;
                        internal Boo.Lang.Compiler.Ast.MemberReferenceExpression getCommonPanelUIReference;
                        internal Boo.Lang.Compiler.Ast.MethodInvocationExpression getCommonPanelUICall;
                        internal Boo.Lang.Compiler.Ast.BinaryExpression cuiAssignment;
                        internal Boo.Lang.Compiler.Ast.ReferenceExpression cuiReference;
                        internal Boo.Lang.Compiler.Ast.MemberReferenceExpression disableBackgroundReference;
                        internal Boo.Lang.Compiler.Ast.MethodInvocationExpression disableBackgroundCall;
                        internal Boo.Lang.Compiler.Ast.Block block;
                        internal Boo.Lang.Compiler.Ast.MacroStatement macro;
                        internal Main2Macro.ScrnMacro.BackoffMacro owner;
                        public Enumerator(Boo.Lang.Compiler.Ast.MacroStatement backoff, Main2Macro.ScrnMacro.BackoffMacro self_) {
                            this.macro = backoff;
                            this.owner = self_;
                        }
                        /// <summary>
                        /// The same build-once, yield-once, then finish cycle as the ngbonus
                        /// enumerator.
                        /// </summary>
                        public override bool MoveNext() {
                            switch (this._state) {
                                case 1:
                                    return false;
                                case 2:
                                    this.YieldDefault(1);
                                    return false;
                            }
                            // The exception names the parameter backoff.
                            if ((this.macro == null)) {
                                throw new System.ArgumentNullException("backoff");
                            }
                            // The owner receives the macro before any node is built, so its main2
                            // and scrn lookups have a starting point.
                            this.owner.__macro = this.macro;
                            this.block = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            // Two slots: fetching the panel object, then calling it.
                            Boo.Lang.Compiler.Ast.Statement[] statements = new Boo.Lang.Compiler.Ast.Statement[2];
                            // The first statement is `cui = SystemProgram.GetCommonPanelUI()`, a
                            // no-argument call whose result goes into the name cui.
                            this.cuiAssignment = new Boo.Lang.Compiler.Ast.BinaryExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            this.cuiAssignment.Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Assign;
                            this.cuiTarget = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            this.cuiTarget.Name = "cui";
                            this.cuiAssignment.Left = this.cuiTarget;
                            this.getCommonPanelUICall = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            this.getCommonPanelUIReference = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            ((Boo.Lang.Compiler.Ast.ReferenceExpression)(this.getCommonPanelUIReference)).Name = "GetCommonPanelUI";
                            this.systemProgramReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            this.systemProgramReference.Name = "SystemProgram";
                            this.getCommonPanelUIReference.Target = this.systemProgramReference;
                            this.getCommonPanelUICall.Target = this.getCommonPanelUIReference;
                            this.cuiAssignment.Right = this.getCommonPanelUICall;
                            statements[0] = Boo.Lang.Compiler.Ast.Statement.Lift(this.cuiAssignment);
                            // The second statement is `cui.DisableBackground()` with no arguments.
                            // It reads the cui assigned just before, so the order of the two slots
                            // must hold.
                            this.disableBackgroundCall = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            this.disableBackgroundReference = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            ((Boo.Lang.Compiler.Ast.ReferenceExpression)(this.disableBackgroundReference)).Name = "DisableBackground";
                            // A new cui reference is built rather than reusing cuiTarget, keeping
                            // each node under a single parent.
                            this.cuiReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            this.cuiReference.Name = "cui";
                            this.disableBackgroundReference.Target = this.cuiReference;
                            this.disableBackgroundCall.Target = this.disableBackgroundReference;
                            statements[1] = Boo.Lang.Compiler.Ast.Statement.Lift(this.disableBackgroundCall);
                            // The block holds just these two statements. Unlike ngbonus, any body
                            // written under backoff is not copied into the output.
                            this.block.Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(statements);
                            // The single yielded Block replaces the backoff statement, and the
                            // next MoveNext ends the enumeration.
                            return this.Yield(2, this.block);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Mirrors BackoffMacro exactly, except that its expansion calls EnableBackground
            /// instead of DisableBackground.
            /// </summary>
            [System.Serializable()]
            public sealed class BackonMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro {
                /// <summary>
                /// Set by the enumerator when expansion starts, and read by the main2 and scrn
                /// lookups.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement __macro;
                
                /// <summary>
                /// Cache for the enclosing main2 statement. It stays null until a lookup succeeds.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement main2Macro;
                
                private Boo.Lang.Compiler.Ast.MacroStatement scrnMacro;
                
                public BackonMacro() {
                }
                
                /// <summary>
                /// As with backoff, the base constructor runs before the null check on context.
                /// </summary>
                public BackonMacro(Boo.Lang.Compiler.CompilerContext context) : 
                        base(context) {
                    if ((context == null)) {
                        throw new System.ArgumentNullException("context");
                    }
                }
                
                /// <summary>
                /// Defers all AST building to the generator's enumerator, which produces a fresh
                /// block per enumeration.
                /// </summary>
                protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement backon) {
                    return new BackonGenerator(backon, this);
                }
                
                /// <summary>
                /// Always throws, so backon is only expandable through ExpandGeneratorImpl.
                /// </summary>
                protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement backon) {
                    throw new System.NotImplementedException("Boo installed version is older than the new macro syntax \'backon\' is us" +
                            "ing. Read BOO-1077 for more info.");
                }
                
                /// <summary>
                /// Reads __macro, so it needs a prior MoveNext. It caches the first non-null main2
                /// found and keeps it afterwards.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement main2 {
                    get {
                        if ((this.main2Macro == null)) {
                            this.main2Macro = this.__macro.GetParentMacroByName("main2");
                        }
                        return this.main2Macro;
                    }
                }
                
                /// <summary>
                /// Same caching rule as main2, for the enclosing scrn statement.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement scrn {
                    get {
                        if ((this.scrnMacro == null)) {
                            this.scrnMacro = this.__macro.GetParentMacroByName("scrn");
                        }
                        return this.scrnMacro;
                    }
                }
                
                /// <summary>
                /// Carries the macro statement and owner into each new Enumerator it hands out.
                /// </summary>
                [System.Serializable()]
                internal sealed class BackonGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node> {
                    internal Boo.Lang.Compiler.Ast.MacroStatement macro;
                    internal Main2Macro.ScrnMacro.BackonMacro owner;
                    public BackonGenerator(Boo.Lang.Compiler.Ast.MacroStatement backon, Main2Macro.ScrnMacro.BackonMacro self_) {
                        this.macro = backon;
                        this.owner = self_;
                    }
                    public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator() {
                        return new Main2Macro.ScrnMacro.BackonMacro.BackonGenerator.Enumerator(this.macro, this.owner);
                    }
                    [System.Serializable()]
                    internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator {
                        internal Boo.Lang.Compiler.Ast.ReferenceExpression cuiTarget;
                        internal Boo.Lang.Compiler.Ast.ReferenceExpression systemProgramReference;
                        internal Boo.Lang.Compiler.Ast.MemberReferenceExpression getCommonPanelUIReference;
                        internal Boo.Lang.Compiler.Ast.MethodInvocationExpression getCommonPanelUICall;
                        internal Boo.Lang.Compiler.Ast.BinaryExpression cuiAssignment;
                        internal Boo.Lang.Compiler.Ast.ReferenceExpression cuiReference;
                        internal Boo.Lang.Compiler.Ast.MemberReferenceExpression enableBackgroundReference;
                        internal Boo.Lang.Compiler.Ast.MethodInvocationExpression enableBackgroundCall;
                        internal Boo.Lang.Compiler.Ast.Block block;
                        internal Boo.Lang.Compiler.Ast.MacroStatement macro;
                        internal Main2Macro.ScrnMacro.BackonMacro owner;
                        public Enumerator(Boo.Lang.Compiler.Ast.MacroStatement backon, Main2Macro.ScrnMacro.BackonMacro self_) {
                            this.macro = backon;
                            this.owner = self_;
                        }
                        public override bool MoveNext() {
                            switch (this._state) {
                                case 1:
                                    return false;
                                case 2:
                                    this.YieldDefault(1);
                                    return false;
                            }
                            // The exception names the parameter backon.
                            if ((this.macro == null)) {
                                throw new System.ArgumentNullException("backon");
                            }
                            // The owner's __macro is updated on every expansion, but its cached
                            // parents are not refreshed.
                            this.owner.__macro = this.macro;
                            this.block = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            Boo.Lang.Compiler.Ast.Statement[] statements = new Boo.Lang.Compiler.Ast.Statement[2];
                            this.cuiAssignment = new Boo.Lang.Compiler.Ast.BinaryExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            this.cuiAssignment.Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Assign;
                            this.cuiTarget = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            this.cuiTarget.Name = "cui";
                            this.cuiAssignment.Left = this.cuiTarget;
                            this.getCommonPanelUICall = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            this.getCommonPanelUIReference = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            ((Boo.Lang.Compiler.Ast.ReferenceExpression)(this.getCommonPanelUIReference)).Name = "GetCommonPanelUI";
                            this.systemProgramReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            this.systemProgramReference.Name = "SystemProgram";
                            this.getCommonPanelUIReference.Target = this.systemProgramReference;
                            this.getCommonPanelUICall.Target = this.getCommonPanelUIReference;
                            this.cuiAssignment.Right = this.getCommonPanelUICall;
                            // The first slot is identical to backoff: `cui =
                            // SystemProgram.GetCommonPanelUI()`.
                            statements[0] = Boo.Lang.Compiler.Ast.Statement.Lift(this.cuiAssignment);
                            // The second slot is `cui.EnableBackground()`, called on the cui just
                            // assigned.
                            this.enableBackgroundCall = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            this.enableBackgroundReference = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            ((Boo.Lang.Compiler.Ast.ReferenceExpression)(this.enableBackgroundReference)).Name = "EnableBackground";
                            this.cuiReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            this.cuiReference.Name = "cui";
                            this.enableBackgroundReference.Target = this.cuiReference;
                            this.enableBackgroundCall.Target = this.enableBackgroundReference;
                            statements[1] = Boo.Lang.Compiler.Ast.Statement.Lift(this.enableBackgroundCall);
                            // Exactly two statements again. Nothing from the macro's own body is
                            // included.
                            this.block.Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(statements);
                            // State 2 after yielding, so the following call ends the enumeration.
                            return this.Yield(2, this.block);
                        }
                    }
                }
            }
            
            [System.Serializable()]
            public sealed partial class BuyrankercoinMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro {
                /// <summary>
                /// Filled with the statement being expanded before the main2 or scrn lookups can
                /// work.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement __macro;
                
                /// <summary>
                /// Caches for the enclosing main2 and scrn statements, kept once found.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement main2Macro;
                
                private Boo.Lang.Compiler.Ast.MacroStatement scrnMacro;
                
                public BuyrankercoinMacro() {
                }
                
                /// <summary>
                /// Rejects a null context after passing it to the base constructor, as the sibling
                /// macros do.
                /// </summary>
                public BuyrankercoinMacro(Boo.Lang.Compiler.CompilerContext context) : 
                        base(context) {
                    if ((context == null)) {
                        throw new System.ArgumentNullException("context");
                    }
                }
                
                /// <summary>
                /// Expansion is handled by BuyrankercoinGenerator, which is given both the macro node and
                /// this owner.
                /// </summary>
                protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement buyrankercoin) {
                    // The generator is lazy, so no AST exists until the compiler enumerates it.
                    return new BuyrankercoinGenerator(buyrankercoin, this);
                }
                
                /// <summary>
                /// Always throws, leaving ExpandGeneratorImpl as the only expansion path for
                /// buyrankercoin.
                /// </summary>
                protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement buyrankercoin) {
                    throw new System.NotImplementedException("Boo installed version is older than the new macro syntax \'buyrankercoin\'" +
                            " is using. Read BOO-1077 for more info.");
                }
                
                /// <summary>
                /// Needs __macro to be set first. A null result is retried on the next read, and a
                /// found main2 stays cached.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement main2 {
                    get {
                        if ((this.main2Macro == null)) {
                            this.main2Macro = this.__macro.GetParentMacroByName("main2");
                        }
                        return this.main2Macro;
                    }
                }
                
                /// <summary>
                /// Same lookup and caching rule as main2, for the macro named scrn.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement scrn {
                    get {
                        if ((this.scrnMacro == null)) {
                            this.scrnMacro = this.__macro.GetParentMacroByName("scrn");
                        }
                        return this.scrnMacro;
                    }
                }
                
                [System.Serializable()]
                internal sealed partial class BuyrankercoinGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node> {
                    /// <summary>
                    /// Named macroStatement here rather than macro, unlike the other generators. It
                    /// holds the statement passed from ExpandGeneratorImpl.
                    /// </summary>
                    internal Boo.Lang.Compiler.Ast.MacroStatement macroStatement;
                    /// <summary>
                    /// The BuyrankercoinMacro that created this generator and whose __macro
                    /// expansion updates.
                    /// </summary>
                    internal Main2Macro.ScrnMacro.BuyrankercoinMacro owner;
                }
            }
        }
    }
}
