/*
 * Serializable drop chance for a given unit class and item rarity, stored as a float.
 */
using TorlaNex.RocketBoy.Contracts;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	public class LootDropChance
	{
		[ProtoMember(1)]
		public UnitClassType classType { get; set; }

		[ProtoMember(2)]
		public ItemRarity rarity { get; set; }

		[ProtoMember(3)]
		public float dropChance { get; set; }
	}
}
