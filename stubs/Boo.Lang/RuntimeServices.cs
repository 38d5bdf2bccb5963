// Stand-in for the Boo runtime's Boo.Lang.Runtime.RuntimeServices: the helpers that code compiled from
// Boo and UnityScript calls for late-bound arithmetic and unboxing.
using System;
using System.Collections;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static float UnboxSingle(object value) { return Convert.ToSingle(value); }
		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }

		// Boo's string + anything: the other side as text, null as "".
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
		public static string op_Addition(object lhs, string rhs) { return lhs + rhs; }

		public static int UnboxInt32(object value) { return Convert.ToInt32(value); }
		public static uint UnboxUInt32(object value) { return Convert.ToUInt32(value); }
		public static bool UnboxBoolean(object value) { return Convert.ToBoolean(value); }

		// a[-1] is the last element: a negative index counts from the end.
		public static int NormalizeArrayIndex(Array target, int index)
		{
			return index < 0 ? index + target.Length : index;
		}

		// A slice bound: negative counts from the end, then clamped to 0..length.
		static int NormalizeSliceIndex(int length, int index)
		{
			if (index < 0)
				index += length;
			if (index < 0)
				return 0;
			return index > length ? length : index;
		}

		// s[begin:end]
		public static string Mid(string s, int begin, int end)
		{
			begin = NormalizeSliceIndex(s.Length, begin);
			end = NormalizeSliceIndex(s.Length, end);
			return end > begin ? s.Substring(begin, end - begin) : string.Empty;
		}

		// a[begin:end], a new array of the same element type.
		public static Array GetRange2(Array source, int begin, int end)
		{
			begin = NormalizeSliceIndex(source.Length, begin);
			end = NormalizeSliceIndex(source.Length, end);
			int count = end > begin ? end - begin : 0;
			Array result = Array.CreateInstance(source.GetType().GetElementType(), count);
			if (count > 0)
				Array.Copy(source, begin, result, 0, count);
			return result;
		}

		// lhs + rhs for arrays.
		public static Array AddArrays(Type elementType, Array lhs, Array rhs)
		{
			Array result = Array.CreateInstance(elementType, lhs.Length + rhs.Length);
			Array.Copy(lhs, 0, result, 0, lhs.Length);
			Array.Copy(rhs, 0, result, lhs.Length, rhs.Length);
			return result;
		}

		// Converts a value for a cast: kept as is when it already fits, else through an implicit
		// conversion operator, or between number types. Otherwise returned unchanged, so the
		// caller's cast fails as it would in Boo.
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value))
				return value;
			Type fromType = value.GetType();
			MethodInfo op = FindConversion(fromType, fromType, toType) ?? FindConversion(toType, fromType, toType);
			if (op != null)
				return op.Invoke(null, new object[] { value });
			if (IsNumber(fromType) && IsNumber(toType))
				return Convert.ChangeType(value, toType);
			return value;
		}

		static MethodInfo FindConversion(Type host, Type fromType, Type toType)
		{
			foreach (MethodInfo m in host.GetMethods(BindingFlags.Public | BindingFlags.Static))
			{
				if (m.Name != "op_Implicit" || m.ReturnType != toType)
					continue;
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(fromType))
					return m;
			}
			return null;
		}

		static bool IsNumber(Type t)
		{
			switch (Type.GetTypeCode(t))
			{
				case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16:
				case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
				case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
					return true;
			}
			return false;
		}

		static bool IsFloat(object o) { return o is float || o is double; }

		// Boo's ==: numbers by value whatever their types, arrays element by element, a type's
		// own == operator where it has one (so a destroyed Unity object equals null), else Equals.
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (ReferenceEquals(lhs, rhs))
				return true;
			MethodInfo op = FindEquality(lhs, rhs);
			if (op != null)
				return (bool)op.Invoke(null, new object[] { lhs, rhs });
			if (lhs == null || rhs == null)
				return false;
			if (IsNumber(lhs.GetType()) && IsNumber(rhs.GetType()))
			{
				if (IsFloat(lhs) || IsFloat(rhs))
					return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
				return Convert.ToDecimal(lhs) == Convert.ToDecimal(rhs);
			}
			Array la = lhs as Array, ra = rhs as Array;
			if (la != null && ra != null)
				return op_Equality(la, ra);
			// A char equals the one-character string of it.
			if (lhs is char && rhs is string)
				return ((string)rhs).Length == 1 && ((string)rhs)[0] == (char)lhs;
			if (lhs is string && rhs is char)
				return ((string)lhs).Length == 1 && ((string)lhs)[0] == (char)rhs;
			return lhs.Equals(rhs);
		}

		// A user-defined op_Equality of either side's type that takes both values.
		static MethodInfo FindEquality(object lhs, object rhs)
		{
			foreach (object side in new object[] { lhs, rhs })
			{
				if (side == null || side.GetType().IsPrimitive || side is string)
					continue;
				foreach (MethodInfo m in side.GetType().GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
				{
					if (m.Name != "op_Equality" || m.ReturnType != typeof(bool))
						continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 2 && Accepts(ps[0].ParameterType, lhs) && Accepts(ps[1].ParameterType, rhs))
						return m;
				}
			}
			return null;
		}

		static bool Accepts(Type t, object value)
		{
			return value == null ? !t.IsValueType : t.IsInstanceOfType(value);
		}

		// Array == array: both null, or the same length with equal elements.
		public static bool op_Equality(Array lhs, Array rhs)
		{
			if (ReferenceEquals(lhs, rhs))
				return true;
			if (lhs == null || rhs == null || lhs.Length != rhs.Length)
				return false;
			for (int i = 0; i < lhs.Length; i++)
			{
				if (!EqualityOperator(lhs.GetValue(i), rhs.GetValue(i)))
					return false;
			}
			return true;
		}

		// value in list
		public static bool op_Member(object value, IList list)
		{
			foreach (object item in list)
			{
				if (EqualityOperator(value, item))
					return true;
			}
			return false;
		}

		// Boo's truth of a value: null and false are false, numbers are false at zero, an empty
		// string is false; any other value is true.
		public static bool ToBool(object value)
		{
			if (value == null)
				return false;
			if (value is bool)
				return (bool)value;
			if (value is string)
				return ((string)value).Length > 0;
			if (IsNumber(value.GetType()))
				return Convert.ToDouble(value) != 0.0;
			return true;
		}

		// The value to run a for loop over.
		public static IEnumerable GetEnumerable(object value)
		{
			if (value == null)
				throw new ArgumentNullException("value", "Cannot iterate over null.");
			IEnumerable e = value as IEnumerable;
			if (e == null)
				throw new ArgumentException("Cannot iterate over a value of type " + value.GetType() + ".");
			return e;
		}

		// The next value when unpacking a sequence into variables (a, b = pair).
		public static object MoveNext(IEnumerator enumerator)
		{
			if (!enumerator.MoveNext())
				throw new ArgumentException("The sequence has too few values to unpack.");
			return enumerator.Current;
		}
	}
}
