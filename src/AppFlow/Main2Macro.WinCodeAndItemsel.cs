/*
 * Expands nested Boo macros into AST nodes for window and item-selection code.
 * WinCodeEnumerator.MoveNext walks a window's options as a resumable enumerator. It first yields
 * an assignment of a fresh temporary from createWindow(), then one expression per recognised
 * option; it skips some names and throws on unknown ones. The itemsel, tab, item and titem macro
 * classes each have a __macro field and look up enclosing macros by name from it, caching the
 * first result found. ItemMacro's enumerator assigns tabWindow().Window to a temporary, then
 * passes on every node Main2Macro.itemCode produces for that temporary. Both enumerators resume
 * from an integer _state after each yield and release their inner enumerator when they end, fail
 * or are disposed.
 */
namespace AppFlow{
    using Boo.Lang.Compiler;
    using Boo.Lang.Compiler.Ast;
    public sealed partial class Main2Macro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
    {
        public sealed partial class ScrnMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
        {
            public sealed partial class WinMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
            {
                internal sealed partial class WinCodeGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Expression>
                {
                    internal sealed partial class WinCodeEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Expression>, System.Collections.IEnumerator
                    {
                        /// <summary>
                        /// Resumes from _state. The default branch runs on the first call, 2
                        /// follows the createWindow assignment, 4 to 7 follow the y, height, title
                        /// and notitle yields, and 1 marks the end. Each yield returns true with
                        /// keepAlive set. Only an exception leaves keepAlive false.
                        /// </summary>
                        public override bool MoveNext()
                        {
                            // Set to true on every yield and on the normal end, so the finally
                            // block can tell an escaping exception apart from a regular return.
                            bool keepAlive = false;
                            try
                            {
                                switch (_state)
                                {
                                // State 1 means finished. State 3 is only held while the option
                                // loop runs before its next yield. A call that finds either state
                                // does no work and reports the end.
                                case 1:
                                case 3:
                                    keepAlive = true;
                                    return false;
                                case 2:
                                    // The option enumerator is opened only after the caller has
                                    // taken the createWindow node, so stopping after that first
                                    // node never opens it. State 3 marks it as open for Dispose.
                                    optionEnumerator = winArguments.GetEnumerator();
                                    _state = 3;
                                    break;
                                // Resuming after a yield inside the loop: break falls through to
                                // the while, which moves on to the next option.
                                case 4:
                                case 5:
                                case 6:
                                case 7:
                                    break;
                                default:
                                    // First call: gets a temporary reference from tempRef and
                                    // yields tmp = createWindow(). Every later option expression
                                    // targets this same windowRef.
                                    windowRef = Main2Macro.tempRef(context, "cwin", "tmp");
                                    windowAssignment = new Boo.Lang.Compiler.Ast.BinaryExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                                    windowAssignment.Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Assign;
                                    windowAssignment.Left = Boo.Lang.Compiler.Ast.Expression.Lift(windowRef);
                                    createWindowCall = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                                    createWindowRef = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                                    createWindowRef.Name = "createWindow";
                                    createWindowCall.Target = createWindowRef;
                                    windowAssignment.Right = createWindowCall;
                                    keepAlive = true;
                                    return Yield(2, windowAssignment);
                                }
                                // Options are handled in argument order, and each produces at most
                                // one expression. The checks run top to bottom, so the logo_
                                // prefix test wins over every exact name below it.
                                while (optionEnumerator.MoveNext())
                                {
                                    option = optionEnumerator.Current;
                                    // analyseOption splits an option into a name node at index 0
                                    // and a value at index 1. The name is compared by its code
                                    // text, not by node type.
                                    optionParts = Main2Macro.analyseOption(option);
                                    optionName = ((Boo.Lang.Compiler.Ast.Node)(optionParts[0])).ToCodeString();
                                    optionValue = optionParts[1];
                                    // These names are accepted but emit nothing, so they never
                                    // reach the unknown-property exception at the end of the loop.
                                    if (optionName.StartsWith("logo_")) continue;
                                    if (optionName == "prefab") continue;
                                    if (optionName == "simple") continue;
                                    if (optionName == "vscroll") continue;
                                    if (optionName == "x") continue;
                                    // y becomes tmp.Y = 480 - value, built as an expression rather
                                    // than computed here, so the value may be any expression. For
                                    // y: 100 the emitted code is 480 - 100, which is 380 when it
                                    // runs.
                                    if (optionName == "y")
                                    {
                                        yAssignment = new Boo.Lang.Compiler.Ast.BinaryExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                                        yAssignment.Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Assign;
                                        yMember = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                                        yMember.Name = "Y";
                                        // The member target and the right-hand value are each
                                        // lifted from the stored nodes rather than placed in the
                                        // tree directly.
                                        yMember.Target = Boo.Lang.Compiler.Ast.Expression.Lift(windowRef);
                                        yAssignment.Left = yMember;
                                        ySubtraction = new Boo.Lang.Compiler.Ast.BinaryExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                                        ySubtraction.Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Subtraction;
                                        yBaseLiteral = new Boo.Lang.Compiler.Ast.IntegerLiteralExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                                        yBaseLiteral.Value = 480L;
                                        yBaseLiteral.IsLong = false;
                                        ySubtraction.Left = yBaseLiteral;
                                        ySubtraction.Right = Boo.Lang.Compiler.Ast.Expression.Lift(optionValue);
                                        yAssignment.Right = ySubtraction;
                                        keepAlive = true;
                                        return Yield(4, yAssignment);
                                    }
                                    // w and width are accepted and dropped, like x, so no width
                                    // assignment is ever emitted.
                                    if (optionName == "w" || optionName == "width") continue;
                                    // h or height is assigned without any offset, unlike y: h: 200
                                    // yields tmp.Height = 200.
                                    if (optionName == "h" || optionName == "height")
                                    {
                                        heightAssignment = new Boo.Lang.Compiler.Ast.BinaryExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                                        heightAssignment.Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Assign;
                                        heightMember = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                                        heightMember.Name = "Height";
                                        heightMember.Target = Boo.Lang.Compiler.Ast.Expression.Lift(windowRef);
                                        heightAssignment.Left = heightMember;
                                        heightAssignment.Right = Boo.Lang.Compiler.Ast.Expression.Lift(optionValue);
                                        keepAlive = true;
                                        return Yield(5, heightAssignment);
                                    }
                                    if (optionName == "title")
                                    {
                                        // toString converts the value to text. A null or empty
                                        // result emits no assignment, and the loop goes straight
                                        // on to the next option.
                                        titleText = Main2Macro.toString(optionValue);
                                        if (!string.IsNullOrEmpty(titleText))
                                        {
                                            titleAssignment = new Boo.Lang.Compiler.Ast.BinaryExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                                            titleAssignment.Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Assign;
                                            titleMember = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                                            titleMember.Name = "Title";
                                            titleMember.Target = Boo.Lang.Compiler.Ast.Expression.Lift(windowRef);
                                            titleAssignment.Left = titleMember;
                                            // The right side is lifted from the converted string,
                                            // not from the original value node.
                                            titleAssignment.Right = Boo.Lang.Compiler.Ast.Expression.Lift(titleText);
                                            keepAlive = true;
                                            return Yield(6, titleAssignment);
                                        }
                                        continue;
                                    }
                                    // notitle ignores its value and always emits
                                    // tmp.activateTitle(false).
                                    if (optionName == "notitle")
                                    {
                                        activateTitleCall = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                                        activateTitleMember = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                                        activateTitleMember.Name = "activateTitle";
                                        activateTitleMember.Target = Boo.Lang.Compiler.Ast.Expression.Lift(windowRef);
                                        activateTitleCall.Target = activateTitleMember;
                                        Boo.Lang.Compiler.Ast.Expression[] arguments = new Boo.Lang.Compiler.Ast.Expression[1];
                                        falseLiteral = new Boo.Lang.Compiler.Ast.BoolLiteralExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                                        falseLiteral.Value = false;
                                        arguments[0] = falseLiteral;
                                        activateTitleCall.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(arguments);
                                        keepAlive = true;
                                        return Yield(7, activateTitleCall);
                                    }
                                    // Any other name stops expansion. The message carries the
                                    // whole option's code text. Because keepAlive is still false,
                                    // the finally block disposes the option enumerator.
                                    throw new System.Exception(Boo.Lang.Runtime.RuntimeServices.op_Addition("unknown win property: ", ((Boo.Lang.Compiler.Ast.Node)option).ToCodeString()));
                                }
                                // Normal end. _state becomes 1 before disposing, so a later
                                // Dispose call, which only acts in states 3 to 7, does not release
                                // the enumerator a second time. YieldDefault(1) resets Current.
                                _state = 1;
                                DisposeOptionEnumerator();
                                YieldDefault(1);
                                keepAlive = true;
                                return false;
                            }
                            finally
                            {
                                // Reached with keepAlive false only on the exception path. Dispose
                                // then releases whatever the current state says is open.
                                if (!keepAlive) Dispose();
                            }
                        }
                        /// <summary>
                        /// Each call site first moves _state out of the 3 to 7 range, which keeps
                        /// this to one call per opened enumerator.
                        /// </summary>
                        private void DisposeOptionEnumerator()
                        {
                            optionEnumerator.Dispose();
                        }
                        public override void Dispose()
                        {
                            // States 3 to 7 are exactly those in which optionEnumerator has been
                            // opened and not yet released. Setting _state to 1 first makes a
                            // repeated Dispose do nothing and makes any later MoveNext report the
                            // end.
                            bool enumerating = _state >= 3 && _state <= 7;
                            _state = 1;
                            if (enumerating) DisposeOptionEnumerator();
                        }
                    }
                }
            }
            [System.Serializable]
            public sealed partial class ItemselMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
            {
                /// <summary>
                /// The statement being expanded. The main2 and scrn properties start their lookups
                /// from it, so it must be set before either is read.
                /// </summary>
                Boo.Lang.Compiler.Ast.MacroStatement __macro;
                /// <summary>
                /// Results of the parent lookups. Null means nothing has been found yet.
                /// </summary>
                Boo.Lang.Compiler.Ast.MacroStatement cachedMain2;
                Boo.Lang.Compiler.Ast.MacroStatement cachedScrn;
                public ItemselMacro()
                {
                }
                /// <summary>
                /// The base constructor receives context before this null check runs.
                /// </summary>
                public ItemselMacro(Boo.Lang.Compiler.CompilerContext context) : 
                        base(context)
                {
                    if (((object)(context)) == null)
                    {
                        throw new System.ArgumentNullException("context");
                    }
                }
                /// <summary>
                /// Expansion goes through this path. The statement and this macro instance are
                /// handed to ItemselGenerator, which produces the nodes.
                /// </summary>
                protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement itemsel)
                {
                    return new Main2Macro.ScrnMacro.ItemselMacro.ItemselGenerator(itemsel, this);
                }
                /// <summary>
                /// The single-statement path always throws, so only ExpandGeneratorImpl can expand
                /// itemsel.
                /// </summary>
                protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement itemsel)
                {
                    throw new System.NotImplementedException("Boo installed version is older than the new macro syntax \'itemsel\' is using. Read BOO-1077 for more info.");
                }
                /// <summary>
                /// Looked up on first use and then kept. If no enclosing main2 exists, the cache
                /// stays null and the search repeats on every access. A found parent stays cached
                /// even if __macro later points to another statement.
                /// </summary>
                Boo.Lang.Compiler.Ast.MacroStatement main2
                {
                    get
                    {
                        if (((object)(cachedMain2)) == null) cachedMain2 = __macro.GetParentMacroByName("main2");
                        return cachedMain2;
                    }
                }
                /// <summary>
                /// Same lazy, cached lookup as main2, here for the enclosing scrn macro.
                /// </summary>
                Boo.Lang.Compiler.Ast.MacroStatement scrn
                {
                    get
                    {
                        if (((object)(cachedScrn)) == null) cachedScrn = __macro.GetParentMacroByName("scrn");
                        return cachedScrn;
                    }
                }
                /// <summary>
                /// Static entry that wraps the arguments, body and context in an
                /// ItemselCodeGenerator and returns it as the node sequence. It needs no macro
                /// instance or __macro.
                /// </summary>
                public static System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> CreateItemSelCode(Boo.Lang.Compiler.Ast.ExpressionCollection args, Boo.Lang.Compiler.Ast.Block body, Boo.Lang.Compiler.CompilerContext ctx)
                {
                    return new Main2Macro.ScrnMacro.ItemselMacro.ItemselCodeGenerator(args, body, ctx);
                }
                [System.Serializable]
                public sealed partial class TabMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
                {
                    /// <summary>
                    /// Same layout as in ItemselMacro, plus a cache for the enclosing itemsel
                    /// macro.
                    /// </summary>
                    Boo.Lang.Compiler.Ast.MacroStatement __macro;
                    Boo.Lang.Compiler.Ast.MacroStatement cachedMain2;
                    Boo.Lang.Compiler.Ast.MacroStatement cachedScrn;
                    Boo.Lang.Compiler.Ast.MacroStatement cachedItemsel;
                    public TabMacro()
                    {
                    }
                    /// <summary>
                    /// As in ItemselMacro, a null context is rejected after the base constructor
                    /// has run.
                    /// </summary>
                    public TabMacro(Boo.Lang.Compiler.CompilerContext context) : 
                            base(context)
                    {
                        if (((object)(context)) == null)
                        {
                            throw new System.ArgumentNullException("context");
                        }
                    }
                    /// <summary>
                    /// Hands the tab statement and this instance to TabGenerator. The
                    /// single-statement path below always throws.
                    /// </summary>
                    protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement tab)
                    {
                        return new Main2Macro.ScrnMacro.ItemselMacro.TabMacro.TabGenerator(tab, this);
                    }
                    protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement tab)
                    {
                        throw new System.NotImplementedException("Boo installed version is older than the new macro syntax \'tab\' is using. Read BOO-1077 for more info.");
                    }
                    /// <summary>
                    /// This and the next two properties search from __macro once and keep any
                    /// non-null result for this instance.
                    /// </summary>
                    Boo.Lang.Compiler.Ast.MacroStatement main2
                    {
                        get
                        {
                            if (((object)(cachedMain2)) == null) cachedMain2 = __macro.GetParentMacroByName("main2");
                            return cachedMain2;
                        }
                    }
                    Boo.Lang.Compiler.Ast.MacroStatement scrn
                    {
                        get
                        {
                            if (((object)(cachedScrn)) == null) cachedScrn = __macro.GetParentMacroByName("scrn");
                            return cachedScrn;
                        }
                    }
                    /// <summary>
                    /// Finds the nearest enclosing itemsel macro, the level directly above tab.
                    /// </summary>
                    Boo.Lang.Compiler.Ast.MacroStatement itemsel
                    {
                        get
                        {
                            if (((object)(cachedItemsel)) == null) cachedItemsel = __macro.GetParentMacroByName("itemsel");
                            return cachedItemsel;
                        }
                    }
                    [System.Serializable]
                    public sealed class ItemMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
                    {
                        /// <summary>
                        /// __macro is set by ItemEnumerator on its first step, so the parent
                        /// properties of this class resolve once expansion of an item has begun.
                        /// </summary>
                        Boo.Lang.Compiler.Ast.MacroStatement __macro;
                        Boo.Lang.Compiler.Ast.MacroStatement cachedMain2;
                        Boo.Lang.Compiler.Ast.MacroStatement cachedScrn;
                        Boo.Lang.Compiler.Ast.MacroStatement cachedItemsel;
                        Boo.Lang.Compiler.Ast.MacroStatement cachedTab;
                        public ItemMacro()
                        {
                        }
                        public ItemMacro(Boo.Lang.Compiler.CompilerContext context) : 
                                base(context)
                        {
                            if (((object)(context)) == null)
                            {
                                throw new System.ArgumentNullException("context");
                            }
                        }
                        /// <summary>
                        /// Returns a new ItemGenerator. Its constructor only stores the statement
                        /// and owner, so nothing is built until an enumerator is advanced.
                        /// </summary>
                        protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement item)
                        {
                            return new Main2Macro.ScrnMacro.ItemselMacro.TabMacro.ItemMacro.ItemGenerator(item, this);
                        }
                        /// <summary>
                        /// Always throws. Item macros expand only through the generator path above.
                        /// </summary>
                        protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement item)
                        {
                            throw new System.NotImplementedException("Boo installed version is older than the new macro syntax \'item\' is using. Read BOO-1077 for more info.");
                        }
                        /// <summary>
                        /// This and the following three properties walk up from the current item
                        /// statement and cache the first match for this instance.
                        /// </summary>
                        Boo.Lang.Compiler.Ast.MacroStatement main2
                        {
                            get
                            {
                                if (((object)(cachedMain2)) == null) cachedMain2 = __macro.GetParentMacroByName("main2");
                                return cachedMain2;
                            }
                        }
                        Boo.Lang.Compiler.Ast.MacroStatement scrn
                        {
                            get
                            {
                                if (((object)(cachedScrn)) == null) cachedScrn = __macro.GetParentMacroByName("scrn");
                                return cachedScrn;
                            }
                        }
                        Boo.Lang.Compiler.Ast.MacroStatement itemsel
                        {
                            get
                            {
                                if (((object)(cachedItemsel)) == null) cachedItemsel = __macro.GetParentMacroByName("itemsel");
                                return cachedItemsel;
                            }
                        }
                        Boo.Lang.Compiler.Ast.MacroStatement tab
                        {
                            get
                            {
                                if (((object)(cachedTab)) == null) cachedTab = __macro.GetParentMacroByName("tab");
                                return cachedTab;
                            }
                        }
                        [System.Serializable]
                        internal sealed class ItemGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
                        {
                            /// <summary>
                            /// Both fields are stored only so that each new enumerator receives
                            /// them.
                            /// </summary>
                            internal Boo.Lang.Compiler.Ast.MacroStatement statement;
                            internal Main2Macro.ScrnMacro.ItemselMacro.TabMacro.ItemMacro owner;
                            public ItemGenerator(Boo.Lang.Compiler.Ast.MacroStatement item, Main2Macro.ScrnMacro.ItemselMacro.TabMacro.ItemMacro self_)
                            {
                                this.statement = item;
                                this.owner = self_;
                            }
                            /// <summary>
                            /// Each call returns a fresh enumerator in its initial state. The
                            /// sequence can therefore be enumerated more than once, and each pass
                            /// calls tempRef and itemCode again.
                            /// </summary>
                            public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
                            {
                                return new Main2Macro.ScrnMacro.ItemselMacro.TabMacro.ItemMacro.ItemGenerator.ItemEnumerator(statement, owner);
                            }
                            [System.Serializable]
                            internal sealed class ItemEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
                            {
                                /// <summary>
                                /// MoveNext returns between steps, so the nodes it builds are kept
                                /// in fields. itemRef is reused as the first argument to itemCode.
                                /// </summary>
                                internal Boo.Lang.Compiler.Ast.ReferenceExpression itemRef;
                                internal Boo.Lang.Compiler.Ast.ReferenceExpression tabWindowRef;
                                internal Boo.Lang.Compiler.Ast.MethodInvocationExpression tabWindowCall;
                                internal Boo.Lang.Compiler.Ast.MemberReferenceExpression windowMember;
                                internal Boo.Lang.Compiler.Ast.BinaryExpression assignment;
                                internal Boo.Lang.Compiler.Ast.Node currentNode;
                                /// <summary>
                                /// Open from state 2 until the sequence ends or Dispose runs.
                                /// States 3 and 4 mark it as open.
                                /// </summary>
                                internal System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> itemCodeNodes;
                                internal Boo.Lang.Compiler.Ast.MacroStatement statement;
                                internal Main2Macro.ScrnMacro.ItemselMacro.TabMacro.ItemMacro owner;
                                public ItemEnumerator(Boo.Lang.Compiler.Ast.MacroStatement item, Main2Macro.ScrnMacro.ItemselMacro.TabMacro.ItemMacro self_)
                                {
                                    this.statement = item;
                                    this.owner = self_;
                                }
                                /// <summary>
                                /// Step order: first tmp = tabWindow().Window (then state 2), then
                                /// each node from itemCode one at a time (state 4), then the end
                                /// (state 1).
                                /// </summary>
                                public override bool MoveNext()
                                {
                                    bool keepAlive = false;
                                    try
                                    {
                                        switch (_state)
                                        {
                                        // State 1 is finished, and state 3 is only held while the
                                        // inner sequence is first advanced. Both return false
                                        // without doing any work.
                                        case 1:
                                        case 3:
                                            keepAlive = true;
                                            return false;
                                        case 2:
                                            // itemCode gets the temporary, false, the macro's
                                            // context and the item's own arguments. Its enumerator
                                            // opens only after the caller has taken the assignment
                                            // node.
                                            itemCodeNodes = Main2Macro.itemCode(itemRef, false, owner.Context, statement.Arguments).GetEnumerator();
                                            _state = 3;
                                            break;
                                        case 4:
                                            break;
                                        default:
                                            // This null check runs on the first MoveNext, not when
                                            // the generator is built. A null statement therefore
                                            // only surfaces once the expansion is enumerated.
                                            if (((object)statement == null)) throw new System.ArgumentNullException("item");
                                            // Storing the statement on the owner makes main2,
                                            // scrn, itemsel and tab resolve from this item. The
                                            // owner is shared, so a later item expansion
                                            // overwrites this field.
                                            owner.__macro = statement;
                                            itemRef = Main2Macro.tempRef(owner.Context, "item", "itemsel");
                                            assignment = new Boo.Lang.Compiler.Ast.BinaryExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                                            assignment.Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Assign;
                                            assignment.Left = Boo.Lang.Compiler.Ast.Expression.Lift(itemRef);
                                            // Builds tabWindow().Window. The member access targets
                                            // the call's result, and the whole becomes the right
                                            // side of the assignment to the temporary.
                                            windowMember = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                                            windowMember.Name = "Window";
                                            tabWindowCall = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                                            tabWindowRef = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                                            tabWindowRef.Name = "tabWindow";
                                            tabWindowCall.Target = tabWindowRef;
                                            windowMember.Target = tabWindowCall;
                                            assignment.Right = windowMember;
                                            keepAlive = true;
                                            return Yield(2, assignment);
                                        }
                                        // Passes on each itemCode node unchanged. State 4 sends
                                        // the next call straight back to this check.
                                        if (itemCodeNodes.MoveNext())
                                        {
                                            currentNode = itemCodeNodes.Current;
                                            keepAlive = true;
                                            return Yield(4, currentNode);
                                        }
                                        // State 1 is set before disposing, so a later Dispose,
                                        // which only acts in states 3 or 4, does not release
                                        // itemCodeNodes twice.
                                        _state = 1;
                                        DisposeItemCodeNodes();
                                        YieldDefault(1);
                                        keepAlive = true;
                                        return false;
                                    }
                                    finally
                                    {
                                        // Only an exception leaves keepAlive false, for example
                                        // one thrown while advancing itemCode's sequence. Dispose
                                        // then releases the inner enumerator.
                                        if (!keepAlive) Dispose();
                                    }
                                }
                                private void DisposeItemCodeNodes()
                                {
                                    itemCodeNodes.Dispose();
                                }
                                public override void Dispose()
                                {
                                    // Only states 3 and 4 have itemCodeNodes open. In state 2 the
                                    // assignment has been yielded but the inner sequence has not
                                    // been opened yet, so there is nothing to release.
                                    bool enumerating = _state == 3 || _state == 4;
                                    _state = 1;
                                    if (enumerating) DisposeItemCodeNodes();
                                }
                            }
                        }
                    }
                    [System.Serializable]
                    public sealed partial class TitemMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
                    {
                        /// <summary>
                        /// Same fields as in ItemMacro. __macro is the titem statement that the
                        /// parent lookups start from.
                        /// </summary>
                        Boo.Lang.Compiler.Ast.MacroStatement __macro;
                        Boo.Lang.Compiler.Ast.MacroStatement cachedMain2;
                        Boo.Lang.Compiler.Ast.MacroStatement cachedScrn;
                        Boo.Lang.Compiler.Ast.MacroStatement cachedItemsel;
                        Boo.Lang.Compiler.Ast.MacroStatement cachedTab;
                        public TitemMacro()
                        {
                        }
                        public TitemMacro(Boo.Lang.Compiler.CompilerContext context) : 
                                base(context)
                        {
                            if (((object)(context)) == null)
                            {
                                throw new System.ArgumentNullException("context");
                            }
                        }
                        /// <summary>
                        /// Hands the titem statement and this instance to TitemGenerator, which
                        /// produces the nodes.
                        /// </summary>
                        protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement titem)
                        {
                            return new Main2Macro.ScrnMacro.ItemselMacro.TabMacro.TitemMacro.TitemGenerator(titem, this);
                        }
                        /// <summary>
                        /// Always throws, so titem expands only through ExpandGeneratorImpl.
                        /// </summary>
                        protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement titem)
                        {
                            throw new System.NotImplementedException("Boo installed version is older than the new macro syntax \'titem\' is using. Read BOO-1077 for more info.");
                        }
                        /// <summary>
                        /// Searches upward from __macro once and caches the enclosing main2. A null
                        /// result is not cached, so the search repeats on each access.
                        /// </summary>
                        Boo.Lang.Compiler.Ast.MacroStatement main2
                        {
                            get
                            {
                                if (((object)(cachedMain2)) == null) cachedMain2 = __macro.GetParentMacroByName("main2");
                                return cachedMain2;
                            }
                        }
                        /// <summary>
                        /// Same pattern for the enclosing scrn. A found value stays cached for the
                        /// life of this instance.
                        /// </summary>
                        Boo.Lang.Compiler.Ast.MacroStatement scrn
                        {
                            get
                            {
                                if (((object)(cachedScrn)) == null) cachedScrn = __macro.GetParentMacroByName("scrn");
                                return cachedScrn;
                            }
                        }
                    }
                }
            }
        }
    }
}
