/*
 * Expands the scene-script macros killeff, sound, bgm and bossmainbgm, all nested under
 * PLAYERMacro, into compiler AST nodes. Each macro class returns a lazy generator from
 * ExpandGeneratorImpl. Every GetEnumerator call on that generator makes a fresh Enumerator, and
 * its MoveNext checks the macro statement's arguments, stores the statement on the owning macro
 * instance, and yields the replacement node. For killeff, sound and bgm the result is one node:
 * killeff becomes a call to EraseAllEffects, sound becomes an EmitSound macro statement carrying a
 * resolved path and a volume, and bgm becomes a call to BgmStart with the path and a loop flag.
 * The older ExpandImpl entry point always throws, so these macros expand only through the
 * generator path.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Compiler.Ast;
using Boo.Lang.Compiler;
namespace ScenePlayer {
	public sealed partial class PLAYERMacro :
	Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
	{
		public sealed partial class KilleffMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			/// <summary>
			/// Lazy sequence for one killeff statement: it keeps the statement and the owning macro
			/// and does no work until enumerated. Each GetEnumerator call starts a new Enumerator,
			/// so enumerating twice builds a new EraseAllEffects node each time.
			/// </summary>
			[System.Serializable]
			internal sealed class KilleffGenerator :
			Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
			{
				internal Boo.Lang.Compiler.Ast.MacroStatement killeff;
				
				internal ScenePlayer.PLAYERMacro.KilleffMacro self;
				
				public KilleffGenerator (Boo.Lang.Compiler.Ast.MacroStatement killeff, ScenePlayer.PLAYERMacro.KilleffMacro   self_) : base ()
				{
					this.killeff = killeff;
					this.self = self_;
				}
				
				public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator ()
				{
					return new ScenePlayer.PLAYERMacro.KilleffMacro.KilleffGenerator.Enumerator (killeff, self);
				}
				
				/// <summary>
				/// One-shot state machine: _state tracks progress, the node fields keep the AST
				/// pieces being built, and killeff and self are copied from the generator.
				/// </summary>
				[System.Serializable]
				internal sealed class Enumerator :
				Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>,
				System.Collections.IEnumerator
				{
					internal Boo.Lang.Compiler.Ast.ReferenceExpression eraseAllEffectsReference;
					
					internal Boo.Lang.Compiler.Ast.MethodInvocationExpression eraseAllEffectsInvocation;
					
					internal Boo.Lang.Compiler.Ast.MacroStatement killeff;
					
					internal ScenePlayer.PLAYERMacro.KilleffMacro self;
					
					public Enumerator (Boo.Lang.Compiler.Ast.MacroStatement killeff, ScenePlayer.PLAYERMacro.KilleffMacro   self_) : base ()
					{
						this.killeff = killeff;
						this.self = self_;
					}
					
					public override bool MoveNext ()
					{
						// On the first call _state is neither 1 nor 2, so execution falls through
						// to build and yield the call. Yield stores state 2, so the second call
						// hits case 2, resets the current value and finishes. Any later call
						// returns false through case 1.
						switch (this._state) {
							case 1:
								return false;
							case 2:
								this.YieldDefault(1);
								return false;
						}
						// A null statement fails only here, on the first MoveNext, because the
						// generator and enumerator constructors do no checks.
						if (this.killeff == null) {
							throw new System.ArgumentNullException("killeff");
						}
						// Stores the statement on the macro instance before anything is built, as
						// the sound and bgm enumerators also do.
						this.self.__macro = this.killeff;
						// Builds EraseAllEffects() with no arguments; any arguments written on the
						// killeff statement are never read.
						this.eraseAllEffectsInvocation = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						this.eraseAllEffectsReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						this.eraseAllEffectsReference.Name = "EraseAllEffects";
						this.eraseAllEffectsInvocation.Target = this.eraseAllEffectsReference;
						return this.Yield(2, this.eraseAllEffectsInvocation);
					}
				}
			}
		}
		
		/// <summary>
		/// Macro for sound: the first argument is a resource path and the optional second is the
		/// volume.
		/// </summary>
		[System.Serializable]
		public sealed class SoundMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			/// <summary>
			/// The statement being expanded, written by the enumerator at the start of MoveNext;
			/// the PLAYER property searches upward from it.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement __macro;
			
			/// <summary>
			/// Cache for the PLAYER lookup; it stays null until the property first finds a match.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement player;
			
			public SoundMacro () : base ()
			{}
			
			/// <summary>
			/// The null check runs after the base constructor has already been given the context.
			/// </summary>
			public SoundMacro (Boo.Lang.Compiler.CompilerContext context) : base (context)
			{
				if (context == null) {
					throw new System.ArgumentNullException("context");
				}
			}
			
			/// <summary>
			/// Returns a lazy generator, so argument checks and their exceptions happen when the
			/// compiler enumerates it, not here.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl (Boo.Lang.Compiler.Ast.MacroStatement sound)
			{
				return new ScenePlayer.PLAYERMacro.SoundMacro.SoundGenerator (sound, this);
			}
			
			/// <summary>
			/// Entry point for the non-generator macro API; it always throws, so a compiler that
			/// uses only this path cannot expand sound.
			/// </summary>
			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl (Boo.Lang.Compiler.Ast.MacroStatement sound)
			{
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax \'sound\' is using. Read BOO-1077 for more info.");
			}
			
			/// <summary>
			/// Finds the nearest enclosing macro named PLAYER, starting from __macro, and caches
			/// it. Reading it before MoveNext has set __macro would dereference null. Once found,
			/// the value stays cached for the life of this macro instance rather than being looked
			/// up again for each statement.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement PLAYER
			{
				get {
					if (this.player == null) {
						this.player = this.__macro.GetParentMacroByName("PLAYER");
					}
					return this.player;
				}
			}
			
			/// <summary>
			/// Same lazy pattern as killeff: it stores the statement and owner and makes a new
			/// Enumerator per enumeration.
			/// </summary>
			[System.Serializable]
			internal sealed class SoundGenerator :
			Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
			{
				internal Boo.Lang.Compiler.Ast.MacroStatement sound;
				
				internal ScenePlayer.PLAYERMacro.SoundMacro self;
				
				public SoundGenerator (Boo.Lang.Compiler.Ast.MacroStatement sound, ScenePlayer.PLAYERMacro.SoundMacro   self_) : base ()
				{
					this.sound = sound;
					this.self = self_;
				}
				
				public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator ()
				{
					return new ScenePlayer.PLAYERMacro.SoundMacro.SoundGenerator.Enumerator (sound, self);
				}
				
				[System.Serializable]
				internal sealed class Enumerator :
				Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>,
				System.Collections.IEnumerator
				{
					internal Boo.Lang.Compiler.Ast.ExpressionCollection arguments;
					
					internal int argumentCount;
					
					internal Boo.Lang.Compiler.Ast.Expression resourcePath;
					
					/// <summary>
					/// Holds either the caller's second argument or a new literal 0.
					/// </summary>
					internal Boo.Lang.Compiler.Ast.Expression volume;
					
					internal Boo.Lang.Compiler.Ast.MacroStatement emitSound;
					
					internal Boo.Lang.Compiler.Ast.MacroStatement sound;
					
					internal ScenePlayer.PLAYERMacro.SoundMacro self;
					
					public Enumerator (Boo.Lang.Compiler.Ast.MacroStatement sound, ScenePlayer.PLAYERMacro.SoundMacro   self_) : base ()
					{
						this.sound = sound;
						this.self = self_;
					}
					
					public override bool MoveNext ()
					{
						// Same one-shot sequence as killeff: the first call builds and yields, the
						// second finishes, and later calls return false.
						switch (this._state) {
							case 1:
								return false;
							case 2:
								this.YieldDefault(1);
								return false;
						}
						if (this.sound == null) {
							throw new System.ArgumentNullException("sound");
						}
						this.self.__macro = this.sound;
						this.arguments = this.sound.Arguments;
						// The count is read through the non-generic ICollection interface. A
						// statement with no arguments stops expansion with a plain exception.
						this.argumentCount = ((System.Collections.ICollection)this.arguments).Count;
						if (this.argumentCount < 1) {
							throw new System.Exception("too few arguments for sound");
						}
						// First argument is the resource path of the sound.
						this.resourcePath = PLAYERMacro.ResourcePath(((Boo.Lang.Compiler.Ast.NodeCollection<Boo.Lang.Compiler.Ast.Expression>) this.arguments)[0]);
						// Second argument is optional and defaults to 0.
						this.volume = ((this.argumentCount >= 2) ? (((Boo.Lang.Compiler.Ast.NodeCollection<Boo.Lang.Compiler.Ast.Expression>) this.arguments)[1] as Boo.Lang.Compiler.Ast.Expression) : new Boo.Lang.Compiler.Ast.IntegerLiteralExpression(0L));
						// The indexer already returns an Expression, so this only triggers when
						// the second slot itself holds null.
						if (this.volume == null) {
							throw new System.Exception("invalid 2nd argument of sound");
						}
						// Unlike killeff and bgm, the result is a macro statement named EmitSound
						// with an empty body, not a method call, so the output tree still holds
						// macro syntax. Example: sound "se/hit", 5 gives EmitSound with the
						// resolved path of "se/hit" and 5, and sound "se/hit" gives the resolved
						// path and 0.
						this.emitSound = new Boo.Lang.Compiler.Ast.MacroStatement(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						this.emitSound.Name = "EmitSound";
						// The volume is passed exactly as written, so it may be any expression and
						// not only a literal.
						this.emitSound.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Boo.Lang.Compiler.Ast.Expression[]
						{
							Boo.Lang.Compiler.Ast.Expression.Lift(this.resourcePath), 
							Boo.Lang.Compiler.Ast.Expression.Lift(this.volume)
						});
						this.emitSound.Body = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						return this.Yield(2, this.emitSound);
					}
				}
			}
		}
		/// <summary>
		/// Macro for background music: the first argument is the resource path, and any later
		/// arguments are read as flags.
		/// </summary>
		[System.Serializable]
		public sealed class BgmMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			/// <summary>
			/// The statement being expanded, set at the start of MoveNext; PLAYER searches upward
			/// from it.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement __macro;
			
			private Boo.Lang.Compiler.Ast.MacroStatement player;
			
			public BgmMacro () : base ()
			{}
			
			/// <summary>
			/// The null check runs after the base constructor has already received the context.
			/// </summary>
			public BgmMacro (Boo.Lang.Compiler.CompilerContext context) : base (context)
			{
				if (context == null) {
					throw new System.ArgumentNullException("context");
				}
			}
			
			/// <summary>
			/// Lazy like sound: bad arguments surface only during enumeration.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl (Boo.Lang.Compiler.Ast.MacroStatement bgm)
			{
				return new ScenePlayer.PLAYERMacro.BgmMacro.BgmGenerator (bgm, this);
			}
			
			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl (Boo.Lang.Compiler.Ast.MacroStatement bgm)
			{
				// Always throws, so bgm expands only through ExpandGeneratorImpl.
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax \'bgm\' is using. Read BOO-1077 for more info.");
			}
			
			/// <summary>
			/// Same lazy, cached lookup as in SoundMacro; it needs __macro to be set first, and the
			/// cached result is kept for later reads.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement PLAYER
			{
				get {
					if (this.player == null) {
						this.player = this.__macro.GetParentMacroByName("PLAYER");
					}
					return this.player;
				}
			}
			
			[System.Serializable]
			internal sealed class BgmGenerator :
			Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
			{
				internal Boo.Lang.Compiler.Ast.MacroStatement bgm;
				
				internal ScenePlayer.PLAYERMacro.BgmMacro self;
				
				public BgmGenerator (Boo.Lang.Compiler.Ast.MacroStatement bgm, ScenePlayer.PLAYERMacro.BgmMacro   self_) : base ()
				{
					this.bgm = bgm;
					this.self = self_;
				}
				
				public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator ()
				{
					return new ScenePlayer.PLAYERMacro.BgmMacro.BgmGenerator.Enumerator (bgm, self);
				}
				
				[System.Serializable]
				internal sealed class Enumerator :
				Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>,
				System.Collections.IEnumerator
				{
					internal Boo.Lang.Compiler.Ast.ExpressionCollection arguments;
					
					internal int argumentCount;
					
					/// <summary>
					/// True unless some flag argument reads as noloop.
					/// </summary>
					internal bool doesLoop;
					
					internal int index;
					
					internal string itemValue;
					
					internal Boo.Lang.Compiler.Ast.Expression resourcePath;
					
					internal Boo.Lang.Compiler.Ast.ReferenceExpression bgmStartReference;
					
					internal Boo.Lang.Compiler.Ast.MethodInvocationExpression bgmStartInvocation;
					
					/// <summary>
					/// loopIndex, loopEnd and loopStep drive the walk over the flag arguments.
					/// </summary>
					internal int loopIndex;
					
					internal int loopEnd;
					
					internal int loopStep;
					
					internal Boo.Lang.Compiler.Ast.MacroStatement bgm;
					
					internal ScenePlayer.PLAYERMacro.BgmMacro self;
					
					public Enumerator (Boo.Lang.Compiler.Ast.MacroStatement bgm, ScenePlayer.PLAYERMacro.BgmMacro   self_) : base ()
					{
						this.bgm = bgm;
						this.self = self_;
					}
					
					/// <summary>
					/// Same one-shot sequence: build and yield BgmStart on the first call, finish
					/// on the second.
					/// </summary>
					public override bool MoveNext ()
					{
						switch (this._state) {
							case 1:
								return false;
							case 2:
								this.YieldDefault(1);
								return false;
						}
						if (this.bgm == null) {
							throw new System.ArgumentNullException("bgm");
						}
						this.self.__macro = this.bgm;
						this.arguments = this.bgm.Arguments;
						this.argumentCount = ((System.Collections.ICollection)this.arguments).Count;
						// At least the path argument is required.
						if (this.argumentCount < 1) {
							throw new System.Exception("too few arguments for sound");
						}
						// Looping is the default; only a noloop flag turns it off.
						this.doesLoop = true;
						// Walks the arguments after the path, indices 1 up to argumentCount minus
						// 1. Since argumentCount is at least 1 here, loopStep is always 1.
						// Example: bgm "music/a", "noloop" has count 2, so only index 1 is read
						// and doesLoop becomes false. bgm "music/a" has count 1, so the loop body
						// never runs and doesLoop stays true.
						this.loopIndex = 1;
						this.loopEnd = this.argumentCount;
						this.loopStep = ((this.loopEnd >= this.loopIndex) ? 1 : -1);
						while (this.loopIndex != this.loopEnd) {
							this.index = this.loopIndex;
							this.loopIndex += this.loopStep;
							// Each later argument goes through PLAYERMacro.StringValue and is
							// compared to noloop. Any other value is skipped without error, and
							// several noloop flags have the same effect as one.
							this.itemValue = PLAYERMacro.StringValue(((Boo.Lang.Compiler.Ast.NodeCollection<Boo.Lang.Compiler.Ast.Expression>) this.arguments)[this.index]);
							if (this.itemValue == "noloop") {
								this.doesLoop = false;
							}
						}
						// The path is passed as written, not through PLAYERMacro.ResourcePath as
						// in sound.
						this.resourcePath = ((Boo.Lang.Compiler.Ast.NodeCollection<Boo.Lang.Compiler.Ast.Expression>) this.arguments)[0];
						this.bgmStartInvocation = new Boo.Lang.Compiler.Ast.MethodInvocationExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						this.bgmStartReference = new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						this.bgmStartReference.Name = "BgmStart";
						this.bgmStartInvocation.Target = this.bgmStartReference;
						// Lift turns the bool into a literal, so BgmStart receives the path and a
						// constant true or false.
						this.bgmStartInvocation.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Boo.Lang.Compiler.Ast.Expression[]
						{
							Boo.Lang.Compiler.Ast.Expression.Lift(this.resourcePath), 
							Boo.Lang.Compiler.Ast.Expression.Lift(this.doesLoop)
						});
						return this.Yield(2, this.bgmStartInvocation);
					}
				}
			}
		}
		[System.Serializable]
		public sealed partial class BossmainbgmMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			/// <summary>
			/// The statement being expanded; PLAYER searches upward from it.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement __macro;
			
			private Boo.Lang.Compiler.Ast.MacroStatement player;
			
			public BossmainbgmMacro () : base ()
			{}
			
			/// <summary>
			/// The null check runs after the base constructor has already received the context.
			/// </summary>
			public BossmainbgmMacro (Boo.Lang.Compiler.CompilerContext context) : base (context)
			{
				if (context == null) {
					throw new System.ArgumentNullException("context");
				}
			}
			
			/// <summary>
			/// Lazy like the other macros: no argument is inspected until the generator is
			/// enumerated.
			/// </summary>
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl (Boo.Lang.Compiler.Ast.MacroStatement bossmainbgm)
			{
				return new ScenePlayer.PLAYERMacro.BossmainbgmMacro.BossmainbgmGenerator (bossmainbgm, this);
			}
			
			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl (Boo.Lang.Compiler.Ast.MacroStatement bossmainbgm)
			{
				// Always throws, so bossmainbgm expands only through ExpandGeneratorImpl.
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax \'bossmainbgm\' is using. Read BOO-1077 for more info.");
			}
			
			/// <summary>
			/// Same cached upward lookup as in SoundMacro; __macro must be set before it is read.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement PLAYER
			{
				get {
					if (this.player == null) {
						this.player = this.__macro.GetParentMacroByName("PLAYER");
					}
					return this.player;
				}
			}
			
			[System.Serializable]
			internal sealed partial class BossmainbgmGenerator :
			Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
			{
				internal Boo.Lang.Compiler.Ast.MacroStatement bossmainbgm;
				
				internal ScenePlayer.PLAYERMacro.BossmainbgmMacro self;
				
				/// <summary>
				/// Only stores the statement and owner; each GetEnumerator call makes a fresh
				/// Enumerator from them.
				/// </summary>
				public BossmainbgmGenerator (Boo.Lang.Compiler.Ast.MacroStatement bossmainbgm, ScenePlayer.PLAYERMacro.BossmainbgmMacro   self_) : base ()
				{
					this.bossmainbgm = bossmainbgm;
					this.self = self_;
				}
				
				public override System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator ()
				{
					return new ScenePlayer.PLAYERMacro.BossmainbgmMacro.BossmainbgmGenerator.Enumerator (bossmainbgm, self);
				}
				
				[System.Serializable]
				internal sealed partial class Enumerator :
				Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>,
				System.Collections.IEnumerator
				{
					/// <summary>
					/// Fields keep values and AST nodes across MoveNext calls, laid out like bgm's:
					/// arguments and count, an index and item string, a loop counter trio, and many
					/// expression and statement nodes.
					/// </summary>
					internal Boo.Lang.Compiler.Ast.ExpressionCollection arguments;
					
					internal int argumentCount;
					
					internal bool isFront;
					
					internal int index;
					
					internal string itemValue;
					
					internal Boo.Lang.Compiler.Ast.Expression resourcePath;
					
					internal Boo.Lang.Compiler.Ast.ReferenceExpression firstReference;
					
					internal Boo.Lang.Compiler.Ast.ReferenceExpression secondReference;
					
					internal Boo.Lang.Compiler.Ast.MemberReferenceExpression firstMemberReference;
					
					internal Boo.Lang.Compiler.Ast.MethodInvocationExpression firstInvocation;
					
					internal Boo.Lang.Compiler.Ast.MemberReferenceExpression secondMemberReference;
					
					internal Boo.Lang.Compiler.Ast.BinaryExpression binaryExpression;
					
					internal Boo.Lang.Compiler.Ast.ReferenceExpression thirdReference;
					
					internal Boo.Lang.Compiler.Ast.MemberReferenceExpression thirdMemberReference;
					
					internal Boo.Lang.Compiler.Ast.ReferenceExpression fourthReference;
					
					internal Boo.Lang.Compiler.Ast.MethodInvocationExpression secondInvocation;
					
					internal Boo.Lang.Compiler.Ast.ReferenceExpression fifthReference;
					
					internal Boo.Lang.Compiler.Ast.MemberReferenceExpression fourthMemberReference;
					
					internal Boo.Lang.Compiler.Ast.ReferenceExpression sixthReference;
					
					internal Boo.Lang.Compiler.Ast.MethodInvocationExpression thirdInvocation;
					
					internal Boo.Lang.Compiler.Ast.UnaryExpression unaryExpression;
					
					internal Boo.Lang.Compiler.Ast.StatementModifier statementModifier;
					
					internal Boo.Lang.Compiler.Ast.YieldStatement yieldStatement;
					
					internal Boo.Lang.Compiler.Ast.ReferenceExpression seventhReference;
					
					internal Boo.Lang.Compiler.Ast.MethodInvocationExpression fourthInvocation;
					
					internal Boo.Lang.Compiler.Ast.ReferenceExpression eighthReference;
					
					internal Boo.Lang.Compiler.Ast.MemberReferenceExpression fifthMemberReference;
					
					internal Boo.Lang.Compiler.Ast.ReferenceExpression ninthReference;
					
					internal Boo.Lang.Compiler.Ast.MethodInvocationExpression fifthInvocation;
					
					internal Boo.Lang.Compiler.Ast.Block block;
					
					internal int loopIndex;
					
					internal int loopEnd;
					
					internal int loopStep;
					
					internal Boo.Lang.Compiler.Ast.MacroStatement bossmainbgm;
					
					internal ScenePlayer.PLAYERMacro.BossmainbgmMacro self;
					
					/// <summary>
					/// Like the other enumerators, construction only stores the statement and
					/// owner, and nothing is checked until enumeration begins.
					/// </summary>
					public Enumerator (Boo.Lang.Compiler.Ast.MacroStatement bossmainbgm, ScenePlayer.PLAYERMacro.BossmainbgmMacro   self_) : base ()
					{
						this.bossmainbgm = bossmainbgm;
						this.self = self_;
					}
				}
			}
		}
	}
}
