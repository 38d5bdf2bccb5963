/*
 * Compile-time Boo macros that rewrite a PLAYER script block and its nested init and S blocks into
 * class members. PLAYERMacro also supplies static helpers that turn argument nodes into strings,
 * resource-path expressions or state names, build trace-logging statements, and normalise effect
 * argument lists. Each nested macro builds its output lazily in a generator enumerator, yielding
 * one generated member per MoveNext. The nested macros share state through __macro: the enumerator
 * stores the statement being expanded there first. Only after that can the PLAYER property look up
 * and cache the enclosing PLAYER macro. The first S block expanded in a PLAYER block records its
 * state name on that PLAYER node and emits the InitialState override.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.IO;
using Boo.Lang.Compiler.TypeSystem;
using Boo.Lang.Compiler.Ast;
using Boo.Lang.PatternMatching;
using System.Collections.Generic;
using System;

namespace ScenePlayer {
	[System.Serializable]
	public sealed partial class PLAYERMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
	{
		private Boo.Lang.Compiler.Ast.MacroStatement __macro;
		public PLAYERMacro()
		{
		}
		public PLAYERMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
		{
			// The object cast forces a reference comparison, so any overloaded == on the context
			// type cannot affect the null check.
			if ((object) context == null)
				throw new System.ArgumentNullException("context");
		}
		/// <summary>
		/// Expansion goes through the generator path, so no nodes are built until the compiler
		/// enumerates the returned sequence.
		/// </summary>
		protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement PLAYER) {
			return new ScenePlayer.PLAYERMacro.PlayerGenerator(PLAYER, this);
		}
		/// <summary>
		/// The non-generator expansion entry point always throws, so PLAYER can only be expanded
		/// through ExpandGeneratorImpl.
		/// </summary>
		protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement PLAYER)
		{
			throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'PLAYER' is using. Read BOO-1077 for more info.");
		}
		public static string SrcPos(Boo.Lang.Compiler.Ast.Node node)
		{
			return Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(node.LexicalInfo.FileName, ":"), ((Boo.Lang.Compiler.Ast.SourceLocation) node.LexicalInfo).Line);
		}
		public static Boo.Lang.Compiler.Ast.IfStatement SrcPosLogCode(string name, Boo.Lang.Compiler.Ast.Node node)
		{
			string pos = ScenePlayer.PLAYERMacro.SrcPos(node);
			// Builds the AST for: if traceWait: app_log "<" + name + "> " + pos. Both strings are
			// lifted as literals at expansion time, so a call with name "wait" for a node at
			// scene.boo:12 logs "<wait> scene.boo:12" at run time whenever traceWait is true.
			return new Boo.Lang.Compiler.Ast.IfStatement(Boo.Lang.Compiler.Ast.LexicalInfo.Empty) {
				Condition = ((Boo.Lang.Compiler.Ast.Expression) new Boo.Lang.Compiler.Ast.ReferenceExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty) {
					// traceWait is a bare name, resolved in whatever scope the generated
					// if-statement is inserted into, so it must exist there.
					Name = "traceWait"
				})
				, TrueBlock = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty) {
					Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(new Boo.Lang.Compiler.Ast.Statement[] {
						Boo.Lang.Compiler.Ast.Statement.Lift(new Boo.Lang.Compiler.Ast.MacroStatement(Boo.Lang.Compiler.Ast.LexicalInfo.Empty) {
							Name = "app_log"
							, Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Boo.Lang.Compiler.Ast.Expression[] {
								((Boo.Lang.Compiler.Ast.Expression) new Boo.Lang.Compiler.Ast.BinaryExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty) {
									// The additions nest to the left, so the runtime string is
									// built as (("<" + name) + "> ") + pos.
									Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Addition
									, Left = ((Boo.Lang.Compiler.Ast.Expression) new Boo.Lang.Compiler.Ast.BinaryExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty) {
										Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Addition
										, Left = ((Boo.Lang.Compiler.Ast.Expression) new Boo.Lang.Compiler.Ast.BinaryExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty) {
											Operator = Boo.Lang.Compiler.Ast.BinaryOperatorType.Addition
											, Left = ((Boo.Lang.Compiler.Ast.Expression) new Boo.Lang.Compiler.Ast.StringLiteralExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty) {
												Value = "<"
											})
											, Right = Boo.Lang.Compiler.Ast.Expression.Lift(name)
										})
										, Right = ((Boo.Lang.Compiler.Ast.Expression) new Boo.Lang.Compiler.Ast.StringLiteralExpression(Boo.Lang.Compiler.Ast.LexicalInfo.Empty) {
											Value = "> "
										})
									})
									, Right = Boo.Lang.Compiler.Ast.Expression.Lift(pos)
								})
							})
							, Body = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty)
				})})}};
		}
		/// <summary>
		/// Checks run in a fixed order: string literal gives its value, bare identifier gives its
		/// name, and a non-empty CLR string is returned as is. An interpolation gives its source
		/// text rather than an evaluated value. An empty string falls through to the exception, and
		/// a null node reaches node.GetType() and throws NullReferenceException.
		/// </summary>
		public static string StringValue(object node)
		{
			Boo.Lang.Compiler.Ast.StringLiteralExpression str = node as Boo.Lang.Compiler.Ast.StringLiteralExpression;
			Boo.Lang.Compiler.Ast.ReferenceExpression r = node as Boo.Lang.Compiler.Ast.ReferenceExpression;
			Boo.Lang.Compiler.Ast.ExpressionInterpolationExpression ei = node as Boo.Lang.Compiler.Ast.ExpressionInterpolationExpression;
			string s = node as string;
			if ((str != null)) {
				return str.Value;
			} else if ((r != null)) {
				return r.Name;
			} else if ((!(string.IsNullOrEmpty(s)))) {
				return s;
			} else if ((ei != null)) {
				return ei.ToCodeString();
			} else {
				throw new System.Exception(new System.Text.StringBuilder("cannot use expression:").Append(node.GetType()).ToString());
			}
		}
		/// <summary>
		/// Unlike StringValue this keeps an AST expression: a bare identifier such as foo becomes
		/// the literal "foo". Literals and interpolations are returned as the same node instance,
		/// so interpolations still evaluate at run time; any other expression kind throws.
		/// </summary>
		public static Boo.Lang.Compiler.Ast.Expression ResourcePath(Boo.Lang.Compiler.Ast.Expression node)
		{
			Boo.Lang.Compiler.Ast.StringLiteralExpression str = node as Boo.Lang.Compiler.Ast.StringLiteralExpression;
			Boo.Lang.Compiler.Ast.ReferenceExpression r = node as Boo.Lang.Compiler.Ast.ReferenceExpression;
			Boo.Lang.Compiler.Ast.ExpressionInterpolationExpression ei = node as Boo.Lang.Compiler.Ast.ExpressionInterpolationExpression;
			if ((str != null)) {
				return str as Boo.Lang.Compiler.Ast.Expression;
			} else if ((r != null)) {
				return new Boo.Lang.Compiler.Ast.StringLiteralExpression(r.Name) as Boo.Lang.Compiler.Ast.Expression;
			} else if ((ei != null)) {
				return ei as Boo.Lang.Compiler.Ast.Expression;
			} else {
				throw new System.Exception(new System.Text.StringBuilder("not resource path:").Append(((object) node).GetType()).ToString());
			}
		}
		/// <summary>
		/// Mangles a state label into a member name by wrapping it in double underscores, e.g. S
		/// intro gives "__intro__"; any input StringValue rejects throws here as well.
		/// </summary>
		public static string StateName(Boo.Lang.Compiler.Ast.Node node)
		{
			string s = ScenePlayer.PLAYERMacro.StringValue(node);
			return Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("__", s), "__");
		}
		/// <summary>
		/// Normalises effect arguments as path, start, optional end, optional a,b,c and optional
		/// x,y,z. Two arguments give six entries with a large default end and zero a,b,c. Four or
		/// five arguments throw, six to eight give six entries (the seventh and eighth are
		/// ignored), and nine or more give nine entries with any extras ignored.
		/// </summary>
		public static Boo.Lang.Compiler.Ast.Expression[] analyseEffectArguments(Boo.Lang.Compiler.Ast.ExpressionCollection args)
		{
			int count = (((System.Collections.ICollection) args).Count);
			if ((count < 2)) {
				throw new System.Exception("too few arguments for effect");
			}
			// The path goes through ResourcePath, so a bare identifier here becomes a string
			// literal while start, end and the position values stay as written.
			Boo.Lang.Compiler.Ast.Expression path = ScenePlayer.PLAYERMacro.ResourcePath(((Boo.Lang.Compiler.Ast.NodeCollection<Boo.Lang.Compiler.Ast.Expression>) args)[0]);
			Boo.Lang.Compiler.Ast.Expression start = (((Boo.Lang.Compiler.Ast.NodeCollection<Boo.Lang.Compiler.Ast.Expression>) args)[1] as Boo.Lang.Compiler.Ast.Expression);
			// With only two arguments end falls back to this fixed literal rather than failing.
			Boo.Lang.Compiler.Ast.Expression end = ((count >= 3) ? ((((Boo.Lang.Compiler.Ast.NodeCollection<Boo.Lang.Compiler.Ast.Expression>) args)[2] as Boo.Lang.Compiler.Ast.Expression)) : new Boo.Lang.Compiler.Ast.DoubleLiteralExpression(9999999999L));
			Boo.Lang.Compiler.Ast.Expression a;
			Boo.Lang.Compiler.Ast.Expression b;
			Boo.Lang.Compiler.Ast.Expression c;
			// Position values come as a group of three: supplying a fourth argument commits the
			// caller to at least six.
			if ((count >= 4)) {
				if ((count < 6)) {
					throw new System.Exception("not enought position value");
				}
				a = (((Boo.Lang.Compiler.Ast.NodeCollection<Boo.Lang.Compiler.Ast.Expression>) args)[3] as Boo.Lang.Compiler.Ast.Expression);
				b = (((Boo.Lang.Compiler.Ast.NodeCollection<Boo.Lang.Compiler.Ast.Expression>) args)[4] as Boo.Lang.Compiler.Ast.Expression);
				c = (((Boo.Lang.Compiler.Ast.NodeCollection<Boo.Lang.Compiler.Ast.Expression>) args)[5] as Boo.Lang.Compiler.Ast.Expression);
			} else {
				a = new Boo.Lang.Compiler.Ast.DoubleLiteralExpression(0);
				b = new Boo.Lang.Compiler.Ast.DoubleLiteralExpression(0);
				c = new Boo.Lang.Compiler.Ast.DoubleLiteralExpression(0);
			}
			// These checks guard every element taken into the result, so a null entry fails here
			// with the name of the missing part.
			if ((!(path != null))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("path != null");
			}
			if ((!(start != null))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("start != null");
			}
			if ((!(end != null))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("end != null");
			}
			if ((!(a != null))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("a != null");
			}
			if ((!(b != null))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("b != null");
			}
			if ((!(c != null))) {
				throw new Boo.Lang.Runtime.AssertionFailedException("c != null");
			}
			// Counts seven and eight also take this branch, so a partial second triple is dropped
			// silently.
			if ((count < 9)) {
				return new Boo.Lang.Compiler.Ast.Expression[] {
					path
					, start
					, end
					, a
					, b
					, c};
			} else {
				Boo.Lang.Compiler.Ast.Expression x = (((Boo.Lang.Compiler.Ast.NodeCollection<Boo.Lang.Compiler.Ast.Expression>) args)[6] as Boo.Lang.Compiler.Ast.Expression);
				Boo.Lang.Compiler.Ast.Expression y = (((Boo.Lang.Compiler.Ast.NodeCollection<Boo.Lang.Compiler.Ast.Expression>) args)[7] as Boo.Lang.Compiler.Ast.Expression);
				Boo.Lang.Compiler.Ast.Expression z = (((Boo.Lang.Compiler.Ast.NodeCollection<Boo.Lang.Compiler.Ast.Expression>) args)[8] as Boo.Lang.Compiler.Ast.Expression);
				// The second triple is accepted only when all three entries are present.
				if (((x == null) || (y == null) || (z == null))) {
					throw new System.Exception("too few arguments");
				}
				return new Boo.Lang.Compiler.Ast.Expression[] {
					path
					, start
					, end
					, a
					, b
					, c
					, x
					, y
					, z};
			}
		}
		/// <summary>
		/// Returns a lazy sequence over the normalised arguments from analyseEffectArguments and
		/// the handler body; no code is emitted until it is enumerated.
		/// </summary>
		public static System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> emitEffectCode(Boo.Lang.Compiler.Ast.Expression[] ep, Boo.Lang.Compiler.Ast.Block hbody)
		{
			return new ScenePlayer.PLAYERMacro.EffectCodeGenerator(ep, hbody);
		}
		/// <summary>
		/// Expands an init block inside PLAYER into a parameterless method named Initialize marked
		/// override, whose body is the init block's body.
		/// </summary>
		[System.Serializable]
		public sealed class InitMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			private Boo.Lang.Compiler.Ast.MacroStatement __macro;
			/// <summary>
			/// Cache for the enclosing PLAYER macro, filled on first read of the PLAYER property
			/// and never cleared, so a reused macro object keeps its first lookup.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement player;
			public InitMacro()
			{
			}
			public InitMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
			{
				if ((object) context == null)
					throw new global::System.ArgumentNullException("context");
			}
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement init) {
				return new ScenePlayer.PLAYERMacro.InitMacro.InitGenerator(init, this);
			}
			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement init)
			{
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'init' is using. Read BOO-1077 for more info.");
			}
			/// <summary>
			/// Valid only after the enumerator has stored the current statement in __macro; read
			/// earlier, __macro is null and the lookup throws NullReferenceException.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement PLAYER {
				get {
					if ((this.player == null))
						this.player = this.__macro.GetParentMacroByName("PLAYER");
					return this.player;
				}
			}
			/// <summary>
			/// Carries the macro statement and owning macro; every GetEnumerator call returns a
			/// fresh enumerator, so enumerating twice builds the method twice.
			/// </summary>
			[System.Serializable]
			internal sealed class InitGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
			{
				internal Boo.Lang.Compiler.Ast.MacroStatement macro;
				internal ScenePlayer.PLAYERMacro.InitMacro owner;
				public InitGenerator(Boo.Lang.Compiler.Ast.MacroStatement init, ScenePlayer.PLAYERMacro.InitMacro self_)
				{
					this.macro = init;
					this.owner = self_;
				}
				public override global::System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
				{
					return new ScenePlayer.PLAYERMacro.InitMacro.InitGenerator.InitEnumerator(this.macro, this.owner);
				}
				[System.Serializable]
				internal sealed class InitEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
				{
					internal Boo.Lang.Compiler.Ast.Block body;
					internal Boo.Lang.Compiler.Ast.Method method;
					internal Boo.Lang.Compiler.Ast.MacroStatement macro;
					internal ScenePlayer.PLAYERMacro.InitMacro owner;
					public InitEnumerator(Boo.Lang.Compiler.Ast.MacroStatement init, ScenePlayer.PLAYERMacro.InitMacro self_)
					{
						this.macro = init;
						this.owner = self_;
					}
					/// <summary>
					/// State 0 falls through the switch and builds the method, yielding it with
					/// next state 2. State 2 finishes with state 1, and state 1 returns false, so
					/// exactly one node is produced per enumeration.
					/// </summary>
					public override bool MoveNext()
					{
						switch (this._state) {
						case 1:
							return false;
						case 2:
							YieldDefault(1);
							return false;
						}
						if ((this.macro == null))
							throw new global::System.ArgumentNullException("init");
						// Must happen before anything reads the owner's PLAYER property, which
						// resolves the parent macro from this field.
						this.owner.__macro = this.macro;
						this.method = new Boo.Lang.Compiler.Ast.Method(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						// Only the name and modifier are set: no parameters and no explicit return
						// type.
						this.method.Modifiers = Boo.Lang.Compiler.Ast.TypeMemberModifiers.Override;
						this.method.Name = "Initialize";
						this.body = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						// The init block is inserted as one nested block statement, keeping its
						// statements in their written order.
						this.body.Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(new Boo.Lang.Compiler.Ast.Statement[] {
							Boo.Lang.Compiler.Ast.Statement.Lift(Boo.Lang.Compiler.Ast.Statement.Lift((Boo.Lang.Compiler.Ast.Statement) this.macro.Body))});
						this.method.Body = this.body;
						return this.Yield(2, this.method);
					}
				}
			}
		}
		/// <summary>
		/// Expands S name: ... into an IEnumerator-returning state method named by StateName. Its
		/// body first logs entry to the state and then runs the block's body inside a
		/// miscreplacement macro.
		/// </summary>
		[System.Serializable]
		public sealed class SMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			private Boo.Lang.Compiler.Ast.MacroStatement __macro;
			private Boo.Lang.Compiler.Ast.MacroStatement player;
			public SMacro()
			{
			}
			public SMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
			{
				if ((object) context == null)
					throw new global::System.ArgumentNullException("context");
			}
			protected override System.Collections.Generic.IEnumerable<Boo.Lang.Compiler.Ast.Node> ExpandGeneratorImpl(Boo.Lang.Compiler.Ast.MacroStatement S) {
				return new ScenePlayer.PLAYERMacro.SMacro.StateGenerator(S, this);
			}
			protected override Boo.Lang.Compiler.Ast.Statement ExpandImpl(Boo.Lang.Compiler.Ast.MacroStatement S)
			{
				throw new System.NotImplementedException("Boo installed version is older than the new macro syntax 'S' is using. Read BOO-1077 for more info.");
			}
			private Boo.Lang.Compiler.Ast.MacroStatement PLAYER {
				get {
					if ((this.player == null))
						this.player = this.__macro.GetParentMacroByName("PLAYER");
					return this.player;
				}
			}
			[System.Serializable]
			internal sealed class StateGenerator : Boo.Lang.GenericGenerator<Boo.Lang.Compiler.Ast.Node>
			{
				internal Boo.Lang.Compiler.Ast.MacroStatement macro;
				internal ScenePlayer.PLAYERMacro.SMacro owner;
				public StateGenerator(Boo.Lang.Compiler.Ast.MacroStatement S, ScenePlayer.PLAYERMacro.SMacro self_)
				{
					this.macro = S;
					this.owner = self_;
				}
				public override global::System.Collections.Generic.IEnumerator<Boo.Lang.Compiler.Ast.Node> GetEnumerator()
				{
					return new ScenePlayer.PLAYERMacro.SMacro.StateGenerator.StateEnumerator(this.macro, this.owner);
				}
				[System.Serializable]
				internal sealed class StateEnumerator : Boo.Lang.GenericGeneratorEnumerator<Boo.Lang.Compiler.Ast.Node>, System.Collections.IEnumerator
				{
					internal Boo.Lang.Compiler.Ast.ExpressionCollection arguments;
					internal string stateLabel;
					internal string stateName;
					internal Boo.Lang.Compiler.Ast.LexicalInfo location;
					internal string fileName;
					internal string logMessage;
					internal Boo.Lang.Compiler.Ast.SimpleTypeReference enumeratorType;
					internal Boo.Lang.Compiler.Ast.MacroStatement logMacro;
					internal Boo.Lang.Compiler.Ast.Block replacementBody;
					internal Boo.Lang.Compiler.Ast.MacroStatement replacementMacro;
					internal Boo.Lang.Compiler.Ast.Block stateBody;
					internal Boo.Lang.Compiler.Ast.Method stateMethod;
					internal Boo.Lang.Compiler.Ast.SimpleTypeReference stringType;
					internal Boo.Lang.Compiler.Ast.ReturnStatement returnStatement;
					internal Boo.Lang.Compiler.Ast.Block initialStateBody;
					internal Boo.Lang.Compiler.Ast.Method initialStateMethod;
					internal Boo.Lang.Compiler.Ast.MacroStatement macro;
					internal ScenePlayer.PLAYERMacro.SMacro owner;
					public StateEnumerator(Boo.Lang.Compiler.Ast.MacroStatement S, ScenePlayer.PLAYERMacro.SMacro self_)
					{
						this.macro = S;
						this.owner = self_;
					}
					/// <summary>
					/// The first call builds and yields the state method (next state 2). The second
					/// call yields the InitialState override only if the enclosing PLAYER has no
					/// state recorded yet (next state 3). Every other path ends the sequence.
					/// </summary>
					public override bool MoveNext()
					{
						switch (this._state) {
						case 1:
							return false;
						case 2:
							// The "1st" entry on the enclosing PLAYER node is shared by every S
							// block under it, so only the first S expanded there becomes the
							// initial state; the others skip this member.
							if (((this.owner.PLAYER)["1st"] == null)) {
								(this.owner.PLAYER)["1st"] = this.stateName;
								this.initialStateMethod = new Boo.Lang.Compiler.Ast.Method(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								this.initialStateMethod.Modifiers = (Boo.Lang.Compiler.Ast.TypeMemberModifiers.Protected | Boo.Lang.Compiler.Ast.TypeMemberModifiers.Override);
								this.initialStateMethod.Name = "InitialState";
								this.stringType = new Boo.Lang.Compiler.Ast.SimpleTypeReference(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								this.stringType.IsPointer = false;
								this.stringType.Name = "string";
								this.initialStateMethod.ReturnType = this.stringType;
								this.initialStateBody = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								this.returnStatement = new Boo.Lang.Compiler.Ast.ReturnStatement(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
								// Returns the mangled name, e.g. "__intro__", not the label as
								// written, so it matches the generated method's name.
								this.returnStatement.Expression = Boo.Lang.Compiler.Ast.Expression.Lift(this.stateName);
								this.initialStateBody.Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(new Boo.Lang.Compiler.Ast.Statement[] {
									Boo.Lang.Compiler.Ast.Statement.Lift(this.returnStatement)});
								this.initialStateMethod.Body = this.initialStateBody;
								return this.Yield(3, this.initialStateMethod);
							}
							YieldDefault(1);
							return false;
						case 3:
							YieldDefault(1);
							return false;
						}
						if ((this.macro == null))
							throw new global::System.ArgumentNullException("S");
						this.owner.__macro = this.macro;
						this.arguments = this.macro.Arguments;
						// A bare S with no arguments is rejected before any node is built.
						if ((this.arguments.Count < 1))
							throw new System.Exception("'S' without a name");
						// The label is the readable form used in the log line; the mangled name is
						// used for the method and the initial-state value.
						this.stateLabel = ScenePlayer.PLAYERMacro.StringValue(this.arguments[0]);
						this.stateName = ScenePlayer.PLAYERMacro.StateName(this.arguments[0]);
						this.location = this.arguments[0].LexicalInfo;
						// Only the file name without directories appears in the log message.
						this.fileName = System.IO.Path.GetFileName(this.location.FileName);
						this.logMessage = new System.Text.StringBuilder("=> '").Append(this.stateLabel).Append("'   (").Append(this.fileName).Append(":").Append(((Boo.Lang.Compiler.Ast.SourceLocation) this.location).Line).Append(")").ToString();
						this.stateMethod = new Boo.Lang.Compiler.Ast.Method(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						// Placeholder name, replaced with the mangled state name before the method
						// is yielded.
						this.stateMethod.Name = "$";
						this.enumeratorType = new Boo.Lang.Compiler.Ast.SimpleTypeReference(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						this.enumeratorType.IsPointer = false;
						this.enumeratorType.Name = "IEnumerator";
						this.stateMethod.ReturnType = this.enumeratorType;
						this.stateBody = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						this.logMacro = new Boo.Lang.Compiler.Ast.MacroStatement(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						this.logMacro.Name = "app_log";
						// app_log receives the prebuilt message as a single string literal, so no
						// formatting happens at run time.
						this.logMacro.Arguments = Boo.Lang.Compiler.Ast.ExpressionCollection.FromArray(new Boo.Lang.Compiler.Ast.Expression[] {
							Boo.Lang.Compiler.Ast.Expression.Lift(this.logMessage)});
						this.logMacro.Body = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						this.replacementMacro = new Boo.Lang.Compiler.Ast.MacroStatement(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						// The user's S body is wrapped in this macro rather than inserted
						// directly, so its statements are expanded by the miscreplacement macro.
						this.replacementMacro.Name = "miscreplacement";
						this.replacementBody = new Boo.Lang.Compiler.Ast.Block(Boo.Lang.Compiler.Ast.LexicalInfo.Empty);
						this.replacementBody.Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(new Boo.Lang.Compiler.Ast.Statement[] {
							Boo.Lang.Compiler.Ast.Statement.Lift(Boo.Lang.Compiler.Ast.Statement.Lift((Boo.Lang.Compiler.Ast.Statement) this.macro.Body))});
						this.replacementMacro.Body = this.replacementBody;
						// The log call comes before the wrapped body, so entry to a state is
						// logged before any of its statements run.
						this.stateBody.Statements = Boo.Lang.Compiler.Ast.StatementCollection.FromArray(new Boo.Lang.Compiler.Ast.Statement[] {
							Boo.Lang.Compiler.Ast.Statement.Lift(this.logMacro)
							, Boo.Lang.Compiler.Ast.Statement.Lift(this.replacementMacro)});
						this.stateMethod.Body = this.stateBody;
						// The method gets the mangled name from StateName, e.g. "__intro__",
						// matching the value InitialState returns.
						this.stateMethod.Name = Boo.Lang.Compiler.Ast.CodeSerializer.LiftName(this.stateName);
						return this.Yield(2, this.stateMethod);
					}
				}
			}
		}
		[System.Serializable]
		public sealed partial class PMacro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
		{
			/// <summary>
			/// Same pattern as the other nested macros: __macro holds the statement being expanded
			/// and player caches the enclosing PLAYER macro.
			/// </summary>
			private Boo.Lang.Compiler.Ast.MacroStatement __macro;
			private Boo.Lang.Compiler.Ast.MacroStatement player;
			public PMacro()
			{
			}
			/// <summary>
			/// Rejects a null compiler context, as the other macro constructors do.
			/// </summary>
			public PMacro(Boo.Lang.Compiler.CompilerContext context) : base(context)
			{
				if ((object) context == null)
					throw new global::System.ArgumentNullException("context");
			}
		}
	}
}
