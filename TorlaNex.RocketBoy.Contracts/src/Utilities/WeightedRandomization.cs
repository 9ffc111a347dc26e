using System;
using System.Collections.Generic;

namespace TorlaNex.RocketBoy.Utilities
{
	public static class WeightedRandomization
	{
		public static Random random = Random.Shared;

		/// <summary>
		/// Picks a key with a chance of its weight over the sum of weights; a weight of 0 or less
		/// is never picked.
		/// </summary>
		public static T Choose<T>(Dictionary<T, int> weights)
		{
			int total = 0;
			foreach (var pair in weights)
			{
				total += Math.Max(0, pair.Value);
			}
			int roll = random.Next(0, total);
			foreach (var pair in weights)
			{
				if (roll < pair.Value)
				{
					return pair.Key;
				}
				roll -= Math.Max(0, pair.Value);
			}
			return default(T);
		}
	}
}
