/*
 * Boo compiler macros nested in PLAYERMacro that rewrite a posxz or rot statement into plain
 * assignments on a character's transform. Each macro's ExpandGeneratorImpl returns a generator,
 * and the generator's enumerator does the work on its first MoveNext: it checks the argument
 * count, records the statement on the owning macro, and yields one Block holding c =
 * getChar(character) followed by an assignment to c.rootObject().transform.localPosition or
 * localEulerAngles from a Vector3 built from the remaining arguments. Later MoveNext calls yield
 * nothing. The owner's __macro field, set during that first MoveNext, is what its PLAYER property
 * starts from when it looks for the enclosing PLAYER macro statement. The rot and roty macros
 * throw from ExpandImpl, so they expand only through the generator path.
 */
using Boo.Lang.Compiler.Ast;

namespace ScenePlayer {
	
	public sealed partial class PLAYERMacro : global::Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro {
		
		public sealed partial class PosxzMacro : global::Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro {
			
			internal sealed partial class PosxzGenerator : global::Boo.Lang.GenericGenerator<global::Boo.Lang.Compiler.Ast.Node> {
				
				/// <summary>
				/// Builds the posxz expansion as a one-shot state machine. Every argument and every
				/// AST node it creates is kept in a field rather than a local, and the shared owner
				/// is updated as a side effect.
				/// </summary>
				[global::System.Serializable]
				internal sealed class PosxzEnumerator : global::Boo.Lang.GenericGeneratorEnumerator<global::Boo.Lang.Compiler.Ast.Node>, global::System.Collections.IEnumerator {
					
					/// <summary>
					/// Read once at the start of MoveNext; posxz requires exactly three entries:
					/// character, x and z.
					/// </summary>
					internal global::Boo.Lang.Compiler.Ast.ExpressionCollection arguments;
					
					internal int argumentCount;
					
					/// <summary>
					/// The three caller-written expressions. Each is copied into the generated tree
					/// through Expression.Lift: the character goes to getChar, and x and z become
					/// the first and third Vector3 components.
					/// </summary>
					internal global::Boo.Lang.Compiler.Ast.Expression characterArgument;
					
					internal global::Boo.Lang.Compiler.Ast.Expression xArgument;
					
					internal global::Boo.Lang.Compiler.Ast.Expression zArgument;
					
					/// <summary>
					/// characterTarget, getCharReference, getCharCall and characterAssignment
					/// together form the first generated statement, c = getChar(characterArgument).
					/// </summary>
					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression characterTarget;
					
					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression getCharReference;
					
					internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression getCharCall;
					
					internal global::Boo.Lang.Compiler.Ast.BinaryExpression characterAssignment;
					
					/// <summary>
					/// characterReference through localPositionReference form the left side
					/// c.rootObject().transform.localPosition. characterReference is a separate
					/// node from characterTarget, but it names the same local c.
					/// </summary>
					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression characterReference;
					
					internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression rootObjectReference;
					
					internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression rootObjectCall;
					
					internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression transformReference;
					
					internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression localPositionReference;
					
					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression vector3Reference;
					
					/// <summary>
					/// The fixed middle Vector3 component, so posxz always writes 0 for y and takes
					/// no y argument.
					/// </summary>
					internal global::Boo.Lang.Compiler.Ast.IntegerLiteralExpression zeroLiteral;
					
					internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression vector3Call;
					
					internal global::Boo.Lang.Compiler.Ast.BinaryExpression positionAssignment;
					
					internal global::Boo.Lang.Compiler.Ast.Block body;
					
					/// <summary>
					/// The statement being expanded and the PosxzMacro instance that receives it in
					/// its __macro field.
					/// </summary>
					internal global::Boo.Lang.Compiler.Ast.MacroStatement macro;
					
					internal PLAYERMacro.PosxzMacro owner;
					
					public PosxzEnumerator(global::Boo.Lang.Compiler.Ast.MacroStatement posxz, PLAYERMacro.PosxzMacro self_) {
						this.macro = posxz;
						this.owner = self_;
					}
					
					/// <summary>
					/// State 2 means the block has already been yielded, so the next call moves to
					/// state 1 through YieldDefault and returns false; state 1 returns false on
					/// every later call. Any other state runs the build below and yields the block
					/// with state 2. A consumer therefore sees exactly one Node per enumerator.
					/// </summary>
					public override bool MoveNext() {
						switch (this._state) {
							case 1:
								return false;
							case 2:
								this.YieldDefault(1);
								return false;
						}
						// The exception names the parameter posxz, which is the statement passed
						// to the constructor.
						if ((this.macro == null)) {
							throw new global::System.ArgumentNullException("posxz");
						}
						// Stored before the count check, so the owner's __macro points at this
						// statement even when the check below throws.
						this.owner.__macro = this.macro;
						this.arguments = this.macro.Arguments;
						this.argumentCount = this.arguments.Count;
						// A statement such as posxz hero, 2 has a count of 2 and throws here, and
						// four or more arguments throw as well. Nothing is yielded in either case.
						if ((3 != this.argumentCount)) {
							throw new global::System.Exception("posxz takes 3 arguments");
						}
						this.characterArgument = this.arguments[0];
						this.xArgument = this.arguments[1];
						this.zArgument = this.arguments[2];
						
						// Traced example: posxz hero, 1.5, 2 produces a block with c =
						// getChar(hero) and then c.rootObject().transform.localPosition =
						// Vector3(1.5, 0, 2).
						this.body = new Block(LexicalInfo.Empty);
						
						this.characterAssignment = new BinaryExpression(LexicalInfo.Empty);
						this.characterAssignment.Operator = BinaryOperatorType.Assign;
						this.characterTarget = new ReferenceExpression(LexicalInfo.Empty);
						this.characterTarget.Name = "c";
						this.characterAssignment.Left = this.characterTarget;
						this.getCharCall = new MethodInvocationExpression(LexicalInfo.Empty);
						this.getCharReference = new ReferenceExpression(LexicalInfo.Empty);
						this.getCharReference.Name = "getChar";
						this.getCharCall.Target = this.getCharReference;
						// The character expression is passed through unchanged as getChar's only
						// argument.
						this.getCharCall.Arguments = ExpressionCollection.FromArray(new Expression[] {
									Expression.Lift(this.characterArgument)});
						this.characterAssignment.Right = this.getCharCall;
						
						this.positionAssignment = new BinaryExpression(LexicalInfo.Empty);
						this.positionAssignment.Operator = BinaryOperatorType.Assign;
						this.localPositionReference = new MemberReferenceExpression(LexicalInfo.Empty);
						this.localPositionReference.Name = "localPosition";
						this.transformReference = new MemberReferenceExpression(LexicalInfo.Empty);
						this.transformReference.Name = "transform";
						this.rootObjectCall = new MethodInvocationExpression(LexicalInfo.Empty);
						this.rootObjectReference = new MemberReferenceExpression(LexicalInfo.Empty);
						this.rootObjectReference.Name = "rootObject";
						this.characterReference = new ReferenceExpression(LexicalInfo.Empty);
						// Must stay "c" to match characterTarget's name, or the second statement
						// would read a different variable from the one the first assigns.
						this.characterReference.Name = "c";
						// The member chain is wired from the inside out: c becomes the target of
						// rootObject, the rootObject() call becomes the target of transform, and
						// transform becomes the target of localPosition.
						this.rootObjectReference.Target = this.characterReference;
						this.rootObjectCall.Target = this.rootObjectReference;
						this.transformReference.Target = this.rootObjectCall;
						this.localPositionReference.Target = this.transformReference;
						this.positionAssignment.Left = this.localPositionReference;
						this.vector3Call = new MethodInvocationExpression(LexicalInfo.Empty);
						this.vector3Reference = new ReferenceExpression(LexicalInfo.Empty);
						this.vector3Reference.Name = "Vector3";
						this.vector3Call.Target = this.vector3Reference;
						Expression liftedX = Expression.Lift(this.xArgument);
						this.zeroLiteral = new IntegerLiteralExpression(LexicalInfo.Empty);
						// Value 0 with IsLong false gives a plain integer literal rather than a
						// long one.
						this.zeroLiteral.Value = 0L;
						this.zeroLiteral.IsLong = false;
						// Argument order fixes the axes: x first, the zero literal as y, then z.
						this.vector3Call.Arguments = ExpressionCollection.FromArray(new Expression[] {
									liftedX,
									this.zeroLiteral,
									Expression.Lift(this.zArgument)});
						this.positionAssignment.Right = this.vector3Call;
						
						this.body.Statements = StatementCollection.FromArray(new Statement[] {
									Statement.Lift(this.characterAssignment),
									Statement.Lift(this.positionAssignment)});
						// Stores the body as the current node, sets state 2 and reports that an
						// element is available.
						return this.Yield(2, this.body);
					}
				}
			}
		}
		
		/// <summary>
		/// Expands rot character, x, y, z into c = getChar(character) followed by
		/// c.rootObject().transform.localEulerAngles = Vector3(x, y, z).
		/// </summary>
		[System.Serializable]
		public sealed class RotMacro : global::Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro {
			
			/// <summary>
			/// The statement currently being expanded. RotEnumerator.MoveNext assigns it; neither
			/// constructor does.
			/// </summary>
			private global::Boo.Lang.Compiler.Ast.MacroStatement __macro;
			
			/// <summary>
			/// Cache for the PLAYER property below.
			/// </summary>
			private global::Boo.Lang.Compiler.Ast.MacroStatement parentPlayer;
			
			
			public RotMacro() {
			}
			
			/// <summary>
			/// Rejects a null context with ArgumentNullException after the base constructor has
			/// received it.
			/// </summary>
			public RotMacro(global::Boo.Lang.Compiler.CompilerContext context) : 
					base(context) {
				if ((context == null)) {
					throw new global::System.ArgumentNullException("context");
				}
			}
			
			/// <summary>
			/// Only wraps the statement and this macro; no nodes are built until the returned
			/// generator is enumerated.
			/// </summary>
			protected override global::System.Collections.Generic.IEnumerable<global::Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(global::Boo.Lang.Compiler.Ast.MacroStatement rot) {
				return new global::ScenePlayer.PLAYERMacro.RotMacro.RotGenerator(rot, this);
			}
			
			/// <summary>
			/// Always throws, so rot expands only through ExpandGeneratorImpl.
			/// </summary>
			protected override global::Boo.Lang.Compiler.Ast.Statement ExpandImpl(global::Boo.Lang.Compiler.Ast.MacroStatement rot) {
				throw new global::System.NotImplementedException("Boo installed version is older than the new macro syntax \'rot\' is using. Read BOO-1077 for more info.");
			}
			
			/// <summary>
			/// Looks up the nearest enclosing macro named PLAYER, starting from __macro, and caches
			/// the result. A null result is not cached, so the next read repeats the lookup. This
			/// works only once MoveNext has set __macro.
			/// </summary>
			private global::Boo.Lang.Compiler.Ast.MacroStatement PLAYER {
				get {
					if ((this.parentPlayer == null)) {
						this.parentPlayer = this.__macro.GetParentMacroByName("PLAYER");
					}
					return this.parentPlayer;
				}
			}
			
			/// <summary>
			/// Holds the statement and owner for the enumerators it creates; it builds nothing
			/// itself.
			/// </summary>
			[global::System.Serializable]
			internal sealed class RotGenerator : global::Boo.Lang.GenericGenerator<global::Boo.Lang.Compiler.Ast.Node> {
				
				internal global::Boo.Lang.Compiler.Ast.MacroStatement macro;
				
				internal PLAYERMacro.RotMacro owner;
				
				public RotGenerator(global::Boo.Lang.Compiler.Ast.MacroStatement rot, PLAYERMacro.RotMacro self_) {
					this.macro = rot;
					this.owner = self_;
				}
				
				/// <summary>
				/// Each call returns a fresh enumerator, so enumerating twice rebuilds the block
				/// and assigns owner.__macro again.
				/// </summary>
				public override global::System.Collections.Generic.IEnumerator<global::Boo.Lang.Compiler.Ast.Node> GetEnumerator() {
					return new global::ScenePlayer.PLAYERMacro.RotMacro.RotGenerator.RotEnumerator(macro, owner);
				}
				
				/// <summary>
				/// Follows the same one-shot pattern as PosxzEnumerator, but with four arguments
				/// and no literal node: all three Vector3 components come from the caller.
				/// </summary>
				[global::System.Serializable]
				internal sealed class RotEnumerator : global::Boo.Lang.GenericGeneratorEnumerator<global::Boo.Lang.Compiler.Ast.Node>, global::System.Collections.IEnumerator {
					
					internal global::Boo.Lang.Compiler.Ast.ExpressionCollection arguments;
					
					internal int argumentCount;
					
					/// <summary>
					/// The caller's character, x, y and z expressions, in argument order.
					/// </summary>
					internal global::Boo.Lang.Compiler.Ast.Expression characterArgument;
					
					internal global::Boo.Lang.Compiler.Ast.Expression xArgument;
					
					internal global::Boo.Lang.Compiler.Ast.Expression yArgument;
					
					internal global::Boo.Lang.Compiler.Ast.Expression zArgument;
					
					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression characterTarget;
					
					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression getCharReference;
					
					internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression getCharCall;
					
					internal global::Boo.Lang.Compiler.Ast.BinaryExpression characterAssignment;
					
					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression characterReference;
					
					internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression rootObjectReference;
					
					internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression rootObjectCall;
					
					internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression transformReference;
					
					internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression localEulerAnglesReference;
					
					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression vector3Reference;
					
					internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression vector3Call;
					
					/// <summary>
					/// The second statement, assigning the Vector3 to
					/// c.rootObject().transform.localEulerAngles.
					/// </summary>
					internal global::Boo.Lang.Compiler.Ast.BinaryExpression rotationAssignment;
					
					internal global::Boo.Lang.Compiler.Ast.Block body;
					
					internal global::Boo.Lang.Compiler.Ast.MacroStatement macro;
					
					internal PLAYERMacro.RotMacro owner;
					
					public RotEnumerator(global::Boo.Lang.Compiler.Ast.MacroStatement rot, PLAYERMacro.RotMacro self_) {
						this.macro = rot;
						this.owner = self_;
					}
					
					/// <summary>
					/// Same state handling as posxz: one yielded block, then false on every later
					/// call.
					/// </summary>
					public override bool MoveNext() {
						switch (this._state) {
							case 1:
								return false;
							case 2:
								this.YieldDefault(1);
								return false;
						}
						if ((this.macro == null)) {
							throw new global::System.ArgumentNullException("rot");
						}
						// Set before the count check so the owner's PLAYER lookup can start from
						// this statement.
						this.owner.__macro = this.macro;
						this.arguments = this.macro.Arguments;
						this.argumentCount = this.arguments.Count;
						// For example, rot hero, 0, 90, 0 yields c = getChar(hero);
						// c.rootObject().transform.localEulerAngles = Vector3(0, 90, 0), while rot
						// hero, 90 throws and yields nothing.
						if ((4 != this.argumentCount)) {
							throw new global::System.Exception("rot takes 4 arguments");
						}
						this.characterArgument = this.arguments[0];
						this.xArgument = this.arguments[1];
						this.yArgument = this.arguments[2];
						this.zArgument = this.arguments[3];
						
						this.body = new Block(LexicalInfo.Empty);
						
						this.characterAssignment = new BinaryExpression(LexicalInfo.Empty);
						this.characterAssignment.Operator = BinaryOperatorType.Assign;
						this.characterTarget = new ReferenceExpression(LexicalInfo.Empty);
						this.characterTarget.Name = "c";
						this.characterAssignment.Left = this.characterTarget;
						this.getCharCall = new MethodInvocationExpression(LexicalInfo.Empty);
						this.getCharReference = new ReferenceExpression(LexicalInfo.Empty);
						this.getCharReference.Name = "getChar";
						this.getCharCall.Target = this.getCharReference;
						this.getCharCall.Arguments = ExpressionCollection.FromArray(new Expression[] {
									Expression.Lift(this.characterArgument)});
						this.characterAssignment.Right = this.getCharCall;
						
						this.rotationAssignment = new BinaryExpression(LexicalInfo.Empty);
						this.rotationAssignment.Operator = BinaryOperatorType.Assign;
						this.localEulerAnglesReference = new MemberReferenceExpression(LexicalInfo.Empty);
						this.localEulerAnglesReference.Name = "localEulerAngles";
						this.transformReference = new MemberReferenceExpression(LexicalInfo.Empty);
						this.transformReference.Name = "transform";
						this.rootObjectCall = new MethodInvocationExpression(LexicalInfo.Empty);
						this.rootObjectReference = new MemberReferenceExpression(LexicalInfo.Empty);
						this.rootObjectReference.Name = "rootObject";
						this.characterReference = new ReferenceExpression(LexicalInfo.Empty);
						// Must match characterTarget's "c" so that both statements refer to one
						// local.
						this.characterReference.Name = "c";
						this.rootObjectReference.Target = this.characterReference;
						this.rootObjectCall.Target = this.rootObjectReference;
						this.transformReference.Target = this.rootObjectCall;
						// The chain is wired inside out, as in posxz, ending at localEulerAngles
						// instead of localPosition.
						this.localEulerAnglesReference.Target = this.transformReference;
						this.rotationAssignment.Left = this.localEulerAnglesReference;
						this.vector3Call = new MethodInvocationExpression(LexicalInfo.Empty);
						this.vector3Reference = new ReferenceExpression(LexicalInfo.Empty);
						this.vector3Reference.Name = "Vector3";
						this.vector3Call.Target = this.vector3Reference;
						// Unlike posxz, every component is a lifted caller expression, in x, y, z
						// order.
						this.vector3Call.Arguments = ExpressionCollection.FromArray(new Expression[] {
									Expression.Lift(this.xArgument),
									Expression.Lift(this.yArgument),
									Expression.Lift(this.zArgument)});
						this.rotationAssignment.Right = this.vector3Call;
						
						this.body.Statements = StatementCollection.FromArray(new Statement[] {
									Statement.Lift(this.characterAssignment),
									Statement.Lift(this.rotationAssignment)});
						// Yields the two-statement block and moves to state 2.
						return this.Yield(2, this.body);
					}
				}
			}
		}
		
		[System.Serializable]
		public sealed partial class RotyMacro : global::Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro {
			
			/// <summary>
			/// The statement whose ancestors PLAYER searches.
			/// </summary>
			private global::Boo.Lang.Compiler.Ast.MacroStatement __macro;
			
			/// <summary>
			/// Cache for the PLAYER property below.
			/// </summary>
			private global::Boo.Lang.Compiler.Ast.MacroStatement parentPlayer;
			
			
			public RotyMacro() {
			}
			
			/// <summary>
			/// Rejects a null context with ArgumentNullException.
			/// </summary>
			public RotyMacro(global::Boo.Lang.Compiler.CompilerContext context) : 
					base(context) {
				if ((context == null)) {
					throw new global::System.ArgumentNullException("context");
				}
			}
			
			/// <summary>
			/// The roty expansion is delegated to RotyGenerator. Its enumerator RotyEnumerator steps
			/// through RotyNodes.
			/// </summary>
			protected override global::System.Collections.Generic.IEnumerable<global::Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(global::Boo.Lang.Compiler.Ast.MacroStatement roty) {
				// Each call wraps this statement and macro in a new RotyGenerator.
				return new global::ScenePlayer.PLAYERMacro.RotyMacro.RotyGenerator(roty, this);
			}
			
			/// <summary>
			/// Always throws, so roty expands only through ExpandGeneratorImpl.
			/// </summary>
			protected override global::Boo.Lang.Compiler.Ast.Statement ExpandImpl(global::Boo.Lang.Compiler.Ast.MacroStatement roty) {
				throw new global::System.NotImplementedException("Boo installed version is older than the new macro syntax \'roty\' is using. Read BOO-1077 for more info.");
			}
			
			/// <summary>
			/// Same lazy lookup as RotMacro's PLAYER: it starts from __macro and caches only a
			/// non-null result.
			/// </summary>
			private global::Boo.Lang.Compiler.Ast.MacroStatement PLAYER {
				get {
					if ((this.parentPlayer == null)) {
						this.parentPlayer = this.__macro.GetParentMacroByName("PLAYER");
					}
					return this.parentPlayer;
				}
			}
			
			[global::System.Serializable]
			internal sealed partial class RotyGenerator : global::Boo.Lang.GenericGenerator<global::Boo.Lang.Compiler.Ast.Node> {
				
				internal global::Boo.Lang.Compiler.Ast.MacroStatement macro;
				
				internal PLAYERMacro.RotyMacro owner;
				
				/// <summary>
				/// Stores only the statement and owner, which later go to each enumerator.
				/// </summary>
				public RotyGenerator(global::Boo.Lang.Compiler.Ast.MacroStatement roty, PLAYERMacro.RotyMacro self_) {
					this.macro = roty;
					this.owner = self_;
				}
				
				/// <summary>
				/// A new RotyEnumerator for each enumeration, sharing the same statement and owner.
				/// </summary>
				public override global::System.Collections.Generic.IEnumerator<global::Boo.Lang.Compiler.Ast.Node> GetEnumerator() {
					return new global::ScenePlayer.PLAYERMacro.RotyMacro.RotyGenerator.RotyEnumerator(macro, owner);
				}
				
				[global::System.Serializable]
				internal sealed partial class RotyEnumerator : global::Boo.Lang.GenericGeneratorEnumerator<global::Boo.Lang.Compiler.Ast.Node>, global::System.Collections.IEnumerator {
					
					/// <summary>
					/// The field set parallels RotEnumerator's, except that a single angleArgument
					/// replaces the x, y and z arguments and two IntegerLiteralExpression fields
					/// are added.
					/// </summary>
					internal global::Boo.Lang.Compiler.Ast.ExpressionCollection arguments;
					
					internal int argumentCount;
					
					internal global::Boo.Lang.Compiler.Ast.Expression characterArgument;
					
					/// <summary>
					/// The second caller-written expression slot, stored alongside
					/// characterArgument.
					/// </summary>
					internal global::Boo.Lang.Compiler.Ast.Expression angleArgument;
					
					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression characterTarget;
					
					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression getCharReference;
					
					internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression getCharCall;
					
					internal global::Boo.Lang.Compiler.Ast.BinaryExpression characterAssignment;
					
					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression characterReference;
					
					internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression rootObjectReference;
					
					internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression rootObjectCall;
					
					internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression transformReference;
					
					internal global::Boo.Lang.Compiler.Ast.MemberReferenceExpression localEulerAnglesReference;
					
					internal global::Boo.Lang.Compiler.Ast.ReferenceExpression vector3Reference;
					
					/// <summary>
					/// Two separate integer literal nodes, one for each name, rather than one
					/// shared node.
					/// </summary>
					internal global::Boo.Lang.Compiler.Ast.IntegerLiteralExpression xZeroLiteral;
					
					internal global::Boo.Lang.Compiler.Ast.IntegerLiteralExpression zZeroLiteral;
					
					internal global::Boo.Lang.Compiler.Ast.MethodInvocationExpression vector3Call;
					
					internal global::Boo.Lang.Compiler.Ast.BinaryExpression rotationAssignment;
					
					internal global::Boo.Lang.Compiler.Ast.Block body;
					
					internal global::Boo.Lang.Compiler.Ast.MacroStatement macro;
					
					internal PLAYERMacro.RotyMacro owner;
					
					/// <summary>
					/// The macro statement and its owner are stored in the same way rot's enumerator
					/// stores them.
					/// </summary>
					public RotyEnumerator(global::Boo.Lang.Compiler.Ast.MacroStatement roty, PLAYERMacro.RotyMacro self_) {
						this.macro = roty;
						this.owner = self_;
					}
				}
			}
		}
	}
}
