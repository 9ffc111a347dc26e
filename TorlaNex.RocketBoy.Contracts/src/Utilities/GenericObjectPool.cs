using System.Collections.Concurrent;

namespace TorlaNex.RocketBoy.Utilities
{
	/// <summary>
	/// Shared pool per type: Get hands back a returned instance or a new one.
	/// </summary>
	public static class GenericObjectPool<T> where T : new()
	{
		private static readonly ConcurrentBag<T> pool = new ConcurrentBag<T>();

		public static T Get()
		{
			T item;
			return pool.TryTake(out item) ? item : new T();
		}

		public static void Return(T item)
		{
			pool.Add(item);
		}
	}
}
