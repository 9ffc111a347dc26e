/*
 * Serializable settings for one leaderboard: id, type, duration, forced start and end times, a
 * reward list and string key-value extras.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	[Serializable]
	public class LeaderboardMetadata
	{
		public LeaderboardMetadata()
		{
			// The constructor leaves both collections empty rather than null and sets both forced
			// times to DateTime.MinValue.
			additionalInfo = new Dictionary<string, string>();
			rewards = new List<LeaderboardReward>();
			forceStartTime = DateTime.MinValue;
			forceEndTime = DateTime.MinValue;
		}

		[ProtoMember(1)]
		public string id { get; set; }

		[ProtoMember(2)]
		public float durationInHours { get; set; }

		[ProtoMember(3)]
		public LeaderboardType type { get; set; }

		[ProtoMember(4)]
		public DateTime forceStartTime { get; set; }

		[ProtoMember(5)]
		public DateTime forceEndTime { get; set; }

		[ProtoMember(6)]
		public List<LeaderboardReward> rewards { get; set; }

		[ProtoMember(7)]
		public Dictionary<string, string> additionalInfo { get; set; }
	}
}
