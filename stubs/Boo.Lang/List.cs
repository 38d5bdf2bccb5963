// Stand-in for the Boo runtime's Boo.Lang.List<T> and Boo.Lang.List (Boo's list literal []): a list
// whose Add, Remove, RemoveAt and Sort return the list itself and whose index may count from the end.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
	public class List<T> : IList<T>, IList
	{
		readonly System.Collections.Generic.List<T> items = new System.Collections.Generic.List<T>();

		public List()
		{
		}

		public int Count
		{
			get { return items.Count; }
		}

		// list[-1] is the last item.
		public T this[int index]
		{
			get { return items[Normalize(index)]; }
			set { items[Normalize(index)] = value; }
		}

		int Normalize(int index)
		{
			return index < 0 ? index + items.Count : index;
		}

		public List<T> Add(T item)
		{
			items.Add(item);
			return this;
		}

		public List<T> Remove(T item)
		{
			items.Remove(item);
			return this;
		}

		public List<T> RemoveAt(int index)
		{
			items.RemoveAt(Normalize(index));
			return this;
		}

		public bool Contains(T item)
		{
			return items.Contains(item);
		}

		public int IndexOf(T item)
		{
			return items.IndexOf(item);
		}

		public void Clear()
		{
			items.Clear();
		}

		public T[] ToArray()
		{
			return items.ToArray();
		}

		public List<T> Sort(Comparison<T> comparison)
		{
			items.Sort(comparison);
			return this;
		}

		public List<T> Sort(IComparer comparer)
		{
			items.Sort((a, b) => comparer.Compare(a, b));
			return this;
		}

		public IEnumerator<T> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return items.GetEnumerator();
		}

		// The interfaces, for code that takes the list as a plain collection.
		void ICollection<T>.Add(T item) { items.Add(item); }
		bool ICollection<T>.Remove(T item) { return items.Remove(item); }
		void IList<T>.RemoveAt(int index) { RemoveAt(index); }
		void IList<T>.Insert(int index, T item) { items.Insert(index, item); }
		bool ICollection<T>.IsReadOnly { get { return false; } }
		void ICollection<T>.CopyTo(T[] array, int arrayIndex) { items.CopyTo(array, arrayIndex); }

		object IList.this[int index]
		{
			get { return this[index]; }
			set { this[index] = (T)value; }
		}
		int IList.Add(object value) { items.Add((T)value); return items.Count - 1; }
		bool IList.Contains(object value) { return ((IList)items).Contains(value); }
		int IList.IndexOf(object value) { return ((IList)items).IndexOf(value); }
		void IList.Insert(int index, object value) { items.Insert(index, (T)value); }
		void IList.Remove(object value) { ((IList)items).Remove(value); }
		void IList.RemoveAt(int index) { RemoveAt(index); }
		void IList.Clear() { items.Clear(); }
		bool IList.IsReadOnly { get { return false; } }
		bool IList.IsFixedSize { get { return false; } }
		void ICollection.CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return ((ICollection)items).SyncRoot; } }
	}

	// The untyped list.
	public class List : List<object>
	{
		public List()
		{
		}

		// The items are copied in, whether or not the caller hands the array over.
		public List(object[] items, bool takeOwnership)
		{
			foreach (object item in items)
				Add(item);
		}
	}
}
