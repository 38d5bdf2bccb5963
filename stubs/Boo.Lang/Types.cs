// Stand-in for small Boo runtime types: Boo.Lang.Hash, ICallable, IQuackFu, ExtensionAttribute,
// Boo.Lang.Runtime.AssertionFailedException and Boo.Lang.PatternMatching.MatchError.
using System;
using System.Collections;

namespace Boo.Lang
{
	// Boo's dictionary literal {}: a Hashtable.
	public class Hash : Hashtable
	{
		public Hash()
		{
		}
	}

	// A value that can be called with a list of arguments.
	public interface ICallable
	{
		object Call(object[] args);
	}

	// A duck-typed object that answers member reads, writes and calls by name itself.
	public interface IQuackFu
	{
		object QuackGet(string name, object[] parameters);
		object QuackSet(string name, object[] parameters, object value);
		object QuackInvoke(string name, params object[] args);
	}

	// Marks a static method as an extension method in Boo; no effect in C#.
	public class ExtensionAttribute : Attribute
	{
	}
}

namespace Boo.Lang.Runtime
{
	// What Boo's assert throws when its condition is false; the message is the condition's text.
	public class AssertionFailedException : Exception
	{
		public AssertionFailedException(string message) : base(message)
		{
		}
	}
}

namespace Boo.Lang.PatternMatching
{
	// Thrown by a match block when no case fits the value.
	public class MatchError : Exception
	{
		public MatchError(string message) : base(message)
		{
		}
	}
}
