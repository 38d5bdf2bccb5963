/// <summary>
/// Defines two Boo compiler macros, bossui and the nested uiobj, which both expand through
/// generator objects, since their ExpandImpl only throws. Each macro returns a generator whose
/// enumerator, on its first MoveNext, checks its macro statement, stores it in the owning macro's
/// __macro field, yields once and then ends. bossui yields only a default node, so it adds no
/// statements of its own. uiobj reads a name and a path from its arguments and yields a block that
/// finds a GameObject by that path and stores it under the name in uiObjects, raising if the name
/// is already a key. The generated block refers to obj and uiObjects only by name, so both must
/// resolve wherever the block is inserted.
/// </summary>
[System.Serializable]
public sealed class BossuiMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
{
    /// <summary>
    /// BossuiEnumerator sets this to the bossui statement being expanded, and each later expansion
    /// replaces it.
    /// </summary>
    Boo.Lang.Compiler.Ast.MacroStatement __macro;
    public BossuiMacro()
    {
    }
    /// <summary>
    /// The null check runs only after the base constructor has already been given the context, so a
    /// null argument still reaches the base first.
    /// </summary>
    public BossuiMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
    {
        if (null == context) throw new System.ArgumentNullException("context");
    }

    /// <summary>
    /// This only builds the generator. Nothing is checked until it is enumerated, so a null bossui
    /// shows up then, as an ArgumentNullException.
    /// </summary>
    protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement bossui)
    {
        return new BossuiGenerator(bossui, this);
    }

    /// <summary>
    /// Only the generator route is supported, and a caller using this expansion path always gets
    /// NotImplementedException.
    /// </summary>
    protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement bossui)
    {
        throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'bossui' is using. Read BOO-1077 for more info.");
    }

    /// <summary>
    /// Each uiobj statement expands into one block that looks up a scene object and registers it
    /// under a name.
    /// </summary>
    [System.Serializable]
    public sealed class UiobjMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
    {
        /// <summary>
        /// Holds the uiobj statement most recently expanded. UiobjEnumerator writes it before
        /// building its block.
        /// </summary>
        Boo.Lang.Compiler.Ast.MacroStatement __macro;
        /// <summary>
        /// Cache behind the bossui property. It stays null until that property is first read.
        /// </summary>
        Boo.Lang.Compiler.Ast.MacroStatement parentBossui;
        public UiobjMacro()
        {
        }
        public UiobjMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
        {
            if (null == context) throw new System.ArgumentNullException("context");
        }

        protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement uiobj)
        {
            // As with bossui, argument checks wait until the returned generator is enumerated.
            return new UiobjGenerator(uiobj, this);
        }

        protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement uiobj)
        {
            throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'uiobj' is using. Read BOO-1077 for more info.");
        }
        /// <summary>
        /// Finds the bossui macro enclosing the last expanded uiobj statement. __macro is null
        /// until an expansion has run, so this must not be read before then. Once cached, the value
        /// is not refreshed when a later expansion changes __macro.
        /// </summary>
        Boo.Lang.Compiler.Ast.MacroStatement bossui
        {
            get
            {
                if (null == parentBossui) parentBossui = __macro.GetParentMacroByName("bossui");
                return parentBossui;
            }
        }

        /// <summary>
        /// Converts a macro argument to text, trying a string literal's value first, then a
        /// reference's name, then a non-empty plain string, and finally any other expression's code
        /// string with every space removed, so an expression printed as a + b becomes a+b.
        /// </summary>
        public static string StringValue(object node)
        {
            Boo.Lang.Compiler.Ast.StringLiteralExpression stringLiteralExpression = node as Boo.Lang.Compiler.Ast.StringLiteralExpression;
            Boo.Lang.Compiler.Ast.ReferenceExpression referenceExpression = node as Boo.Lang.Compiler.Ast.ReferenceExpression;
            Boo.Lang.Compiler.Ast.Expression expression = node as Boo.Lang.Compiler.Ast.Expression;
            string str = node as string;
            string result;
            if (null != stringLiteralExpression) result = stringLiteralExpression.Value;
            else if (null != referenceExpression) result = referenceExpression.Name;
            else if (!string.IsNullOrEmpty(str)) result = str;
            else if (null != expression) result = expression.ToCodeString().Replace(" ", string.Empty);
            else throw new System.Exception(new System.Text.StringBuilder("cannot use expression:").Append(node.GetType()).ToString());
            return result;
        }
        /// <summary>
        /// A generator over a single uiobj statement. Each GetEnumerator call starts a fresh
        /// enumerator, so every enumeration rebuilds the block.
        /// </summary>
        [System.Serializable]
        internal sealed class UiobjGenerator : 
            Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
        {
            internal Boo.Lang.Compiler.Ast.MacroStatement macro;
            internal BossuiMacro.UiobjMacro owner;
            public UiobjGenerator(Boo.Lang.Compiler.Ast.MacroStatement uiobj, BossuiMacro.UiobjMacro self_)
            {
                macro = uiobj;
                owner = self_;
            }

            public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
            {
                return new UiobjEnumerator(macro, owner);
            }
            [System.Serializable]
            internal sealed class UiobjEnumerator : 
                Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
            {
                internal Boo.Lang.Compiler.Ast.MacroStatement macro;
                internal BossuiMacro.UiobjMacro owner;
                public UiobjEnumerator(Boo.Lang.Compiler.Ast.MacroStatement uiobj, BossuiMacro.UiobjMacro self_)
                {
                    macro = uiobj;
                    owner = self_;
                }

                /// <summary>
                /// A hand-written state machine. Any state other than 1, 2 or 3 is the first step,
                /// which checks the arguments and hands out the block.
                /// </summary>
                public override bool MoveNext()
                {
                    switch (_state)
                    {
                        // State 1 means enumeration has finished.
                        case 1:
                            return false;
                        // States 2 and 3 are set by the two Yield calls below. The call after the
                        // block has been handed out moves to state 1 and ends, so the sequence
                        // holds exactly one block.
                        case 2:
                        case 3:
                            YieldDefault(1);
                            return false;
                    }
                    if (null == macro) throw new System.ArgumentNullException("uiobj");
                    // This shares the statement with the owning macro, which the bossui property
                    // needs before it can find the enclosing bossui.
                    owner.__macro = macro;
                    Boo.Lang.Compiler.Ast.ExpressionCollection arguments = macro.Arguments;
                    int count = arguments.Count;
                    // A uiobj statement with no arguments stops expansion with an exception
                    // instead of producing a block.
                    if (0 == count) throw new System.Exception("no arguments for uiobj");
                    string path;
                    string name;
                    // With a single argument, that argument is the path and the name is its last
                    // segment without an extension. For example, Root/HpBar.prefab gives the name
                    // HpBar.
                    if (1 == count)
                    {
                        path = UiobjMacro.StringValue(arguments[0]);
                        name = System.IO.Path.GetFileNameWithoutExtension(path);
                        return Yield(2, CreateBlock(path, name));
                    }
                    // With two or more arguments, the order is name first, then path. Arguments
                    // after the second are not read.
                    name = UiobjMacro.StringValue(arguments[0]);
                    path = UiobjMacro.StringValue(arguments[1]);
                    return Yield(3, CreateBlock(path, name));
                }

                /// <summary>
                /// Builds the statements obj = GameObject.Find(path), then a duplicate check on
                /// name, then uiObjects[name] = obj. Both path and name are lifted into the tree as
                /// string values.
                /// </summary>
                static Boo.Lang.Compiler.Ast.Block CreateBlock(string path, string name)
                {
                    // Every node created here shares this empty lexical info instead of pointing
                    // at a source position.
                    Boo.Lang.Compiler.Ast.LexicalInfo empty = Boo.Lang.Compiler.Ast.LexicalInfo.Empty;

                    // obj = GameObject.Find(path)
                    Boo.Lang.Compiler.Ast.ReferenceExpression gameObject = new Boo.Lang.Compiler.Ast.ReferenceExpression(empty);
                    gameObject.Name = "GameObject";
                    Boo.Lang.Compiler.Ast.MemberReferenceExpression find = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(empty);
                    find.Name = "Find";
                    find.Target = gameObject;
                    Boo.Lang.Compiler.Ast.MethodInvocationExpression findCall = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(empty);
                    findCall.Target = find;
                    findCall.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Boo.Lang.Compiler.Ast.Expression[]
                    {
                        Boo.Lang.Compiler.Ast.Expression.Lift(path)
                    });
                    Boo.Lang.Compiler.Ast.ReferenceExpression findTarget = new Boo.Lang.Compiler.Ast.ReferenceExpression(empty);
                    // obj is a plain name and is not declared here, so it binds to whatever obj is
                    // in scope where the block lands.
                    findTarget.Name = "obj";
                    Boo.Lang.Compiler.Ast.BinaryExpression findAssign = new Boo.Lang.Compiler.Ast.BinaryExpression(empty);
                    findAssign.Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Assign;
                    findAssign.Left = findTarget;
                    findAssign.Right = findCall;

                    // if uiObjects.ContainsKey(name): raise "already exists in boss ui: " + name + " : " + path
                    Boo.Lang.Compiler.Ast.ReferenceExpression containsTarget = new Boo.Lang.Compiler.Ast.ReferenceExpression(empty);
                    containsTarget.Name = "uiObjects";
                    Boo.Lang.Compiler.Ast.MemberReferenceExpression containsKey = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(empty);
                    containsKey.Name = "ContainsKey";
                    containsKey.Target = containsTarget;
                    Boo.Lang.Compiler.Ast.MethodInvocationExpression containsCall = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(empty);
                    containsCall.Target = containsKey;
                    containsCall.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Boo.Lang.Compiler.Ast.Expression[]
                    {
                        Boo.Lang.Compiler.Ast.Expression.Lift(name)
                    });
                    // The message is built as prefix + name + " : " + path. With name HpBar and
                    // path Root/HpBar, it reads "already exists in boss ui: HpBar : Root/HpBar".
                    Boo.Lang.Compiler.Ast.StringLiteralExpression prefix = new Boo.Lang.Compiler.Ast.StringLiteralExpression(empty);
                    prefix.Value = "already exists in boss ui: ";
                    Boo.Lang.Compiler.Ast.BinaryExpression withName = new Boo.Lang.Compiler.Ast.BinaryExpression(empty);
                    withName.Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Addition;
                    withName.Left = prefix;
                    withName.Right = Boo.Lang.Compiler.Ast.Expression.Lift(name);
                    Boo.Lang.Compiler.Ast.StringLiteralExpression separator = new Boo.Lang.Compiler.Ast.StringLiteralExpression(empty);
                    separator.Value = " : ";
                    Boo.Lang.Compiler.Ast.BinaryExpression withSeparator = new Boo.Lang.Compiler.Ast.BinaryExpression(empty);
                    withSeparator.Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Addition;
                    withSeparator.Left = withName;
                    withSeparator.Right = separator;
                    Boo.Lang.Compiler.Ast.BinaryExpression message = new Boo.Lang.Compiler.Ast.BinaryExpression(empty);
                    message.Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Addition;
                    message.Left = withSeparator;
                    message.Right = Boo.Lang.Compiler.Ast.Expression.Lift(path);
                    Boo.Lang.Compiler.Ast.RaiseStatement raise = new Boo.Lang.Compiler.Ast.RaiseStatement(empty);
                    raise.Exception = message;
                    Boo.Lang.Compiler.Ast.Block trueBlock = new Boo.Lang.Compiler.Ast.Block(empty);
                    trueBlock.Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(new Boo.Lang.Compiler.Ast.Statement[]
                    {
                        Boo.Lang.Compiler.Ast.Statement.Lift(raise)
                    });
                    // Because the check comes before the store, an existing key is never
                    // overwritten. GameObject.Find still runs before the check.
                    Boo.Lang.Compiler.Ast.IfStatement ifExists = new Boo.Lang.Compiler.Ast.IfStatement(empty);
                    ifExists.Condition = containsCall;
                    ifExists.TrueBlock = trueBlock;

                    // uiObjects[name] = obj
                    Boo.Lang.Compiler.Ast.ReferenceExpression uiObjects = new Boo.Lang.Compiler.Ast.ReferenceExpression(empty);
                    uiObjects.Name = "uiObjects";
                    Boo.Lang.Compiler.Ast.Slice slice = new Boo.Lang.Compiler.Ast.Slice(empty);
                    slice.Begin = Boo.Lang.Compiler.Ast.Expression.Lift(name);
                    Boo.Lang.Compiler.Ast.SlicingExpression slicing = new Boo.Lang.Compiler.Ast.SlicingExpression(empty);
                    slicing.Target = uiObjects;
                    slicing.Indices = Boo.Lang.Compiler.Ast.SliceCollection.FromArray(new Boo.Lang.Compiler.Ast.Slice[]
                    {
                        slice
                    });
                    Boo.Lang.Compiler.Ast.ReferenceExpression storedObj = new Boo.Lang.Compiler.Ast.ReferenceExpression(empty);
                    storedObj.Name = "obj";
                    Boo.Lang.Compiler.Ast.BinaryExpression storeAssign = new Boo.Lang.Compiler.Ast.BinaryExpression(empty);
                    storeAssign.Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Assign;
                    storeAssign.Left = slicing;
                    storeAssign.Right = storedObj;

                    // The statement order matters. The store uses the obj assigned by the first
                    // statement, and it only runs if the check did not raise.
                    Boo.Lang.Compiler.Ast.Block block = new Boo.Lang.Compiler.Ast.Block(empty);
                    block.Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(new Boo.Lang.Compiler.Ast.Statement[]
                    {
                        Boo.Lang.Compiler.Ast.Statement.Lift(findAssign),
                        Boo.Lang.Compiler.Ast.Statement.Lift(ifExists),
                        Boo.Lang.Compiler.Ast.Statement.Lift(storeAssign)
                    });
                    return block;
                }
            }
        }
    }
    /// <summary>
    /// Generator for a bossui statement, built by BossuiMacro.ExpandGeneratorImpl.
    /// </summary>
    [System.Serializable]
    internal sealed class BossuiGenerator : 
        Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
    {
        internal Boo.Lang.Compiler.Ast.MacroStatement macro;
        internal BossuiMacro owner;
        public BossuiGenerator(Boo.Lang.Compiler.Ast.MacroStatement bossui, BossuiMacro self_)
        {
            macro = bossui;
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
        {
            return new BossuiEnumerator(macro, owner);
        }
        [System.Serializable]
        internal sealed class BossuiEnumerator : 
            Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
        {
            internal Boo.Lang.Compiler.Ast.MacroStatement macro;
            internal BossuiMacro owner;
            public BossuiEnumerator(Boo.Lang.Compiler.Ast.MacroStatement bossui, BossuiMacro self_)
            {
                macro = bossui;
                owner = self_;
            }

            /// <summary>
            /// Same state machine as the uiobj enumerator, but with a single yield state, 2.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    // After the one yielded value has been consumed, the next call sets state 1
                    // and ends the sequence.
                    case 2:
                        YieldDefault(1);
                        return false;
                }
                // This is the point where a null bossui statement is reported, not when the
                // generator is created.
                if (null == macro) throw new System.ArgumentNullException("bossui");
                owner.__macro = macro;
                // Records the statement on the owner, then yields one default Node value in place
                // of any statement, leaving the expansion with no code of its own.
                return YieldDefault(2);
            }
        }
    }
}
