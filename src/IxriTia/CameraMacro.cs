/*
 * Expands the Boo `camera` macro into code that registers a camera-motion callback: each valid use
 * yields one `subs.Add(...)` call whose argument is a closure taking `env` of type `Env`.
 * ExpandGeneratorImpl checks the argument count and kinds, prefixes each asset name with
 * "Assets_3d/", and builds the AST by hand. With one string it plays that motion. With a string
 * plus a name it asks `env` whether to play the motion reversed. With two strings it picks between
 * two separate assets. The names `subs`, `env`, `Env` and `Reversable` are emitted only as
 * references, so they must resolve wherever the macro is used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;

namespace IxriTia
{
    /// <summary>
    /// Marked serializable. The macro's only per-instance state is the last statement it expanded.
    /// </summary>
    [Serializable]
    public sealed class CameraMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
    {
        /// <summary>
        /// Set on each expansion to the macro statement being processed. A later expansion on the
        /// same instance overwrites it.
        /// </summary>
        MacroStatement  __macro;
        /// <summary>
        /// Parameterless constructor; it leaves the base class without a compiler context.
        /// </summary>
        public CameraMacro()
        {
        }

        /// <summary>
        /// Rejects a null context before any expansion can run with it.
        /// </summary>
        public CameraMacro(CompilerContext context)
            : base(context)
        {
            if (null == context)
                throw new ArgumentNullException("context");
        }

        /// <summary>
        /// Yields at most one node per use; any other input ends in an exception. Because this is
        /// an iterator, nothing here runs, and nothing is thrown, until the result is enumerated.
        /// </summary>
        protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement camera)
        {
            // This check runs on first enumeration, not when the method is called, because of
            // iterator semantics.
            if (null == camera) throw new ArgumentNullException("camera");
            __macro = camera;

            ExpressionCollection args   = camera.Arguments;
            // Argument count picks the form: 1 means a plain motion, 2 means a motion with a
            // reverse choice, and anything else is rejected below.
            if (args.Count == 1)
            {
                // Only a string literal is accepted, so a variable or computed name fails with the
                // type in the message.
                StringLiteralExpression pName = args[0] as StringLiteralExpression;
                if (pName != null)
                {
                    // The asset path is fixed at compile time. For example, `camera "pan"` yields
                    // "Assets_3d/pan".
                    string cameraName = "Assets_3d/"+pName.Value;
                    // Emits `subs.Add({ env as Env | env.playCameraMotion("Assets_3d/pan") })`,
                    // with the closure's return type declared as IEnumerable of single.
                    yield return 
                        new MethodInvocationExpression(
                            new MemberReferenceExpression(
                                new ReferenceExpression("subs"),
                                "Add"
                                ))
                        {
                            // The single argument is the closure itself. It runs only when
                            // whatever holds `subs` invokes it with an `env`.
                            Arguments = ExpressionCollection.FromArray(new Expression[]{
                                new BlockExpression()
                                {
                                    // The closure's parameter is named `env` because its body
                                    // refers to `env` by that exact name. Renaming one without the
                                    // other breaks the emitted code.
                                    Parameters = ParameterDeclarationCollection.FromArray(false, new[] { new ParameterDeclaration("env", new SimpleTypeReference("Env")) }),
                                    ReturnType = new GenericTypeReference() { Name = "IEnumerable", GenericArguments = TypeReferenceCollection.FromArray(new TypeReference[] { new SimpleTypeReference("single") }) },
                                    Body = new Block()
                                    {
                                        Statements = StatementCollection.FromArray(new[]{
                                            Statement.Lift(
                                                new MethodInvocationExpression(
                                                    new MemberReferenceExpression(
                                                        new ReferenceExpression("env"),"playCameraMotion")
                                                    )
                                                { Arguments = ExpressionCollection.FromArray(new[]{Expression.Lift(cameraName)}) }
                                                )
                                        })
                                    }
                                }
                            })
                        };
                    
                }
                else throw new Exception("camera argument is not string but " + args[0].GetType());
            }
            else if (args.Count == 2)
            {
                // Both kinds of second argument are tested up front. At most one cast can succeed,
                // and the order of the checks below decides which form wins.
                StringLiteralExpression pName = args[0] as StringLiteralExpression;
                ReferenceExpression pRevName = args[1] as ReferenceExpression;
                StringLiteralExpression pRev = args[1] as StringLiteralExpression;
                // The first argument must be a string literal in both two-argument forms.
                if (pName == null) throw new Exception("invalid camera 1st argument");

                // A bare name as the second argument selects which Reversable member is tested at
                // run time.
                if (pRevName != null)
                {
                    // Same asset path for both branches: the reversed case replays this asset
                    // backwards rather than loading another one.
                    string cameraName = "Assets_3d/"+pName.Value;
                    // Emits `subs.Add({ env as Env | if env.isReverseCamera(Reversable.X):
                    // env.playCameraMotionReverse(path) else: env.playCameraMotion(path) })`,
                    // where X is the second argument's name.
                    yield return 
                        new MethodInvocationExpression(
                            new MemberReferenceExpression(
                                new ReferenceExpression("subs"),
                                "Add"
                                ))
                        {
                            Arguments = ExpressionCollection.FromArray(new Expression[]{
                                new BlockExpression()
                                {
                                    Parameters = ParameterDeclarationCollection.FromArray(false, new[] { new ParameterDeclaration("env", new SimpleTypeReference("Env")) }),
                                    ReturnType = new GenericTypeReference() { Name = "IEnumerable", GenericArguments = TypeReferenceCollection.FromArray(new TypeReference[] { new SimpleTypeReference("single") }) },
                                    Body = new Block()
                                    {
                                        Statements = StatementCollection.FromArray(new Statement[]{
                                            new IfStatement()
                                            {
                                                // The decision is made each time the closure runs,
                                                // not during expansion.
                                                Condition = new MethodInvocationExpression(
                                                    new MemberReferenceExpression(new ReferenceExpression("env"), "isReverseCamera"))
                                                {
                                                    // CodeSerializer.LiftName turns the written name
                                                    // into the member name. For example, `camera "pan",
                                                    // FLIP` tests `Reversable.FLIP`.
                                                    Arguments = ExpressionCollection.FromArray(new Expression[]{
                                                        new MemberReferenceExpression(new ReferenceExpression("Reversable"), CodeSerializer.LiftName(pRevName))
                                                    })
                                                },
                                                TrueBlock = new Block()
                                                {
                                                    Statements = StatementCollection.FromArray(new [] {
                                                        Statement.Lift(
                                                            new MethodInvocationExpression(
                                                                new MemberReferenceExpression(
                                                                    new ReferenceExpression("env"),"playCameraMotionReverse")
                                                                )
                                                            { Arguments = ExpressionCollection.FromArray(new[]{Expression.Lift(cameraName)}) }
                                                            )
                                                    })
                                                },
                                                FalseBlock = new Block()
                                                {
                                                    Statements = StatementCollection.FromArray(new [] {
                                                        Statement.Lift(
                                                            new MethodInvocationExpression(
                                                                new MemberReferenceExpression(
                                                                    new ReferenceExpression("env"),"playCameraMotion")
                                                                )
                                                            { Arguments = ExpressionCollection.FromArray(new[]{Expression.Lift(cameraName)}) }
                                                            )
                                                    })
                                                }
                                            }
                                        })
                                    }
                                }
                            })
                        };

                }
                else if (pRev != null)
                {
                    // Two string literals mean two different assets. For example, `camera "pan",
                    // "panB"` gives "Assets_3d/pan" and "Assets_3d/panB".
                    string cameraName = "Assets_3d/"+pName.Value;
                    // The alternate asset is played forwards, not reversed.
                    string cameraRevName = "Assets_3d/"+pRev.Value;
                    // Emits the same closure shape as the name form, but both branches call
                    // playCameraMotion, each with a different asset.
                    yield return 
                        new MethodInvocationExpression(
                            new MemberReferenceExpression(
                                new ReferenceExpression("subs"),
                                "Add"
                                ))
                        {
                            Arguments = ExpressionCollection.FromArray(new Expression[]{
                                new BlockExpression()
                                {
                                    Parameters = ParameterDeclarationCollection.FromArray(false, new[] { new ParameterDeclaration("env", new SimpleTypeReference("Env")) }),
                                    ReturnType = new GenericTypeReference() { Name = "IEnumerable", GenericArguments = TypeReferenceCollection.FromArray(new TypeReference[] { new SimpleTypeReference("single") }) },
                                    Body = new Block()
                                    {
                                        Statements = StatementCollection.FromArray(new Statement[]{
                                            new IfStatement()
                                            {
                                                // The condition is again evaluated per call on
                                                // `env`.
                                                Condition = new MethodInvocationExpression(
                                                    new MemberReferenceExpression(new ReferenceExpression("env"), "isReverseCamera"))
                                                {
                                                    // This form always tests the fixed member
                                                    // `Reversable.REV_OK`; the caller cannot choose it.
                                                    // When it is true, the second asset plays; otherwise
                                                    // the first one plays.
                                                    Arguments = ExpressionCollection.FromArray(new Expression[]{
                                                        new MemberReferenceExpression(new ReferenceExpression("Reversable"), "REV_OK")
                                                    })
                                                },
                                                TrueBlock = new Block()
                                                {
                                                    Statements = StatementCollection.FromArray(new [] {
                                                        Statement.Lift(
                                                            new MethodInvocationExpression(
                                                                new MemberReferenceExpression(
                                                                    new ReferenceExpression("env"),"playCameraMotion")
                                                                )
                                                            { Arguments = ExpressionCollection.FromArray(new[]{Expression.Lift(cameraRevName)}) }
                                                            )
                                                    })
                                                },
                                                FalseBlock = new Block()
                                                {
                                                    Statements = StatementCollection.FromArray(new [] {
                                                        Statement.Lift(
                                                            new MethodInvocationExpression(
                                                                new MemberReferenceExpression(
                                                                    new ReferenceExpression("env"),"playCameraMotion")
                                                                )
                                                            { Arguments = ExpressionCollection.FromArray(new[]{Expression.Lift(cameraName)}) }
                                                            )
                                                    })
                                                }
                                            }
                                        })
                                    }
                                }
                            })
                        };
                    
                
                }
                else throw new Exception("camera arguments are not (string,name) but ("+args[0].GetType()+","+args[1].GetType());
            }
            else
                throw new Exception("too few or too many arguments of camera");
        }

        /// <summary>
        /// Only the generator override produces output. This non-generator expansion path always
        /// throws.
        /// </summary>
        override protected Statement ExpandImpl(MacroStatement camera)
        {
            // The message tells the user that the installed Boo is too old for this macro syntax.
            throw new NotImplementedException( "Boo installed version is older than the new macro syntax 'camera' is using. Read BOO-1077 for more info.");
        }

    }
}
