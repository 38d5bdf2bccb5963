/*
 * Declares the state behind a Boo node generator nested in Main2Macro. ItemCodeGenerator captures
 * a window reference, a text-item flag, the compiler context and the macro's argument expressions.
 * Each call to GetEnumerator hands those four values to a fresh ItemCodeEnumerator. That
 * enumerator is a GenericGeneratorEnumerator<Node> that also implements the non-generic
 * IEnumerator, and it carries many internal fields typed as strings, string arrays, integers and
 * AST nodes such as blocks, parameter declarations and method invocations.
 */
namespace AppFlow
{
	using System;
	using System.Collections;
	using Boo.Lang;
	using Boo.Lang.Compiler;
	using Boo.Lang.Compiler.Ast;
	
	public sealed partial class Main2Macro : Boo.Lang.Compiler.LexicalInfoPreservingGeneratorMacro
	{
		[System.Serializable]
		internal sealed partial class ItemCodeGenerator : GenericGenerator<Node>
		{
			/// <summary>
			/// Held exactly as given. The constructor does no null check on this or the other three
			/// arguments, so null values pass to the enumerator unchanged.
			/// </summary>
			internal ReferenceExpression window;
			
			/// <summary>
			/// Filled from the constructor's is_text_item parameter. The field and the parameter
			/// have different names but hold the same value.
			/// </summary>
			internal bool isTextMacro;
			
			/// <summary>
			/// Stored by reference and not copied, so every enumerator made from this generator
			/// works against the same compiler context object.
			/// </summary>
			internal Boo.Lang.Compiler.CompilerContext context;
			
			/// <summary>
			/// Stored by reference, so any change to this collection made after construction is
			/// seen by enumerators created later.
			/// </summary>
			internal ExpressionCollection arguments;
			
			/// <summary>
			/// Only stores its four arguments. No nodes are built here, and nothing runs until
			/// GetEnumerator is called and its result is advanced.
			/// </summary>
			public ItemCodeGenerator(ReferenceExpression w, bool is_text_item, Boo.Lang.Compiler.CompilerContext ctx, ExpressionCollection args)
			{
				this.window = w;
				this.isTextMacro = is_text_item;
				this.context = ctx;
				this.arguments = args;
			}
			public override System.Collections.Generic.IEnumerator<Node> GetEnumerator()
			{
				// Each enumeration gets its own ItemCodeEnumerator with its own copies of the four references, so
				// two passes over this generator never share cursor state or partly built nodes.
				return new ItemCodeEnumerator(window, isTextMacro, context, arguments);
			}
			
			[System.Serializable]
			internal sealed partial class ItemCodeEnumerator : GenericGeneratorEnumerator<Node>, System.Collections.IEnumerator
			{
				/// <summary>
				/// This field and every field after it, up to the four copied references, starts at
				/// its C# default (zero, false or null). The enumerator's constructor assigns only
				/// the last four fields.
				/// </summary>
				internal int edn;
				
				internal string label;
				
				internal string edp;
				
				internal string edq;
				
				internal string[] texts;
				
				internal string eds;
				
				internal string edt;
				
				internal string[] screens;
				
				internal string[] buttons;
				
				internal string edw;
				
				internal int edx;
				
				internal Expression[] edy;
				
				internal string edz;
				
				internal Expression eea;
				
				internal string iconButton;
				
				internal string bodyButton;
				
				internal int eed;
				
				internal ReferenceExpression parent;
				
				internal MemberReferenceExpression eef;
				
				internal ReferenceExpression eeg;
				
				internal MemberReferenceExpression eeh;
				
				internal MemberReferenceExpression eei;
				
				internal MethodInvocationExpression eej;
				
				internal BinaryExpression eek;
				
				internal MemberReferenceExpression eel;
				
				internal IntegerLiteralExpression eem;
				
				internal ParameterDeclaration een;
				
				internal ReferenceExpression eeo;
				
				internal ReferenceExpression eep;
				
				internal MethodInvocationExpression eeq;
				
				internal Block eer;
				
				internal BlockExpression ees;
				
				internal MethodInvocationExpression eet;
				
				internal Block eeu;
				
				internal ReferenceExpression eev;
				
				internal MemberReferenceExpression eew;
				
				internal ReferenceExpression eex;
				
				internal MemberReferenceExpression eey;
				
				internal MethodInvocationExpression eez;
				
				internal BinaryExpression efa;
				
				internal MemberReferenceExpression efb;
				
				internal MethodInvocationExpression efc;
				
				internal MemberReferenceExpression efd;
				
				internal MethodInvocationExpression efe;
				
				internal MemberReferenceExpression eff;
				
				internal MethodInvocationExpression efg;
				
				internal Block efh;
				
				internal int efi;
				
				internal string efj;
				
				internal MemberReferenceExpression efk;
				
				internal MethodInvocationExpression efl;
				
				internal MemberReferenceExpression efm;
				
				internal BinaryExpression efn;
				
				internal StatementModifier efo;
				
				internal MemberReferenceExpression efp;
				
				internal MemberReferenceExpression efq;
				
				internal BinaryExpression efr;
				
				internal ExpressionStatement efs;
				
				internal MemberReferenceExpression eft;
				
				internal ParameterDeclaration efu;
				
				internal ReferenceExpression efv;
				
				internal ReferenceExpression efw;
				
				internal MethodInvocationExpression efx;
				
				internal Block efy;
				
				internal BlockExpression efz;
				
				internal MethodInvocationExpression ega;
				
				internal MemberReferenceExpression egb;
				
				internal ParameterDeclaration egc;
				
				internal ReferenceExpression egd;
				
				internal ReferenceExpression ege;
				
				internal MethodInvocationExpression egf;
				
				internal Block egg;
				
				internal BlockExpression egh;
				
				internal MethodInvocationExpression egi;
				
				internal int egj;
				
				internal string egk;
				
				internal string egl;
				
				internal MemberReferenceExpression egm;
				
				internal ParameterDeclaration egn;
				
				internal ReferenceExpression ego;
				
				internal ReferenceExpression egp;
				
				internal MethodInvocationExpression egq;
				
				internal Block egr;
				
				internal BlockExpression egs;
				
				internal MethodInvocationExpression egt;
				
				/// <summary>
				/// Both counters start at zero when a new enumerator is created, because the
				/// constructor never sets them.
				/// </summary>
				internal int buttonIndex;
				
				internal int buttonCount;
				
				internal int egw;
				
				internal int egx;
				
				internal int egy;
				
				/// <summary>
				/// A Boo zip enumerator, which yields object arrays that hold one item from each
				/// zipped sequence and stops when the shortest sequence runs out.
				/// </summary>
				internal Boo.Lang.Builtins.ZipEnumerator textPairs;
				
				internal object[] eha;
				
				/// <summary>
				/// These four fields repeat the generator's fields of the same names. Each one
				/// receives the value that GetEnumerator passed in.
				/// </summary>
				internal ReferenceExpression window;
				
				internal bool isTextMacro;
				
				internal Boo.Lang.Compiler.CompilerContext context;
				
				internal ExpressionCollection arguments;
				
				/// <summary>
				/// Takes the same four values as ItemCodeGenerator and keeps them in fields separate from the
				/// parent's, so the enumerator never reads back through the generator that made it.
				/// </summary>
				public ItemCodeEnumerator(ReferenceExpression w, bool is_text_item, Boo.Lang.Compiler.CompilerContext ctx, ExpressionCollection args)
				{
					// Assigned in the same order as in the generator's constructor. The
					// assignments are independent, so their order has no effect on the result.
					this.window = w;
					this.isTextMacro = is_text_item;
					this.context = ctx;
					this.arguments = args;
				}
			}
		}
	}
}
