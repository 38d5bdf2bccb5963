/*
 * Expands two Boo compile-time macros nested under a PLAYER macro into syntax trees. The
 * bossbgscene expansion is a one-shot generator. On its first MoveNext it builds a block of five
 * statements and yields that block: pick a stage from the current boss's bg value, load that
 * stage's bundles, wait until they are ready, instantiate the stage's main asset, then unload the
 * bundles. Later calls end the sequence. The model macro passes expansion to ModelGenerator, which
 * makes a fresh ModelEnumerator for each enumeration, handing it the macro statement and the
 * owning macro, whose PLAYER property finds the enclosing PLAYER macro lazily.
 */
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
                    /// <summary>
                    /// Runs as a small state machine over _state, so the generator produces exactly
                    /// one node, the statement block. The first call builds and yields it. The
                    /// second call moves to the finished state. Every call after that returns
                    /// false.
                    /// </summary>
                    public override bool MoveNext()
                    {
                        // The initial state matches neither case and falls through to build the
                        // block. State 2 means the block was already yielded, and state 1 means
                        // the sequence is over.
                        switch (_state)
                        {
                            case 1:
                                return false;
                            case 2:
                                // YieldDefault(1) sets the state to 1, so any later call stops at
                                // case 1 without rebuilding anything.
                                YieldDefault(1);
                                return false;
                        }
                        // Checked before the owning macro is touched, so a missing macro statement
                        // fails here rather than partway through building nodes.
                        if (macro == null) throw new System.ArgumentNullException("bossbgscene");
                        // Stores the macro statement on the owning macro object before the block
                        // is built.
                        self.__macro = macro;

                        // Every generated node uses LexicalInfo.Empty, so none of them carries a
                        // source position of its own.
                        block = new Block(LexicalInfo.Empty);
                        // One slot per generated statement, in the order they will run. Adding or
                        // removing a statement means changing this size and the indices below
                        // together.
                        Statement[] statements = new Statement[5];

                        // sid = PVPStageTable.Instance().setStageIndex(currentBossMaster.bg)
                        sidAssignment = new BinaryExpression(LexicalInfo.Empty);
                        // The assignment is built outward from its pieces.
                        // PVPStageTable.Instance() is an inner invocation whose result becomes the
                        // target of the setStageIndex member reference, so the chain reads
                        // PVPStageTable.Instance().setStageIndex(...).
                        sidAssignment.Operator = BinaryOperatorType.Assign;
                        sidTarget = new ReferenceExpression(LexicalInfo.Empty);
                        sidTarget.Name = "sid";
                        sidAssignment.Left = sidTarget;
                        setStageIndexCall = new MethodInvocationExpression(LexicalInfo.Empty);
                        setStageIndexReference = new MemberReferenceExpression(LexicalInfo.Empty);
                        setStageIndexReference.Name = "setStageIndex";
                        instanceCall = new MethodInvocationExpression(LexicalInfo.Empty);
                        instanceReference = new MemberReferenceExpression(LexicalInfo.Empty);
                        instanceReference.Name = "Instance";
                        stageTableReference = new ReferenceExpression(LexicalInfo.Empty);
                        stageTableReference.Name = "PVPStageTable";
                        instanceReference.Target = stageTableReference;
                        instanceCall.Target = instanceReference;
                        setStageIndexReference.Target = instanceCall;
                        setStageIndexCall.Target = setStageIndexReference;
                        bgReference = new MemberReferenceExpression(LexicalInfo.Empty);
                        bgReference.Name = "bg";
                        bossMasterReference = new ReferenceExpression(LexicalInfo.Empty);
                        bossMasterReference.Name = "currentBossMaster";
                        bgReference.Target = bossMasterReference;
                        // The single argument is currentBossMaster.bg. The generated code does not
                        // declare currentBossMaster, so that name must resolve where the macro is
                        // expanded.
                        setStageIndexCall.Arguments = ExpressionCollection.FromArray(new Expression[] { bgReference });
                        sidAssignment.Right = setStageIndexCall;
                        // Statement.Lift wraps the assignment expression as an expression
                        // statement. It must sit in slot 0 because every later statement reads
                        // sid.
                        statements[0] = Statement.Lift(sidAssignment);

                        // ResourceLoader.LoadStageBundles(sid)
                        loadBundlesCall = new MethodInvocationExpression(LexicalInfo.Empty);
                        loadBundlesReference = new MemberReferenceExpression(LexicalInfo.Empty);
                        loadBundlesReference.Name = "LoadStageBundles";
                        loadLoaderReference = new ReferenceExpression(LexicalInfo.Empty);
                        loadLoaderReference.Name = "ResourceLoader";
                        loadBundlesReference.Target = loadLoaderReference;
                        loadBundlesCall.Target = loadBundlesReference;
                        // A separate sid ReferenceExpression is made for each use rather than
                        // reusing sidTarget, since a Boo AST node has a single parent node.
                        loadSidReference = new ReferenceExpression(LexicalInfo.Empty);
                        loadSidReference.Name = "sid";
                        loadBundlesCall.Arguments = ExpressionCollection.FromArray(new Expression[] { loadSidReference });
                        statements[1] = Statement.Lift(loadBundlesCall);

                        // yield while not ResourceLoader.IsStageBundlesReady(sid)
                        waitStatement = new YieldStatement(LexicalInfo.Empty);
                        whileModifier = new StatementModifier(LexicalInfo.Empty);
                        // A While modifier on a yield statement makes the generated code yield
                        // repeatedly for as long as the condition holds. If
                        // IsStageBundlesReady(sid) is already true on the first check, no yield
                        // happens at all.
                        whileModifier.Type = StatementModifierType.While;
                        notReady = new UnaryExpression(LexicalInfo.Empty);
                        // The LogicalNot flips the readiness call, so the loop keeps waiting while
                        // the bundles are not ready and stops once they are.
                        notReady.Operator = UnaryOperatorType.LogicalNot;
                        isReadyCall = new MethodInvocationExpression(LexicalInfo.Empty);
                        isReadyReference = new MemberReferenceExpression(LexicalInfo.Empty);
                        isReadyReference.Name = "IsStageBundlesReady";
                        readyLoaderReference = new ReferenceExpression(LexicalInfo.Empty);
                        readyLoaderReference.Name = "ResourceLoader";
                        isReadyReference.Target = readyLoaderReference;
                        isReadyCall.Target = isReadyReference;
                        readySidReference = new ReferenceExpression(LexicalInfo.Empty);
                        readySidReference.Name = "sid";
                        isReadyCall.Arguments = ExpressionCollection.FromArray(new Expression[] { readySidReference });
                        notReady.Operand = isReadyCall;
                        whileModifier.Condition = notReady;
                        waitStatement.Modifier = whileModifier;
                        // Slot 2 sits between loading and instantiation, so the main asset is only
                        // instantiated after the readiness wait ends.
                        statements[2] = Statement.Lift(waitStatement);

                        // ResourceLoader.InstantiateStageMainAsset(sid)
                        instantiateCall = new MethodInvocationExpression(LexicalInfo.Empty);
                        instantiateReference = new MemberReferenceExpression(LexicalInfo.Empty);
                        instantiateReference.Name = "InstantiateStageMainAsset";
                        instantiateLoaderReference = new ReferenceExpression(LexicalInfo.Empty);
                        instantiateLoaderReference.Name = "ResourceLoader";
                        instantiateReference.Target = instantiateLoaderReference;
                        instantiateCall.Target = instantiateReference;
                        instantiateSidReference = new ReferenceExpression(LexicalInfo.Empty);
                        instantiateSidReference.Name = "sid";
                        instantiateCall.Arguments = ExpressionCollection.FromArray(new Expression[] { instantiateSidReference });
                        // Instantiation is slot 3, after the wait and before the unload, and it
                        // reads the same sid chosen in slot 0.
                        statements[3] = Statement.Lift(instantiateCall);

                        // ResourceLoader.UnloadStageBundles(sid)
                        unloadBundlesCall = new MethodInvocationExpression(LexicalInfo.Empty);
                        unloadBundlesReference = new MemberReferenceExpression(LexicalInfo.Empty);
                        unloadBundlesReference.Name = "UnloadStageBundles";
                        unloadLoaderReference = new ReferenceExpression(LexicalInfo.Empty);
                        unloadLoaderReference.Name = "ResourceLoader";
                        unloadBundlesReference.Target = unloadLoaderReference;
                        unloadBundlesCall.Target = unloadBundlesReference;
                        unloadSidReference = new ReferenceExpression(LexicalInfo.Empty);
                        unloadSidReference.Name = "sid";
                        unloadBundlesCall.Arguments = ExpressionCollection.FromArray(new Expression[] { unloadSidReference });
                        // Unloading is the last statement, running after the main asset has been
                        // instantiated.
                        statements[4] = Statement.Lift(unloadBundlesCall);

                        // The block's statements follow the array order, so slot order is
                        // execution order in the expanded code.
                        block.Statements = StatementCollection.FromArray(statements);
                        // Yield(2, block) makes the block the current value, records state 2 for
                        // the next call and returns true.
                        return Yield(2, block);
                    }
                }
            }
        }

        [System.Serializable]
        public sealed partial class ModelMacro : LexicalInfoPreservingGeneratorMacro
        {
            /// <summary>
            /// The macro statement being expanded. PLAYER reads it as the starting point when it
            /// searches upward for a parent macro.
            /// </summary>
            Boo.Lang.Compiler.Ast.MacroStatement __macro;
            /// <summary>
            /// Cache for the PLAYER lookup, filled on first successful access.
            /// </summary>
            Boo.Lang.Compiler.Ast.MacroStatement _player;

            public ModelMacro()
            {
            }

            public ModelMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
            {
                // The base constructor has already received the context by the time this check
                // runs.
                if ((object)context == null) throw new System.ArgumentNullException("context");
            }

            /// <summary>
            /// Expansion goes through the generator path. No nodes are built until the returned
            /// generator is enumerated.
            /// </summary>
            protected override IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement model) => new ModelGenerator(model, this);

            /// <summary>
            /// The non-generator expansion path always throws, with a message saying the installed
            /// Boo version is older than the syntax this macro uses.
            /// </summary>
            protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement model) => throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'model' is using. Read BOO-1077 for more info.");

            Boo.Lang.Compiler.Ast.MacroStatement PLAYER
            {
                get
                {
                    // The result is cached only when it is non-null. If no parent named PLAYER is
                    // found, the search repeats on every access and returns null each time.
                    if ((object)_player == null) _player = __macro.GetParentMacroByName("PLAYER");
                    return _player;
                }
            }

            [System.Serializable]
            internal sealed partial class ModelGenerator : GenericGenerator<Node>
            {
                /// <summary>
                /// The macro statement to expand, passed unchanged to each enumerator.
                /// </summary>
                internal Boo.Lang.Compiler.Ast.MacroStatement _model;
                /// <summary>
                /// The owning macro, giving the enumerator access to members such as PLAYER.
                /// </summary>
                internal ModelMacro _self;

                public ModelGenerator(Boo.Lang.Compiler.Ast.MacroStatement model, ModelMacro self_)
                {
                    _model = model;
                    _self = self_;
                }

                /// <summary>
                /// Each call returns a new enumerator with its own state, so enumerating the
                /// generator twice builds a fresh set of nodes each time.
                /// </summary>
                public override IEnumerator<Node> GetEnumerator() => new ModelEnumerator(_model, _self);

                [System.Serializable]
                internal sealed partial class ModelEnumerator : GenericGeneratorEnumerator<Node>
                {
                    /// <summary>
                    /// Every node the enumerator works with is held in a field rather than a local,
                    /// the same way BossbgsceneEnumerator keeps its nodes, so each survives between
                    /// MoveNext calls of the state machine.
                    /// </summary>
                    internal Boo.Lang.Compiler.Ast.ExpressionCollection arguments;
                    internal Boo.Lang.Compiler.Ast.IntegerLiteralExpression slot;
                    internal string keyword;
                    internal Boo.Lang.Compiler.Ast.MacroStatement loadPlayerMacro;
                    internal Boo.Lang.Compiler.Ast.ReferenceExpression playerGetCharReference;
                    internal Boo.Lang.Compiler.Ast.MethodInvocationExpression playerGetCharCall;
                    internal Boo.Lang.Compiler.Ast.MemberReferenceExpression playerIsReadyReference;
                    internal Boo.Lang.Compiler.Ast.MethodInvocationExpression playerIsReadyCall;
                    internal Boo.Lang.Compiler.Ast.MacroStatement playerWaitMacro;
                    internal Boo.Lang.Compiler.Ast.Block playerBlock;
                    internal Boo.Lang.Compiler.Ast.MacroStatement loadFriendMacro;
                    internal Boo.Lang.Compiler.Ast.ReferenceExpression friendGetCharReference;
                    internal Boo.Lang.Compiler.Ast.MethodInvocationExpression friendGetCharCall;
                    internal Boo.Lang.Compiler.Ast.MemberReferenceExpression friendIsReadyReference;
                    internal Boo.Lang.Compiler.Ast.MethodInvocationExpression friendIsReadyCall;
                    internal Boo.Lang.Compiler.Ast.MacroStatement friendWaitMacro;
                    internal Boo.Lang.Compiler.Ast.Block friendBlock;
                    internal Boo.Lang.Compiler.Ast.Expression resourcePath;
                    internal Boo.Lang.Compiler.Ast.ReferenceExpression nameTemp;
                    internal Boo.Lang.Compiler.Ast.ReferenceExpression indexTemp;
                    internal Boo.Lang.Compiler.Ast.BinaryExpression pathAssignment;
                    internal Boo.Lang.Compiler.Ast.MemberReferenceExpression lastSlashReference;
                    internal Boo.Lang.Compiler.Ast.StringLiteralExpression slashLiteral;
                    internal Boo.Lang.Compiler.Ast.MethodInvocationExpression lastSlashCall;
                    internal Boo.Lang.Compiler.Ast.BinaryExpression slashIndexAssignment;
                    internal Boo.Lang.Compiler.Ast.IntegerLiteralExpression slashZero;
                    internal Boo.Lang.Compiler.Ast.BinaryExpression slashFound;
                    internal Boo.Lang.Compiler.Ast.MemberReferenceExpression afterSlashReference;
                    internal Boo.Lang.Compiler.Ast.IntegerLiteralExpression oneLiteral;
                    internal Boo.Lang.Compiler.Ast.BinaryExpression afterSlashStart;
                    internal Boo.Lang.Compiler.Ast.MethodInvocationExpression afterSlashCall;
                    internal Boo.Lang.Compiler.Ast.BinaryExpression afterSlashAssignment;
                    internal Boo.Lang.Compiler.Ast.Block afterSlashBlock;
                    internal Boo.Lang.Compiler.Ast.IfStatement slashIf;
                    internal Boo.Lang.Compiler.Ast.MemberReferenceExpression lastDotReference;
                    internal Boo.Lang.Compiler.Ast.StringLiteralExpression dotLiteral;
                    internal Boo.Lang.Compiler.Ast.MethodInvocationExpression lastDotCall;
                    internal Boo.Lang.Compiler.Ast.BinaryExpression dotIndexAssignment;
                    internal Boo.Lang.Compiler.Ast.IntegerLiteralExpression dotZero;
                    internal Boo.Lang.Compiler.Ast.BinaryExpression dotFound;
                    internal Boo.Lang.Compiler.Ast.MemberReferenceExpression beforeDotReference;
                    internal Boo.Lang.Compiler.Ast.IntegerLiteralExpression beforeDotStart;
                    internal Boo.Lang.Compiler.Ast.MethodInvocationExpression beforeDotCall;
                    internal Boo.Lang.Compiler.Ast.BinaryExpression beforeDotAssignment;
                    internal Boo.Lang.Compiler.Ast.Block beforeDotBlock;
                    internal Boo.Lang.Compiler.Ast.IfStatement dotIf;
                    internal Boo.Lang.Compiler.Ast.IntegerLiteralExpression prefixBegin;
                    internal Boo.Lang.Compiler.Ast.IntegerLiteralExpression prefixEnd;
                    internal Boo.Lang.Compiler.Ast.Slice prefixSlice;
                    internal Boo.Lang.Compiler.Ast.SlicingExpression prefixSlicing;
                    internal Boo.Lang.Compiler.Ast.BinaryExpression prefixAssignment;
                    internal Boo.Lang.Compiler.Ast.StringLiteralExpression prefixLiteral;
                    internal Boo.Lang.Compiler.Ast.BinaryExpression prefixTest;
                    internal Boo.Lang.Compiler.Ast.MacroStatement loadComponentMacro;
                    internal Boo.Lang.Compiler.Ast.Block componentBlock;
                    internal Boo.Lang.Compiler.Ast.MacroStatement loadStandaloneMacro;
                    internal Boo.Lang.Compiler.Ast.Block standaloneBlock;
                    internal Boo.Lang.Compiler.Ast.IfStatement prefixIf;
                    internal Boo.Lang.Compiler.Ast.Block block;
                    internal Boo.Lang.Compiler.Ast.MacroStatement _model;
                    internal ScenePlayer.PLAYERMacro.ModelMacro _self;

                    /// <summary>
                    /// Only records its inputs; nothing is built until enumeration begins.
                    /// </summary>
                    public ModelEnumerator(Boo.Lang.Compiler.Ast.MacroStatement model, ModelMacro self_)
                    {
                        _model = model;
                        _self = self_;
                    }
                }
            }
        }
    }
}
