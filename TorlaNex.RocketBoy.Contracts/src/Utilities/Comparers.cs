/*
 * Builds IEqualityComparer instances from two delegates. Create wraps an equals function and a
 * hash function in a private comparer that forwards each call to them, and two ready comparers
 * cover int and string keys.
 */
using System;
using System.Collections.Generic;

namespace TorlaNex.RocketBoy.Contracts
{
	/// <summary>
	/// Equality comparers for dictionary keys, built from an equals and a hash function.
	/// </summary>
	public static class Comparers
	{
		/// <summary>
		/// An int hashes to itself, so key 42 gets hash 42.
		/// </summary>
		public static readonly IEqualityComparer<int> Int = Create<int>((x, y) => x == y, x => x);
		public static readonly IEqualityComparer<string> String = StringComparer.Ordinal;

		/// <summary>
		/// Both delegates must agree: values that compare equal must hash alike, or dictionary
		/// lookups miss.
		/// </summary>
		public static IEqualityComparer<T> Create<T>(Func<T, T, bool> equals, Func<T, int> hash)
		{
			return new DelegateComparer<T>(equals, hash);
		}

		private class DelegateComparer<T> : IEqualityComparer<T>
		{
			private readonly Func<T, T, bool> equals;
			private readonly Func<T, int> hash;

			public DelegateComparer(Func<T, T, bool> equals, Func<T, int> hash)
			{
				this.equals = equals;
				this.hash = hash;
			}

			public bool Equals(T x, T y)
			{
				return equals(x, y);
			}

			public int GetHashCode(T obj)
			{
				return hash(obj);
			}
		}
	}
}
