/*
 * Serializable stat definition for loot table items: the stat, how it applies, a min-max value
 * range and a final randomization amount.
 */
using TorlaNex.RocketBoy.Contracts;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	public class LootTableItemStat
	{
		[ProtoMember(1)]
		public UnitStatType stat { get; set; }

		[ProtoMember(2)]
		public StatApplyType applyType { get; set; }

		[ProtoMember(3)]
		public float minValue { get; set; }

		[ProtoMember(4)]
		public float maxValue { get; set; }

		[ProtoMember(5)]
		public float finalStatRandomization { get; set; }
	}
}
