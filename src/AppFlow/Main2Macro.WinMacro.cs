/*
 * Boo compiler macros nested as main2, scrn, win, item and titem that expand into AST nodes. A win
 * macro yields the expressions built by CreateWinCode from its arguments and then its own body.
 * The item and titem macros each bind a reference from tempRef to the result of calling
 * lastOpenedWindow, then yield the nodes built by itemCode. The only difference between those two
 * is the boolean flag passed to itemCode. Each expansion stores its statement in __macro, and the
 * parent lookups in TitemMacro read that field.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using Boo.Lang.Compiler.Ast;
using Boo.Lang.Compiler.Steps;
using Boo.Lang.Compiler;

namespace AppFlow
{
    public sealed partial class Main2Macro : LexicalInfoPreservingGeneratorMacro
    {
        public sealed partial class ScrnMacro : LexicalInfoPreservingGeneratorMacro {
            public sealed partial class WinMacro : LexicalInfoPreservingGeneratorMacro {
                public sealed partial class ItemMacro : LexicalInfoPreservingGeneratorMacro {
                    /// <summary>
                    /// Yields the assignment first, so every later node from itemCode that uses
                    /// item_ref sees the window returned by lastOpenedWindow.
                    /// </summary>
                    protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement item)
                    {
                        if (item == null) throw new ArgumentNullException("item");
                        ReferenceExpression item_ref = null;
                        // Stores the statement being expanded before any node is produced, so code
                        // that reads __macro during expansion sees the current macro.
                        __macro = item;
                        item_ref = tempRef(Context, "item", "win");
                        yield return
                            new BinaryExpression(LexicalInfo.Empty)
                            {
                                Operator = BinaryOperatorType.Assign,
                                Left = Expression.Lift(item_ref),
                                Right = new MethodInvocationExpression(LexicalInfo.Empty)
                                {
                                    Target = new ReferenceExpression(LexicalInfo.Empty)
                                    {
                                        Name = "lastOpenedWindow"
                                    }
                                }
                            };
                        // Passes false as the flag, where TitemMacro passes true; the macro
                        // arguments go to itemCode unchanged.
                        foreach (Node item_ in (itemCode(item_ref, false, Context, item.Arguments))) {
                            yield return item_;
                        }
                    }
                }
                /// <summary>
                /// Self-contained counterpart of ItemMacro that declares its own __macro field and
                /// parent lookups.
                /// </summary>
                [System.Serializable]
                public sealed class TitemMacro : LexicalInfoPreservingGeneratorMacro {
                    MacroStatement __macro;
                    public TitemMacro() { }
                    /// <summary>
                    /// The context constructor rejects a null context after the base constructor
                    /// has already run.
                    /// </summary>
                    public TitemMacro(CompilerContext context)
                        : base(context) {
                        if (context == null) throw new ArgumentNullException("context");
                    }
                    protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement titem)
                    {
                        if (titem == null) throw new ArgumentNullException("titem");
                        ReferenceExpression item_ref = null;
                        __macro = titem;
                        // The reference is built from the names "item" and "win", the same as in
                        // ItemMacro.
                        item_ref = tempRef(Context, "item", "win");
                        yield return
                            new BinaryExpression(LexicalInfo.Empty)
                            {
                                Operator = BinaryOperatorType.Assign,
                                Left = Expression.Lift(item_ref),
                                Right = new MethodInvocationExpression(LexicalInfo.Empty)
                                {
                                    Target = new ReferenceExpression(LexicalInfo.Empty)
                                    {
                                        Name = "lastOpenedWindow"
                                    }
                                }
                            };
                        // Passes true as the flag, which is the one behavioural difference from
                        // ItemMacro.
                        foreach (Node item_ in (itemCode(
                            item_ref, true, Context, titem.Arguments)))
                        {
                            
                            yield return item_;
                        }
                    }
                    /// <summary>
                    /// This non-generator entry point always throws, so titem can only expand
                    /// through ExpandGeneratorImpl.
                    /// </summary>
                    protected override Statement ExpandImpl(MacroStatement titem) {
                        throw new NotImplementedException("Boo installed version is older than the new macro syntax 'titem' is using. Read BOO-1077 for more info.");
                    }
                    /// <summary>
                    /// Cache fields for the enclosing macros, where null means the lookup has not
                    /// run yet. If a lookup returns null, it is repeated on every read.
                    /// </summary>
                    MacroStatement main2_ = null;
                    MacroStatement scrn_ = null;
                    MacroStatement win_ = null;
                    MacroStatement main2
                    {
                        get
                        {
                            // Requires __macro to have been set by ExpandGeneratorImpl; read
                            // earlier, __macro is still null.
                            if (main2_ == null) main2_ = __macro.GetParentMacroByName("main2");
                            return main2_;
                        }
                    }
                    MacroStatement scrn
                    {
                        get
                        {
                            if (scrn_ == null) scrn_ = __macro.GetParentMacroByName("scrn");
                            return scrn_;
                        }
                    }
                    MacroStatement win
                    {
                        get
                        {
                            if (win_ == null) win_ = __macro.GetParentMacroByName("win");
                            return win_;
                        }
                    }
                }
                /// <summary>
                /// Window setup expressions come before the body, so the item and titem macros
                /// inside the body are emitted after that setup.
                /// </summary>
                protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement win)
                {
                    if (win == null) throw new ArgumentNullException("win");
                    __macro = win;
                    // The foreach casts each element to Expression, so a non-Expression node from
                    // CreateWinCode would throw InvalidCastException.
                    foreach (Expression item_ in (CreateWinCode(win.Arguments, Context))) yield return item_;
                    // Yields the body block itself as one node rather than its individual
                    // statements.
                    yield return win.Body;
                }
            }
        }
    }
}
