// Stand-in for the Boo compiler's macro machinery (Boo.Lang.Compiler): the compilation context that
// a macro is handed, and the macro base classes, which run a macro's expansion as the compiler does.
using System;
using System.Collections.Generic;
using Boo.Lang.Compiler.Ast;

namespace Boo.Lang.Compiler
{
	// Warnings switched off and on by name (the WARN_OFF/WARN_ON macros).
	public class CompilerParameters
	{
		readonly HashSet<string> _disabledWarnings = new HashSet<string>();

		public ICollection<string> DisabledWarnings
		{
			get { return _disabledWarnings; }
		}

		public void DisableWarning(string code)
		{
			_disabledWarnings.Add(code);
		}

		public void EnableWarning(string code)
		{
			_disabledWarnings.Remove(code);
		}
	}

	// The state of one compilation, handed to each macro.
	public class CompilerContext
	{
		int _uniqueNameCount;

		public CompilerContext() : this(new CompileUnit())
		{
		}

		public CompilerContext(CompileUnit unit)
		{
			CompileUnit = unit;
			Parameters = new CompilerParameters();
		}

		public CompileUnit CompileUnit { get; private set; }
		public CompilerParameters Parameters { get; private set; }

		// A name no source can hold (it has $ signs), new on each call: $a$b$1, $a$b$2, ...
		public string GetUniqueName(params string[] components)
		{
			_uniqueNameCount++;
			string prefix = components == null || components.Length == 0 ? "" : string.Join("$", components) + "$";
			return "$" + prefix + _uniqueNameCount;
		}
	}

	public class BooCompiler
	{
	}

	public abstract class AbstractCompilerComponent
	{
		CompilerContext _context;

		protected AbstractCompilerComponent()
		{
		}

		protected AbstractCompilerComponent(CompilerContext context)
		{
			_context = context;
		}

		public CompilerContext Context
		{
			get { return _context; }
		}

		public virtual void Initialize(CompilerContext context)
		{
			_context = context;
		}
	}

	// A macro: the compiler calls Expand with each statement of the macro's name and puts the
	// statement it gives back in place of the macro.
	public abstract class AbstractAstMacro : AbstractCompilerComponent
	{
		protected AbstractAstMacro()
		{
		}

		protected AbstractAstMacro(CompilerContext context) : base(context)
		{
		}

		public abstract Statement Expand(MacroStatement macro);
	}

	// A macro that gives one statement; it takes the macro's place in the source.
	public abstract class LexicalInfoPreservingMacro : AbstractAstMacro
	{
		protected LexicalInfoPreservingMacro()
		{
		}

		protected LexicalInfoPreservingMacro(CompilerContext context) : base(context)
		{
		}

		public override Statement Expand(MacroStatement macro)
		{
			Statement s = ExpandImpl(macro);
			if (s != null && s.LexicalInfo == LexicalInfo.Empty)
				s.LexicalInfo = macro.LexicalInfo;
			return s;
		}

		protected abstract Statement ExpandImpl(MacroStatement macro);
	}

	// A macro that yields its expansion node by node: statements, expressions (which become
	// statements) and type members (which join the type around the macro).
	public abstract class LexicalInfoPreservingGeneratorMacro : AbstractAstMacro
	{
		protected LexicalInfoPreservingGeneratorMacro()
		{
		}

		protected LexicalInfoPreservingGeneratorMacro(CompilerContext context) : base(context)
		{
		}

		// The nodes the macro yields, each given the macro's source position if it has none.
		public IEnumerable<Node> ExpandGenerator(MacroStatement macro)
		{
			IEnumerable<Node> nodes = ExpandGeneratorImpl(macro);
			if (nodes == null)
				yield break;
			foreach (Node node in nodes)
			{
				if (node != null && node.LexicalInfo == LexicalInfo.Empty)
					node.LexicalInfo = macro.LexicalInfo;
				yield return node;
			}
		}

		// The expansion as one block: what the compiler puts where the macro stood. A bare yield
		// (a null node) stands for the macro's own body.
		public override Statement Expand(MacroStatement macro)
		{
			Block block = new Block(macro.LexicalInfo);
			foreach (Node yielded in ExpandGenerator(macro))
			{
				Node node = yielded ?? macro.Body;
				if (node == null)
					continue;
				if (node is Statement)
					block.Add((Statement)node);
				else if (node is Expression)
					block.Add((Expression)node);
				else if (node is TypeMember)
					block.Add(new TypeMemberStatement((TypeMember)node));
				else
					throw new ArgumentException("a macro can't yield " + node.GetType().Name);
			}
			return block;
		}

		protected abstract IEnumerable<Node> ExpandGeneratorImpl(MacroStatement macro);

		// The one-statement form; a macro that keeps only the generator form gives its nodes as a block.
		protected virtual Statement ExpandImpl(MacroStatement macro)
		{
			return Expand(macro);
		}
	}
}

namespace Boo.Lang.Compiler.Ast
{
	// Turns quoted names back into text.
	public static class CodeSerializer
	{
		public static string LiftName(string name)
		{
			return name;
		}

		public static string LiftName(ReferenceExpression name)
		{
			return name.Name;
		}
	}
}
