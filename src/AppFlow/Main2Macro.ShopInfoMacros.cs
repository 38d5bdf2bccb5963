/*
 * Defines Boo compiler macros for use inside scrn blocks nested under main2. Each macro rewrites
 * one macro statement in a script into a single AST node at compile time. ExpandGeneratorImpl
 * passes the statement to a generator, and that generator's enumerator does all the work on its
 * first MoveNext: it records the statement on the owning macro, checks the arguments, builds the
 * node and yields it once. buyrankercoin, douijikou and toiawase become calls that take the first
 * argument, tokushoho requires a string literal, and not_friend wraps its body in an if on not
 * CurrentUIData.IsAlreadyFriend(). The main2 and scrn properties find and cache the enclosing
 * macro statements, so they work only after an enumerator has set __macro.
 */
namespace AppFlow
{
    using AppFlow;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using UnityEngine;
    using Boo.Lang.Compiler;
    using Boo.Lang.Compiler.Ast;

    public sealed partial class Main2Macro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
    {

        public sealed partial class ScrnMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
        {

            public sealed partial class BuyrankercoinMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
            {

                internal sealed partial class BuyrankercoinGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
                {

                    /// <summary>
                    /// Only stores the statement and its owner. No AST is built until an enumerator
                    /// is requested and advanced.
                    /// </summary>
                    public BuyrankercoinGenerator(Boo.Lang.Compiler.Ast.MacroStatement buyrankercoin, Main2Macro.ScrnMacro.BuyrankercoinMacro self_)
                    {
                        macroStatement = buyrankercoin;
                        owner = self_;
                    }

                    /// <summary>
                    /// Returns a new Enumerator on every call. Enumerating the generator twice
                    /// therefore builds the call node twice and writes owner.__macro twice.
                    /// </summary>
                    public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
                    {
                        return new Main2Macro.ScrnMacro.BuyrankercoinMacro.BuyrankercoinGenerator.Enumerator(macroStatement, owner);
                    }

                    /// <summary>
                    /// A one-step state machine. When _state is neither 1 nor 2, MoveNext builds
                    /// the node and yields it with state 2. The next call hits case 2, clears the
                    /// current value with state 1 and ends. Every call after that stops at case 1.
                    /// </summary>
                    [Serializable]
                    internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
                    {

                        /// <summary>
                        /// The macro's arguments as written in the script. For example,
                        /// `buyrankercoin 500` gives a collection holding one expression, the
                        /// integer 500.
                        /// </summary>
                        internal Boo.Lang.Compiler.Ast.ExpressionCollection arguments;

                        /// <summary>
                        /// Only compared against 1. Arguments after the first pass the check and
                        /// are then ignored.
                        /// </summary>
                        internal int argumentCount;

                        /// <summary>
                        /// Unqualified name that the generated call targets. The compiler resolves
                        /// it later, in the scope where the expansion lands.
                        /// </summary>
                        internal Boo.Lang.Compiler.Ast.ReferenceExpression reference;

                        /// <summary>
                        /// The node this enumerator yields, with reference as its target.
                        /// </summary>
                        internal Boo.Lang.Compiler.Ast.MethodInvocationExpression invocation;

                        internal Boo.Lang.Compiler.Ast.MacroStatement macroStatement;

                        internal Main2Macro.ScrnMacro.BuyrankercoinMacro owner;

                        /// <summary>
                        /// Receives the same statement and owner the generator held. Nothing is
                        /// validated until MoveNext runs.
                        /// </summary>
                        public Enumerator(Boo.Lang.Compiler.Ast.MacroStatement buyrankercoin, Main2Macro.ScrnMacro.BuyrankercoinMacro self_)
                        {
                            macroStatement = buyrankercoin;
                            owner = self_;
                        }

                        public override bool MoveNext()
                        {
                            // States 1 and 2 mean the single node has already been produced, so
                            // the building code below runs at most once per enumerator.
                            switch (_state)
                            {
                                case 1:
                                    return false;
                                case 2:
                                    // Resets the current value and moves to state 1, which ends
                                    // enumeration on every later call.
                                    YieldDefault(1);
                                    return false;
                            }
                            // A null statement is reported under the macro's own name, matching
                            // the parameter name in ExpandGeneratorImpl.
                            if (null == macroStatement)
                            {
                                throw new System.ArgumentNullException("buyrankercoin");
                            }
                            // Records the statement on the owning macro before any other work, so
                            // the owner's lookups of enclosing macros start from the statement
                            // currently being expanded.
                            owner.__macro = macroStatement;
                            arguments = macroStatement.Arguments;
                            argumentCount = arguments.Count;
                            // `buyrankercoin` with no arguments fails here with a plain Exception,
                            // before any node is built.
                            if (argumentCount < 1)
                            {
                                throw (new System.Exception("too few arguments for 'buyrankercoin'"));
                            }
                            // LexicalInfo.Empty means the new invocation and reference carry no
                            // source position of their own.
                            invocation = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            reference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            // The casing differs from the macro name: `buyrankercoin 500` becomes
                            // buyRankerCoin(500).
                            reference.Name = "buyRankerCoin";
                            invocation.Target = reference;
                            // Only arguments[0] is passed on. `buyrankercoin a, b` becomes
                            // buyRankerCoin(a) and b is dropped.
                            invocation.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Boo.Lang.Compiler.Ast.Expression[] { Boo.Lang.Compiler.Ast.Expression.Lift(arguments[0]) });
                            // Sets state 2 and stores the invocation as the current node, then
                            // reports true. The macro statement is therefore replaced by exactly
                            // this one call.
                            return Yield(2, invocation);
                        }
                    }
                }
            }

            /// <summary>
            /// Expands `tokushoho "text"` into a call tokushoho("text"). Unlike the other
            /// call-building macros, it only accepts a string literal as the first argument.
            /// </summary>
            [Serializable]
            public sealed class TokushohoMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
            {

                /// <summary>
                /// The statement being expanded, written by the enumerator's MoveNext. The main2
                /// and scrn lookups walk upward from it.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement __macro;

                /// <summary>
                /// Cache for the enclosing main2 statement, filled on the first successful read of
                /// main2.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement main2Statement;

                /// <summary>
                /// Cache for the enclosing scrn statement, filled on the first successful read of
                /// scrn.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement scrnStatement;

                /// <summary>
                /// Leaves the compiler context to the base class.
                /// </summary>
                public TokushohoMacro()
                {
                }

                /// <summary>
                /// The base constructor receives context before the null check below runs.
                /// </summary>
                public TokushohoMacro(Boo.Lang.Compiler.CompilerContext context)
                    :
                        base(context)
                {
                    if (null == context)
                    {
                        throw new System.ArgumentNullException("context");
                    }
                }

                /// <summary>
                /// The only expansion path that produces output. The returned generator yields a
                /// single tokushoho call node.
                /// </summary>
                protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement tokushoho)
                {
                    return new Main2Macro.ScrnMacro.TokushohoMacro.Generator(tokushoho, this);
                }

                /// <summary>
                /// Always throws, so the statement is expanded only through ExpandGeneratorImpl.
                /// </summary>
                protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement tokushoho)
                {
                    throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'tokushoho' is using. Read BOO-1077 for more info.");
                }

                /// <summary>
                /// Searches up from __macro for the nearest enclosing macro named main2 and keeps
                /// it. A null result is not stored, so a failed search runs again on the next read.
                /// It depends on MoveNext having set __macro first.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement main2
                {
                    get
                    {
                        if (null == main2Statement)
                        {
                            main2Statement = __macro.GetParentMacroByName("main2");
                        }
                        return main2Statement;
                    }
                }

                /// <summary>
                /// Same lazy lookup as main2, but for the enclosing scrn macro. It has the same
                /// caching of non-null results only and the same need for __macro to be set.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement scrn
                {
                    get
                    {
                        if (null == scrnStatement)
                        {
                            scrnStatement = __macro.GetParentMacroByName("scrn");
                        }
                        return scrnStatement;
                    }
                }

                /// <summary>
                /// Pairs the tokushoho statement with its owning macro. It creates a new Enumerator
                /// per enumeration, and that enumerator does the expansion.
                /// </summary>
                [Serializable]
                internal sealed class Generator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
                {

                    internal Boo.Lang.Compiler.Ast.MacroStatement macroStatement;

                    internal Main2Macro.ScrnMacro.TokushohoMacro owner;

                    public Generator(Boo.Lang.Compiler.Ast.MacroStatement tokushoho, Main2Macro.ScrnMacro.TokushohoMacro self_)
                    {
                        macroStatement = tokushoho;
                        owner = self_;
                    }

                    /// <summary>
                    /// Each enumeration starts from a fresh enumerator, so it validates the
                    /// argument again and builds a new call node.
                    /// </summary>
                    public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
                    {
                        return new Main2Macro.ScrnMacro.TokushohoMacro.Generator.Enumerator(macroStatement, owner);
                    }

                    /// <summary>
                    /// Same one-node state machine as the other macros here, with an extra type
                    /// check on the first argument.
                    /// </summary>
                    [Serializable]
                    internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
                    {

                        internal Boo.Lang.Compiler.Ast.ExpressionCollection arguments;

                        internal int argumentCount;

                        /// <summary>
                        /// The first argument viewed as a string literal. It is null when that
                        /// argument is anything else, such as a name or a number.
                        /// </summary>
                        internal Boo.Lang.Compiler.Ast.StringLiteralExpression literal;

                        /// <summary>
                        /// The literal's raw string. The generated call rebuilds its argument from
                        /// this value instead of reusing the original node.
                        /// </summary>
                        internal string text;

                        internal Boo.Lang.Compiler.Ast.ReferenceExpression reference;

                        internal Boo.Lang.Compiler.Ast.MethodInvocationExpression invocation;

                        internal Boo.Lang.Compiler.Ast.MacroStatement macroStatement;

                        internal Main2Macro.ScrnMacro.TokushohoMacro owner;

                        public Enumerator(Boo.Lang.Compiler.Ast.MacroStatement tokushoho, Main2Macro.ScrnMacro.TokushohoMacro self_)
                        {
                            macroStatement = tokushoho;
                            owner = self_;
                        }

                        /// <summary>
                        /// Validation order: null statement, then argument count, then argument
                        /// type. Each failure throws before any node exists.
                        /// </summary>
                        public override bool MoveNext()
                        {
                            switch (_state)
                            {
                                // The node was already yielded and cleared, so enumeration stays
                                // finished.
                                case 1:
                                    return false;
                                // Second call after the yield: clear the current value, move to
                                // state 1 and stop.
                                case 2:
                                    YieldDefault(1);
                                    return false;
                            }
                            if (null == macroStatement)
                            {
                                throw new System.ArgumentNullException("tokushoho");
                            }
                            // Must come before the lookups on the owner are used, because main2
                            // and scrn start from __macro.
                            owner.__macro = macroStatement;
                            arguments = macroStatement.Arguments;
                            argumentCount = arguments.Count;
                            // `tokushoho` with no arguments throws here. Extra arguments after the
                            // first are accepted and never read.
                            if (argumentCount < 1)
                            {
                                throw (new System.Exception("too few arguments for 'tokushoho'"));
                            }
                            // `as` gives null instead of throwing. For example, `tokushoho url`
                            // with a reference argument leads to the invalid-argument exception
                            // just below.
                            literal = (arguments[0] as Boo.Lang.Compiler.Ast.StringLiteralExpression);
                            if (null == literal)
                            {
                                throw (new System.Exception("invalid argument for 'tokushoho'"));
                            }
                            // For `tokushoho "abc"` this is the three-character string abc,
                            // without quotes.
                            text = literal.Value;
                            invocation = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            reference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            // The target name is the same as the macro name, so the generated call
                            // resolves to whatever tokushoho means in the expansion scope.
                            reference.Name = "tokushoho";
                            invocation.Target = reference;
                            // Lifting the plain string produces a new string literal expression,
                            // giving tokushoho("abc") for the example above.
                            invocation.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Boo.Lang.Compiler.Ast.Expression[] { Boo.Lang.Compiler.Ast.Expression.Lift(text) });
                            // Yields the single call with state 2. The next MoveNext finishes
                            // through case 2.
                            return Yield(2, invocation);
                        }
                    }
                }
            }

            /// <summary>
            /// Expands `douijikou x` into a call douijikou(x). Any expression is accepted as the
            /// first argument.
            /// </summary>
            [Serializable]
            public sealed class DouijikouMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
            {

                /// <summary>
                /// The statement being expanded, set in MoveNext. The main2 and scrn lookups begin
                /// from it.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement __macro;

                /// <summary>
                /// Holds the main2 statement once a lookup has found it.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement main2Statement;

                /// <summary>
                /// Holds the scrn statement once a lookup has found it.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement scrnStatement;

                public DouijikouMacro()
                {
                }

                /// <summary>
                /// Passes context to the base constructor, then rejects null.
                /// </summary>
                public DouijikouMacro(Boo.Lang.Compiler.CompilerContext context)
                    :
                        base(context)
                {
                    if (null == context)
                    {
                        throw new System.ArgumentNullException("context");
                    }
                }

                /// <summary>
                /// Expansion goes through the generator, which yields one douijikou call.
                /// </summary>
                protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement douijikou)
                {
                    return new Main2Macro.ScrnMacro.DouijikouMacro.Generator(douijikou, this);
                }

                /// <summary>
                /// This path always throws, so only the generator path expands douijikou.
                /// </summary>
                protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement douijikou)
                {
                    throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'douijikou' is using. Read BOO-1077 for more info.");
                }

                /// <summary>
                /// Lazy upward search for the main2 macro. Only a non-null result is kept, and
                /// __macro must already be set by MoveNext.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement main2
                {
                    get
                    {
                        if (null == main2Statement)
                        {
                            main2Statement = __macro.GetParentMacroByName("main2");
                        }
                        return main2Statement;
                    }
                }

                /// <summary>
                /// Lazy upward search for the scrn macro, with the same caching rule and the same
                /// dependence on __macro.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement scrn
                {
                    get
                    {
                        if (null == scrnStatement)
                        {
                            scrnStatement = __macro.GetParentMacroByName("scrn");
                        }
                        return scrnStatement;
                    }
                }

                /// <summary>
                /// Keeps the statement and owner until enumeration, then hands both to a new
                /// Enumerator.
                /// </summary>
                [Serializable]
                internal sealed class Generator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
                {

                    internal Boo.Lang.Compiler.Ast.MacroStatement macroStatement;

                    internal Main2Macro.ScrnMacro.DouijikouMacro owner;

                    public Generator(Boo.Lang.Compiler.Ast.MacroStatement douijikou, Main2Macro.ScrnMacro.DouijikouMacro self_)
                    {
                        macroStatement = douijikou;
                        owner = self_;
                    }

                    public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
                    {
                        return new Main2Macro.ScrnMacro.DouijikouMacro.Generator.Enumerator(macroStatement, owner);
                    }

                    /// <summary>
                    /// Produces exactly one node: the douijikou call on the first MoveNext, then
                    /// false from the second call onward.
                    /// </summary>
                    [Serializable]
                    internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
                    {

                        /// <summary>
                        /// The written arguments. Only index 0 is read; any further ones are
                        /// ignored.
                        /// </summary>
                        internal Boo.Lang.Compiler.Ast.ExpressionCollection arguments;

                        internal int argumentCount;

                        internal Boo.Lang.Compiler.Ast.ReferenceExpression reference;

                        internal Boo.Lang.Compiler.Ast.MethodInvocationExpression invocation;

                        internal Boo.Lang.Compiler.Ast.MacroStatement macroStatement;

                        internal Main2Macro.ScrnMacro.DouijikouMacro owner;

                        public Enumerator(Boo.Lang.Compiler.Ast.MacroStatement douijikou, Main2Macro.ScrnMacro.DouijikouMacro self_)
                        {
                            macroStatement = douijikou;
                            owner = self_;
                        }

                        /// <summary>
                        /// Runs the building code only when _state is neither 1 nor 2.
                        /// </summary>
                        public override bool MoveNext()
                        {
                            switch (_state)
                            {
                                case 1:
                                    return false;
                                case 2:
                                    YieldDefault(1);
                                    return false;
                            }
                            // A null statement is rejected before it is stored on the owner.
                            if (null == macroStatement)
                            {
                                throw new System.ArgumentNullException("douijikou");
                            }
                            // Points the owner's lookups at this statement.
                            owner.__macro = macroStatement;
                            arguments = macroStatement.Arguments;
                            argumentCount = arguments.Count;
                            // `douijikou` with no arguments throws; one or more arguments pass.
                            if (argumentCount < 1)
                            {
                                throw (new System.Exception("too few arguments for 'douijikou'"));
                            }
                            invocation = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            reference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            // The call name matches the macro name exactly, unlike buyrankercoin,
                            // which changes the casing.
                            reference.Name = "douijikou";
                            invocation.Target = reference;
                            // The first argument's expression is lifted into the call, so
                            // `douijikou flag` becomes douijikou(flag).
                            invocation.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Boo.Lang.Compiler.Ast.Expression[] { Boo.Lang.Compiler.Ast.Expression.Lift(arguments[0]) });
                            // State 2 makes the next MoveNext clear the value and stop.
                            return Yield(2, invocation);
                        }
                    }
                }
            }

            /// <summary>
            /// Expands `toiawase x` into a call toiawase(x), using the first argument as given.
            /// </summary>
            [Serializable]
            public sealed class ToiawaseMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
            {

                /// <summary>
                /// The statement under expansion, set by MoveNext. The main2 and scrn properties
                /// start from here.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement __macro;

                /// <summary>
                /// Cached main2 statement; stays null until a search succeeds.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement main2Statement;

                /// <summary>
                /// Cached scrn statement; stays null until a search succeeds.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement scrnStatement;

                public ToiawaseMacro()
                {
                }

                /// <summary>
                /// Context goes to the base constructor first, and a null one then throws.
                /// </summary>
                public ToiawaseMacro(Boo.Lang.Compiler.CompilerContext context)
                    :
                        base(context)
                {
                    if (null == context)
                    {
                        throw new System.ArgumentNullException("context");
                    }
                }

                /// <summary>
                /// Returns the generator that yields the single toiawase call.
                /// </summary>
                protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement toiawase)
                {
                    return new Main2Macro.ScrnMacro.ToiawaseMacro.Generator(toiawase, this);
                }

                /// <summary>
                /// This path always throws; only ExpandGeneratorImpl produces the call.
                /// </summary>
                protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement toiawase)
                {
                    throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'toiawase' is using. Read BOO-1077 for more info.");
                }

                /// <summary>
                /// Finds and caches the enclosing main2 macro. A failed search is repeated on the
                /// next read, and __macro must be set beforehand.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement main2
                {
                    get
                    {
                        if (null == main2Statement)
                        {
                            main2Statement = __macro.GetParentMacroByName("main2");
                        }
                        return main2Statement;
                    }
                }

                /// <summary>
                /// Finds and caches the enclosing scrn macro under the same rules as main2.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement scrn
                {
                    get
                    {
                        if (null == scrnStatement)
                        {
                            scrnStatement = __macro.GetParentMacroByName("scrn");
                        }
                        return scrnStatement;
                    }
                }

                /// <summary>
                /// Stores the toiawase statement and owner; each GetEnumerator call starts a new
                /// expansion.
                /// </summary>
                [Serializable]
                internal sealed class Generator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
                {

                    internal Boo.Lang.Compiler.Ast.MacroStatement macroStatement;

                    internal Main2Macro.ScrnMacro.ToiawaseMacro owner;

                    public Generator(Boo.Lang.Compiler.Ast.MacroStatement toiawase, Main2Macro.ScrnMacro.ToiawaseMacro self_)
                    {
                        macroStatement = toiawase;
                        owner = self_;
                    }

                    public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
                    {
                        return new Main2Macro.ScrnMacro.ToiawaseMacro.Generator.Enumerator(macroStatement, owner);
                    }

                    /// <summary>
                    /// Yields one toiawase call on the first MoveNext, then ends.
                    /// </summary>
                    [Serializable]
                    internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
                    {

                        /// <summary>
                        /// The written arguments; only the first becomes part of the output.
                        /// </summary>
                        internal Boo.Lang.Compiler.Ast.ExpressionCollection arguments;

                        internal int argumentCount;

                        internal Boo.Lang.Compiler.Ast.ReferenceExpression reference;

                        internal Boo.Lang.Compiler.Ast.MethodInvocationExpression invocation;

                        internal Boo.Lang.Compiler.Ast.MacroStatement macroStatement;

                        internal Main2Macro.ScrnMacro.ToiawaseMacro owner;

                        public Enumerator(Boo.Lang.Compiler.Ast.MacroStatement toiawase, Main2Macro.ScrnMacro.ToiawaseMacro self_)
                        {
                            macroStatement = toiawase;
                            owner = self_;
                        }

                        /// <summary>
                        /// Builds the call only while _state is neither 1 nor 2.
                        /// </summary>
                        public override bool MoveNext()
                        {
                            switch (_state)
                            {
                                case 1:
                                    return false;
                                case 2:
                                    YieldDefault(1);
                                    return false;
                            }
                            // Rejects a null statement before touching the owner.
                            if (null == macroStatement)
                            {
                                throw new System.ArgumentNullException("toiawase");
                            }
                            // Sets the owner's starting point for the main2 and scrn lookups.
                            owner.__macro = macroStatement;
                            arguments = macroStatement.Arguments;
                            argumentCount = arguments.Count;
                            // With zero arguments, expansion fails here with a plain Exception.
                            if (argumentCount < 1)
                            {
                                throw (new System.Exception("too few arguments for 'toiawase'"));
                            }
                            invocation = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            reference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            // The target is the bare name toiawase, resolved where the expansion
                            // is placed.
                            reference.Name = "toiawase";
                            invocation.Target = reference;
                            // `toiawase a, b` becomes toiawase(a); b is never read.
                            invocation.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Boo.Lang.Compiler.Ast.Expression[] { Boo.Lang.Compiler.Ast.Expression.Lift(arguments[0]) });
                            // Yields the call with state 2, so the next call clears it and stops.
                            return Yield(2, invocation);
                        }
                    }
                }
            }

            /// <summary>
            /// Expands `not_friend:` with a body into `if not CurrentUIData.IsAlreadyFriend():`
            /// followed by that body. The body therefore runs only when that check returns false.
            /// </summary>
            [Serializable]
            public sealed class Not_friendMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
            {

                /// <summary>
                /// The statement under expansion. Besides feeding the lookups, its Body supplies
                /// the guarded statements.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement __macro;

                /// <summary>
                /// Cached main2 statement, filled on the first successful lookup.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement main2Statement;

                /// <summary>
                /// Cached scrn statement, filled on the first successful lookup.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement scrnStatement;

                public Not_friendMacro()
                {
                }

                /// <summary>
                /// Calls the base constructor with context, then throws on null.
                /// </summary>
                public Not_friendMacro(Boo.Lang.Compiler.CompilerContext context)
                    :
                        base(context)
                {
                    if (null == context)
                    {
                        throw new System.ArgumentNullException("context");
                    }
                }

                /// <summary>
                /// Hands the statement to the generator that yields the single if statement.
                /// </summary>
                protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement not_friend)
                {
                    return new Main2Macro.ScrnMacro.Not_friendMacro.Generator(not_friend, this);
                }

                /// <summary>
                /// Always throws, so the guarded block is produced only through the generator.
                /// </summary>
                protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement not_friend)
                {
                    throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'not_friend' is using. Read BOO-1077 for more info.");
                }

                /// <summary>
                /// Searches up from __macro for main2 and keeps a non-null result. MoveNext must
                /// have set __macro first.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement main2
                {
                    get
                    {
                        if (null == main2Statement)
                        {
                            main2Statement = __macro.GetParentMacroByName("main2");
                        }
                        return main2Statement;
                    }
                }

                /// <summary>
                /// Searches up from __macro for scrn, with the same caching and ordering rules as
                /// main2.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement scrn
                {
                    get
                    {
                        if (null == scrnStatement)
                        {
                            scrnStatement = __macro.GetParentMacroByName("scrn");
                        }
                        return scrnStatement;
                    }
                }

                /// <summary>
                /// Keeps the statement and owner; every enumeration builds a new if statement from
                /// them.
                /// </summary>
                [Serializable]
                internal sealed class Generator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
                {

                    internal Boo.Lang.Compiler.Ast.MacroStatement macroStatement;

                    internal Main2Macro.ScrnMacro.Not_friendMacro owner;

                    public Generator(Boo.Lang.Compiler.Ast.MacroStatement not_friend, Main2Macro.ScrnMacro.Not_friendMacro self_)
                    {
                        macroStatement = not_friend;
                        owner = self_;
                    }

                    public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
                    {
                        return new Main2Macro.ScrnMacro.Not_friendMacro.Generator.Enumerator(macroStatement, owner);
                    }

                    [Serializable]
                    internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
                    {

                        /// <summary>
                        /// The bare name CurrentUIData, resolved by the compiler where the if is
                        /// placed.
                        /// </summary>
                        internal Boo.Lang.Compiler.Ast.ReferenceExpression uiDataReference;

                        /// <summary>
                        /// The IsAlreadyFriend member looked up on CurrentUIData.
                        /// </summary>
                        internal Boo.Lang.Compiler.Ast.MemberReferenceExpression isAlreadyFriendReference;

                        /// <summary>
                        /// A call with no arguments to CurrentUIData.IsAlreadyFriend.
                        /// </summary>
                        internal Boo.Lang.Compiler.Ast.MethodInvocationExpression isAlreadyFriendCall;

                        /// <summary>
                        /// Negates the call, so the if condition holds when the call returns false.
                        /// </summary>
                        internal Boo.Lang.Compiler.Ast.UnaryExpression notExpression;

                        /// <summary>
                        /// Wraps the macro's body as the branch taken when the condition holds.
                        /// </summary>
                        internal Boo.Lang.Compiler.Ast.Block trueBlock;

                        /// <summary>
                        /// The single node yielded in place of the macro statement. It has no else
                        /// branch.
                        /// </summary>
                        internal Boo.Lang.Compiler.Ast.IfStatement ifStatement;

                        internal Boo.Lang.Compiler.Ast.MacroStatement macroStatement;

                        internal Main2Macro.ScrnMacro.Not_friendMacro owner;

                        public Enumerator(Boo.Lang.Compiler.Ast.MacroStatement not_friend, Main2Macro.ScrnMacro.Not_friendMacro self_)
                        {
                            macroStatement = not_friend;
                            owner = self_;
                        }

                        /// <summary>
                        /// The same one-node state machine as the call-building macros, but it
                        /// yields an if statement.
                        /// </summary>
                        public override bool MoveNext()
                        {
                            switch (_state)
                            {
                                case 1:
                                    return false;
                                case 2:
                                    YieldDefault(1);
                                    return false;
                            }
                            // A null statement is rejected before any AST is built.
                            if (null == macroStatement)
                            {
                                throw new System.ArgumentNullException("not_friend");
                            }
                            // Lets the owner's main2 and scrn lookups start from this statement.
                            owner.__macro = macroStatement;
                            // Arguments are never read here, so not_friend takes any number of
                            // them and uses only its body.
                            ifStatement = new Boo.Lang.Compiler.Ast.IfStatement(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            notExpression = new Boo.Lang.Compiler.Ast.UnaryExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            // LogicalNot turns the call into `not
                            // CurrentUIData.IsAlreadyFriend()`.
                            notExpression.Operator = Boo.Lang.Compiler.Ast.UnaryOperatorType.LogicalNot;
                            isAlreadyFriendCall = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            isAlreadyFriendReference = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            isAlreadyFriendReference.Name = "IsAlreadyFriend";
                            uiDataReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            uiDataReference.Name = "CurrentUIData";
                            // Builds the chain inside out: name, then member on it, then the call
                            // on that member.
                            isAlreadyFriendReference.Target = uiDataReference;
                            isAlreadyFriendCall.Target = isAlreadyFriendReference;
                            notExpression.Operand = isAlreadyFriendCall;
                            // The condition is complete only after the call has been attached as
                            // the operand.
                            ifStatement.Condition = notExpression;
                            trueBlock = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
                            // The body block is cast to Statement, lifted and placed as the only
                            // statement of trueBlock. The whole body then runs as one nested block
                            // when the condition holds.
                            trueBlock.Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(new Boo.Lang.Compiler.Ast.Statement[] { Boo.Lang.Compiler.Ast.Statement.Lift(Boo.Lang.Compiler.Ast.Statement.Lift((Boo.Lang.Compiler.Ast.Statement)macroStatement.Body)) });
                            ifStatement.TrueBlock = trueBlock;
                            // Yields the finished if statement with state 2; the next MoveNext
                            // clears it and ends.
                            return Yield(2, ifStatement);
                        }
                    }
                }
            }

            [Serializable]
            public sealed partial class Put_friend_charMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
            {

                /// <summary>
                /// The statement under expansion for put_friend_char, used as the starting point of
                /// the main2 lookup.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement __macro;

                /// <summary>
                /// Cached main2 statement, set once a lookup finds one.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement main2Statement;

                /// <summary>
                /// Field for the scrn statement, to be cached the same way as in the other macros.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement scrnStatement;

                public Put_friend_charMacro()
                {
                }

                /// <summary>
                /// Context is passed to the base constructor and then checked for null.
                /// </summary>
                public Put_friend_charMacro(Boo.Lang.Compiler.CompilerContext context)
                    :
                        base(context)
                {
                    if (null == context)
                    {
                        throw new System.ArgumentNullException("context");
                    }
                }

                /// <summary>
                /// Expansion is handed to FriendCharGenerator together with this macro as its
                /// owner.
                /// </summary>
                protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement put_friend_char)
                {
                    return new Main2Macro.ScrnMacro.Put_friend_charMacro.FriendCharGenerator(put_friend_char, this);
                }

                /// <summary>
                /// Always throws; put_friend_char is expanded only through ExpandGeneratorImpl.
                /// </summary>
                protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement put_friend_char)
                {
                    throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'put_friend_char' is using. Read BOO-1077 for more info.");
                }

                /// <summary>
                /// Searches up from __macro for the main2 macro and caches a non-null result.
                /// __macro must already be set when this is read.
                /// </summary>
                private Boo.Lang.Compiler.Ast.MacroStatement main2
                {
                    get
                    {
                        if (null == main2Statement)
                        {
                            main2Statement = __macro.GetParentMacroByName("main2");
                        }
                        return main2Statement;
                    }
                }
            }
        }
    }
}
