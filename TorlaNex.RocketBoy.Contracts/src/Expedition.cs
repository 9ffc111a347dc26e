/*
 * Purchasable item extended with serialized start and end times and a percentage, under
 * protobuf-net tags 1 to 3.
 */
using System;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	[Serializable]
	public class Expedition : PurchasableItem
	{
		[ProtoMember(1)]
		public DateTime startTime { get; set; }

		[ProtoMember(2)]
		public DateTime endTime { get; set; }

		[ProtoMember(3)]
		public float percentage { get; set; }
	}
}
