using System.Collections.Concurrent;
using System.Collections.Generic;

namespace TorlaNex.RocketBoy.Contracts
{
	/// <summary>
	/// A List taken from a shared pool with Get and handed back with ReturnToPool, which empties
	/// it; trimExcess also gives up its capacity.
	/// </summary>
	public class PooledList<T> : List<T>
	{
		private static readonly ConcurrentBag<PooledList<T>> pool = new ConcurrentBag<PooledList<T>>();

		public static PooledList<T> Get()
		{
			PooledList<T> list;
			return pool.TryTake(out list) ? list : new PooledList<T>();
		}

		public void ReturnToPool(bool trimExcess)
		{
			Clear();
			if (trimExcess)
			{
				TrimExcess();
			}
			pool.Add(this);
		}
	}
}
