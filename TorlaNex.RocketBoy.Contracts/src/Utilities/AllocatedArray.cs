using System.Collections.Concurrent;

namespace TorlaNex.RocketBoy.Contracts
{
	/// <summary>
	/// Reusable arrays pooled by length: Get(length) always returns an array of exactly that
	/// length.
	/// </summary>
	public static class AllocatedArray<T>
	{
		private static readonly ConcurrentDictionary<int, ConcurrentBag<T[]>> pool = new ConcurrentDictionary<int, ConcurrentBag<T[]>>();

		public static T[] Get(int length)
		{
			T[] array;
			return pool.GetOrAdd(length, l => new ConcurrentBag<T[]>()).TryTake(out array) ? array : new T[length];
		}

		public static void Return(T[] array)
		{
			pool.GetOrAdd(array.Length, l => new ConcurrentBag<T[]>()).Add(array);
		}
	}
}
