using System;
using System.Collections.Generic;
using Boo.Lang.Compiler.Ast;


namespace AppFlow
{
    public sealed partial class Main2Macro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
    {
        public sealed partial class ScrnMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
        {
            internal sealed partial class jg : Boo.Lang.GenericGenerator<Node>
            {
                internal sealed partial class jh : Boo.Lang.GenericGeneratorEnumerator<Node>, System.Collections.IEnumerator
                {
                    /// <summary>
                    /// Hand-written generator step: each _state value marks where the previous step
                    /// yielded, so the next call resumes from there. States 1, 3, 6, 9 and 11 yield
                    /// nothing. 1 means finished, and the other four are set only for the moment an
                    /// enumerator is opened before its first item is fetched.
                    /// </summary>
                    public override bool MoveNext()
                    {
                        // Stays false if any step throws, so the finally block disposes whichever
                        // inner enumerator is still open before the exception leaves.
                        bool completed = false;
                        bool result = false;
                        try
                        {
                            switch (_state)
                            {
                                case 1:
                                case 3:
                                case 6:
                                case 9:
                                case 11:
                                    break;
                                case 2:
                                    // Options attached to the primary name run against svar1, the
                                    // result of its addScreen call, so this must follow the
                                    // definition block yielded from state 0.
                                    dwq = ScrnMacro.scrnOptionCode(dve, duz).GetEnumerator();
                                    _state = 3;
                                    result = NextPrimaryOption();
                                    break;
                                case 4:
                                    result = NextPrimaryOption();
                                    break;
                                case 5:
                                    // The alias gets its own copy of the same options, applied to
                                    // svar2, the value returned by registering the alias.
                                    dwr = ScrnMacro.scrnOptionCode(dvf, duz).GetEnumerator();
                                    _state = 6;
                                    result = NextAliasOption();
                                    break;
                                case 7:
                                    result = NextAliasOption();
                                    break;
                                case 8:
                                    // Binders are emitted after the initial-state check, so a
                                    // script type is bound only once its screen is registered.
                                    dws = ScrnMacro.scrnBinderCode(duw, duy).GetEnumerator();
                                    _state = 9;
                                    result = NextPrimaryBinder();
                                    break;
                                case 10:
                                    result = NextPrimaryBinder();
                                    break;
                                case 12:
                                    result = NextAliasBinder();
                                    break;
                                default:
                                    // Only the first call (state 0) reaches here, because every
                                    // other live state has its own case.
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
                        return result;
                    }

                    /// <summary>
                    /// Parses the macro arguments, then yields the block that builds the screen
                    /// body, rejects a duplicate name and registers the screen. The first argument
                    /// is the name. The second, if it is a bare key, is the title and alias. Later
                    /// keys are options.
                    /// </summary>
                    private bool YieldDefinition()
                    {
                        if (dwu == null)
                        {
                            // The message names the macro argument, not the field.
                            throw new ArgumentNullException("scrn");
                        }
                        dwv.__macro = dwu;
                        ExpressionCollection arguments = dwu.Arguments;
                        int count = arguments.Count;
                        if (count < 1)
                        {
                            // A screen needs at least its name. With only the name, title and
                            // alias both equal it.
                            throw new System.Exception("too few arguments for 'scrn'");
                        }
                        duw = Main2Macro.toString(arguments[0]);
                        // Title defaults to the name. The alias check later compares against this,
                        // so an untouched title means no alias.
                        dux = duw;
                        duy = new List<ReferenceExpression>();
                        duz = new Dictionary<string, string>();
                        for (int index = 1; index < count; index++)
                        {
                            var option = Main2Macro.analyseOption(arguments[index]);
                            string key = Main2Macro.toString(option[0]);
                            var value = option[1];
                            // Keys starting with logo_ are dropped here, and this is checked
                            // before "script" and the index test. So a logo_ key in position 1
                            // never becomes the title.
                            if (key.StartsWith("logo_"))
                            {
                                continue;
                            }
                            if (key == "script")
                            {
                                // script may repeat. Each value adds one binder type, in argument
                                // order.
                                duy.Add(new ReferenceExpression(Main2Macro.toString(value)));
                            }
                            else if (index == 1)
                            {
                                // Only position 1 sets the title, and it uses the key rather than
                                // the value. For example, scrn "main", "Home" gives name "main"
                                // and title "Home".
                                dux = key;
                            }
                            else
                            {
                                // A repeated option key keeps its last value.
                                duz[key] = Main2Macro.toString(value);
                            }
                        }
                        dve = Main2Macro.tempRef(dwv.Context, "scrn", "svar1");
                        dvf = Main2Macro.tempRef(dwv.Context, "scrn", "svar2");
                        dvg = Main2Macro.tempRef(dwv.Context, "scrn", "mvar");

                        // mvar = { body; setScreenTitle(title) }
                        Block body = new Block(LexicalInfo.Empty);
                        // Title is set after the user's body runs, so it overrides any title the
                        // body sets.
                        body.Statements = StatementCollection.FromArray(new Statement[]
                        {
                            Statement.Lift(Statement.Lift((Statement)dwu.Body)),
                            Statement.Lift(Call("setScreenTitle", Expression.Lift(dux)))
                        });
                        BlockExpression bodyExpression = new BlockExpression(LexicalInfo.Empty);
                        bodyExpression.Body = body;

                        // raise "duplicate name '" + name + "'" if hasScreen(name)
                        StatementModifier modifier = new StatementModifier(LexicalInfo.Empty);
                        modifier.Type = StatementModifierType.If;
                        modifier.Condition = Call("hasScreen", Expression.Lift(duw));
                        RaiseStatement duplicateCheck = new RaiseStatement(LexicalInfo.Empty);
                        duplicateCheck.Modifier = modifier;
                        // The duplicate check runs after mvar is built but before addScreen. A
                        // clash raises "duplicate name 'x'" and nothing is registered.
                        duplicateCheck.Exception = Concat(Concat(StringLiteral("duplicate name '"), Expression.Lift(duw)), StringLiteral("'"));

                        Block definition = new Block(LexicalInfo.Empty);
                        definition.Statements = StatementCollection.FromArray(new Statement[]
                        {
                            Statement.Lift(Assign(Expression.Lift(dvg), bodyExpression)),
                            Statement.Lift(duplicateCheck),
                            Statement.Lift(Assign(Expression.Lift(dve), Call("addScreen", Expression.Lift(duw), Expression.Lift(dux), Expression.Lift(dvg))))
                        });
                        // Resuming at state 2 starts the primary option stream.
                        return Yield(2, definition);
                    }

                    private bool NextPrimaryOption()
                    {
                        if (dwq.MoveNext())
                        {
                            return Yield(4, dwq.Current);
                        }
                        // State 1 is set before disposing. If dww throws, Dispose then sees state
                        // 1 and does not dispose the enumerator a second time.
                        _state = 1;
                        dww();
                        // An alias exists only when the title differs from the name and is not
                        // empty. It is registered as a second screen that shares mvar and uses the
                        // title as both its name and its title.
                        if (duw != dux && !string.IsNullOrEmpty(dux))
                        {
                            // The alias addScreen does not go through the duplicate check, unlike
                            // the primary name.
                            return Yield(5, Assign(Expression.Lift(dvf), Call("addScreen", Expression.Lift(dux), Expression.Lift(dux), Expression.Lift(dvg))));
                        }
                        return YieldInitialState();
                    }

                    private bool NextAliasOption()
                    {
                        if (dwr.MoveNext())
                        {
                            return Yield(7, dwr.Current);
                        }
                        _state = 1;
                        dwx();
                        return YieldInitialState();
                    }

                    /// <summary>
                    /// Only the first screen defined, while InitStateName is still empty, becomes
                    /// the starting state. The alias is never chosen here.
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
                            Statement.Lift(Assign(Reference("InitStateName"), Expression.Lift(duw)))
                        });

                        IfStatement initState = new IfStatement(LexicalInfo.Empty);
                        initState.Condition = condition;
                        initState.TrueBlock = trueBlock;
                        return Yield(8, initState);
                    }

                    private bool NextPrimaryBinder()
                    {
                        if (dws.MoveNext())
                        {
                            return Yield(10, dws.Current);
                        }
                        _state = 1;
                        dwy();
                        // Same alias test as for options, so the alias receives binders exactly
                        // when it was registered.
                        if (duw != dux && !string.IsNullOrEmpty(dux))
                        {
                            dwt = ScrnMacro.scrnBinderCode(dux, duy).GetEnumerator();
                            _state = 11;
                            return NextAliasBinder();
                        }
                        // No alias: the sequence ends after the primary binders.
                        YieldDefault(1);
                        return false;
                    }

                    private bool NextAliasBinder()
                    {
                        if (dwt.MoveNext())
                        {
                            return Yield(12, dwt.Current);
                        }
                        _state = 1;
                        dwz();
                        YieldDefault(1);
                        return false;
                    }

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

                    private static BinaryExpression Concat(Expression left, Expression right)
                    {
                        BinaryExpression concatenation = new BinaryExpression(LexicalInfo.Empty);
                        concatenation.Operator = BinaryOperatorType.Addition;
                        concatenation.Left = left;
                        concatenation.Right = right;
                        return concatenation;
                    }

                    private void dww()
                    {
                        dwq.Dispose();
                    }

                    private void dwx()
                    {
                        dwr.Dispose();
                    }

                    private void dwy()
                    {
                        dws.Dispose();
                    }

                    private void dwz()
                    {
                        dwt.Dispose();
                    }

                    /// <summary>
                    /// Disposes only the inner enumerator that the current state holds open, then
                    /// marks the generator finished. Calling it again is harmless because state 1
                    /// disposes nothing.
                    /// </summary>
                    public override void Dispose()
                    {
                        switch (_state)
                        {
                            case 3:
                            case 4:
                                _state = 1;
                                dww();
                                return;
                            case 6:
                            case 7:
                                _state = 1;
                                dwx();
                                return;
                            case 9:
                            case 10:
                                _state = 1;
                                dwy();
                                return;
                            case 11:
                            case 12:
                                _state = 1;
                                dwz();
                                return;
                        }
                        _state = 1;
                    }
                }
            }

            [System.Serializable]
            internal sealed partial class ji : Boo.Lang.GenericGenerator<MethodInvocationExpression>
            {
                internal string dxa;
                internal List<ReferenceExpression> dxb;

                /// <summary>
                /// Yields one addScreenBinder(sname, type) call per binder type, in list order. An
                /// empty list yields nothing.
                /// </summary>
                public ji(string sname, List<ReferenceExpression> binderTypes)
                {
                    this.dxa = sname;
                    this.dxb = binderTypes;
                }

                public override IEnumerator<MethodInvocationExpression> GetEnumerator()
                {
                    return new Main2Macro.ScrnMacro.ji.jj(this.dxa, this.dxb);
                }

                [System.Serializable]
                internal sealed partial class jj : Boo.Lang.GenericGeneratorEnumerator<MethodInvocationExpression>, System.Collections.IEnumerator
                {
                    internal ReferenceExpression dxc;
                    internal ReferenceExpression dxd;
                    internal MethodInvocationExpression dxe;
                    internal List<ReferenceExpression>.Enumerator dxf;
                    internal string dxg;
                    internal List<ReferenceExpression> dxh;

                    public jj(string sname, List<ReferenceExpression> binderTypes)
                    {
                        this.dxg = sname;
                        this.dxh = binderTypes;
                    }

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
                                    // The list is enumerated lazily. Types added after
                                    // GetEnumerator but before the first MoveNext are still
                                    // included.
                                    dxf = dxh.GetEnumerator();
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

                    private bool NextBinder()
                    {
                        if (dxf.MoveNext())
                        {
                            dxc = dxf.Current;
                            // A new call node is made for every binder, so no AST node is shared
                            // between the emitted statements.
                            dxd = new ReferenceExpression(LexicalInfo.Empty);
                            dxd.Name = "addScreenBinder";
                            dxe = new MethodInvocationExpression(LexicalInfo.Empty);
                            dxe.Target = dxd;
                            dxe.Arguments = ExpressionCollection.FromArray(new Expression[]
                            {
                                Expression.Lift(dxg),
                                Expression.Lift(dxc)
                            });
                            return Yield(3, dxe);
                        }
                        // State 1 is set before disposing, so a later Dispose or MoveNext does
                        // nothing.
                        _state = 1;
                        dxi();
                        YieldDefault(1);
                        return false;
                    }

                    private void dxi()
                    {
                        dxf.Dispose();
                    }
                }
            }
        }
    }
}
