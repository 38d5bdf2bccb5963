/*
 * Expands the scene, scenev, bgscene and bossbgscene statements into Boo AST nodes at compile
 * time, each through a macro class nested in the PLAYER macro. Each macro hands the compiler a
 * generator, and the generator creates an enumerator that runs as a state machine. For scene,
 * scenev and bgscene, the first MoveNext checks the statement, records it on the owning macro and
 * yields a logging node from SrcPosLogCode. The second yields the call that changes or loads the
 * scene, and the third ends the sequence. scene and scenev both emit SystemProgram.ChangeAlmighty:
 * scene passes a name converted at compile time, while scenev passes the argument expression
 * itself. bgscene emits Application.LoadLevelAdditive.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using Boo.Lang.Compiler.MetaProgramming;
using Boo.Lang.Compiler.TypeSystem;
using Boo.Lang.Compiler.TypeSystem.Services;
using Boo.Lang.PatternMatching;

namespace ScenePlayer
{
	public sealed partial class PLAYERMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
	{
		public sealed partial class SceneMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			internal sealed partial class SceneGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
			{
				internal sealed partial class SceneEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
				{
					/// <summary>
					/// Runs one step per call, chosen by _state. The initial state validates the
					/// statement and yields the log node, state 2 yields the ChangeAlmighty call,
					/// state 3 finishes, and state 1 stays finished. Example: if StringValue turns
					/// the single argument into "Title", the compiler receives a log node for
					/// "scene-&gt;Title", then SystemProgram.ChangeAlmighty with "Title" lifted
					/// into an expression.
					/// </summary>
					public override bool MoveNext()
					{
						switch (_state)
						{
							case 1:
								// State 1 is the terminal state set by YieldDefault, so any later
								// call keeps reporting the end of the sequence.
								return false;
							case 2:
								// The call target is a member reference on a plain name reference,
								// so the emitted code reads SystemProgram.ChangeAlmighty(...) with
								// the names left for the compiler to resolve.
								invocation = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								changeAlmightyReference = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								changeAlmightyReference.Name = "ChangeAlmighty";
								systemProgramReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								systemProgramReference.Name = "SystemProgram";
								changeAlmightyReference.Target = systemProgramReference;
								invocation.Target = changeAlmightyReference;
								// Lift turns the sceneName value computed on the first step into
								// an expression node, so the scene is fixed when the script is
								// compiled.
								invocation.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Boo.Lang.Compiler.Ast.Expression[]
									{
										Boo.Lang.Compiler.Ast.Expression.Lift(sceneName)
									});
								// Yield records state 3 and makes the invocation the current node,
								// and it returns true so the compiler takes it.
								return Yield(3, (Boo.Lang.Compiler.Ast.Node)invocation);
							case 3:
								// YieldDefault moves the enumerator to terminal state 1; returning
								// false ends the expansion after exactly two nodes.
								YieldDefault(1);
								return false;
							default:
								// The default branch handles the first call. A null statement is
								// rejected, and the exception names the parameter after the
								// keyword.
								if ((object)macro == null)
								{
									throw new System.ArgumentNullException("scene");
								}
								// Stores the statement on the owning macro, because the PLAYER
								// lookup searches from that field; it must be set before anything
								// reads PLAYER.
								self.__macro = macro;
								arguments = macro.Arguments;
								// Exactly one argument is accepted. None, or two or more, stops
								// the expansion with this exception.
								if (((System.Collections.ICollection)arguments).Count != 1)
								{
									throw new System.Exception("invalid argument for scene");
								}
								// The name is converted once and kept in a field, because state 2
								// needs it on the next MoveNext call to build the call argument.
								sceneName = PLAYERMacro.StringValue(arguments[0]);
								// The log text joins "scene->" with the converted name, and the
								// raw argument node is passed to SrcPosLogCode as well.
								return Yield(2, (Boo.Lang.Compiler.Ast.Node)PLAYERMacro.SrcPosLogCode(new System.Text.StringBuilder("scene->").Append(sceneName).ToString(), arguments[0]));
						}
					}
				}
			}
		}

		/// <summary>
		/// Handles scenev. Unlike scene, it passes its argument expression through unchanged, so
		/// the target scene can be computed when the script runs.
		/// </summary>
		[System.Serializable]
		public sealed class ScenevMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			/// <summary>
			/// The statement being expanded. The enumerator sets it on its first step, and the
			/// PLAYER property searches from it.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement __macro;

			/// <summary>
			/// Cache for the enclosing PLAYER macro statement. It stays null until PLAYER is read
			/// and a parent is found.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement player;

			public ScenevMacro()
			{
			}

			/// <summary>
			/// The base constructor receives the context before this null check runs.
			/// </summary>
			public ScenevMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
			{
				if ((object)context == null)
				{
					throw new System.ArgumentNullException("context");
				}
			}

			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement scenev)
			{
				// Returns a new generator over this statement; each GetEnumerator call on it
				// starts a fresh enumerator at the initial state.
				return new PLAYERMacro.ScenevMacro.ScenevGenerator(scenev, this);
			}

			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement scenev)
			{
				// The statement-returning expansion path always throws, so scenev can be expanded
				// only through ExpandGeneratorImpl.
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'scenev' is using. Read BOO-1077 for more info.");
			}

			/// <summary>
			/// Finds the enclosing macro named PLAYER, starting from __macro, on first use and
			/// reuses the result. A null result is not cached, so the lookup runs again on the next
			/// read. __macro must already have been set by the enumerator.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement PLAYER
			{
				get
				{
					if ((object)player == null)
					{
						player = __macro.GetParentMacroByName("PLAYER");
					}
					return player;
				}
			}

			/// <summary>
			/// Enumerable wrapper that holds only the statement and the owning macro, so it can
			/// create enumerators on demand.
			/// </summary>
			[System.Serializable]
			internal sealed class ScenevGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
			{
				internal Boo.Lang.Compiler.Ast.MacroStatement macro;

				internal PLAYERMacro.ScenevMacro self;

				public ScenevGenerator(Boo.Lang.Compiler.Ast.MacroStatement scenev, PLAYERMacro.ScenevMacro self_)
				{
					macro = scenev;
					self = self_;
				}

				public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
				{
					return new PLAYERMacro.ScenevMacro.ScenevGenerator.ScenevEnumerator(macro, self);
				}

				[System.Serializable]
				internal sealed class ScenevEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
				{
					/// <summary>
					/// Argument list saved on the first step; state 2 reads its first element again
					/// on the following call.
					/// </summary>
					internal Boo.Lang.Compiler.Ast.ExpressionCollection arguments;

					/// <summary>
					/// Filled in state 2, these node fields hold the parts of the emitted
					/// SystemProgram.ChangeAlmighty(argument) call.
					/// </summary>
					internal Boo.Lang.Compiler.Ast.ReferenceExpression systemProgramReference;

					internal Boo.Lang.Compiler.Ast.MemberReferenceExpression changeAlmightyReference;

					internal Boo.Lang.Compiler.Ast.MethodInvocationExpression invocation;

					internal Boo.Lang.Compiler.Ast.MacroStatement macro;

					internal PLAYERMacro.ScenevMacro self;

					public ScenevEnumerator(Boo.Lang.Compiler.Ast.MacroStatement scenev, PLAYERMacro.ScenevMacro self_)
					{
						macro = scenev;
						self = self_;
					}

					public override bool MoveNext()
					{
						// Same three-step sequence as scene: the log node, then the ChangeAlmighty
						// call, then the end.
						switch (_state)
						{
							case 1:
								return false;
							case 2:
								invocation = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								changeAlmightyReference = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								changeAlmightyReference.Name = "ChangeAlmighty";
								systemProgramReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								systemProgramReference.Name = "SystemProgram";
								changeAlmightyReference.Target = systemProgramReference;
								invocation.Target = changeAlmightyReference;
								// Lift receives the script's own argument expression rather than a
								// compile-time string, so the scene passed to ChangeAlmighty is
								// whatever that expression evaluates to at run time.
								invocation.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Boo.Lang.Compiler.Ast.Expression[]
									{
										Boo.Lang.Compiler.Ast.Expression.Lift(arguments[0])
									});
								return Yield(3, (Boo.Lang.Compiler.Ast.Node)invocation);
							case 3:
								YieldDefault(1);
								return false;
							default:
								if ((object)macro == null)
								{
									throw new System.ArgumentNullException("scenev");
								}
								self.__macro = macro;
								arguments = macro.Arguments;
								if (((System.Collections.ICollection)arguments).Count != 1)
								{
									throw new System.Exception("invalid argument for scenev");
								}
								// Only the keyword is logged here, because no name is derived from
								// the argument, unlike in scene.
								return Yield(2, (Boo.Lang.Compiler.Ast.Node)PLAYERMacro.SrcPosLogCode("scenev", arguments[0]));
						}
					}
				}
			}
		}

		/// <summary>
		/// Handles bgscene, which emits a call to Application.LoadLevelAdditive with the
		/// statement's single argument.
		/// </summary>
		[System.Serializable]
		public sealed class BgsceneMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			private Boo.Lang.Compiler.Ast.MacroStatement __macro;

			private Boo.Lang.Compiler.Ast.MacroStatement player;

			public BgsceneMacro()
			{
			}

			public BgsceneMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
			{
				if ((object)context == null)
				{
					throw new System.ArgumentNullException("context");
				}
			}

			/// <summary>
			/// Returns a new generator over this statement, which creates a BgsceneEnumerator for
			/// each enumeration.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement bgscene)
			{
				return new PLAYERMacro.BgsceneMacro.BgsceneGenerator(bgscene, this);
			}

			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement bgscene)
			{
				// This path always throws, so bgscene can be expanded only through
				// ExpandGeneratorImpl.
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'bgscene' is using. Read BOO-1077 for more info.");
			}

			/// <summary>
			/// Same lazy lookup as in the other macros: it searches from __macro, caches a found
			/// PLAYER macro, and retries while the result is null.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement PLAYER
			{
				get
				{
					if ((object)player == null)
					{
						player = __macro.GetParentMacroByName("PLAYER");
					}
					return player;
				}
			}

			[System.Serializable]
			internal sealed class BgsceneGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
			{
				internal Boo.Lang.Compiler.Ast.MacroStatement macro;

				internal PLAYERMacro.BgsceneMacro self;

				public BgsceneGenerator(Boo.Lang.Compiler.Ast.MacroStatement bgscene, PLAYERMacro.BgsceneMacro self_)
				{
					macro = bgscene;
					self = self_;
				}

				public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
				{
					return new PLAYERMacro.BgsceneMacro.BgsceneGenerator.BgsceneEnumerator(macro, self);
				}

				[System.Serializable]
				internal sealed class BgsceneEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
				{
					/// <summary>
					/// Argument list saved on the first step, so state 2 can read it on the next
					/// call.
					/// </summary>
					internal Boo.Lang.Compiler.Ast.ExpressionCollection arguments;

					/// <summary>
					/// The first argument cast to Expression, set and checked in state 2.
					/// </summary>
					internal Boo.Lang.Compiler.Ast.Expression sceneExpression;

					/// <summary>
					/// Filled in state 2, these nodes build Application.LoadLevelAdditive(scene)
					/// from a name reference and a member reference.
					/// </summary>
					internal Boo.Lang.Compiler.Ast.ReferenceExpression applicationReference;

					internal Boo.Lang.Compiler.Ast.MemberReferenceExpression loadLevelReference;

					internal Boo.Lang.Compiler.Ast.MethodInvocationExpression invocation;

					internal Boo.Lang.Compiler.Ast.MacroStatement macro;

					internal PLAYERMacro.BgsceneMacro self;

					public BgsceneEnumerator(Boo.Lang.Compiler.Ast.MacroStatement bgscene, PLAYERMacro.BgsceneMacro self_)
					{
						macro = bgscene;
						self = self_;
					}

					public override bool MoveNext()
					{
						// Three steps: validate and yield the log node, yield the
						// LoadLevelAdditive call, then end.
						switch (_state)
						{
							case 1:
								return false;
							case 2:
								// If the cast to Expression gives null, expansion stops with a
								// message that includes the argument rendered as code.
								sceneExpression = arguments[0] as Boo.Lang.Compiler.Ast.Expression;
								if ((object)sceneExpression == null)
								{
									throw new System.Exception(new System.Text.StringBuilder("invalid argument for bgscene: ").Append(((Boo.Lang.Compiler.Ast.Node)arguments[0]).ToCodeString()).ToString());
								}
								invocation = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								loadLevelReference = new Boo.Lang.Compiler.Ast.MemberReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								loadLevelReference.Name = "LoadLevelAdditive";
								applicationReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								applicationReference.Name = "Application";
								loadLevelReference.Target = applicationReference;
								invocation.Target = loadLevelReference;
								// The checked expression is lifted as the sole argument, so the
								// level loaded is whatever the script's argument evaluates to.
								invocation.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Boo.Lang.Compiler.Ast.Expression[]
									{
										Boo.Lang.Compiler.Ast.Expression.Lift(sceneExpression)
									});
								// State 3 is recorded so the next call finishes the sequence.
								return Yield(3, (Boo.Lang.Compiler.Ast.Node)invocation);
							case 3:
								YieldDefault(1);
								return false;
							default:
								// On the first call a null statement is rejected, and the
								// exception names the parameter after the keyword.
								if ((object)macro == null)
								{
									throw new System.ArgumentNullException("bgscene");
								}
								// Must run before any read of PLAYER, which searches from this
								// field.
								self.__macro = macro;
								arguments = macro.Arguments;
								// Exactly one argument is accepted; any other count stops
								// expansion.
								if (((System.Collections.ICollection)arguments).Count != 1)
								{
									throw new System.Exception("invalid argument for bgscene");
								}
								// Logs only the keyword and passes the raw argument to
								// SrcPosLogCode.
								return Yield(2, (Boo.Lang.Compiler.Ast.Node)PLAYERMacro.SrcPosLogCode("bgscene", arguments[0]));
						}
					}
				}
			}
		}

		[System.Serializable]
		public sealed partial class BossbgsceneMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			/// <summary>
			/// Statement that the PLAYER property searches from when looking for the enclosing
			/// PLAYER macro.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement __macro;

			/// <summary>
			/// Cache for the found PLAYER macro; it stays null until a lookup succeeds.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement player;

			public BossbgsceneMacro()
			{
			}

			/// <summary>
			/// The context is passed to the base constructor first and then checked for null.
			/// </summary>
			public BossbgsceneMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
			{
				if ((object)context == null)
				{
					throw new System.ArgumentNullException("context");
				}
			}

			/// <summary>
			/// Returns a new generator over this statement, which creates a BossbgsceneEnumerator
			/// for each enumeration.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement bossbgscene)
			{
				return new PLAYERMacro.BossbgsceneMacro.BossbgsceneGenerator(bossbgscene, this);
			}

			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement bossbgscene)
			{
				// This path always throws, so bossbgscene can be expanded only through
				// ExpandGeneratorImpl.
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'bossbgscene' is using. Read BOO-1077 for more info.");
			}

			/// <summary>
			/// Same lazy PLAYER lookup: it searches from __macro, caches a found result, and
			/// repeats the lookup while it is null.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement PLAYER
			{
				get
				{
					if ((object)player == null)
					{
						player = __macro.GetParentMacroByName("PLAYER");
					}
					return player;
				}
			}

			[System.Serializable]
			internal sealed partial class BossbgsceneGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
			{
				internal Boo.Lang.Compiler.Ast.MacroStatement macro;

				internal PLAYERMacro.BossbgsceneMacro self;

				/// <summary>
				/// Keeps the statement and the owning macro so each GetEnumerator call can start an
				/// enumerator from them.
				/// </summary>
				public BossbgsceneGenerator(Boo.Lang.Compiler.Ast.MacroStatement bossbgscene, PLAYERMacro.BossbgsceneMacro self_)
				{
					macro = bossbgscene;
					self = self_;
				}

				public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
				{
					return new PLAYERMacro.BossbgsceneMacro.BossbgsceneGenerator.BossbgsceneEnumerator(macro, self);
				}

				[System.Serializable]
				internal sealed partial class BossbgsceneEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
				{
					/// <summary>
					/// As fields of the enumerator, these AST nodes keep their values between
					/// MoveNext calls rather than living in a single call.
					/// </summary>
					internal Boo.Lang.Compiler.Ast.ReferenceExpression sidTarget;

					internal Boo.Lang.Compiler.Ast.ReferenceExpression stageTableReference;

					internal Boo.Lang.Compiler.Ast.MemberReferenceExpression instanceReference;

					internal Boo.Lang.Compiler.Ast.MethodInvocationExpression instanceCall;

					internal Boo.Lang.Compiler.Ast.MemberReferenceExpression setStageIndexReference;

					internal Boo.Lang.Compiler.Ast.ReferenceExpression bossMasterReference;

					internal Boo.Lang.Compiler.Ast.MemberReferenceExpression bgReference;

					internal Boo.Lang.Compiler.Ast.MethodInvocationExpression setStageIndexCall;

					internal Boo.Lang.Compiler.Ast.BinaryExpression sidAssignment;

					internal Boo.Lang.Compiler.Ast.ReferenceExpression loadLoaderReference;

					internal Boo.Lang.Compiler.Ast.MemberReferenceExpression loadBundlesReference;

					internal Boo.Lang.Compiler.Ast.ReferenceExpression loadSidReference;

					internal Boo.Lang.Compiler.Ast.MethodInvocationExpression loadBundlesCall;

					internal Boo.Lang.Compiler.Ast.ReferenceExpression readyLoaderReference;

					internal Boo.Lang.Compiler.Ast.MemberReferenceExpression isReadyReference;

					internal Boo.Lang.Compiler.Ast.ReferenceExpression readySidReference;

					internal Boo.Lang.Compiler.Ast.MethodInvocationExpression isReadyCall;

					internal Boo.Lang.Compiler.Ast.UnaryExpression notReady;

					internal Boo.Lang.Compiler.Ast.StatementModifier whileModifier;

					internal Boo.Lang.Compiler.Ast.YieldStatement waitStatement;

					internal Boo.Lang.Compiler.Ast.ReferenceExpression instantiateLoaderReference;

					internal Boo.Lang.Compiler.Ast.MemberReferenceExpression instantiateReference;

					internal Boo.Lang.Compiler.Ast.ReferenceExpression instantiateSidReference;

					internal Boo.Lang.Compiler.Ast.MethodInvocationExpression instantiateCall;

					internal Boo.Lang.Compiler.Ast.ReferenceExpression unloadLoaderReference;

					internal Boo.Lang.Compiler.Ast.MemberReferenceExpression unloadBundlesReference;

					internal Boo.Lang.Compiler.Ast.ReferenceExpression unloadSidReference;

					internal Boo.Lang.Compiler.Ast.MethodInvocationExpression unloadBundlesCall;

					internal Boo.Lang.Compiler.Ast.Block block;

					internal Boo.Lang.Compiler.Ast.MacroStatement macro;

					internal PLAYERMacro.BossbgsceneMacro self;

					/// <summary>
					/// Stores the macro statement and the owning macro for the expansion.
					/// </summary>
					public BossbgsceneEnumerator(Boo.Lang.Compiler.Ast.MacroStatement bossbgscene, PLAYERMacro.BossbgsceneMacro self_)
					{
						macro = bossbgscene;
						self = self_;
					}
				}
			}
		}

	}
}
