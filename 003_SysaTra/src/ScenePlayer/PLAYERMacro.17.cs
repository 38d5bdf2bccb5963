using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using Boo.Lang.PatternMatching;
using Attribute = Boo.Lang.Compiler.Ast.Attribute;
using Environment = System.Environment;

namespace ScenePlayer
{
    public sealed partial class PLAYERMacro : global::Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
    {
        public sealed partial class BossmainbgmMacro : global::Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
        {
            internal sealed partial class amv : global::Boo.Lang.GenericGenerator<global::Boo.Lang.Compiler.Ast.Node>
            {
                internal sealed partial class amw : global::Boo.Lang.GenericGeneratorEnumerator<global::Boo.Lang.Compiler.Ast.Node>, global::System.Collections.IEnumerator
                {
                    public override bool MoveNext()
                    {
                        // Runs once per enumeration. State 1 means finished, and state 2 means the
                        // block was already yielded, so the next call ends the sequence through
                        // state 1.
                        switch (_state)
                        {
                            case 1:
                                return false;
                            case 2:
                                YieldDefault(1);
                                return false;
                        }
                        // The macro node is required. Every later step reads its arguments.
                        if ((object)iwn == null)
                            throw new global::System.ArgumentNullException("bossmainbgm");
                        // Stores the current macro on the owning macro object so that member
                        // lookups that depend on __macro (such as a parent-macro lookup) see this
                        // statement.
                        iwo.__macro = iwn;
                        ivg = iwn.Arguments;
                        ivh = ((global::System.Collections.ICollection)ivg).Count;
                        // The first argument is the sound and must always be present. Any further
                        // arguments are options.
                        if (ivh < 1)
                            throw new global::System.Exception("too few arguments for sound");
                        // Looping is on by default. Only an option whose string value is exactly
                        // "noloop" turns it off.
                        ivi = true;
                        // Walks argument indices from 1 up to Count - 1, so the sound at index 0
                        // is never tested as an option. With three arguments, indices 1 and 2 are
                        // checked. With one argument, start equals end and the loop body never
                        // runs.
                        iwk = 1;
                        iwl = ivh;
                        iwm = 1;
                        if (iwl < iwk)
                            iwm = -1;
                        while (iwk != iwl)
                        {
                            ivj = iwk;
                            iwk += iwm;
                            // Options are compared through PLAYERMacro.StringValue, so any
                            // argument whose StringValue result is "noloop" counts. Repeating
                            // "noloop" has the same effect as giving it once.
                            ivk = PLAYERMacro.StringValue(((global::Boo.Lang.Compiler.Ast.NodeCollection<Expression>)ivg)[ivj]);
                            if (ivk == "noloop")
                                ivi = false;
                        }
                        // The sound expression is passed through unevaluated, so it can be any
                        // expression the script allows.
                        ivl = ((global::Boo.Lang.Compiler.Ast.NodeCollection<Expression>)ivg)[0];

                        iwj = new Block(LexicalInfo.Empty);
                        // The five statements run in this order. areaNo must be assigned before
                        // any call that reads it. Loading comes before the readiness wait,
                        // BgmStart only runs once the bundles report ready, and unloading happens
                        // only after BgmStart has been called.
                        Statement[] statements = new Statement[5];

                        // areaNo = CurrentMissionData.Instance().areaNo
                        ivr = new BinaryExpression(LexicalInfo.Empty);
                        ivr.Operator = BinaryOperatorType.Assign;
                        ivm = new ReferenceExpression(LexicalInfo.Empty);
                        // Assigns a plain name, areaNo, in the expanded script. The three later
                        // statements refer to it by that same name, so all of them must match.
                        ivm.Name = "areaNo";
                        ivr.Left = ivm;
                        ivq = new MemberReferenceExpression(LexicalInfo.Empty);
                        ivq.Name = "areaNo";
                        ivp = new MethodInvocationExpression(LexicalInfo.Empty);
                        ivo = new MemberReferenceExpression(LexicalInfo.Empty);
                        ivo.Name = "Instance";
                        ivn = new ReferenceExpression(LexicalInfo.Empty);
                        ivn.Name = "CurrentMissionData";
                        ivo.Target = ivn;
                        ivp.Target = ivo;
                        ivq.Target = ivp;
                        ivr.Right = ivq;
                        statements[0] = Statement.Lift(ivr);

                        // ResourceLoader.LoadBossMainBGMBundles(areaNo)
                        ivv = new MethodInvocationExpression(LexicalInfo.Empty);
                        ivt = new MemberReferenceExpression(LexicalInfo.Empty);
                        ivt.Name = "LoadBossMainBGMBundles";
                        ivs = new ReferenceExpression(LexicalInfo.Empty);
                        ivs.Name = "ResourceLoader";
                        ivt.Target = ivs;
                        ivv.Target = ivt;
                        ivu = new ReferenceExpression(LexicalInfo.Empty);
                        ivu.Name = "areaNo";
                        ivv.Arguments = ExpressionCollection.FromArray(new Expression[] { ivu });
                        statements[1] = Statement.Lift(ivv);

                        // yield while not ResourceLoader.IsBossMainBGMBundlesReady(areaNo)
                        iwc = new YieldStatement(LexicalInfo.Empty);
                        iwb = new StatementModifier(LexicalInfo.Empty);
                        iwb.Type = StatementModifierType.While;
                        iwa = new UnaryExpression(LexicalInfo.Empty);
                        iwa.Operator = UnaryOperatorType.LogicalNot;
                        ivz = new MethodInvocationExpression(LexicalInfo.Empty);
                        ivx = new MemberReferenceExpression(LexicalInfo.Empty);
                        ivx.Name = "IsBossMainBGMBundlesReady";
                        ivw = new ReferenceExpression(LexicalInfo.Empty);
                        ivw.Name = "ResourceLoader";
                        ivx.Target = ivw;
                        ivz.Target = ivx;
                        ivy = new ReferenceExpression(LexicalInfo.Empty);
                        ivy.Name = "areaNo";
                        ivz.Arguments = ExpressionCollection.FromArray(new Expression[] { ivy });
                        iwa.Operand = ivz;
                        iwb.Condition = iwa;
                        iwc.Modifier = iwb;
                        statements[2] = Statement.Lift((Statement)iwc);

                        // BgmStart(sound, loop)
                        iwe = new MethodInvocationExpression(LexicalInfo.Empty);
                        iwd = new ReferenceExpression(LexicalInfo.Empty);
                        iwd.Name = "BgmStart";
                        iwe.Target = iwd;
                        // The loop flag is lifted as a literal at expansion time. Script code
                        // cannot change it after expansion.
                        iwe.Arguments = ExpressionCollection.FromArray(new Expression[] { Expression.Lift(ivl), Expression.Lift(ivi) });
                        statements[3] = Statement.Lift(iwe);

                        // ResourceLoader.UnloadBossMainBGMBundles(areaNo)
                        iwi = new MethodInvocationExpression(LexicalInfo.Empty);
                        iwg = new MemberReferenceExpression(LexicalInfo.Empty);
                        iwg.Name = "UnloadBossMainBGMBundles";
                        iwf = new ReferenceExpression(LexicalInfo.Empty);
                        iwf.Name = "ResourceLoader";
                        iwg.Target = iwf;
                        iwi.Target = iwg;
                        iwh = new ReferenceExpression(LexicalInfo.Empty);
                        iwh.Name = "areaNo";
                        iwi.Arguments = ExpressionCollection.FromArray(new Expression[] { iwh });
                        statements[4] = Statement.Lift(iwi);

                        iwj.Statements = StatementCollection.FromArray(statements);
                        // Produces the whole expansion as one Block node. The state is set to 2 so
                        // the next MoveNext ends the sequence.
                        return Yield(2, iwj);
                    }
                }
            }
        }

        [Serializable]
        public sealed partial class BossbgmMacro : global::Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
        {
            [Serializable]
            internal sealed partial class amx : global::Boo.Lang.GenericGenerator<global::Boo.Lang.Compiler.Ast.Node>
            {

                [Serializable]
                internal sealed partial class amy : global::Boo.Lang.GenericGeneratorEnumerator<global::Boo.Lang.Compiler.Ast.Node>, global::System.Collections.IEnumerator
                {
                    internal global::Boo.Lang.Compiler.Ast.ExpressionCollection iws;

                    internal int iwt;

                    internal bool iwu;

                    internal int iwv;

                    internal string iww;

                    internal global::Boo.Lang.Compiler.Ast.Expression iwx;

                    internal global::Boo.Lang.Compiler.Ast.ReferenceExpression iwy;

                    internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression iwz;

                    internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression ixa;

                    internal global::Boo.Lang.Compiler.Ast.ReferenceExpression ixb;

                    internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression ixc;

                    internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression ixd;

                    internal global::Boo.Lang.Compiler.Ast.UnaryExpression ixe;

                    internal global::Boo.Lang.Compiler.Ast.StatementModifier ixf;

                    internal global::Boo.Lang.Compiler.Ast.YieldStatement ixg;

                    internal global::Boo.Lang.Compiler.Ast.ReferenceExpression ixh;

                    internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression ixi;

                    internal global::Boo.Lang.Compiler.Ast.ReferenceExpression ixj;

                    internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression ixk;

                    internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression ixl;

                    internal global::Boo.Lang.Compiler.Ast.Block ixm;

                    internal int ixn;

                    internal int ixo;

                    internal int ixp;

                    internal global::Boo.Lang.Compiler.Ast.MacroStatement ixq;

                    internal PLAYERMacro.BossbgmMacro ixr;

                    /// <summary>
                    /// Holds the macro node and the owning macro for one enumeration. Nothing is
                    /// expanded until MoveNext runs.
                    /// </summary>
                    public amy(global::Boo.Lang.Compiler.Ast.MacroStatement bossbgm, PLAYERMacro.BossbgmMacro self_)
                    {
                        ixq = bossbgm;
                        ixr = self_;
                    }
                }

                internal global::Boo.Lang.Compiler.Ast.MacroStatement iwq;

                internal PLAYERMacro.BossbgmMacro iwr;

                public amx(global::Boo.Lang.Compiler.Ast.MacroStatement bossbgm, PLAYERMacro.BossbgmMacro self_)
                {
                    iwq = bossbgm;
                    iwr = self_;
                }


                /// <summary>
                /// Each enumeration gets a fresh enumerator starting from its initial state, so the
                /// same expansion can be enumerated more than once.
                /// </summary>
                public override global::System.Collections.Generic.IEnumerator<global::Boo.Lang.Compiler.Ast.Node> GetEnumerator()
                {
                    return new PLAYERMacro.BossbgmMacro.amx.amy(iwq, iwr);
                }
            }

            private global::Boo.Lang.Compiler.Ast.MacroStatement __macro;

            private global::Boo.Lang.Compiler.Ast.MacroStatement playerMacro;

            public BossbgmMacro()
            {
            }

            public BossbgmMacro(global::Boo.Lang.Compiler.CompilerContext context) : base(context)
            {
                if ((object)context == null)
                    throw new global::System.ArgumentNullException("context");
            }

            /// <summary>
            /// Expansion goes through this generator path. It returns a lazy sequence of nodes, and
            /// nothing is built until that sequence is enumerated.
            /// </summary>
            protected override global::System.Collections.Generic.IEnumerable<global::Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(global::Boo.Lang.Compiler.Ast.MacroStatement bossbgm)
            {
                return new PLAYERMacro.BossbgmMacro.amx(bossbgm, this);
            }

            /// <summary>
            /// Only generator-based expansion is supported. This entry point always throws.
            /// </summary>
            protected override global::Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement bossbgm)
            {
                throw new global::System.NotImplementedException("Boo installed version is older than the new macro syntax 'bossbgm' is using. Read BOO-1077 for more info.");
            }

            /// <summary>
            /// The enclosing macro named "PLAYER" is looked up once and then cached. The lookup
            /// goes through __macro, so it depends on __macro being set first.
            /// </summary>
            private global::Boo.Lang.Compiler.Ast.MacroStatement PLAYER
            {
                get
                {
                    if ((object)playerMacro == null)
                        playerMacro = __macro.GetParentMacroByName("PLAYER");
                    return playerMacro;
                }
            }
        }
    }
}
