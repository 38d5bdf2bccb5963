// Stand-in for the Boo runtime's Boo.Lang.Builtins: the built-in functions array, range and zip.
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;

namespace Boo.Lang
{
	public static class Builtins
	{
		// array(type, items): a typed array of the items, in order.
		public static Array array(Type elementType, IEnumerable enumerable)
		{
			System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();
			foreach (object item in enumerable)
				items.Add(item);
			Array result = Array.CreateInstance(elementType, items.Count);
			for (int i = 0; i < items.Count; i++)
				result.SetValue(items[i], i);
			return result;
		}

		// array(items): an object array of the items.
		public static object[] array(IEnumerable enumerable)
		{
			System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();
			foreach (object item in enumerable)
				items.Add(item);
			return items.ToArray();
		}

		public static T[] array<T>(IEnumerable<T> enumerable)
		{
			return new System.Collections.Generic.List<T>(enumerable).ToArray();
		}

		// 0, 1, ... max - 1
		public static IEnumerable<int> range(int max)
		{
			if (max < 0)
				throw new ArgumentOutOfRangeException("max");
			return Count(0, max);
		}

		// begin up to end, end left out; counts down when end is below begin.
		public static IEnumerable<int> range(int begin, int end)
		{
			return Count(begin, end);
		}

		static IEnumerable<int> Count(int begin, int end)
		{
			if (begin <= end)
			{
				for (int i = begin; i < end; i++)
					yield return i;
			}
			else
			{
				for (int i = begin; i > end; i--)
					yield return i;
			}
		}

		// zip(a, b, ...): object arrays holding one item of each sequence, until the shortest ends.
		public static ZipEnumerator zip(params object[] enumerables)
		{
			IEnumerator[] enumerators = new IEnumerator[enumerables.Length];
			for (int i = 0; i < enumerables.Length; i++)
				enumerators[i] = RuntimeServices.GetEnumerable(enumerables[i]).GetEnumerator();
			return new ZipEnumerator(enumerators);
		}

		public class ZipEnumerator : IEnumerator, IEnumerable, IDisposable
		{
			IEnumerator[] enumerators;
			object[] current;

			public ZipEnumerator(params IEnumerator[] enumerators)
			{
				this.enumerators = enumerators;
			}

			public IEnumerator GetEnumerator()
			{
				return this;
			}

			public bool MoveNext()
			{
				if (enumerators.Length == 0)
					return false;
				object[] values = new object[enumerators.Length];
				for (int i = 0; i < enumerators.Length; i++)
				{
					if (!enumerators[i].MoveNext())
						return false;
					values[i] = enumerators[i].Current;
				}
				current = values;
				return true;
			}

			public object Current
			{
				get { return current; }
			}

			public void Reset()
			{
				foreach (IEnumerator e in enumerators)
					e.Reset();
				current = null;
			}

			public void Dispose()
			{
				foreach (IEnumerator e in enumerators)
				{
					IDisposable d = e as IDisposable;
					if (d != null)
						d.Dispose();
				}
			}
		}
	}
}
