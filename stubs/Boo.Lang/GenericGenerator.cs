// Stand-in for the Boo runtime's Boo.Lang.GenericGenerator<T> and GenericGeneratorEnumerator<T>: the
// bases of the classes a Boo generator (a method with yield) compiles to.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
	// The generator: each enumeration gets a new enumerator from the subclass.
	public abstract class GenericGenerator<T> : IEnumerable<T>
	{
		public abstract IEnumerator<T> GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	// The generator's state machine: the subclass's MoveNext switches on _state and steps with
	// Yield (a value) or YieldDefault (no value), which store the next state and Current.
	public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
	{
		public int _state;
		T _current;

		public virtual T Current
		{
			get { return _current; }
		}

		object IEnumerator.Current
		{
			get { return Current; }
		}

		public abstract bool MoveNext();

		// A generator runs once: it can't be started again.
		public virtual void Reset()
		{
			throw new NotSupportedException();
		}

		public virtual void Dispose()
		{
		}

		protected bool Yield(int state, T value)
		{
			_state = state;
			_current = value;
			return true;
		}

		protected bool YieldDefault(int state)
		{
			_state = state;
			_current = default(T);
			return true;
		}
	}
}
