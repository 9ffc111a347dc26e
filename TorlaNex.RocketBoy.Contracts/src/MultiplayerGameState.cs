/*
 * Protobuf contracts for shared multiplayer state: GlobalGameState carries the online player
 * count, leaderboards, news feed items and the current wormhole, whose token progress toward
 * opening WormholeState tracks.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts {
	[ProtoContract]
	public class WormholeState {
		[ProtoMember(1)]
		public int missionId { get; set; }

		[ProtoMember(2)]
		public int requiredTokens { get; set; }

		[ProtoMember(3)]
		public int currentTokens { get; set; }

		[ProtoMember(4)]
		public float maxDurationInHours { get; set; }

		/// <summary>
		/// Computed from the token counts on each read and excluded from serialization, so it
		/// cannot disagree with currentTokens and requiredTokens.
		/// </summary>
		[ProtoIgnore]
		public bool completed { get {
			// Reaching exactly requiredTokens counts as completed.
			return this.currentTokens >= this.requiredTokens;
		} }

		[ProtoMember(6)]
		public bool opened { get; set; }

		[ProtoMember(7)]
		public DateTime endTime { get; set; }

		[ProtoMember(8)]
		public int modifierIndex { get; set; }
	}

	[ProtoContract]
	public class GlobalGameState {
		[ProtoMember(1)]
		public int playersOnline { get; set; }

		[ProtoMember(2)]
		public List<Leaderboard> currentLeaderboards { get; set; }

		[ProtoMember(3)]
		public WormholeState wormholeState { get; set; }

		[ProtoMember(4)]
		public List<NewsFeedItem> newsFeedItems { get; set; }

		/// <summary>
		/// Starts both lists empty so callers can add entries without null checks.
		/// </summary>
		public GlobalGameState () {
			currentLeaderboards = new List<Leaderboard>();
			newsFeedItems = new List<NewsFeedItem>();
		}
	}
}
