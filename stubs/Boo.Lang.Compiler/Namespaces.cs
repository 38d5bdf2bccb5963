// Stand-in for the Boo compiler (Boo.Lang.Compiler and its namespaces): for now only one type in each
// namespace that run-time files import, so that their using lines resolve. The compile-time macro
// files, left out of the build for now, get the syntax tree later.
namespace Boo.Lang.Compiler
{
	// The state of one compilation, handed to each macro.
	public class CompilerContext
	{
	}
}

namespace Boo.Lang.Compiler.Ast
{
	// The base of the syntax tree's node classes.
	public abstract class Node
	{
	}
}

namespace Boo.Lang.Compiler.Steps
{
	// A compiler step that walks the syntax tree.
	public abstract class AbstractVisitorCompilerStep
	{
	}
}

namespace Boo.Lang.Compiler.IO
{
	// Placeholder: no file uses a type from this namespace; it only keeps its using lines valid.
	internal class NamespacePlaceholder
	{
	}
}

namespace Boo.Lang.Compiler.Pipelines
{
	// Placeholder: no file uses a type from this namespace; it only keeps its using lines valid.
	internal class NamespacePlaceholder
	{
	}
}

namespace Boo.Lang.Compiler.MetaProgramming
{
	// Placeholder: no file uses a type from this namespace; it only keeps its using lines valid.
	internal class NamespacePlaceholder
	{
	}
}
