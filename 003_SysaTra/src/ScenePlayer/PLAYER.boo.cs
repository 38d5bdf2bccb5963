using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using Boo.Lang.Runtime;

namespace ScenePlayer
{
    public sealed partial class PLAYERMacro : LexicalInfoPreservingGeneratorMacro
    {
        public sealed partial class BossbgsceneMacro : LexicalInfoPreservingGeneratorMacro
        {
            internal sealed partial class BossbgsceneGenerator : GenericGenerator<Node>
            {
                internal sealed partial class BossbgsceneEnumerator : GenericGeneratorEnumerator<Node>
                {
                    public override bool MoveNext()
                    {
                        switch (_state)
                        {
                            // State 1 means the enumerator has already finished, so further
                            // MoveNext calls keep returning false.
                            case 1:
                                return false;
                            // State 2 is reached on the call after the single block was yielded;
                            // it resets Current to its default, moves to the finished state and
                            // ends the sequence.
                            case 2:
                                YieldDefault(1);
                                return false;
                        }
                        // The expansion needs the macro statement being expanded; without it the
                        // generator stops here before any AST node is built.
                        if (ibw == null) throw new System.ArgumentNullException("bossbgscene");
                        // Stores the macro on the owning macro object so that lookups made from
                        // it, such as a parent macro by name, start from this statement.
                        ibx.__macro = ibw;

                        // All five generated statements go into one block, so the step expands as
                        // a single node in the place of the macro.
                        ibv = new Block(LexicalInfo.Empty);
                        // The order of the five slots is the runtime order: pick the stage, load
                        // its bundles, wait for them, create the main asset, then unload. Moving
                        // the unload ahead of the creation would create the asset from bundles
                        // that are already released.
                        Statement[] statements = new Statement[5];

                        // sid = PVPStageTable.Instance().setStageIndex(currentBossMaster.bg)
                        ibb = new BinaryExpression(LexicalInfo.Empty);
                        // Built as a plain assignment to the name sid, so sid is resolved in the
                        // scope where the macro expands; each later statement refers to it by that
                        // name.
                        ibb.Operator = BinaryOperatorType.Assign;
                        iat = new ReferenceExpression(LexicalInfo.Empty);
                        iat.Name = "sid";
                        ibb.Left = iat;
                        iba = new MethodInvocationExpression(LexicalInfo.Empty);
                        iax = new MemberReferenceExpression(LexicalInfo.Empty);
                        iax.Name = "setStageIndex";
                        iaw = new MethodInvocationExpression(LexicalInfo.Empty);
                        iav = new MemberReferenceExpression(LexicalInfo.Empty);
                        iav.Name = "Instance";
                        iau = new ReferenceExpression(LexicalInfo.Empty);
                        iau.Name = "PVPStageTable";
                        iav.Target = iau;
                        iaw.Target = iav;
                        iax.Target = iaw;
                        iba.Target = iax;
                        iaz = new MemberReferenceExpression(LexicalInfo.Empty);
                        iaz.Name = "bg";
                        iay = new ReferenceExpression(LexicalInfo.Empty);
                        iay.Name = "currentBossMaster";
                        iaz.Target = iay;
                        // The argument is the bg member of currentBossMaster, so the stage follows
                        // the background of the boss current at run time, not at compile time.
                        iba.Arguments = ExpressionCollection.FromArray(new Expression[] { iaz });
                        ibb.Right = iba;
                        statements[0] = Statement.Lift(ibb);

                        // ResourceLoader.LoadStageBundles(sid)
                        ibf = new MethodInvocationExpression(LexicalInfo.Empty);
                        ibd = new MemberReferenceExpression(LexicalInfo.Empty);
                        ibd.Name = "LoadStageBundles";
                        ibc = new ReferenceExpression(LexicalInfo.Empty);
                        ibc.Name = "ResourceLoader";
                        ibd.Target = ibc;
                        ibf.Target = ibd;
                        ibe = new ReferenceExpression(LexicalInfo.Empty);
                        ibe.Name = "sid";
                        ibf.Arguments = ExpressionCollection.FromArray(new Expression[] { ibe });
                        statements[1] = Statement.Lift(ibf);

                        // yield while not ResourceLoader.IsStageBundlesReady(sid)
                        ibm = new YieldStatement(LexicalInfo.Empty);
                        ibl = new StatementModifier(LexicalInfo.Empty);
                        ibl.Type = StatementModifierType.While;
                        ibk = new UnaryExpression(LexicalInfo.Empty);
                        // Negating the readiness check makes the loop stop on the first resumption
                        // where IsStageBundlesReady returns true.
                        ibk.Operator = UnaryOperatorType.LogicalNot;
                        ibj = new MethodInvocationExpression(LexicalInfo.Empty);
                        ibh = new MemberReferenceExpression(LexicalInfo.Empty);
                        ibh.Name = "IsStageBundlesReady";
                        ibg = new ReferenceExpression(LexicalInfo.Empty);
                        ibg.Name = "ResourceLoader";
                        ibh.Target = ibg;
                        ibj.Target = ibh;
                        ibi = new ReferenceExpression(LexicalInfo.Empty);
                        ibi.Name = "sid";
                        ibj.Arguments = ExpressionCollection.FromArray(new Expression[] { ibi });
                        ibk.Operand = ibj;
                        ibl.Condition = ibk;
                        ibm.Modifier = ibl;
                        statements[2] = Statement.Lift(ibm);

                        // ResourceLoader.InstantiateStageMainAsset(sid)
                        ibq = new MethodInvocationExpression(LexicalInfo.Empty);
                        ibo = new MemberReferenceExpression(LexicalInfo.Empty);
                        ibo.Name = "InstantiateStageMainAsset";
                        ibn = new ReferenceExpression(LexicalInfo.Empty);
                        ibn.Name = "ResourceLoader";
                        ibo.Target = ibn;
                        ibq.Target = ibo;
                        ibp = new ReferenceExpression(LexicalInfo.Empty);
                        ibp.Name = "sid";
                        ibq.Arguments = ExpressionCollection.FromArray(new Expression[] { ibp });
                        statements[3] = Statement.Lift(ibq);

                        // ResourceLoader.UnloadStageBundles(sid)
                        ibu = new MethodInvocationExpression(LexicalInfo.Empty);
                        ibs = new MemberReferenceExpression(LexicalInfo.Empty);
                        ibs.Name = "UnloadStageBundles";
                        ibr = new ReferenceExpression(LexicalInfo.Empty);
                        ibr.Name = "ResourceLoader";
                        ibs.Target = ibr;
                        ibu.Target = ibs;
                        ibt = new ReferenceExpression(LexicalInfo.Empty);
                        ibt.Name = "sid";
                        ibu.Arguments = ExpressionCollection.FromArray(new Expression[] { ibt });
                        statements[4] = Statement.Lift(ibu);

                        // The array is filled in full before this point; all five slots must be
                        // set, since a null entry would be carried into the block.
                        ibv.Statements = StatementCollection.FromArray(statements);
                        // Yields the block as the only node of the expansion and moves to state 2,
                        // which ends the sequence on the next call.
                        return Yield(2, ibv);
                    }
                }
            }
        }

        [System.Serializable]
        public sealed partial class ModelMacro : LexicalInfoPreservingGeneratorMacro
        {
            Boo.Lang.Compiler.Ast.MacroStatement __macro;
            Boo.Lang.Compiler.Ast.MacroStatement _player;

            /// <summary>
            /// A parameterless constructor is kept next to the context constructor so the macro can
            /// be created either with or without a compiler context.
            /// </summary>
            public ModelMacro()
            {
            }

            public ModelMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
            {
                // Fails at once on a null context rather than later, in the middle of an
                // expansion.
                if ((object)context == null) throw new System.ArgumentNullException("context");
            }

            /// <summary>
            /// The expansion is lazy; nothing is built until the returned generator is enumerated.
            /// </summary>
            protected override IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement model) => new ModelGenerator(model, this);

            /// <summary>
            /// Only the generator form of expansion is supported; the non-generator entry point
            /// always throws.
            /// </summary>
            protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement model) => throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'model' is using. Read BOO-1077 for more info.");

            /// <summary>
            /// The enclosing PLAYER macro is looked up once and cached. __macro has to be set
            /// before the first read, since the lookup starts from it.
            /// </summary>
            Boo.Lang.Compiler.Ast.MacroStatement PLAYER
            {
                get
                {
                    // A null result is not cached, so each later read tries the lookup again until
                    // a PLAYER parent is found.
                    if ((object)_player == null) _player = __macro.GetParentMacroByName("PLAYER");
                    return _player;
                }
            }

            [System.Serializable]
            internal sealed partial class ModelGenerator : GenericGenerator<Node>
            {
                internal Boo.Lang.Compiler.Ast.MacroStatement _model;
                internal ModelMacro _self;

                /// <summary>
                /// Keeps the macro statement and the owning macro so that every call to
                /// GetEnumerator starts a new, independent expansion from the same input.
                /// </summary>
                public ModelGenerator(Boo.Lang.Compiler.Ast.MacroStatement model, ModelMacro self_)
                {
                    _model = model;
                    _self = self_;
                }

                /// <summary>
                /// Each enumeration gets a fresh enumerator, so enumerating twice builds the nodes
                /// twice instead of sharing them.
                /// </summary>
                public override IEnumerator<Node> GetEnumerator() => new ModelEnumerator(_model, _self);

                [System.Serializable]
                internal sealed partial class ModelEnumerator : GenericGeneratorEnumerator<Node>
                {
                    internal Boo.Lang.Compiler.Ast.ExpressionCollection icb;
                    internal Boo.Lang.Compiler.Ast.IntegerLiteralExpression icc;
                    internal string icd;
                    internal Boo.Lang.Compiler.Ast.MacroStatement ice;
                    internal Boo.Lang.Compiler.Ast.ReferenceExpression icf;
                    internal Boo.Lang.Compiler.Ast.MethodInvocationExpression icg;
                    internal Boo.Lang.Compiler.Ast.MemberReferenceExpression ich;
                    internal Boo.Lang.Compiler.Ast.MethodInvocationExpression ici;
                    internal Boo.Lang.Compiler.Ast.MacroStatement icj;
                    internal Boo.Lang.Compiler.Ast.Block ick;
                    internal Boo.Lang.Compiler.Ast.MacroStatement icl;
                    internal Boo.Lang.Compiler.Ast.ReferenceExpression icm;
                    internal Boo.Lang.Compiler.Ast.MethodInvocationExpression icn;
                    internal Boo.Lang.Compiler.Ast.MemberReferenceExpression ico;
                    internal Boo.Lang.Compiler.Ast.MethodInvocationExpression icp;
                    internal Boo.Lang.Compiler.Ast.MacroStatement icq;
                    internal Boo.Lang.Compiler.Ast.Block icr;
                    internal Boo.Lang.Compiler.Ast.Expression ics;
                    internal Boo.Lang.Compiler.Ast.ReferenceExpression ict;
                    internal Boo.Lang.Compiler.Ast.ReferenceExpression icu;
                    internal Boo.Lang.Compiler.Ast.BinaryExpression icv;
                    internal Boo.Lang.Compiler.Ast.MemberReferenceExpression icw;
                    internal Boo.Lang.Compiler.Ast.StringLiteralExpression icx;
                    internal Boo.Lang.Compiler.Ast.MethodInvocationExpression icy;
                    internal Boo.Lang.Compiler.Ast.BinaryExpression icz;
                    internal Boo.Lang.Compiler.Ast.IntegerLiteralExpression ida;
                    internal Boo.Lang.Compiler.Ast.BinaryExpression idb;
                    internal Boo.Lang.Compiler.Ast.MemberReferenceExpression idc;
                    internal Boo.Lang.Compiler.Ast.IntegerLiteralExpression idd;
                    internal Boo.Lang.Compiler.Ast.BinaryExpression ide;
                    internal Boo.Lang.Compiler.Ast.MethodInvocationExpression idf;
                    internal Boo.Lang.Compiler.Ast.BinaryExpression idg;
                    internal Boo.Lang.Compiler.Ast.Block idh;
                    internal Boo.Lang.Compiler.Ast.IfStatement idi;
                    internal Boo.Lang.Compiler.Ast.MemberReferenceExpression idj;
                    internal Boo.Lang.Compiler.Ast.StringLiteralExpression idk;
                    internal Boo.Lang.Compiler.Ast.MethodInvocationExpression idl;
                    internal Boo.Lang.Compiler.Ast.BinaryExpression idm;
                    internal Boo.Lang.Compiler.Ast.IntegerLiteralExpression idn;
                    internal Boo.Lang.Compiler.Ast.BinaryExpression ido;
                    internal Boo.Lang.Compiler.Ast.MemberReferenceExpression idp;
                    internal Boo.Lang.Compiler.Ast.IntegerLiteralExpression idq;
                    internal Boo.Lang.Compiler.Ast.MethodInvocationExpression idr;
                    internal Boo.Lang.Compiler.Ast.BinaryExpression idt;
                    internal Boo.Lang.Compiler.Ast.Block idu;
                    internal Boo.Lang.Compiler.Ast.IfStatement idv;
                    internal Boo.Lang.Compiler.Ast.IntegerLiteralExpression idw;
                    internal Boo.Lang.Compiler.Ast.IntegerLiteralExpression idy;
                    internal Boo.Lang.Compiler.Ast.Slice idz;
                    internal Boo.Lang.Compiler.Ast.SlicingExpression iea;
                    internal Boo.Lang.Compiler.Ast.BinaryExpression ieb;
                    internal Boo.Lang.Compiler.Ast.StringLiteralExpression iec;
                    internal Boo.Lang.Compiler.Ast.BinaryExpression ied;
                    internal Boo.Lang.Compiler.Ast.MacroStatement iee;
                    internal Boo.Lang.Compiler.Ast.Block ief;
                    internal Boo.Lang.Compiler.Ast.MacroStatement ieg;
                    internal Boo.Lang.Compiler.Ast.Block ieh;
                    internal Boo.Lang.Compiler.Ast.IfStatement iei;
                    internal Boo.Lang.Compiler.Ast.Block iej;
                    internal Boo.Lang.Compiler.Ast.MacroStatement iek;
                    internal ScenePlayer.PLAYERMacro.ModelMacro iel;

                    /// <summary>
                    /// Only the input statement and the owning macro are stored here; all the other
                    /// fields hold intermediate nodes and are filled while the expansion runs.
                    /// </summary>
                    public ModelEnumerator(Boo.Lang.Compiler.Ast.MacroStatement model, ModelMacro self_)
                    {
                        iek = model;
                        iel = self_;
                    }
                }
            }
        }
    }
}
