/*
 * Per-player statistics: play counts and durations keyed by unit id, plus Glicko rating fields
 * initialized to the common Glicko-2 starting values of 1500, 350 and 0.06.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	[Serializable]
	public class PlayerStats
	{
		public PlayerStats()
		{
			unitPlayCount = new Dictionary<int, int>();
			unitPlayDuration = new Dictionary<int, float>();
			glickoRating = 1500;
			glickoRatingDeviation = 350;
			glickoVolatility = .06;
		}

		[ProtoMember(1)]
		public Dictionary<int,int> unitPlayCount { get; set; }

		[ProtoMember(2)]
		public Dictionary<int, float> unitPlayDuration { get; set; }

		[ProtoMember(3)]
		public double glickoRating { get; set; }

		[ProtoMember(4)]
		public double glickoRatingDeviation { get; set; }

		[ProtoMember(5)]
		public double glickoVolatility { get; set; }

		public int TotalMissionsPlayed(int unitId = -1)
		{
			// A non-negative id returns that unit's count, or 0 when the unit is absent. The
			// default -1, or any negative id, sums all units; for example, counts {1: 3, 2: 4}
			// give 7.
			if (unitId > -1)
			{
				var val = 0;
				unitPlayCount.TryGetValue(unitId, out val);

				return val;
			}

			return unitPlayCount.Sum(q => q.Value);
		}

		public float TotalMissionDuration(int unitId = -1)
		{
			if (unitId > -1)
			{
				var val = 0f;
				unitPlayDuration.TryGetValue(unitId, out val);

				return val;
			}

			return unitPlayDuration.Sum(q => q.Value);
		}
	}
}
