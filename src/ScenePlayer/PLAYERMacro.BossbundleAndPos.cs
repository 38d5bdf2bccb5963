/*
 * These classes expand the bossbundle, pos and posxz statements, which sit inside a PLAYER macro,
 * into Boo AST nodes. Each macro class passes its MacroStatement to a generator, and the
 * generator's enumerator builds nodes lazily in MoveNext, tracking in _state which step runs next.
 * bossbundle yields one block: a ResourceLoader.LoadBossBundles() call, then a yield repeated
 * while ResourceLoader.IsBossBundlesReady() is false. pos yields c = getChar(idx) and then an
 * assignment to c.rootObject().transform.localPosition. The bossbundle and pos enumerators store
 * their statement in the macro's __macro field first, and the PLAYER property reads that field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;
using Boo.Lang;

namespace ScenePlayer{
	public sealed partial class PLAYERMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro {
		
		[System.Serializable]
		public sealed class BossbundleMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro {
			/// <summary>
			/// The enumerator sets this at the start of expansion. It stays null until then, so
			/// PLAYER must not be read before MoveNext has run.
			/// </summary>
			MacroStatement __macro;
			/// <summary>
			/// This constructor does not supply a CompilerContext to the base class.
			/// </summary>
			public BossbundleMacro() {
			}
			public BossbundleMacro(Boo.Lang.Compiler.CompilerContext context) : base(context) {
				if (null == context) { throw new System.ArgumentNullException("context"); }
			}
			/// <summary>
			/// The returned generator is lazy. No nodes are built until something enumerates it.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Node> ExpandGeneratorImpl(MacroStatement bossbundle) => new BossbundleGenerator(bossbundle, this);
			/// <summary>
			/// Only the generator path is supported. Non-generator expansion always throws.
			/// </summary>
			protected override Statement ExpandImpl(MacroStatement bossbundle) => throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'bossbundle' is using. Read BOO-1077 for more info.");

			private MacroStatement PLAYER {
				// On first read, this looks up the nearest enclosing macro named PLAYER from
				// __macro and caches it. Later reads return the cached node even if __macro has
				// changed.
				get { if (null == _PLAYER) _PLAYER = __macro.GetParentMacroByName("PLAYER"); return _PLAYER; }
			}

			private MacroStatement _PLAYER;

			[System.Serializable]
			internal sealed class BossbundleGenerator : GenericGenerator<Node> {
				internal MacroStatement bossbundle;
				internal BossbundleMacro self;

				public BossbundleGenerator(MacroStatement bossbundle, BossbundleMacro self_) {
					this.bossbundle = bossbundle;
					self = self_;
				}

				/// <summary>
				/// Each enumeration gets a new enumerator, so enumerating twice builds two separate
				/// node trees.
				/// </summary>
				public override IEnumerator<Node> GetEnumerator() => new BossbundleEnumerator(bossbundle, self);

				[System.Serializable]
				internal sealed class BossbundleEnumerator : GenericGeneratorEnumerator<Node>, System.Collections.IEnumerator {
					/// <summary>
					/// The nodes are kept as fields rather than locals so that they outlive a
					/// single MoveNext call, the same way the pos enumerator keeps arguments and
					/// count between steps.
					/// </summary>
					internal ReferenceExpression loaderReference;
					internal MemberReferenceExpression loadMember;
					internal MethodInvocationExpression loadInvocation;
					internal ReferenceExpression readyLoaderReference;
					internal MemberReferenceExpression readyMember;
					internal MethodInvocationExpression readyInvocation;
					internal UnaryExpression notReady;
					internal StatementModifier whileModifier;
					internal YieldStatement yieldStatement;
					internal Block block;
					internal MacroStatement bossbundle;
					internal BossbundleMacro self;

					public BossbundleEnumerator(MacroStatement bossbundle, BossbundleMacro self_) {
						this.bossbundle = bossbundle;
						self = self_;
					}

					/// <summary>
					/// This is a state machine. State 0 misses both cases and falls through to
					/// build the block. Yield(2, block) stores state 2 and returns true. The next
					/// call sees 2, calls YieldDefault(1) and returns false, and state 1 returns
					/// false from then on. Exactly one node is produced.
					/// </summary>
					public override bool MoveNext() {
						switch (_state) {
							case 1:
								return false;
							case 2:
								YieldDefault(1);
								return false;
						}
						if (null == bossbundle) throw new System.ArgumentNullException("bossbundle");
						// The statement is recorded on the macro so the PLAYER lookup has a
						// starting node.
						self.__macro = bossbundle;
						block = new Block(LexicalInfo.Empty);
						// The order matters: loading must start before the wait loop checks
						// readiness.
						Statement[] statements = new Statement[2];

						loadInvocation = new MethodInvocationExpression(LexicalInfo.Empty);
						loadMember = new MemberReferenceExpression(LexicalInfo.Empty);
						loadMember.Name = "LoadBossBundles";
						loaderReference = new ReferenceExpression(LexicalInfo.Empty);
						loaderReference.Name = "ResourceLoader";
						loadMember.Target = loaderReference;
						loadInvocation.Target = loadMember;
						// Lift wraps the call expression as a standalone statement,
						// ResourceLoader.LoadBossBundles().
						statements[0] = Statement.Lift(loadInvocation);

						// A yield with a while modifier suspends repeatedly for as long as the
						// condition holds. Here that is until IsBossBundlesReady() returns true.
						yieldStatement = new YieldStatement(LexicalInfo.Empty);
						whileModifier = new StatementModifier(LexicalInfo.Empty);
						whileModifier.Type = StatementModifierType.While;
						notReady = new UnaryExpression(LexicalInfo.Empty);
						notReady.Operator = UnaryOperatorType.LogicalNot;
						readyInvocation = new MethodInvocationExpression(LexicalInfo.Empty);
						readyMember = new MemberReferenceExpression(LexicalInfo.Empty);
						readyMember.Name = "IsBossBundlesReady";
						// A second ResourceLoader reference node is built instead of reusing
						// loaderReference, so each node sits in one place in the tree.
						readyLoaderReference = new ReferenceExpression(LexicalInfo.Empty);
						readyLoaderReference.Name = "ResourceLoader";
						readyMember.Target = readyLoaderReference;
						readyInvocation.Target = readyMember;
						notReady.Operand = readyInvocation;
						whileModifier.Condition = notReady;
						yieldStatement.Modifier = whileModifier;
						statements[1] = Statement.Lift(yieldStatement);

						block.Statements = StatementCollection.FromArray(statements);
						// The two statements go out as a single Block node, which keeps the load
						// call and the wait loop together and in order.
						return Yield(2, block);
					}
				}
			}
		}

		[System.Serializable]
		public sealed class PosMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro {
			/// <summary>
			/// This is set by PosEnumerator at the start of expansion, and the PLAYER getter below
			/// depends on it.
			/// </summary>
			MacroStatement __macro;
			public PosMacro() {
			}
			public PosMacro(Boo.Lang.Compiler.CompilerContext context) : base(context) {
				if (null == context) { throw new System.ArgumentNullException("context"); }
			}
			protected override System.Collections.Generic.IEnumerable<Node> ExpandGeneratorImpl(MacroStatement pos) => new PosGenerator(pos, this);
			protected override Statement ExpandImpl(MacroStatement pos) => throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'pos' is using. Read BOO-1077 for more info.");

			private MacroStatement PLAYER {
				// This is the same lazy, cached PLAYER lookup as in BossbundleMacro, and it also
				// needs __macro to be set first.
				get { if (null == _PLAYER) _PLAYER = __macro.GetParentMacroByName("PLAYER"); return _PLAYER; }
			}

			private MacroStatement _PLAYER;

			[System.Serializable]
			internal sealed class PosGenerator : GenericGenerator<Node> {
				internal MacroStatement pos;
				internal PosMacro self;

				public PosGenerator(MacroStatement pos, PosMacro self_) {
					this.pos = pos;
					self = self_;
				}

				public override IEnumerator<Node> GetEnumerator() => new PosEnumerator(pos, self);

				[System.Serializable]
				internal sealed class PosEnumerator : GenericGeneratorEnumerator<Node>, System.Collections.IEnumerator {
					/// <summary>
					/// The arguments and their count are saved on the first call because the second
					/// call reads them to choose which assignment to build.
					/// </summary>
					internal ExpressionCollection arguments;
					internal int count;
					internal Expression index;
					internal ReferenceExpression charReference;
					internal ReferenceExpression getCharReference;
					internal MethodInvocationExpression getCharInvocation;
					internal BinaryExpression charAssignment;
					internal Expression x;
					internal Expression y;
					internal Expression z;
					internal ReferenceExpression vectorCharReference;
					internal MemberReferenceExpression vectorRootObjectMember;
					internal MethodInvocationExpression vectorRootObjectInvocation;
					internal MemberReferenceExpression vectorTransformMember;
					internal MemberReferenceExpression vectorLocalPositionMember;
					internal ReferenceExpression vector3Reference;
					internal MethodInvocationExpression vector3Invocation;
					internal BinaryExpression vectorAssignment;
					internal ReferenceExpression valueCharReference;
					internal MemberReferenceExpression valueRootObjectMember;
					internal MethodInvocationExpression valueRootObjectInvocation;
					internal MemberReferenceExpression valueTransformMember;
					internal MemberReferenceExpression valueLocalPositionMember;
					internal BinaryExpression valueAssignment;
					internal MacroStatement pos;
					internal PosMacro self;

					public PosEnumerator(MacroStatement pos, PosMacro self_) {
						this.pos = pos;
						self = self_;
					}

					/// <summary>
					/// The first call builds c = getChar(idx) and moves to state 2. The second call
					/// branches on the argument count and moves to 3 or 4, or throws. The next call
					/// finishes. For example, pos 0, 1.5, 0, 2 yields c = getChar(0), then
					/// c.rootObject().transform.localPosition = Vector3(1.5, 0, 2).
					/// </summary>
					public override bool MoveNext() {
						switch (_state) {
							case 1:
								return false;
							case 2:
								// With four arguments, the last three become the Vector3
								// components in order. Argument 0 was already used as the index.
								if (count == 4) {
									x = arguments[1];
									y = arguments[2];
									z = arguments[3];
									vectorAssignment = new BinaryExpression(LexicalInfo.Empty);
									vectorAssignment.Operator = BinaryOperatorType.Assign;
									vectorLocalPositionMember = new MemberReferenceExpression(LexicalInfo.Empty);
									vectorLocalPositionMember.Name = "localPosition";
									vectorTransformMember = new MemberReferenceExpression(LexicalInfo.Empty);
									vectorTransformMember.Name = "transform";
									vectorRootObjectInvocation = new MethodInvocationExpression(LexicalInfo.Empty);
									vectorRootObjectMember = new MemberReferenceExpression(LexicalInfo.Empty);
									vectorRootObjectMember.Name = "rootObject";
									vectorCharReference = new ReferenceExpression(LexicalInfo.Empty);
									// The name must match the local assigned in the first
									// statement, which is also named c.
									vectorCharReference.Name = "c";
									vectorRootObjectMember.Target = vectorCharReference;
									vectorRootObjectInvocation.Target = vectorRootObjectMember;
									vectorTransformMember.Target = vectorRootObjectInvocation;
									vectorLocalPositionMember.Target = vectorTransformMember;
									vectorAssignment.Left = vectorLocalPositionMember;
									vector3Invocation = new MethodInvocationExpression(LexicalInfo.Empty);
									vector3Reference = new ReferenceExpression(LexicalInfo.Empty);
									vector3Reference.Name = "Vector3";
									vector3Invocation.Target = vector3Reference;
									// Each component is lifted as an Expression before it is
									// placed into the Vector3 call arguments.
									vector3Invocation.Arguments = ExpressionCollection.FromArray(new Expression[]{Expression.Lift(x), Expression.Lift(y), Expression.Lift(z)});
									vectorAssignment.Right = vector3Invocation;
									return Yield(3, vectorAssignment);
								}
								// With two arguments, argument 1 is assigned unchanged as the
								// whole position. For example, pos 2, v yields c = getChar(2),
								// then ...localPosition = v.
								if (count == 2) {
									valueAssignment = new BinaryExpression(LexicalInfo.Empty);
									valueAssignment.Operator = BinaryOperatorType.Assign;
									valueLocalPositionMember = new MemberReferenceExpression(LexicalInfo.Empty);
									valueLocalPositionMember.Name = "localPosition";
									valueTransformMember = new MemberReferenceExpression(LexicalInfo.Empty);
									valueTransformMember.Name = "transform";
									valueRootObjectInvocation = new MethodInvocationExpression(LexicalInfo.Empty);
									valueRootObjectMember = new MemberReferenceExpression(LexicalInfo.Empty);
									valueRootObjectMember.Name = "rootObject";
									valueCharReference = new ReferenceExpression(LexicalInfo.Empty);
									valueCharReference.Name = "c";
									valueRootObjectMember.Target = valueCharReference;
									valueRootObjectInvocation.Target = valueRootObjectMember;
									valueTransformMember.Target = valueRootObjectInvocation;
									valueLocalPositionMember.Target = valueTransformMember;
									valueAssignment.Left = valueLocalPositionMember;
									valueAssignment.Right = Expression.Lift(arguments[1]);
									return Yield(4, valueAssignment);
								}
								// Counts of 1, 3, or more than 4 reach this line only on the
								// second call, after c = getChar(idx) has already been yielded.
								throw new System.Exception("pos takes arguments such as (idx,x,y,z) or (idx,vec3)");
							case 3:
							// Both assignment paths end the same way: a default yield, then no
							// more nodes.
							case 4:
								YieldDefault(1);
								return false;
						}
						// A null statement is rejected before anything is recorded or built.
						if (null == pos) throw new System.ArgumentNullException("pos");
						self.__macro = pos;
						arguments = pos.Arguments;
						count = arguments.Count;
						// With zero arguments this throws before any node is yielded. One argument
						// passes this check and then fails on the second step.
						if (count < 1) throw new System.Exception("too few arguments for pos");
						index = arguments[0];
						charAssignment = new BinaryExpression(LexicalInfo.Empty);
						charAssignment.Operator = BinaryOperatorType.Assign;
						charReference = new ReferenceExpression(LexicalInfo.Empty);
						// The generated code assigns to a local named c, and the second statement
						// reads it through its own c reference.
						charReference.Name = "c";
						charAssignment.Left = charReference;
						getCharInvocation = new MethodInvocationExpression(LexicalInfo.Empty);
						getCharReference = new ReferenceExpression(LexicalInfo.Empty);
						getCharReference.Name = "getChar";
						getCharInvocation.Target = getCharReference;
						getCharInvocation.Arguments = ExpressionCollection.FromArray(new Expression[]{Expression.Lift(index)});
						charAssignment.Right = getCharInvocation;
						// State 2 tells the next MoveNext call to build the position assignment.
						return Yield(2, charAssignment);
					}
				}
			}
		}

		[System.Serializable]
		public sealed partial class PosxzMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro {
			/// <summary>
			/// This holds the posxz statement being expanded and is the starting point for the
			/// PLAYER lookup below.
			/// </summary>
			MacroStatement __macro;
			public PosxzMacro() {
			}
			public PosxzMacro(Boo.Lang.Compiler.CompilerContext context) : base(context) {
				if (null == context) { throw new System.ArgumentNullException("context"); }
			}
			/// <summary>
			/// Like the other macros, expansion is lazy and goes through a generator built over the
			/// posxz statement.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Node> ExpandGeneratorImpl(MacroStatement posxz) => new PosxzGenerator(posxz, this);
			protected override Statement ExpandImpl(MacroStatement posxz) => throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'posxz' is using. Read BOO-1077 for more info.");

			private MacroStatement PLAYER {
				// This resolves and caches the enclosing PLAYER macro from __macro on first read,
				// so __macro must be set beforehand.
				get { if (null == _PLAYER) _PLAYER = __macro.GetParentMacroByName("PLAYER"); return _PLAYER; }
			}

			private MacroStatement _PLAYER;

			[System.Serializable]
			internal sealed partial class PosxzGenerator : GenericGenerator<Node> {
				internal MacroStatement posxz;
				internal PosxzMacro self;

				public PosxzGenerator(MacroStatement posxz, PosxzMacro self_) {
					this.posxz = posxz;
					self = self_;
				}

				/// <summary>
				/// A new PosxzEnumerator is built over the same statement and macro on every
				/// enumeration.
				/// </summary>
				public override IEnumerator<Node> GetEnumerator() => new PosxzEnumerator(posxz, self);
			}
		}
	}
}
