/*
 * Looted item subtype that adds a party aura data id and optional start and end times. It marks
 * charges obsolete as a compile error.
 */
using System;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	[Serializable]
	public class LootedPartyAura : LootedItem
	{
		[ProtoMember(1)]
		[Obsolete("No longer used", true)]
		public int charges { get; set; }

		[ProtoMember(2)]
		public int partyAuraDataId { get; set; }

		[ProtoMember(3)]
		public DateTime? startTime { get; set; }

		[ProtoMember(4)]
		public DateTime? endTime { get; set; }
	}
}
