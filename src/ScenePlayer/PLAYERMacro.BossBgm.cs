/*
 * Builds the Boo syntax trees that the PLAYER script macros bossmainbgm and bossbgm expand into.
 * For bossmainbgm, a generator state machine checks the macro's arguments on its first MoveNext,
 * reads an optional "noloop" flag and yields one Block. That block reads the current areaNo, loads
 * that area's boss BGM bundles, waits until they are ready, starts the BGM and unloads the
 * bundles. For bossbgm, ExpandGeneratorImpl hands the MacroStatement and the macro object to a
 * generator, and each GetEnumerator call builds a fresh enumerator with that same pair; ExpandImpl
 * only throws.
 */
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
            internal sealed partial class BossmainbgmGenerator : global::Boo.Lang.GenericGenerator<global::Boo.Lang.Compiler.Ast.Node>
            {
                internal sealed partial class Enumerator : global::Boo.Lang.GenericGeneratorEnumerator<global::Boo.Lang.Compiler.Ast.Node>, global::System.Collections.IEnumerator
                {
                    /// <summary>
                    /// The state machine keys on _state: 1 returns false, and 2 marks the
                    /// enumerator finished with YieldDefault(1) and returns false. Any other value
                    /// falls through, builds the block and yields it with state 2, so one
                    /// enumeration produces exactly one node.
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
                        if ((object)bossmainbgm == null)
                            throw new global::System.ArgumentNullException("bossmainbgm");
                        // Records the statement being expanded on the owning macro object before
                        // the arguments are read.
                        self.__macro = bossmainbgm;
                        arguments = bossmainbgm.Arguments;
                        argumentCount = ((global::System.Collections.ICollection)arguments).Count;
                        // The sound argument at index 0 is required, so an empty argument list
                        // throws here.
                        if (argumentCount < 1)
                            throw new global::System.Exception("too few arguments for sound");
                        // isFront becomes BgmStart's second argument; it stays true unless a later
                        // argument reads "noloop".
                        isFront = true;
                        loopIndex = 1;
                        // The scan covers indexes 1 to argumentCount - 1, stopping when loopIndex
                        // reaches loopEnd. For ("bgm", "noloop"), argumentCount is 2, index 1 is
                        // checked once and isFront turns false. With only the sound argument,
                        // loopIndex 1 equals loopEnd 1, so the body never runs.
                        loopEnd = argumentCount;
                        loopStep = 1;
                        if (loopEnd < loopIndex)
                            loopStep = -1;
                        while (loopIndex != loopEnd)
                        {
                            index = loopIndex;
                            // index keeps the current position before loopIndex moves on to the
                            // next one.
                            loopIndex += loopStep;
                            itemValue = PLAYERMacro.StringValue(((global::Boo.Lang.Compiler.Ast.NodeCollection<Expression>)arguments)[index]);
                            // The string == here is an exact, case-sensitive match. Other extra
                            // arguments are ignored, and repeating "noloop" gives the same result.
                            if (itemValue == "noloop")
                                isFront = false;
                        }
                        // The first argument is kept as the script's own expression, not converted
                        // to a string, so it is emitted unchanged into the BgmStart call.
                        resourcePath = ((global::Boo.Lang.Compiler.Ast.NodeCollection<Expression>)arguments)[0];

                        block = new Block(LexicalInfo.Empty);
                        // The five slots must stay in this order: areaNo is assigned before the
                        // load, wait and unload calls use it, the wait comes before BgmStart, and
                        // the unload comes after it.
                        Statement[] statements = new Statement[5];

                        // areaNo = CurrentMissionData.Instance().areaNo
                        binaryExpression = new BinaryExpression(LexicalInfo.Empty);
                        binaryExpression.Operator = BinaryOperatorType.Assign;
                        firstReference = new ReferenceExpression(LexicalInfo.Empty);
                        firstReference.Name = "areaNo";
                        binaryExpression.Left = firstReference;
                        secondMemberReference = new MemberReferenceExpression(LexicalInfo.Empty);
                        secondMemberReference.Name = "areaNo";
                        firstInvocation = new MethodInvocationExpression(LexicalInfo.Empty);
                        firstMemberReference = new MemberReferenceExpression(LexicalInfo.Empty);
                        firstMemberReference.Name = "Instance";
                        secondReference = new ReferenceExpression(LexicalInfo.Empty);
                        secondReference.Name = "CurrentMissionData";
                        firstMemberReference.Target = secondReference;
                        firstInvocation.Target = firstMemberReference;
                        secondMemberReference.Target = firstInvocation;
                        binaryExpression.Right = secondMemberReference;
                        // Wraps the assignment expression so it can sit in the block as a
                        // statement.
                        statements[0] = Statement.Lift(binaryExpression);

                        // ResourceLoader.LoadBossMainBGMBundles(areaNo)
                        secondInvocation = new MethodInvocationExpression(LexicalInfo.Empty);
                        thirdMemberReference = new MemberReferenceExpression(LexicalInfo.Empty);
                        thirdMemberReference.Name = "LoadBossMainBGMBundles";
                        thirdReference = new ReferenceExpression(LexicalInfo.Empty);
                        thirdReference.Name = "ResourceLoader";
                        thirdMemberReference.Target = thirdReference;
                        secondInvocation.Target = thirdMemberReference;
                        // Each use of areaNo gets its own ReferenceExpression, because a Boo AST
                        // node has a single parent and sharing one node would move it between
                        // calls.
                        fourthReference = new ReferenceExpression(LexicalInfo.Empty);
                        fourthReference.Name = "areaNo";
                        secondInvocation.Arguments = ExpressionCollection.FromArray(new Expression[] { fourthReference });
                        statements[1] = Statement.Lift(secondInvocation);

                        // yield while not ResourceLoader.IsBossMainBGMBundlesReady(areaNo)
                        yieldStatement = new YieldStatement(LexicalInfo.Empty);
                        statementModifier = new StatementModifier(LexicalInfo.Empty);
                        // With a While modifier the yield repeats as long as the condition holds,
                        // so the generated script pauses until the bundles report ready.
                        statementModifier.Type = StatementModifierType.While;
                        unaryExpression = new UnaryExpression(LexicalInfo.Empty);
                        unaryExpression.Operator = UnaryOperatorType.LogicalNot;
                        thirdInvocation = new MethodInvocationExpression(LexicalInfo.Empty);
                        fourthMemberReference = new MemberReferenceExpression(LexicalInfo.Empty);
                        fourthMemberReference.Name = "IsBossMainBGMBundlesReady";
                        fifthReference = new ReferenceExpression(LexicalInfo.Empty);
                        fifthReference.Name = "ResourceLoader";
                        fourthMemberReference.Target = fifthReference;
                        thirdInvocation.Target = fourthMemberReference;
                        sixthReference = new ReferenceExpression(LexicalInfo.Empty);
                        sixthReference.Name = "areaNo";
                        thirdInvocation.Arguments = ExpressionCollection.FromArray(new Expression[] { sixthReference });
                        unaryExpression.Operand = thirdInvocation;
                        statementModifier.Condition = unaryExpression;
                        yieldStatement.Modifier = statementModifier;
                        // The yield statement is already a Statement; the cast picks the Statement
                        // overload of Lift.
                        statements[2] = Statement.Lift((Statement)yieldStatement);

                        // BgmStart(sound, loop)
                        fourthInvocation = new MethodInvocationExpression(LexicalInfo.Empty);
                        seventhReference = new ReferenceExpression(LexicalInfo.Empty);
                        seventhReference.Name = "BgmStart";
                        fourthInvocation.Target = seventhReference;
                        // Expression.Lift turns isFront into a boolean literal, fixing the loop
                        // choice at expansion time, while resourcePath is inserted as the script's
                        // expression.
                        fourthInvocation.Arguments = ExpressionCollection.FromArray(new Expression[] { Expression.Lift(resourcePath), Expression.Lift(isFront) });
                        statements[3] = Statement.Lift(fourthInvocation);

                        // ResourceLoader.UnloadBossMainBGMBundles(areaNo)
                        fifthInvocation = new MethodInvocationExpression(LexicalInfo.Empty);
                        fifthMemberReference = new MemberReferenceExpression(LexicalInfo.Empty);
                        fifthMemberReference.Name = "UnloadBossMainBGMBundles";
                        eighthReference = new ReferenceExpression(LexicalInfo.Empty);
                        eighthReference.Name = "ResourceLoader";
                        fifthMemberReference.Target = eighthReference;
                        fifthInvocation.Target = fifthMemberReference;
                        ninthReference = new ReferenceExpression(LexicalInfo.Empty);
                        ninthReference.Name = "areaNo";
                        fifthInvocation.Arguments = ExpressionCollection.FromArray(new Expression[] { ninthReference });
                        statements[4] = Statement.Lift(fifthInvocation);

                        block.Statements = StatementCollection.FromArray(statements);
                        // Yield hands the block out as Current and sets _state to 2, so the next
                        // MoveNext ends the sequence.
                        return Yield(2, block);
                    }
                }
            }
        }

        [Serializable]
        public sealed partial class BossbgmMacro : global::Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
        {
            [Serializable]
            internal sealed partial class BossbgmGenerator : global::Boo.Lang.GenericGenerator<global::Boo.Lang.Compiler.Ast.Node>
            {

                [Serializable]
                internal sealed partial class BossbgmEnumerator : global::Boo.Lang.GenericGeneratorEnumerator<global::Boo.Lang.Compiler.Ast.Node>, global::System.Collections.IEnumerator
                {
                    /// <summary>
                    /// Per-enumeration storage: the argument list and scan counters, plus node
                    /// slots for a loader call, a readiness wait, a BgmStart call and an unload
                    /// call.
                    /// </summary>
                    internal global::Boo.Lang.Compiler.Ast.ExpressionCollection arguments;

                    internal int argumentCount;

                    /// <summary>
                    /// Holds the loop choice for the BgmStart call.
                    /// </summary>
                    internal bool looping;

                    internal int index;

                    internal string itemValue;

                    /// <summary>
                    /// Holds the sound expression taken from the macro's arguments.
                    /// </summary>
                    internal global::Boo.Lang.Compiler.Ast.Expression sound;

                    internal global::Boo.Lang.Compiler.Ast.ReferenceExpression loadLoaderReference;

                    internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression loadBundlesReference;

                    internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression loadBundlesCall;

                    internal global::Boo.Lang.Compiler.Ast.ReferenceExpression readyLoaderReference;

                    internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression isReadyReference;

                    internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression isReadyCall;

                    internal global::Boo.Lang.Compiler.Ast.UnaryExpression notReady;

                    /// <summary>
                    /// Holds the condition wrapper attached to the wait statement.
                    /// </summary>
                    internal global::Boo.Lang.Compiler.Ast.StatementModifier whileModifier;

                    internal global::Boo.Lang.Compiler.Ast.YieldStatement waitStatement;

                    internal global::Boo.Lang.Compiler.Ast.ReferenceExpression bgmStartReference;

                    internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression bgmStartCall;

                    internal global::Boo.Lang.Compiler.Ast.ReferenceExpression unloadLoaderReference;

                    internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression unloadBundlesReference;

                    internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression unloadBundlesCall;

                    internal global::Boo.Lang.Compiler.Ast.Block block;

                    /// <summary>
                    /// loopIndex, loopEnd and loopStep hold the position of the argument scan so
                    /// that it survives between MoveNext calls.
                    /// </summary>
                    internal int loopIndex;

                    internal int loopEnd;

                    internal int loopStep;

                    /// <summary>
                    /// macro is the statement being expanded and owner is the macro object; both
                    /// come from the constructor.
                    /// </summary>
                    internal global::Boo.Lang.Compiler.Ast.MacroStatement macro;

                    internal PLAYERMacro.BossbgmMacro owner;

                    /// <summary>
                    /// Stores the pair without checking for null.
                    /// </summary>
                    public BossbgmEnumerator(global::Boo.Lang.Compiler.Ast.MacroStatement bossbgm, PLAYERMacro.BossbgmMacro self_)
                    {
                        macro = bossbgm;
                        owner = self_;
                    }
                }

                /// <summary>
                /// The generator keeps the same pair so that every enumerator it creates starts
                /// from identical inputs.
                /// </summary>
                internal global::Boo.Lang.Compiler.Ast.MacroStatement macro;

                internal PLAYERMacro.BossbgmMacro owner;

                public BossbgmGenerator(global::Boo.Lang.Compiler.Ast.MacroStatement bossbgm, PLAYERMacro.BossbgmMacro self_)
                {
                    macro = bossbgm;
                    owner = self_;
                }


                /// <summary>
                /// Returns a new enumerator on each call, so enumerating the expansion twice starts
                /// again from a fresh state.
                /// </summary>
                public override global::System.Collections.Generic.IEnumerator<global::Boo.Lang.Compiler.Ast.Node> GetEnumerator()
                {
                    return new PLAYERMacro.BossbgmMacro.BossbgmGenerator.BossbgmEnumerator(macro, owner);
                }
            }

            /// <summary>
            /// __macro is the statement that PLAYER starts its parent search from.
            /// </summary>
            private global::Boo.Lang.Compiler.Ast.MacroStatement __macro;

            /// <summary>
            /// Caches the result of the PLAYER lookup.
            /// </summary>
            private global::Boo.Lang.Compiler.Ast.MacroStatement playerMacro;

            public BossbgmMacro()
            {
            }

            /// <summary>
            /// The null check runs only after the base constructor has already received context.
            /// </summary>
            public BossbgmMacro(global::Boo.Lang.Compiler.CompilerContext context) : base(context)
            {
                if ((object)context == null)
                    throw new global::System.ArgumentNullException("context");
            }

            /// <summary>
            /// Returns the generator without building anything; nodes are created only when it is
            /// enumerated.
            /// </summary>
            protected override global::System.Collections.Generic.IEnumerable<global::Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(global::Boo.Lang.Compiler.Ast.MacroStatement bossbgm)
            {
                return new PLAYERMacro.BossbgmMacro.BossbgmGenerator(bossbgm, this);
            }

            protected override global::Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement bossbgm)
            {
                // Expansion through this path always throws; the message says the installed Boo
                // version is older than the macro syntax requires.
                throw new global::System.NotImplementedException("Boo installed version is older than the new macro syntax 'bossbgm' is using. Read BOO-1077 for more info.");
            }

            /// <summary>
            /// Finds the enclosing macro named "PLAYER" by walking up from __macro, so __macro must
            /// be assigned before the first read. A non-null result is cached and reused, while a
            /// null result is looked up again on the next read.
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
