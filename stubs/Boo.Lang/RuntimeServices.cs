// Stand-in for the Boo runtime's Boo.Lang.Runtime.RuntimeServices: the helpers that code compiled from
// Boo and UnityScript calls for late-bound arithmetic and unboxing.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static float UnboxSingle(object value) { return Convert.ToSingle(value); }
		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
	}
}
