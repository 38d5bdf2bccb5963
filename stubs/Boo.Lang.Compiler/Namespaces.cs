// Stand-in for the Boo compiler's other namespaces (Boo.Lang.Compiler.Steps and those that the macro
// files only import): the one step class that a macro derives from, and placeholders that keep the
// files' using lines valid.
using Boo.Lang.Compiler.Ast;

namespace Boo.Lang.Compiler.Steps
{
	// A compiler step that walks the syntax tree.
	public abstract class AbstractVisitorCompilerStep : DepthFirstVisitor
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

namespace Boo.Lang.Compiler.TypeSystem
{
	// Placeholder: no file uses a type from this namespace; it only keeps its using lines valid.
	internal class NamespacePlaceholder
	{
	}
}

namespace Boo.Lang.Compiler.TypeSystem.Services
{
	// Placeholder: no file uses a type from this namespace; it only keeps its using lines valid.
	internal class NamespacePlaceholder
	{
	}
}

namespace Boo.Lang.Compiler.Util
{
	// Placeholder: no file uses a type from this namespace; it only keeps its using lines valid.
	internal class NamespacePlaceholder
	{
	}
}

namespace Boo.Lang.Compiler.Ast.Visitors
{
	// Placeholder: no file uses a type from this namespace; it only keeps its using lines valid.
	internal class NamespacePlaceholder
	{
	}
}

namespace Boo.Lang.Environments
{
	// Placeholder: no file uses a type from this namespace; it only keeps its using lines valid.
	internal class NamespacePlaceholder
	{
	}
}
