/*
 * Expands a set of scene-script macros into other macros or method calls at compile time. motloop,
 * cam, waitcam, kill and hide each check their argument count and produce one replacement node,
 * and show passes its statement to its enumerator. Every macro class returns a generator, and the
 * generator creates a fresh enumerator. That enumerator's first MoveNext validates the macro
 * statement, records it on the owning macro's __macro field, builds the node and yields it. The
 * next MoveNext ends the sequence, so each expansion yields one node. The output of waitcam
 * contains cam and wait macro statements, not final code.
 */
namespace ScenePlayer{
	public  sealed partial class PLAYERMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro{
		public  sealed partial class MotloopMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro{
			/// <summary>
			/// Keeps the motloop statement and its owning macro together, so each GetEnumerator
			/// call starts a separate expansion with its own enumerator state.
			/// </summary>
			[System.Serializable]
			internal  sealed class MotloopGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>{
				internal Boo.Lang.Compiler.Ast.MacroStatement macro;
				internal PLAYERMacro.MotloopMacro owner;
				public MotloopGenerator (Boo.Lang.Compiler.Ast.MacroStatement motloop, PLAYERMacro.MotloopMacro self_) {
					this.macro = motloop;
					this.owner = self_;
				}
				public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator() {
					return new PLAYERMacro.MotloopMacro.MotloopGenerator.MotloopEnumerator(this.macro, this.owner);
				}
				
				/// <summary>
				/// Holds the nodes built during one expansion in fields, so they stay reachable
				/// across the two MoveNext calls of the sequence.
				/// </summary>
				[System.Serializable]
				internal  sealed class MotloopEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator{
					internal Boo.Lang.Compiler.Ast.ExpressionCollection arguments;
					internal Boo.Lang.Compiler.Ast.IntegerLiteralExpression intArgument;
					internal Boo.Lang.Compiler.Ast.Expression motionArgument;
					internal Boo.Lang.Compiler.Ast.BoolLiteralExpression loopLiteral;
					internal Boo.Lang.Compiler.Ast.MacroStatement playMotion;
					internal Boo.Lang.Compiler.Ast.MacroStatement macro;
					internal PLAYERMacro.MotloopMacro owner;
					public MotloopEnumerator (Boo.Lang.Compiler.Ast.MacroStatement motloop, PLAYERMacro.MotloopMacro self_) {
						this.macro = motloop;
						this.owner = self_;
					}
					/// <summary>
					/// State 2 means the single node has already been yielded, so YieldDefault(1)
					/// moves to state 1 and returns false. State 1 also returns false. Any other
					/// state falls through to build the node.
					/// </summary>
					public override  bool MoveNext() {
						switch (this._state) {
							case 1:
								return false;
							case 2:
								this.YieldDefault(1);
								return false;
						}
						// The statement is checked before its Arguments are read. The exception
						// names the parameter motloop, matching the generator's constructor
						// argument.
						if (this.macro == (null)) {
							throw new System.ArgumentNullException("motloop");
						}
						// Stores the statement being expanded on the owning macro before
						// validation, so the owner refers to this statement even if a later check
						// throws.
						this.owner.__macro = this.macro;
						this.arguments = this.macro.Arguments;
						// The count must be exactly two. For example, "motloop 3, walk" passes,
						// while "motloop walk" or "motloop 3, walk, run" throws.
						if (this.arguments.Count != 2) {
							throw new System.Exception("motloop must take 2 arguments");
						}
						// The as-cast gives null for anything other than an integer literal node,
						// so a variable or computed value in first position is rejected by the
						// check that follows.
						this.intArgument = (this.arguments[0] as Boo.Lang.Compiler.Ast.IntegerLiteralExpression);
						this.motionArgument = this.arguments[1];
						if (this.intArgument == (null)) {
							throw new System.Exception("the 1st arg of motloop must be integer");
						}
						this.playMotion = new Boo.Lang.Compiler.Ast.MacroStatement(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						this.playMotion.Name = "PlayMotion";
						// The output argument order is the integer, then the motion, then a loop
						// flag. The two script arguments keep their positions.
						Boo.Lang.Compiler.Ast.Expression[] playMotionArguments = new Boo.Lang.Compiler.Ast.Expression[3];
						playMotionArguments[0] = Boo.Lang.Compiler.Ast.Expression.Lift(this.intArgument);
						playMotionArguments[1] = Boo.Lang.Compiler.Ast.Expression.Lift(this.motionArgument);
						// The third argument is always the literal true. So "motloop 3, walk"
						// expands to the macro statement PlayMotion 3, walk, true.
						this.loopLiteral = new Boo.Lang.Compiler.Ast.BoolLiteralExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						this.loopLiteral.Value = true;
						playMotionArguments[2] = this.loopLiteral;
						this.playMotion.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(playMotionArguments);
						// The generated macro statement gets an empty body because motloop itself
						// takes no block.
						this.playMotion.Body = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						// Yields the PlayMotion statement and sets state 2, so the following
						// MoveNext ends the sequence.
						return this.Yield(2, this.playMotion);
					}
				}
				
			}
			
		}
		
		/// <summary>
		/// Handles the cam macro. It takes one argument and rewrites the statement into a
		/// PlayCamera macro statement with that same argument.
		/// </summary>
		[System.Serializable]
		public  sealed class CamMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro{
			/// <summary>
			/// Set by the enumerator to the cam statement currently being expanded. The PLAYER
			/// lookup below starts from this statement.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement __macro;
			/// <summary>
			/// Caches the result of the parent lookup, so it runs once per macro instance.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement player;
			public CamMacro () {
			}
			/// <summary>
			/// This constructor requires a compiler context. The parameterless one exists for
			/// creation without a context.
			/// </summary>
			public CamMacro (Boo.Lang.Compiler.CompilerContext context) : base(context){
				if (context == (null)) {
					throw new System.ArgumentNullException("context");
				}
			}
			/// <summary>
			/// The real expansion path is this one. It returns a lazily run generator, so no
			/// validation happens until enumeration starts.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl (Boo.Lang.Compiler.Ast.MacroStatement cam) {
				return new PLAYERMacro.CamMacro.CamGenerator(cam, this);
			}
			
			/// <summary>
			/// The plain statement expansion is not supported for cam and always throws, so callers
			/// must use the generator form.
			/// </summary>
			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl (Boo.Lang.Compiler.Ast.MacroStatement cam) {
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax \'cam\' is usin" +
						"g. Read BOO-1077 for more info.");
			}
			
			/// <summary>
			/// Finds the nearest enclosing macro named PLAYER, starting from __macro, and caches
			/// it. It depends on __macro having been set by an enumerator's MoveNext first.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement PLAYER {
				get {
					if (this.player == (null)) {
						this.player = this.__macro.GetParentMacroByName("PLAYER");
					}
					return this.player;
				}
			}
			
			/// <summary>
			/// Keeps the cam statement and its owner so each enumeration builds its own PlayCamera
			/// node.
			/// </summary>
			[System.Serializable]
			internal  sealed class CamGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>{
				internal Boo.Lang.Compiler.Ast.MacroStatement macro;
				internal PLAYERMacro.CamMacro owner;
				public CamGenerator (Boo.Lang.Compiler.Ast.MacroStatement cam, PLAYERMacro.CamMacro self_) {
					this.macro = cam;
					this.owner = self_;
				}
				public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator() {
					return new PLAYERMacro.CamMacro.CamGenerator.CamEnumerator(this.macro, this.owner);
				}
				
				[System.Serializable]
				internal  sealed class CamEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator{
					internal Boo.Lang.Compiler.Ast.ExpressionCollection arguments;
					internal Boo.Lang.Compiler.Ast.Expression cameraArgument;
					internal Boo.Lang.Compiler.Ast.MacroStatement playCamera;
					internal Boo.Lang.Compiler.Ast.MacroStatement macro;
					internal PLAYERMacro.CamMacro owner;
					public CamEnumerator (Boo.Lang.Compiler.Ast.MacroStatement cam, PLAYERMacro.CamMacro self_) {
						this.macro = cam;
						this.owner = self_;
					}
					/// <summary>
					/// Uses the same two-step state pattern as motloop: the first call builds and
					/// yields, and state 2 or 1 ends the sequence.
					/// </summary>
					public override  bool MoveNext() {
						switch (this._state) {
							case 1:
								return false;
							case 2:
								this.YieldDefault(1);
								return false;
						}
						if (this.macro == (null)) {
							throw new System.ArgumentNullException("cam");
						}
						// Records the statement on the owner before the argument count is checked,
						// so PLAYER lookups resolve from this statement.
						this.owner.__macro = this.macro;
						this.arguments = this.macro.Arguments;
						// Exactly one argument is required. Zero arguments, or any count above
						// one, throws.
						if (this.arguments.Count != 1) {
							throw new System.Exception("cam must take 1 argument");
						}
						// The camera argument is passed through unchanged. Unlike waitcam, cam
						// does not run it through ResourcePath.
						this.cameraArgument = this.arguments[0];
						this.playCamera = new Boo.Lang.Compiler.Ast.MacroStatement(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						this.playCamera.Name = "PlayCamera";
						// For example, "cam intro" becomes the macro statement PlayCamera intro.
						this.playCamera.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Boo.Lang.Compiler.Ast.Expression[] {
									Boo.Lang.Compiler.Ast.Expression.Lift(this.cameraArgument)});
						this.playCamera.Body = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						// Yields PlayCamera and sets state 2, so the following MoveNext returns
						// false.
						return this.Yield(2, this.playCamera);
					}
				}
				
			}
			
		}
		
		/// <summary>
		/// Handles the waitcam macro. With no argument it waits on endcam. With one argument it
		/// first starts a camera on a path derived from that argument, then waits on endcam.
		/// </summary>
		[System.Serializable]
		public  sealed class WaitcamMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro{
			/// <summary>
			/// Set by the enumerator to the waitcam statement being expanded, and used as the
			/// starting point for the PLAYER lookup.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement __macro;
			private Boo.Lang.Compiler.Ast.MacroStatement player;
			public WaitcamMacro () {
			}
			public WaitcamMacro (Boo.Lang.Compiler.CompilerContext context) : base(context){
				if (context == (null)) {
					throw new System.ArgumentNullException("context");
				}
			}
			/// <summary>
			/// Returns a lazily run generator. Argument checks happen only when the generator is
			/// enumerated.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl (Boo.Lang.Compiler.Ast.MacroStatement waitcam) {
				return new PLAYERMacro.WaitcamMacro.WaitcamGenerator(waitcam, this);
			}
			
			/// <summary>
			/// The plain statement expansion always throws for waitcam, so only the generator path
			/// works.
			/// </summary>
			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl (Boo.Lang.Compiler.Ast.MacroStatement waitcam) {
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax \'waitcam\' is " +
						"using. Read BOO-1077 for more info.");
			}
			
			/// <summary>
			/// Searches upward from __macro for the enclosing PLAYER macro and caches the result.
			/// It needs __macro to have been set by MoveNext.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement PLAYER {
				get {
					if (this.player == (null)) {
						this.player = this.__macro.GetParentMacroByName("PLAYER");
					}
					return this.player;
				}
			}
			
			[System.Serializable]
			internal  sealed class WaitcamGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>{
				internal Boo.Lang.Compiler.Ast.MacroStatement macro;
				internal PLAYERMacro.WaitcamMacro owner;
				public WaitcamGenerator (Boo.Lang.Compiler.Ast.MacroStatement waitcam, PLAYERMacro.WaitcamMacro self_) {
					this.macro = waitcam;
					this.owner = self_;
				}
				public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator() {
					return new PLAYERMacro.WaitcamMacro.WaitcamGenerator.WaitcamEnumerator(this.macro, this.owner);
				}
				
				/// <summary>
				/// Builds either a single wait statement or a two-statement block. The yield state
				/// records which one was produced.
				/// </summary>
				[System.Serializable]
				internal  sealed class WaitcamEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator{
					internal Boo.Lang.Compiler.Ast.ExpressionCollection arguments;
					internal Boo.Lang.Compiler.Ast.ReferenceExpression waitOnlyEndcam;
					internal Boo.Lang.Compiler.Ast.MacroStatement waitOnly;
					internal Boo.Lang.Compiler.Ast.Expression cameraPath;
					internal Boo.Lang.Compiler.Ast.MacroStatement camStatement;
					internal Boo.Lang.Compiler.Ast.ReferenceExpression endcamReference;
					internal Boo.Lang.Compiler.Ast.MacroStatement waitStatement;
					internal Boo.Lang.Compiler.Ast.Block block;
					internal Boo.Lang.Compiler.Ast.MacroStatement macro;
					internal PLAYERMacro.WaitcamMacro owner;
					public WaitcamEnumerator (Boo.Lang.Compiler.Ast.MacroStatement waitcam, PLAYERMacro.WaitcamMacro self_) {
						this.macro = waitcam;
						this.owner = self_;
					}
					/// <summary>
					/// States 2 and 3 both mark that a node was already yielded, and both end the
					/// sequence through YieldDefault(1).
					/// </summary>
					public override  bool MoveNext() {
						switch (this._state) {
							case 1:
								return false;
							case 2:
							case 3:
								this.YieldDefault(1);
								return false;
						}
						if (this.macro == (null)) {
							throw new System.ArgumentNullException("waitcam");
						}
						// Records the statement on the owner before branching on the argument
						// count, so both branches see the same owner state.
						this.owner.__macro = this.macro;
						this.arguments = this.macro.Arguments;
						// With no arguments, "waitcam" expands to "wait endcam", where endcam is a
						// bare name reference and not a string.
						if (this.arguments.Count == 0) {
							this.waitOnly = new Boo.Lang.Compiler.Ast.MacroStatement(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
							this.waitOnly.Name = "wait";
							Boo.Lang.Compiler.Ast.Expression[] waitOnlyArguments = new Boo.Lang.Compiler.Ast.Expression[1];
							this.waitOnlyEndcam = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
							this.waitOnlyEndcam.Name = "endcam";
							waitOnlyArguments[0] = this.waitOnlyEndcam;
							this.waitOnly.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(waitOnlyArguments);
							this.waitOnly.Body = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
							// The wait-only branch yields with state 2.
							return this.Yield(2, this.waitOnly);
						}
						else {
							// The single-argument branch yields a Block, so the cam statement and
							// the wait statement are inserted in that order.
							if (this.arguments.Count == 1) {
								// The raw argument is converted through PLAYERMacro.ResourcePath
								// before use. This differs from cam, which takes its argument as
								// given.
								this.cameraPath = PLAYERMacro.ResourcePath(this.arguments[0]);
								this.block = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								// Holds exactly two statements. The cam statement must come first
								// so the camera is started before the wait on endcam.
								Boo.Lang.Compiler.Ast.Statement[] statements = new Boo.Lang.Compiler.Ast.Statement[2];
								this.camStatement = new Boo.Lang.Compiler.Ast.MacroStatement(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								this.camStatement.Name = "cam";
								this.camStatement.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Boo.Lang.Compiler.Ast.Expression[] {
											Boo.Lang.Compiler.Ast.Expression.Lift(this.cameraPath)});
								this.camStatement.Body = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								// Statement.Lift turns the cam macro statement into a statement
								// entry for the block.
								statements[0] = Boo.Lang.Compiler.Ast.Statement.Lift(this.camStatement);
								this.waitStatement = new Boo.Lang.Compiler.Ast.MacroStatement(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								this.waitStatement.Name = "wait";
								Boo.Lang.Compiler.Ast.Expression[] waitArguments = new Boo.Lang.Compiler.Ast.Expression[1];
								// Builds a new endcam reference node for this branch rather than
								// sharing one with the no-argument branch.
								this.endcamReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								this.endcamReference.Name = "endcam";
								waitArguments[0] = this.endcamReference;
								this.waitStatement.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(waitArguments);
								this.waitStatement.Body = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								statements[1] = Boo.Lang.Compiler.Ast.Statement.Lift(this.waitStatement);
								this.block.Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(statements);
								// For example, "waitcam shot1" yields a block holding "cam
								// ResourcePath(shot1)" followed by "wait endcam", with state 3.
								return this.Yield(3, this.block);
							}
							else {
								// Two or more arguments are rejected. Only zero or one argument is
								// accepted.
								throw new System.Exception("waitcam takes 0 or 1 argument");
							}
						}
					}
				}
				
			}
			
		}
		
		/// <summary>
		/// Handles the kill macro. It rewrites "kill x" into a call expression destroyChar(x) and
		/// not into another macro statement.
		/// </summary>
		[System.Serializable]
		public  sealed class KillMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro{
			/// <summary>
			/// Set by the enumerator to the kill statement being expanded, and used by the PLAYER
			/// lookup.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement __macro;
			private Boo.Lang.Compiler.Ast.MacroStatement player;
			public KillMacro () {
			}
			public KillMacro (Boo.Lang.Compiler.CompilerContext context) : base(context){
				if (context == (null)) {
					throw new System.ArgumentNullException("context");
				}
			}
			/// <summary>
			/// Returns the lazy generator, so the argument check runs only during enumeration.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl (Boo.Lang.Compiler.Ast.MacroStatement kill) {
				return new PLAYERMacro.KillMacro.KillGenerator(kill, this);
			}
			
			/// <summary>
			/// The plain statement expansion always throws for kill, so expansion depends on the
			/// generator path.
			/// </summary>
			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl (Boo.Lang.Compiler.Ast.MacroStatement kill) {
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax \'kill\' is using" +
						". Read BOO-1077 for more info.");
			}
			
			/// <summary>
			/// Finds and caches the enclosing PLAYER macro, starting from the statement stored in
			/// __macro.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement PLAYER {
				get {
					if (this.player == (null)) {
						this.player = this.__macro.GetParentMacroByName("PLAYER");
					}
					return this.player;
				}
			}
			
			[System.Serializable]
			internal  sealed class KillGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>{
				internal Boo.Lang.Compiler.Ast.MacroStatement macro;
				internal PLAYERMacro.KillMacro owner;
				public KillGenerator (Boo.Lang.Compiler.Ast.MacroStatement kill, PLAYERMacro.KillMacro self_) {
					this.macro = kill;
					this.owner = self_;
				}
				public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator() {
					return new PLAYERMacro.KillMacro.KillGenerator.KillEnumerator(this.macro, this.owner);
				}
				
				/// <summary>
				/// Builds one method invocation node per expansion and yields it.
				/// </summary>
				[System.Serializable]
				internal  sealed class KillEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator{
					internal Boo.Lang.Compiler.Ast.ExpressionCollection arguments;
					internal Boo.Lang.Compiler.Ast.ReferenceExpression destroyCharReference;
					internal Boo.Lang.Compiler.Ast.MethodInvocationExpression destroyCharCall;
					internal Boo.Lang.Compiler.Ast.MacroStatement macro;
					internal PLAYERMacro.KillMacro owner;
					public KillEnumerator (Boo.Lang.Compiler.Ast.MacroStatement kill, PLAYERMacro.KillMacro self_) {
						this.macro = kill;
						this.owner = self_;
					}
					/// <summary>
					/// Uses the same state handling as the other enumerators: build and yield once,
					/// then stop.
					/// </summary>
					public override  bool MoveNext() {
						switch (this._state) {
							case 1:
								return false;
							case 2:
								this.YieldDefault(1);
								return false;
						}
						if (this.macro == (null)) {
							throw new System.ArgumentNullException("kill");
						}
						this.owner.__macro = this.macro;
						this.arguments = this.macro.Arguments;
						// Exactly one argument is allowed. "kill" alone or "kill a, b" throws.
						if (this.arguments.Count != 1) {
							throw new System.Exception("kill takes 1 argument");
						}
						// The call target is a bare reference named destroyChar. Which method it
						// binds to is resolved later by name.
						this.destroyCharCall = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						this.destroyCharReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						this.destroyCharReference.Name = "destroyChar";
						this.destroyCharCall.Target = this.destroyCharReference;
						this.destroyCharCall.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Boo.Lang.Compiler.Ast.Expression[] {
									Boo.Lang.Compiler.Ast.Expression.Lift(this.arguments[0])});
						// Yields the expression destroyChar(x) directly, with state 2, instead of
						// a statement wrapping it.
						return this.Yield(2, this.destroyCharCall);
					}
				}
				
			}
			
		}
		
		/// <summary>
		/// Handles the hide macro. It rewrites "hide x" into the call enableChar(x, false).
		/// </summary>
		[System.Serializable]
		public  sealed class HideMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro{
			/// <summary>
			/// Set by the enumerator to the hide statement being expanded, and used as the start of
			/// the PLAYER lookup.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement __macro;
			private Boo.Lang.Compiler.Ast.MacroStatement player;
			public HideMacro () {
			}
			public HideMacro (Boo.Lang.Compiler.CompilerContext context) : base(context){
				if (context == (null)) {
					throw new System.ArgumentNullException("context");
				}
			}
			/// <summary>
			/// Returns the lazy generator. No checks run until it is enumerated.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl (Boo.Lang.Compiler.Ast.MacroStatement hide) {
				return new PLAYERMacro.HideMacro.HideGenerator(hide, this);
			}
			
			/// <summary>
			/// The plain statement expansion always throws for hide.
			/// </summary>
			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl (Boo.Lang.Compiler.Ast.MacroStatement hide) {
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax \'hide\' is using" +
						". Read BOO-1077 for more info.");
			}
			
			/// <summary>
			/// Finds and caches the enclosing PLAYER macro from __macro, which must already have
			/// been set.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement PLAYER {
				get {
					if (this.player == (null)) {
						this.player = this.__macro.GetParentMacroByName("PLAYER");
					}
					return this.player;
				}
			}
			
			[System.Serializable]
			internal  sealed class HideGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>{
				internal Boo.Lang.Compiler.Ast.MacroStatement macro;
				internal PLAYERMacro.HideMacro owner;
				public HideGenerator (Boo.Lang.Compiler.Ast.MacroStatement hide, PLAYERMacro.HideMacro self_) {
					this.macro = hide;
					this.owner = self_;
				}
				public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator() {
					return new PLAYERMacro.HideMacro.HideGenerator.HideEnumerator(this.macro, this.owner);
				}
				
				[System.Serializable]
				internal  sealed class HideEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator{
					internal Boo.Lang.Compiler.Ast.ExpressionCollection arguments;
					internal Boo.Lang.Compiler.Ast.ReferenceExpression enableCharReference;
					internal Boo.Lang.Compiler.Ast.BoolLiteralExpression falseLiteral;
					internal Boo.Lang.Compiler.Ast.MethodInvocationExpression enableCharCall;
					internal Boo.Lang.Compiler.Ast.MacroStatement macro;
					internal PLAYERMacro.HideMacro owner;
					public HideEnumerator (Boo.Lang.Compiler.Ast.MacroStatement hide, PLAYERMacro.HideMacro self_) {
						this.macro = hide;
						this.owner = self_;
					}
					/// <summary>
					/// Builds and yields one invocation, then ends the sequence on the next call.
					/// </summary>
					public override  bool MoveNext() {
						switch (this._state) {
							case 1:
								return false;
							case 2:
								this.YieldDefault(1);
								return false;
						}
						if (this.macro == (null)) {
							throw new System.ArgumentNullException("hide");
						}
						this.owner.__macro = this.macro;
						this.arguments = this.macro.Arguments;
						// Exactly one argument is required. Other counts throw before any node is
						// built.
						if (this.arguments.Count != 1) {
							throw new System.Exception("hide takes 1 argument");
						}
						this.enableCharCall = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						this.enableCharReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						this.enableCharReference.Name = "enableChar";
						this.enableCharCall.Target = this.enableCharReference;
						// Two arguments are passed: the script's single argument, then a literal
						// false.
						Boo.Lang.Compiler.Ast.Expression[] enableCharArguments = new Boo.Lang.Compiler.Ast.Expression[2];
						enableCharArguments[0] = Boo.Lang.Compiler.Ast.Expression.Lift(this.arguments[0]);
						this.falseLiteral = new Boo.Lang.Compiler.Ast.BoolLiteralExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						// The fixed false is what makes this a hide. For example, "hide guard"
						// becomes enableChar(guard, false).
						this.falseLiteral.Value = false;
						enableCharArguments[1] = this.falseLiteral;
						this.enableCharCall.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(enableCharArguments);
						// Yields the invocation expression with state 2.
						return this.Yield(2, this.enableCharCall);
					}
				}
				
			}
			
		}
		
		[System.Serializable]
		public  sealed partial class ShowMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro{
			/// <summary>
			/// Set to the show statement being expanded, and used as the start of the PLAYER
			/// lookup.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement __macro;
			private Boo.Lang.Compiler.Ast.MacroStatement player;
			public ShowMacro () {
			}
			/// <summary>
			/// The context overload rejects a null context. The parameterless constructor does not
			/// take one.
			/// </summary>
			public ShowMacro (Boo.Lang.Compiler.CompilerContext context) : base(context){
				if (context == (null)) {
					throw new System.ArgumentNullException("context");
				}
			}
			/// <summary>
			/// Returns the generator for show. Its validation and output come from ShowEnumerator.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl (Boo.Lang.Compiler.Ast.MacroStatement show) {
				return new PLAYERMacro.ShowMacro.ShowGenerator(show, this);
			}
			
			/// <summary>
			/// The plain statement expansion always throws for show, as it does for the other
			/// macros here.
			/// </summary>
			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl (Boo.Lang.Compiler.Ast.MacroStatement show) {
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax \'show\' is using" +
						". Read BOO-1077 for more info.");
			}
			
			/// <summary>
			/// Searches upward from __macro for the enclosing PLAYER macro and caches the first
			/// result.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement PLAYER {
				get {
					if (this.player == (null)) {
						this.player = this.__macro.GetParentMacroByName("PLAYER");
					}
					return this.player;
				}
			}
			
			[System.Serializable]
			internal  sealed partial class ShowGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>{
				/// <summary>
				/// Each enumeration receives the stored show statement and its owning macro.
				/// </summary>
				internal Boo.Lang.Compiler.Ast.MacroStatement macro;
				internal PLAYERMacro.ShowMacro owner;
				public ShowGenerator (Boo.Lang.Compiler.Ast.MacroStatement show, PLAYERMacro.ShowMacro self_) {
					this.macro = show;
					this.owner = self_;
				}
				public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator() {
					// The enumerator for show is ShowEnumerator, in PLAYERMacro.Life.cs.
					return new PLAYERMacro.ShowMacro.ShowGenerator.ShowEnumerator(this.macro, this.owner);
				}
			}
			
		}
		
	}
	
}
