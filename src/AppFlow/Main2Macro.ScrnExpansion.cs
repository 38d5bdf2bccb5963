/*
 * Expands a scrn macro into a lazy sequence of AST nodes, driven by a numbered-state enumerator.
 * The first MoveNext parses the macro arguments into a screen name, a title, script references and
 * a settings map. It then yields a block that builds the screen and registers it with addScreen.
 * Later calls stream option code for that screen, then, when the title differs from the name, a
 * second addScreen under the title with its own option code, then an initial-state statement, then
 * binder calls for the name and then the title. Each phase keeps its inner enumerator in a field
 * and sets _state before pulling from it, so Dispose can release whichever one is live.
 * BinderCodeGenerator supplies the binder phases with one addScreenBinder call per script
 * reference.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Compiler.Ast;


namespace AppFlow
{
    public sealed partial class Main2Macro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
    {
        public sealed partial class ScrnMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
        {
            internal sealed partial class ScrnGenerator : Boo.Lang.GenericGenerator<Node>
            {
                internal sealed partial class ScrnEnumerator : Boo.Lang.GenericGeneratorEnumerator<Node>, System.Collections.IEnumerator
                {
                    /// <summary>
                    /// Each case resumes where the previous call stopped. The number passed to
                    /// Yield is the state the next call resumes in, so case 4 continues the primary
                    /// option loop that case 2 started.
                    /// </summary>
                    public override bool MoveNext()
                    {
                        // completed stays false if any step throws, so the finally block disposes
                        // the live inner enumerator before the exception propagates.
                        bool completed = false;
                        bool result = false;
                        try
                        {
                            switch (_state)
                            {
                                // State 1 is the finished state. States 3, 6, 9 and 11 are held
                                // only while an inner enumerator is being advanced and before its
                                // Yield moves on, so here they produce false instead of restarting
                                // a phase.
                                case 1:
                                case 3:
                                case 6:
                                case 9:
                                case 11:
                                    break;
                                case 2:
                                    // Option code is generated against svar1, the variable that
                                    // the definition block assigns from addScreen, so it applies
                                    // to the screen registered under its name.
                                    binaryEnumerator1 = ScrnMacro.scrnOptionCode(reference1, settings).GetEnumerator();
                                    // State 3 is set before the first pull, so if the inner
                                    // enumerator throws, Dispose recognises state 3 and disposes
                                    // it.
                                    _state = 3;
                                    result = NextPrimaryOption();
                                    break;
                                case 4:
                                    result = NextPrimaryOption();
                                    break;
                                case 5:
                                    // The alias phase reuses the same settings but targets svar2,
                                    // the screen registered under the title.
                                    binaryEnumerator2 = ScrnMacro.scrnOptionCode(reference2, settings).GetEnumerator();
                                    _state = 6;
                                    result = NextAliasOption();
                                    break;
                                case 7:
                                    result = NextAliasOption();
                                    break;
                                case 8:
                                    // Binders follow the initial-state statement. references holds
                                    // the script entries in argument order, with duplicates kept.
                                    invocationEnumerator1 = ScrnMacro.scrnBinderCode(screenName, references).GetEnumerator();
                                    _state = 9;
                                    result = NextPrimaryBinder();
                                    break;
                                case 10:
                                    result = NextPrimaryBinder();
                                    break;
                                case 12:
                                    result = NextAliasBinder();
                                    break;
                                // Any state not listed, which includes the starting state, parses
                                // the arguments and yields the definition block.
                                default:
                                    result = YieldDefinition();
                                    break;
                            }
                            completed = true;
                        }
                        finally
                        {
                            if (!completed)
                            {
                                Dispose();
                            }
                        }
                        // result carries what Yield returned, or false once a phase ends with
                        // nothing left to produce.
                        return result;
                    }

                    /// <summary>
                    /// Argument 0 is the screen name and also the starting title, and later
                    /// arguments are split by analyseOption into a key and a value. Keys starting
                    /// with logo_ are dropped, script keys collect into references, and a bare key
                    /// at index 1 replaces the title. Every other key lands in settings, where a
                    /// repeated key keeps its last value. Example: name main plus a keyed option
                    /// k=v gives screenName and valueText both main and settings {k: v}, so no
                    /// alias phase runs.
                    /// </summary>
                    private bool YieldDefinition()
                    {
                        if (macro == null)
                        {
                            throw new ArgumentNullException("scrn");
                        }
                        // The macro is stored on the owner before the argument count is checked,
                        // so it is set even when that check throws.
                        owner.__macro = macro;
                        ExpressionCollection arguments = macro.Arguments;
                        int count = arguments.Count;
                        if (count < 1)
                        {
                            throw new System.Exception("too few arguments for 'scrn'");
                        }
                        screenName = Main2Macro.toString(arguments[0]);
                        valueText = screenName;
                        references = new List<ReferenceExpression>();
                        settings = new Dictionary<string, string>();
                        for (int index = 1; index < count; index++)
                        {
                            var option = Main2Macro.analyseOption(arguments[index]);
                            string key = Main2Macro.toString(option[0]);
                            var value = option[1];
                            // The logo_ test comes first, so a logo_ key at index 1 neither sets
                            // the title nor enters settings.
                            if (key.StartsWith("logo_"))
                            {
                                continue;
                            }
                            // Each script entry becomes a reference by name. Later it yields one
                            // addScreenBinder call for every name the screen is registered under.
                            if (key == "script")
                            {
                                references.Add(new ReferenceExpression(Main2Macro.toString(value)));
                            }
                            else if (index == 1 && value == null)
                            {
                                // Only a bare key in position 1 sets the title. For example,
                                // scrn "main", "Home" gives name "main" and title "Home".
                                valueText = key;
                            }
                            else
                            {
                                // A keyed option at index 1 also ends up here, because only a null
                                // value in that position sets the title.
                                settings[key] = Main2Macro.toString(value);
                            }
                        }
                        // svar1 and svar2 receive the two addScreen results, and mvar holds the
                        // screen block that both addScreen calls receive.
                        reference1 = Main2Macro.tempRef(owner.Context, "scrn", "svar1");
                        reference2 = Main2Macro.tempRef(owner.Context, "scrn", "svar2");
                        reference3 = Main2Macro.tempRef(owner.Context, "scrn", "mvar");

                        // mvar = { body; setScreenTitle(title) }
                        Block body = new Block(LexicalInfo.Empty);
                        // The macro body comes first and setScreenTitle with the resolved title
                        // comes last, so the title call follows every body statement.
                        body.Statements = StatementCollection.FromArray(new Statement[]
                        {
                            Statement.Lift(Statement.Lift((Statement)macro.Body)),
                            Statement.Lift(Call("setScreenTitle", Expression.Lift(valueText)))
                        });
                        BlockExpression bodyExpression = new BlockExpression(LexicalInfo.Empty);
                        bodyExpression.Body = body;

                        // raise "duplicate name '" + name + "'" if hasScreen(name)
                        StatementModifier modifier = new StatementModifier(LexicalInfo.Empty);
                        modifier.Type = StatementModifierType.If;
                        // The check is emitted into the expanded code, so hasScreen is evaluated
                        // when that code runs, not during expansion.
                        modifier.Condition = Call("hasScreen", Expression.Lift(screenName));
                        RaiseStatement duplicateCheck = new RaiseStatement(LexicalInfo.Empty);
                        duplicateCheck.Modifier = modifier;
                        // This is built as ("duplicate name '" + name) + "'", so for the name main
                        // the message reads duplicate name 'main'.
                        duplicateCheck.Exception = Concat(Concat(StringLiteral("duplicate name '"), Expression.Lift(screenName)), StringLiteral("'"));

                        Block definition = new Block(LexicalInfo.Empty);
                        // mvar must be assigned before addScreen receives it. The duplicate check
                        // must come before addScreen so that a clashing name raises before it is
                        // registered.
                        definition.Statements = StatementCollection.FromArray(new Statement[]
                        {
                            Statement.Lift(Assign(Expression.Lift(reference3), bodyExpression)),
                            Statement.Lift(duplicateCheck),
                            Statement.Lift(Assign(Expression.Lift(reference1), Call("addScreen", Expression.Lift(screenName), Expression.Lift(valueText), Expression.Lift(reference3))))
                        });
                        // State 2 makes the next call start the primary option phase.
                        return Yield(2, definition);
                    }

                    /// <summary>
                    /// Yields one option statement per call. When the options run out, it disposes
                    /// the enumerator and then yields either the alias addScreen or the
                    /// initial-state statement.
                    /// </summary>
                    private bool NextPrimaryOption()
                    {
                        if (binaryEnumerator1.MoveNext())
                        {
                            return Yield(4, binaryEnumerator1.Current);
                        }
                        // State 1 is set before disposing. If DisposePrimaryOptions throws, Dispose then sees state
                        // 1 and does not dispose the enumerator a second time.
                        _state = 1;
                        DisposePrimaryOptions();
                        // Example: name main with title Home yields svar2 = addScreen("Home",
                        // "Home", mvar). With name and title both main, the next node is the
                        // initial-state statement.
                        if (screenName != valueText && !string.IsNullOrEmpty(valueText))
                        {
                            // State 5 makes the next call start the alias options against svar2.
                            return Yield(5, Assign(Expression.Lift(reference2), Call("addScreen", Expression.Lift(valueText), Expression.Lift(valueText), Expression.Lift(reference3))));
                        }
                        return YieldInitialState();
                    }

                    /// <summary>
                    /// Follows the same steps as NextPrimaryOption for the title registration, and
                    /// afterwards always moves on to the initial-state statement.
                    /// </summary>
                    private bool NextAliasOption()
                    {
                        if (binaryEnumerator2.MoveNext())
                        {
                            return Yield(7, binaryEnumerator2.Current);
                        }
                        _state = 1;
                        DisposeAliasOptions();
                        return YieldInitialState();
                    }

                    /// <summary>
                    /// Emits code that sets InitStateName to this screen's name only while it is
                    /// still null or empty, so the first expanded scrn to run sets it and later
                    /// ones leave it alone. The title is never used here.
                    /// </summary>
                    private bool YieldInitialState()
                    {
                        // if string.IsNullOrEmpty(InitStateName): InitStateName = name
                        MemberReferenceExpression isNullOrEmpty = new MemberReferenceExpression(LexicalInfo.Empty);
                        isNullOrEmpty.Name = "IsNullOrEmpty";
                        isNullOrEmpty.Target = Reference("string");
                        MethodInvocationExpression condition = new MethodInvocationExpression(LexicalInfo.Empty);
                        condition.Target = isNullOrEmpty;
                        condition.Arguments = ExpressionCollection.FromArray(new Expression[] { Reference("InitStateName") });

                        Block trueBlock = new Block(LexicalInfo.Empty);
                        trueBlock.Statements = StatementCollection.FromArray(new Statement[]
                        {
                            Statement.Lift(Assign(Reference("InitStateName"), Expression.Lift(screenName)))
                        });

                        IfStatement initState = new IfStatement(LexicalInfo.Empty);
                        initState.Condition = condition;
                        initState.TrueBlock = trueBlock;
                        // State 8 makes the next call start the binder phase for the name.
                        return Yield(8, initState);
                    }

                    /// <summary>
                    /// Yields addScreenBinder calls for the name. When they run out and a distinct
                    /// title exists, it starts the title's binder enumerator and pulls its first
                    /// item in the same call, so no call returns empty in between.
                    /// </summary>
                    private bool NextPrimaryBinder()
                    {
                        if (invocationEnumerator1.MoveNext())
                        {
                            return Yield(10, invocationEnumerator1.Current);
                        }
                        _state = 1;
                        DisposePrimaryBinders();
                        if (screenName != valueText && !string.IsNullOrEmpty(valueText))
                        {
                            // The same references list is passed, so each script entry is bound
                            // under both the name and the title.
                            invocationEnumerator2 = ScrnMacro.scrnBinderCode(valueText, references).GetEnumerator();
                            // State 11 is set before the first pull for the same disposal reason
                            // as state 3.
                            _state = 11;
                            return NextAliasBinder();
                        }
                        // Without a title alias, the sequence ends here. State 1 makes any later
                        // MoveNext take the case that returns false.
                        YieldDefault(1);
                        return false;
                    }

                    /// <summary>
                    /// This is the last phase. After it, state 1 ends the sequence.
                    /// </summary>
                    private bool NextAliasBinder()
                    {
                        if (invocationEnumerator2.MoveNext())
                        {
                            return Yield(12, invocationEnumerator2.Current);
                        }
                        _state = 1;
                        DisposeAliasBinders();
                        YieldDefault(1);
                        return false;
                    }

                    /// <summary>
                    /// These helpers build AST nodes with LexicalInfo.Empty, so the generated code
                    /// carries no source position of its own.
                    /// </summary>
                    private static ReferenceExpression Reference(string name)
                    {
                        ReferenceExpression reference = new ReferenceExpression(LexicalInfo.Empty);
                        reference.Name = name;
                        return reference;
                    }

                    private static StringLiteralExpression StringLiteral(string value)
                    {
                        StringLiteralExpression literal = new StringLiteralExpression(LexicalInfo.Empty);
                        literal.Value = value;
                        return literal;
                    }

                    /// <summary>
                    /// The target is a plain name reference, so the call resolves in the scope of
                    /// the expanded code. For example, Call("hasScreen", x) becomes hasScreen(x).
                    /// </summary>
                    private static MethodInvocationExpression Call(string name, params Expression[] arguments)
                    {
                        MethodInvocationExpression invocation = new MethodInvocationExpression(LexicalInfo.Empty);
                        invocation.Target = Reference(name);
                        invocation.Arguments = ExpressionCollection.FromArray(arguments);
                        return invocation;
                    }

                    private static BinaryExpression Assign(Expression left, Expression right)
                    {
                        BinaryExpression assignment = new BinaryExpression(LexicalInfo.Empty);
                        assignment.Operator = BinaryOperatorType.Assign;
                        assignment.Left = left;
                        assignment.Right = right;
                        return assignment;
                    }

                    /// <summary>
                    /// Uses the Addition operator, which joins the string operands in the generated
                    /// message.
                    /// </summary>
                    private static BinaryExpression Concat(Expression left, Expression right)
                    {
                        BinaryExpression concatenation = new BinaryExpression(LexicalInfo.Empty);
                        concatenation.Operator = BinaryOperatorType.Addition;
                        concatenation.Left = left;
                        concatenation.Right = right;
                        return concatenation;
                    }

                    /// <summary>
                    /// Every caller moves _state to 1 before calling these helpers, so a failure
                    /// inside Dispose is not followed by a second disposal.
                    /// </summary>
                    private void DisposePrimaryOptions()
                    {
                        binaryEnumerator1.Dispose();
                    }

                    private void DisposeAliasOptions()
                    {
                        binaryEnumerator2.Dispose();
                    }

                    private void DisposePrimaryBinders()
                    {
                        invocationEnumerator1.Dispose();
                    }

                    private void DisposeAliasBinders()
                    {
                        invocationEnumerator2.Dispose();
                    }

                    /// <summary>
                    /// Maps each state to the inner enumerator that is live in it: 3–4 primary
                    /// options, 6–7 alias options, 9–10 primary binders and 11–12 alias binders.
                    /// Other states own no enumerator and only become 1. Because state 1 is set
                    /// first, a repeated Dispose leaves the inner enumerators alone.
                    /// </summary>
                    public override void Dispose()
                    {
                        switch (_state)
                        {
                            case 3:
                            case 4:
                                _state = 1;
                                DisposePrimaryOptions();
                                return;
                            case 6:
                            case 7:
                                _state = 1;
                                DisposeAliasOptions();
                                return;
                            case 9:
                            case 10:
                                _state = 1;
                                DisposePrimaryBinders();
                                return;
                            case 11:
                            case 12:
                                _state = 1;
                                DisposeAliasBinders();
                                return;
                        }
                        _state = 1;
                    }
                }
            }

            [System.Serializable]
            internal sealed partial class BinderCodeGenerator : Boo.Lang.GenericGenerator<MethodInvocationExpression>
            {
                /// <summary>
                /// Captured once per generator. Every enumerator it creates shares this same list
                /// instance.
                /// </summary>
                internal string screenName;
                internal List<ReferenceExpression> binderTypes;

                public BinderCodeGenerator(string sname, List<ReferenceExpression> binderTypes)
                {
                    this.screenName = sname;
                    this.binderTypes = binderTypes;
                }

                /// <summary>
                /// Each call builds a new enumerator starting at its first state, so the generator
                /// can be enumerated more than once.
                /// </summary>
                public override IEnumerator<MethodInvocationExpression> GetEnumerator()
                {
                    return new Main2Macro.ScrnMacro.BinderCodeGenerator.BinderCodeEnumerator(this.screenName, this.binderTypes);
                }

                [System.Serializable]
                internal sealed partial class BinderCodeEnumerator : Boo.Lang.GenericGeneratorEnumerator<MethodInvocationExpression>, System.Collections.IEnumerator
                {
                    internal ReferenceExpression binderType;
                    internal ReferenceExpression addScreenBinderReference;
                    internal MethodInvocationExpression addScreenBinderCall;
                    /// <summary>
                    /// List&lt;T&gt;.Enumerator is a struct, so it is kept in a field and MoveNext
                    /// advances the stored copy. It throws if the list changes during enumeration,
                    /// but references is only filled during parsing, before any binder phase
                    /// starts.
                    /// </summary>
                    internal List<ReferenceExpression>.Enumerator binderEnumerator;
                    internal string screenName;
                    internal List<ReferenceExpression> binderTypes;

                    public BinderCodeEnumerator(string sname, List<ReferenceExpression> binderTypes)
                    {
                        this.screenName = sname;
                        this.binderTypes = binderTypes;
                    }

                    /// <summary>
                    /// Uses the same protocol as the screen enumerator: the default case starts,
                    /// state 3 resumes, state 1 is finished, and state 2 is held only while
                    /// advancing.
                    /// </summary>
                    public override bool MoveNext()
                    {
                        bool completed = false;
                        bool result = false;
                        try
                        {
                            switch (_state)
                            {
                                case 1:
                                case 2:
                                    break;
                                case 3:
                                    result = NextBinder();
                                    break;
                                default:
                                    // With an empty binderTypes list, the first NextBinder finds
                                    // nothing and returns false, so no calls are yielded.
                                    binderEnumerator = binderTypes.GetEnumerator();
                                    _state = 2;
                                    result = NextBinder();
                                    break;
                            }
                            completed = true;
                        }
                        finally
                        {
                            if (!completed)
                            {
                                Dispose();
                            }
                        }
                        return result;
                    }

                    /// <summary>
                    /// Example: screen main with references [A, B] yields addScreenBinder("main",
                    /// A) and then addScreenBinder("main", B). Each item gets new reference and
                    /// call nodes, so no yielded node is shared.
                    /// </summary>
                    private bool NextBinder()
                    {
                        if (binderEnumerator.MoveNext())
                        {
                            binderType = binderEnumerator.Current;
                            addScreenBinderReference = new ReferenceExpression(LexicalInfo.Empty);
                            addScreenBinderReference.Name = "addScreenBinder";
                            addScreenBinderCall = new MethodInvocationExpression(LexicalInfo.Empty);
                            addScreenBinderCall.Target = addScreenBinderReference;
                            addScreenBinderCall.Arguments = ExpressionCollection.FromArray(new Expression[]
                            {
                                Expression.Lift(screenName),
                                Expression.Lift(binderType)
                            });
                            return Yield(3, addScreenBinderCall);
                        }
                        // State 1 is set before disposal. The final state of 1 sends later
                        // MoveNext calls to the case that returns false.
                        _state = 1;
                        DisposeBinderEnumerator();
                        YieldDefault(1);
                        return false;
                    }

                    private void DisposeBinderEnumerator()
                    {
                        binderEnumerator.Dispose();
                    }
                }
            }
        }
    }
}
