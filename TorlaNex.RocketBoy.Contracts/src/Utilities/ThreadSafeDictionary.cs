/*
 * Wraps a private Dictionary and locks on that dictionary in every member, so reads, writes,
 * ContainsKey and Add from different threads never run at once.
 */
using System.Collections.Generic;

namespace TorlaNex.RocketBoy.Utilities
{
	/// <summary>
	/// Dictionary whose members lock, for statistics written from the send thread.
	/// </summary>
	public class ThreadSafeDictionary<TKey, TValue>
	{
		private readonly Dictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>();

		public TValue this[TKey key]
		{
			get
			{
				lock (dictionary)
				{
					return dictionary[key];
				}
			}
			set
			{
				lock (dictionary)
				{
					dictionary[key] = value;
				}
			}
		}

		public bool ContainsKey(TKey key)
		{
			lock (dictionary)
			{
				return dictionary.ContainsKey(key);
			}
		}

		/// <summary>
		/// As with Dictionary.Add, a duplicate key throws here, while the indexer setter overwrites
		/// instead.
		/// </summary>
		public void Add(TKey key, TValue value)
		{
			lock (dictionary)
			{
				dictionary.Add(key, value);
			}
		}
	}
}
