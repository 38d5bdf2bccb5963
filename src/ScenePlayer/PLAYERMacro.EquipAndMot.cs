/*
 * Expands scene-script macros into Boo AST nodes at compile time. Each expansion checks its
 * argument count and yields one node. For roty that node is a Block of ready statements. For
 * equip, unequip, mot and motloop it is a MacroStatement with an empty body that calls a
 * lower-level name, so the argument order in each built call is the contract with whatever handles
 * that name. The equip, unequip, mot and motloop classes store the statement being expanded in
 * __macro so that their PLAYER property can look up an enclosing PLAYER macro, and every
 * ExpandImpl override throws, leaving the generator override as the only expansion path.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;

namespace ScenePlayer
{
    /// <summary>
    /// 再生用のスクリプト、スクリプトベースのマクロです。
    /// </summary>
    public sealed partial class PLAYERMacro : LexicalInfoPreservingGeneratorMacro
    {

        public sealed partial class RotyMacro : LexicalInfoPreservingGeneratorMacro
        {
            /// <summary>
            /// Builds the expansion of roty as one Block of two statements: c = getChar(first),
            /// then c.rootObject().transform.localEulerAngles = Vector3(0, second, 0). Only the Y
            /// angle takes the caller's value; X and Z are set to 0, so any earlier rotation on
            /// those axes is overwritten. Because this is an iterator, the null and count checks
            /// below run only when the result is enumerated, not when the method is called.
            /// </summary>
            internal System.Collections.Generic.IEnumerable<Node> RotyNodes(MacroStatement roty)
            {
                 if (roty == null) throw new System.ArgumentNullException("roty");
                this.__macro = roty;
                 Boo.Lang.Compiler.Ast.ExpressionCollection args = roty.Arguments;
                 int argsLen = args.Count;
                 // For example, roty 1, 90 gives first = 1 and second = 90, and 90 lands in the Y
                 // slot of the Vector3.
                 if (argsLen != 2) throw new System.Exception("roty takes 2 arguments");
                 var first = args[0];
                 var @second = args[1];
                {
                    Block block1;
                    block1 = new Block(LexicalInfo.Empty);
                    Block temp2 = block1;
                    // The order of the statements matters because the second statement reads c,
                    // which only the first one assigns.
                    temp2.Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(new Statement[] {
                        new ExpressionStatement(new BinaryExpression(LexicalInfo.Empty, BinaryOperatorType.Assign,
                            new ReferenceExpression(LexicalInfo.Empty, "c"),
                            new MethodInvocationExpression(LexicalInfo.Empty)
                            {
                                Target = new ReferenceExpression(LexicalInfo.Empty, "getChar"),
                                Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Expression[] { Boo.Lang.Compiler.Ast.Expression.Lift(first) })
                            })),
                        new ExpressionStatement(new BinaryExpression(LexicalInfo.Empty, BinaryOperatorType.Assign,
                            new MemberReferenceExpression(LexicalInfo.Empty,
                                new MemberReferenceExpression(LexicalInfo.Empty,
                                    new MethodInvocationExpression(LexicalInfo.Empty)
                                    {
                                        Target = new MemberReferenceExpression(LexicalInfo.Empty, new ReferenceExpression(LexicalInfo.Empty, "c"), "rootObject")
                                    },
                                    "transform"),
                                "localEulerAngles"),
                            new MethodInvocationExpression(LexicalInfo.Empty)
                            {
                                Target = new ReferenceExpression(LexicalInfo.Empty, "Vector3"),
                                Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Expression[] { new IntegerLiteralExpression(LexicalInfo.Empty, 0, false), Boo.Lang.Compiler.Ast.Expression.Lift(@second), new IntegerLiteralExpression(LexicalInfo.Empty, 0, false) })
                            }))
                    });
                    // The single block is the whole output of this expansion.
                    yield return block1;
                }
}
        }


        /// <summary>
        /// Expands equip(slot, target, value). The slot must be an integer literal and is passed on
        /// as it is, while target and value are read as strings. The target string decides which of
        /// two lower-level macros is emitted.
        /// </summary>
        [System.Serializable]
        public sealed class EquipMacro : LexicalInfoPreservingGeneratorMacro
        {

            protected override System.Collections.Generic.IEnumerable<Node> ExpandGeneratorImpl(MacroStatement equip)
            {
                if (equip == null) throw new System.ArgumentNullException("equip");
                this.__macro = equip;
                Boo.Lang.Compiler.Ast.ExpressionCollection args = equip.Arguments;
                
                // error check
                if (args.Count != 3) throw new System.Exception("equip must take 3 arguments");
                // Only a literal passes this check, so a variable or an expression that yields an
                // integer fails at compile time.
                var intexp = args[0] as IntegerLiteralExpression;
                if (intexp == null) throw new System.Exception("the 1st arg of equip must be integer");
                // StringValue turns the second and third arguments into strings, so they can be
                // compared and spliced into names.
                var target = StringValue(args[1]);
                var value = StringValue(args[2]);
                // String == is an ordinal, case-sensitive comparison, so only the exact text
                // player takes this branch; Player or PLAYER go to LoadAndEquip instead.
                if ( target == "player" )
                {
                    // The value is upper-cased and prefixed to form an enum member name. For
                    // example, a value of sword gives the reference EquipmentType.WEAPON_SWORD.
                    // This method does not check that such a member exists.
                    var v = new ReferenceExpression("WEAPON_" + value.ToUpper());
                    var e = new MacroStatement()
                        {
                            Name = "LoadAndEquipAsPlayer",
                            Arguments = ExpressionCollection.FromArray(new Expression[] {
                                Expression.Lift(intexp),
                                new MemberReferenceExpression( new ReferenceExpression("EquipmentType"), CodeSerializer.LiftName(v) )
                            }),
                            Body = new Block()
                        };
                    yield return e;
                }
                else
                {
                    // Any other target keeps both strings as string literals, so a target t and
                    // value v become LoadAndEquip(slot, "t", "v") with the same integer literal
                    // first.
                    var m = new MacroStatement()
                    {
                        Name = "LoadAndEquip",
                        Arguments = ExpressionCollection.FromArray(new Expression[] {
                                Expression.Lift(intexp),
                                new StringLiteralExpression(target),
                                new StringLiteralExpression(value)
                            }),
                        Body = new Block()
                    };
                    yield return m;
                }
            }
            /// <summary>
            /// Calling this always throws; only the generator override above expands the macro.
            /// </summary>
            protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(MacroStatement equip)
            {
                throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'equip' is using. Read BOO-1077 for more info.");
            }

            /// <summary>
            /// Assigned at the start of each expansion. PLAYER reads it, so PLAYER only works once
            /// ExpandGeneratorImpl has started running.
            /// </summary>
            private MacroStatement __macro;

            /// <summary>
            /// Holds the cached result of PLAYER. A null lookup result is not kept, so a missing
            /// parent is searched for again on every access.
            /// </summary>
            private MacroStatement _equip;

            public EquipMacro()
            {
            }

            /// <summary>
            /// The base constructor runs before the null check, so a null context is handed to the
            /// base first and only then raises ArgumentNullException.
            /// </summary>
            public EquipMacro(Boo.Lang.Compiler.CompilerContext context)
                : base(context)
            {
                if (context == null) throw new System.ArgumentNullException("context");
            }

            /// <summary>
            /// On first use, looks up from the statement being expanded for an enclosing macro
            /// named PLAYER, then returns the cached node.
            /// </summary>
            private MacroStatement PLAYER
            {
                get
                {
                    if (null == _equip) _equip = __macro.GetParentMacroByName("PLAYER");
                    return _equip;
                }
            }
        }


        /// <summary>
        /// Expands unequip(x) into UnequipAll(x) with an empty body. Exactly one argument is
        /// accepted, and it is passed on through Expression.Lift.
        /// </summary>
        [System.Serializable]
        public sealed class UnequipMacro : LexicalInfoPreservingGeneratorMacro
        {

            protected override System.Collections.Generic.IEnumerable<Node> ExpandGeneratorImpl(MacroStatement unequip)
            {
                if (unequip == null) throw new System.ArgumentNullException("unequip");
                this.__macro = unequip;
                Boo.Lang.Compiler.Ast.ExpressionCollection args = unequip.Arguments;

                // error check
                if (args.Count != 1) throw new System.Exception("unequip must take 1 arguments");
                var intexp = args[0] as IntegerLiteralExpression;

                var e = new MacroStatement()
                {
                    Name = "UnequipAll",
                    Arguments = ExpressionCollection.FromArray(new Expression[] {
                                Expression.Lift(intexp)
                            }),
                    Body = new Block()
                };
                yield return e;
            }
            protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(MacroStatement unequip)
            {
                throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'unequip' is using. Read BOO-1077 for more info.");
            }

            private MacroStatement __macro;

            private MacroStatement _unequip;

            public UnequipMacro()
            {
            }

            public UnequipMacro(Boo.Lang.Compiler.CompilerContext context)
                : base(context)
            {
                if (context == null) throw new System.ArgumentNullException("context");
            }

            private MacroStatement PLAYER
            {
                get
                {
                    if (null == _unequip) _unequip = __macro.GetParentMacroByName("PLAYER");
                    return _unequip;
                }
            }
        }


        /// <summary>
        /// Expands mot(target, motion) into PlayMotion(target, motion, false). The false third
        /// argument is the only difference from motloop, which passes true.
        /// </summary>
        [System.Serializable]
        public sealed class MotMacro : LexicalInfoPreservingGeneratorMacro
        {

            protected override System.Collections.Generic.IEnumerable<Node> ExpandGeneratorImpl(MacroStatement mot)
            {
                if (mot == null) throw new System.ArgumentNullException("mot");
                this.__macro = mot;
                Boo.Lang.Compiler.Ast.ExpressionCollection args = mot.Arguments;
                
                // error check
                if (args.Count != 2) throw new System.Exception("mot must take 2 arguments");
                
                var target = args[0] as Expression;
                var @value = args[1];
                
                if (target == null) throw new System.Exception("the 1st arg of mot must be expression");

                // The parameterless BoolLiteralExpression holds the default false, so mot c, walk
                // becomes PlayMotion(c, walk, false).
                var m = new MacroStatement()
                {
                    Name = "PlayMotion",
                    Arguments = ExpressionCollection.FromArray(new Expression[] {
                        Expression.Lift(target),
                        Expression.Lift(value),
                        new BoolLiteralExpression()
                    }),
                    Body = new Block()
                };
                yield return m;
                                
            }
            protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(MacroStatement mot)
            {
                throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'mot' is using. Read BOO-1077 for more info.");
            }

            private MacroStatement __macro;

            private MacroStatement _mot;

            public MotMacro()
            {
            }

            public MotMacro(Boo.Lang.Compiler.CompilerContext context)
                : base(context)
            {
                if (context == null) throw new System.ArgumentNullException("context");
            }

            private MacroStatement PLAYER
            {
                get
                {
                    if (null == _mot) _mot = __macro.GetParentMacroByName("PLAYER");
                    return _mot;
                }
            }
        }

        [System.Serializable]
        public sealed partial class MotloopMacro : LexicalInfoPreservingGeneratorMacro
        {

            /// <summary>
            /// Produces the same PlayMotion call as mot but with true as the third argument, so
            /// motloop c, walk becomes PlayMotion(c, walk, true). Both arguments are null-checked
            /// here, and the argument nodes are placed in the new call directly, instead of through
            /// Expression.Lift as mot does.
            /// </summary>
            protected override System.Collections.Generic.IEnumerable<Node> ExpandGeneratorImpl(MacroStatement motloop)
            {
                if (motloop == null) throw new System.ArgumentNullException("motloop");
                this.__macro = motloop;
                Boo.Lang.Compiler.Ast.ExpressionCollection args = motloop.Arguments;
                
                // error check
                if (args.Count != 2) throw new System.Exception("motloop must take 2 arguments");
                var target = args[0] as Expression;
                var @value = args[1] as Expression;
                
                if (target == null) throw new System.Exception("the 1st arg of motloop must be expression");
                if (value == null) throw new System.Exception("the 1nd arg of motloop must be expression");

                var m = new MacroStatement()
                {
                    Name = "PlayMotion",
                    Arguments = ExpressionCollection.FromArray(new Expression[] {
                        target,
                        value,
                        new BoolLiteralExpression(true)
                    }),
                    Body = new Block()
                };
                yield return m;
                                
            }
            protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(MacroStatement motloop)
            {
                throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'motloop' is using. Read BOO-1077 for more info.");
            }

            private MacroStatement __macro;

            private MacroStatement _motloop;

            public MotloopMacro()
            {
            }

            public MotloopMacro(Boo.Lang.Compiler.CompilerContext context)
                : base(context)
            {
                if (context == null) throw new System.ArgumentNullException("context");
            }

            private MacroStatement PLAYER
            {
                get
                {
                    if (null == _motloop) _motloop = __macro.GetParentMacroByName("PLAYER");
                    return _motloop;
                }
            }
        }
    }


}
