using System.Collections.Generic;

namespace TorlaNex.RocketBoy.Utilities
{
	/// <summary>
	/// Queue filled from I/O threads and drained on the caller's thread; the Safe members lock.
	/// </summary>
	public class ThreadSafeQueue<T>
	{
		private readonly Queue<T> queue = new Queue<T>();

		public int Count { get { return queue.Count; } }

		public int CountSafe
		{
			get
			{
				lock (queue)
				{
					return queue.Count;
				}
			}
		}

		public void EnqueueSafe(T item)
		{
			lock (queue)
			{
				queue.Enqueue(item);
			}
		}

		public T DequeueSafe()
		{
			lock (queue)
			{
				return queue.Dequeue();
			}
		}
	}
}
