/*
 * Expands a family of Boo compiler macros into AST nodes for generated script code; the macro
 * classes are nested inside one another. Each macro's ExpandGeneratorImpl returns a lazy
 * generator, and its nodes are built only when the compiler enumerates it. The static helpers are
 * shared by the generators: toString turns arguments into text, analyseOption splits options into
 * key/value pairs, and tempRef makes unique temporaries. Other helpers build window item code,
 * screen options and binder calls. Several generators store the macro being expanded in their
 * owner's __macro field when enumeration starts, and read the compiler context from that owner.
 * Every ExpandImpl override in the file throws, so expansion works only through the generator
 * path.
 */
using System;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.Ast;

namespace AppFlow
{
	// The main2 macro family's entry points, the helpers the generators call, and the field
	// halves of generators whose bodies stand in the other Main2Macro pieces.
	public sealed partial class Main2Macro : LexicalInfoPreservingGeneratorMacro
	{
		MacroStatement __macro;

		public Main2Macro()
		{
		}

		/// <summary>
		/// Rejects a null context with ArgumentNullException.
		/// </summary>
		public Main2Macro(CompilerContext context) : base(context)
		{
			if (context == null)
				throw new ArgumentNullException("context");
		}

		// main2 "initial screen": body  ->  a FlowBase2 subclass named after the source file.
		protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement main2)
		{
			// Returns the generator without enumerating it; no nodes exist until the compiler
			// walks the sequence.
			return new Main2Generator(main2, this);
		}

		protected override Statement ExpandImpl(MacroStatement main2)
		{
			// The statement-returning expansion path is unsupported; main2 expands only through
			// ExpandGeneratorImpl.
			throw new NotImplementedException("Boo installed version is older than the new macro syntax 'main2' is using. Read BOO-1077 for more info.");
		}

		// The text of a name or string argument: "x" and x both give x; null gives null.
		public static string toString(object node)
		{
			if (node == null)
				return null;
			if (node is StringLiteralExpression)
				return ((StringLiteralExpression)node).Value;
			// A member reference such as a.b is also a ReferenceExpression, and its Name would
			// give only b; excluding it lets it fall through to ToCodeString, which gives "a.b".
			if (node is ReferenceExpression && !(node is MemberReferenceExpression))
				return ((ReferenceExpression)node).Name;
			// Any other AST node gives its source text, so the integer literal 3 gives "3".
			if (node is Node)
				return ((Node)node).ToCodeString();
			// Objects that are not AST nodes fall back to their own ToString.
			return node.ToString();
		}

		// A fresh variable for generated code: the same parts give a new name on each call.
		public static ReferenceExpression tempRef(CompilerContext context, string macroName, string purpose)
		{
			// Uniqueness comes from the context's GetUniqueName, which combines macroName and
			// purpose; LexicalInfo.Empty gives the variable no source position.
			return new ReferenceExpression(LexicalInfo.Empty, context.GetUniqueName(macroName, purpose));
		}

		// An option argument split into { key, value }: key = value, key(value) or a bare key
		// (value null).
		public static object[] analyseOption(Expression option)
		{
			BinaryExpression assign = option as BinaryExpression;
			// width = 100 gives { width, 100 }; binary expressions with other operators, such as a
			// == b, fall through to the bare-key case.
			if (assign != null && assign.Operator == BinaryOperatorType.Assign)
				return new object[] { assign.Left, assign.Right };
			MethodInvocationExpression call = option as MethodInvocationExpression;
			// width(100) gives { width, 100 }; a call with zero or several arguments, such as
			// width(1, 2), becomes a bare key with the whole call as its key.
			if (call != null && call.Arguments.Count == 1)
				return new object[] { call.Target, call.Arguments[0] };
			// Any other shape, such as a plain name like modal, becomes the key itself with a null
			// value.
			return new object[] { option, null };
		}

		// The name of the source file a node came from, without folder or extension; the
		// generated flow class takes it as its name.
		public static string FileName(Node node)
		{
			string path = node.LexicalInfo.FileName;
			// Nodes that carry no file information give an empty name rather than throwing.
			if (string.IsNullOrEmpty(path))
				return string.Empty;
			// For example, a node from scripts/title.boo gives "title".
			return System.IO.Path.GetFileNameWithoutExtension(path);
		}

		// The code of one window item (or text item) bound to the window reference w.
		public static IEnumerable<Node> itemCode(ReferenceExpression w, bool is_text_item, CompilerContext ctx, ExpressionCollection args)
		{
			// Returns the generator unenumerated, so the item code is built only when the caller
			// iterates it.
			return new ItemCodeGenerator(w, is_text_item, ctx, args);
		}

		public sealed partial class ScrnMacro : LexicalInfoPreservingGeneratorMacro
		{
			MacroStatement __macro;

			public ScrnMacro()
			{
			}

			public ScrnMacro(CompilerContext context) : base(context)
			{
				if (context == null)
					throw new ArgumentNullException("context");
			}

			protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement scrn)
			{
				// Expansion is lazy, as with main2; the screen's nodes appear only when the
				// compiler enumerates the generator.
				return new ScrnGenerator(scrn, this);
			}

			protected override Statement ExpandImpl(MacroStatement scrn)
			{
				throw new NotImplementedException("Boo installed version is older than the new macro syntax 'scrn' is using. Read BOO-1077 for more info.");
			}

			// One assignment per screen option: screen.Options["key"] = "value".
			public static IEnumerable<BinaryExpression> scrnOptionCode(ReferenceExpression screen, Dictionary<string, string> options)
			{
				// As an iterator, this builds nothing until enumerated; assignments follow the
				// dictionary's enumeration order, and an empty dictionary yields none.
				foreach (KeyValuePair<string, string> option in options)
				{
					SlicingExpression slot = new SlicingExpression(LexicalInfo.Empty);
					// For { "bg": "sky" } this builds screen.Options, then the slice ["bg"], and
					// finally the assignment screen.Options["bg"] = "sky".
					slot.Target = new MemberReferenceExpression(LexicalInfo.Empty, Expression.Lift(screen), "Options");
					slot.Indices = SliceCollection.FromArray(new Slice(Expression.Lift(option.Key)));
					yield return new BinaryExpression(LexicalInfo.Empty, BinaryOperatorType.Assign, slot, Expression.Lift(option.Value));
				}
			}

			// One addScreenBinder(name, type) call per script type.
			public static IEnumerable<MethodInvocationExpression> scrnBinderCode(string sname, System.Collections.Generic.List<ReferenceExpression> binderTypes)
			{
				// The binder calls are produced lazily by the generator from the screen name and
				// the list of types.
				return new BinderCodeGenerator(sname, binderTypes);
			}

			public sealed partial class WinMacro : LexicalInfoPreservingGeneratorMacro
			{
				MacroStatement __macro;

				public WinMacro()
				{
				}

				public WinMacro(CompilerContext context) : base(context)
				{
					if (context == null)
						throw new ArgumentNullException("context");
				}

				protected override Statement ExpandImpl(MacroStatement win)
				{
					throw new NotImplementedException("Boo installed version is older than the new macro syntax 'win' is using. Read BOO-1077 for more info.");
				}

				// The window's setup: cwin = createWindow(), then one statement per known option.
				public static IEnumerable<Expression> CreateWinCode(ExpressionCollection args, CompilerContext ctx)
				{
					// Lazy like the other generators: the window expressions are built only when
					// the result is enumerated.
					return new WinCodeGenerator(args, ctx);
				}

				// Fields half of the generator whose MoveNext is in Main2Macro.WinCodeAndItemsel.
				internal sealed partial class WinCodeGenerator : GenericGenerator<Expression>
				{
					/// <summary>
					/// The arguments and context are kept only to be handed to each new enumerator.
					/// </summary>
					internal ExpressionCollection winArguments;
					internal CompilerContext context;

					public WinCodeGenerator(ExpressionCollection args, CompilerContext ctx)
					{
						winArguments = args;
						context = ctx;
					}

					public override IEnumerator<Expression> GetEnumerator()
					{
						// Each call creates a fresh enumerator, so enumerating twice starts over
						// with clean state instead of resuming.
						return new WinCodeEnumerator(winArguments, context);
					}

					internal sealed partial class WinCodeEnumerator : GenericGeneratorEnumerator<Expression>, System.Collections.IEnumerator
					{
						internal ReferenceExpression windowRef;
						internal ReferenceExpression createWindowRef;
						internal MethodInvocationExpression createWindowCall;
						internal BinaryExpression windowAssignment;
						internal Expression option;
						internal object[] optionParts;
						internal string optionName;
						internal object optionValue;
						internal MemberReferenceExpression yMember;
						internal IntegerLiteralExpression yBaseLiteral;
						internal BinaryExpression ySubtraction;
						internal BinaryExpression yAssignment;
						internal MemberReferenceExpression heightMember;
						internal BinaryExpression heightAssignment;
						internal string titleText;
						internal MemberReferenceExpression titleMember;
						internal BinaryExpression titleAssignment;
						internal MemberReferenceExpression activateTitleMember;
						internal BoolLiteralExpression falseLiteral;
						internal MethodInvocationExpression activateTitleCall;
						internal IEnumerator<Expression> optionEnumerator;
						/// <summary>
						/// Only these two inputs are set at construction; every other field starts
						/// at its default (null) value.
						/// </summary>
						internal ExpressionCollection winArguments;
						internal CompilerContext context;

						public WinCodeEnumerator(ExpressionCollection args, CompilerContext ctx)
						{
							winArguments = args;
							context = ctx;
						}
					}
				}

				public sealed partial class ItemMacro : LexicalInfoPreservingGeneratorMacro
				{
					MacroStatement __macro;

					public ItemMacro()
					{
					}

					public ItemMacro(CompilerContext context) : base(context)
					{
						if (context == null)
							throw new ArgumentNullException("context");
					}

					protected override Statement ExpandImpl(MacroStatement item)
					{
						throw new NotImplementedException("Boo installed version is older than the new macro syntax 'item' is using. Read BOO-1077 for more info.");
					}
				}
			}

			// itemsel: body  ->  the item selection (tab) window, then the body (its tabs).
			public sealed partial class ItemselMacro : LexicalInfoPreservingGeneratorMacro
			{
				internal sealed class ItemselGenerator : GenericGenerator<Node>
				{
					readonly MacroStatement itemsel;
					readonly ItemselMacro owner;

					public ItemselGenerator(MacroStatement itemsel, ItemselMacro self_)
					{
						this.itemsel = itemsel;
						owner = self_;
					}

					public override IEnumerator<Node> GetEnumerator()
					{
						// Because this is an iterator, the null check and everything after it run
						// on the first MoveNext, not when GetEnumerator is called.
						if (itemsel == null)
							throw new ArgumentNullException("itemsel");
						// The macro is recorded on the owner before any nodes are produced.
						owner.__macro = itemsel;
						// The nodes come from CreateItemSelCode, which receives the macro's
						// arguments, its body and the owning macro's context.
						foreach (Node node in CreateItemSelCode(itemsel.Arguments, itemsel.Body, owner.Context))
							yield return node;
					}
				}

				internal sealed class ItemselCodeGenerator : GenericGenerator<Node>
				{
					readonly ExpressionCollection args;
					readonly Block body;
					readonly CompilerContext ctx;

					public ItemselCodeGenerator(ExpressionCollection args, Block body, CompilerContext ctx)
					{
						this.args = args;
						this.body = body;
						this.ctx = ctx;
					}

					public override IEnumerator<Node> GetEnumerator()
					{
						// The createTabWindow() call is yielded first, so in the generated code it
						// comes before every statement of the body.
						yield return new MethodInvocationExpression(LexicalInfo.Empty) { Target = new ReferenceExpression(LexicalInfo.Empty, "createTabWindow") };
						// The body block is passed through unchanged, so the tab macros inside it
						// expand in their own turn.
						yield return body;
					}
				}

				// tab "label": body  ->  tabWindow().addTab("label", def (param): body)
				public sealed partial class TabMacro : LexicalInfoPreservingGeneratorMacro
				{
					internal sealed class TabGenerator : GenericGenerator<Node>
					{
						readonly MacroStatement tab;
						readonly TabMacro owner;

						public TabGenerator(MacroStatement tab, TabMacro self_)
						{
							this.tab = tab;
							owner = self_;
						}

						public override IEnumerator<Node> GetEnumerator()
						{
							if (tab == null)
								throw new ArgumentNullException("tab");
							owner.__macro = tab;
							// A tab without a label fails at expansion time with a plain
							// Exception, before any node is yielded.
							if (tab.Arguments.Count < 1)
								throw new Exception("too few arguments for 'tab'");
							BlockExpression handler = new BlockExpression(LexicalInfo.Empty);
							// The handler always takes exactly one parameter, named param and
							// typed object; the tab's body becomes the handler's body.
							handler.Parameters = ParameterDeclarationCollection.FromArray(new ParameterDeclaration("param", new SimpleTypeReference("object")));
							handler.Body = tab.Body;
							// Each tab builds its own tabWindow() call, so every addTab is made on
							// the result of a fresh call.
							MethodInvocationExpression tabWindow = new MethodInvocationExpression(LexicalInfo.Empty) { Target = new ReferenceExpression(LexicalInfo.Empty, "tabWindow") };
							// For tab "Items": body, this yields tabWindow().addTab("Items", def
							// (param as object): body); a name label Items gives the same string
							// through toString.
							yield return new MethodInvocationExpression(LexicalInfo.Empty)
							{
								Target = new MemberReferenceExpression(LexicalInfo.Empty, tabWindow, "addTab"),
								Arguments = ExpressionCollection.FromArray(Expression.Lift(toString(tab.Arguments[0])), handler)
							};
						}
					}

					// titem: a titled item in the tab's window (as item, with is_text_item true).
					public sealed partial class TitemMacro : LexicalInfoPreservingGeneratorMacro
					{
						internal sealed class TitemGenerator : GenericGenerator<Node>
						{
							readonly MacroStatement titem;
							readonly TitemMacro owner;

							public TitemGenerator(MacroStatement titem, TitemMacro self_)
							{
								this.titem = titem;
								owner = self_;
							}

							public override IEnumerator<Node> GetEnumerator()
							{
								if (titem == null)
									throw new ArgumentNullException("titem");
								owner.__macro = titem;
								// Each titem gets its own temporary, so two titems in one tab
								// never share a variable name.
								ReferenceExpression itemRef = tempRef(owner.Context, "titem", "itemsel");
								MethodInvocationExpression tabWindow = new MethodInvocationExpression(LexicalInfo.Empty) { Target = new ReferenceExpression(LexicalInfo.Empty, "tabWindow") };
								// The assignment is yielded before the item code, so the temporary
								// already holds tabWindow().Window when the item statements use
								// it.
								yield return new BinaryExpression(LexicalInfo.Empty, BinaryOperatorType.Assign, Expression.Lift(itemRef), new MemberReferenceExpression(LexicalInfo.Empty, tabWindow, "Window"));
								// is_text_item is passed as true, which is what separates titem
								// from a plain window item.
								foreach (Node node in itemCode(itemRef, true, owner.Context, titem.Arguments))
									yield return node;
							}
						}
					}
				}
			}

			public sealed partial class NgbonusMacro : LexicalInfoPreservingGeneratorMacro
			{
				MacroStatement __macro;

				public NgbonusMacro()
				{
				}

				public NgbonusMacro(CompilerContext context) : base(context)
				{
					if (context == null)
						throw new ArgumentNullException("context");
				}

				protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement ngbonus)
				{
					// Expansion is lazy, as with the other macros; the generator captures the
					// macro and this owner.
					return new NgbonusGenerator(ngbonus, this);
				}

				protected override Statement ExpandImpl(MacroStatement ngbonus)
				{
					throw new NotImplementedException("Boo installed version is older than the new macro syntax 'ngbonus' is using. Read BOO-1077 for more info.");
				}

				// Fields half of the generator whose MoveNext is in Main2Macro.NgbonusAndBackground.
				internal sealed partial class NgbonusGenerator : GenericGenerator<Node>
				{
					internal MacroStatement macro;
					internal NgbonusMacro owner;

					public NgbonusGenerator(MacroStatement ngbonus, NgbonusMacro self_)
					{
						macro = ngbonus;
						owner = self_;
					}

					public override IEnumerator<Node> GetEnumerator()
					{
						// A new enumerator per call, carrying the same macro and owner, so each
						// enumeration starts with clean state.
						return new NgbonusEnumerator(macro, owner);
					}

					internal sealed partial class NgbonusEnumerator : GenericGeneratorEnumerator<Node>, System.Collections.IEnumerator
					{
						internal ReferenceExpression udTarget;
						internal ReferenceExpression userDataReference;
						internal MemberReferenceExpression instanceReference;
						internal MethodInvocationExpression instanceCall;
						internal BinaryExpression udAssignment;
						internal ReferenceExpression udReference;
						internal MemberReferenceExpression spPointReference;
						internal IntegerLiteralExpression zeroLiteral;
						internal BinaryExpression condition;
						internal Block trueBlock;
						internal IfStatement ifStatement;
						internal Block block;
						internal MacroStatement macro;
						internal NgbonusMacro owner;

						public NgbonusEnumerator(MacroStatement ngbonus, NgbonusMacro self_)
						{
							macro = ngbonus;
							// Only the macro and owner are set here; the remaining fields start at
							// their default (null) value.
							owner = self_;
						}
					}
				}
			}
		}

		// pop [prefab]: with one `text "label", option` line per button, numbered from 0 in order.
		public sealed partial class PopMacro : LexicalInfoPreservingGeneratorMacro
		{
			MacroStatement __macro;

			public PopMacro()
			{
			}

			public PopMacro(CompilerContext context) : base(context)
			{
				if (context == null)
					throw new ArgumentNullException("context");
			}

			// openPopupBoard(), then each button's code (ButtonGenerator), then the rest of the body.
			protected override IEnumerable<Node> ExpandGeneratorImpl(MacroStatement pop)
			{
				// This method is an iterator, so the null check, the __macro assignment and all
				// node building happen only when the result is enumerated.
				if (pop == null)
					throw new ArgumentNullException("pop");
				__macro = pop;
				MethodInvocationExpression open = new MethodInvocationExpression(LexicalInfo.Empty) { Target = new ReferenceExpression(LexicalInfo.Empty, "openPopupBoard") };
				// The optional first argument becomes a string, so pop "Board" gives
				// openPopupBoard("Board"), and a bare pop gives openPopupBoard().
				if (pop.Arguments.Count > 0)
					open.Arguments.Add(Expression.Lift(toString(pop.Arguments[0])));
				yield return open;
				Block rest = new Block(LexicalInfo.Empty);
				// Counts only text lines, so button numbers stay 0, 1, 2… with no gaps, whatever
				// other statements sit between them.
				int buttonId = 0;
				foreach (Statement statement in pop.Body.Statements)
				{
					MacroStatement text = statement as MacroStatement;
					// Only macro statements named text become buttons. For a body of text A, print
					// x, text B, the result is button 0 for A, button 1 for B, then print x.
					if (text != null && text.Name == "text")
					{
						// buttonId is passed by value, so each ButtonGenerator keeps the number it
						// had when created; the increment below affects only the next button.
						foreach (Node node in new ButtonGenerator(text.Arguments, buttonId))
							yield return node;
						buttonId++;
					}
					else
						rest.Add(statement);
				}
				// All other statements are gathered into one block that comes after every button,
				// keeping their relative order; when there are none, no block is yielded.
				if (rest.Statements.Count > 0)
					yield return rest;
			}

			protected override Statement ExpandImpl(MacroStatement pop)
			{
				throw new NotImplementedException("Boo installed version is older than the new macro syntax 'pop' is using. Read BOO-1077 for more info.");
			}

			// Fields half of the generator whose MoveNext is in Main2Macro.PopButtonAndFlowClass: one button's code.
			internal sealed partial class ButtonGenerator : GenericGenerator<Node>
			{
				internal ExpressionCollection arguments;
				internal int buttonId;

				public ButtonGenerator(ExpressionCollection args, int buttonId)
				{
					arguments = args;
					this.buttonId = buttonId;
				}

				public override IEnumerator<Node> GetEnumerator()
				{
					// A fresh enumerator per call, carrying the same arguments and button number,
					// so re-enumeration restarts from the first argument.
					return new ButtonEnumerator(arguments, buttonId);
				}

				internal sealed partial class ButtonEnumerator : GenericGeneratorEnumerator<Node>, System.Collections.IEnumerator
				{
					internal int argumentCount;
					internal string label;
					internal int argumentIndex;
					internal object[] optionParts;
					internal string optionName;
					internal string screenName;
					internal int nextIndex;
					internal int endIndex;
					internal int step;
					internal ExpressionCollection arguments;
					internal int buttonId;

					public ButtonEnumerator(ExpressionCollection args, int buttonId)
					{
						arguments = args;
						// Only the arguments and button number are set here; the counters and
						// strings start at their default values.
						this.buttonId = buttonId;
					}
				}
			}
		}
	}
}
