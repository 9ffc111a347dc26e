/*
 * Serializable generated loot. LootedItem carries identity, source ids, slot, class and rarity
 * data, level, equip state and a list of LootedItemStat entries, each holding a stat, an apply
 * type and a single value.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	[Serializable]
	[ProtoInclude(100, typeof(LootedPartyAura))]
	public class LootedItem
	{
		public LootedItem()
		{
			// Stats starts as an empty list rather than null.
			stats = new List<LootedItemStat>();
		}

		[ProtoMember(1)]
		public Guid id { get; set; }

		[ProtoMember(2)]
		public int sourceLootTable { get; set; }

		[ProtoMember(3)]
		public int sourceLootItemId { get; set; }

		[ProtoMember(4)]
		public string name { get; set; }

		[ProtoMember(5)]
		public int abilityId { get; set; }

		[ProtoMember(6)]
		public EquipmentSlotType slotType { get; set; }

		[ProtoMember(7)]
		public ObjectClassification classification { get; set; }

		[ProtoMember(8)]
		public UnitClassType allowedClasses { get; set; }

		[ProtoMember(9)]
		public ItemRarity rarity { get; set; }

		[ProtoMember(10)]
		public int level { get; set; }

		[ProtoMember(11)]
		public int equipmentSet { get; set; }

		[ProtoMember(12)]
		public List<LootedItemStat> stats { get; set; }

		[ProtoMember(13)]
		public int equippedUnit { get; set; }

		[ProtoMember(14)]
		public int iconId { get; set; }

		[ProtoMember(15)]
		public int equippedSlot { get; set; }

		public override string ToString()
		{
			return string.Format("{0}: {1}", id, name);
		}
	}

	[ProtoContract]
	[Serializable]
	public class LootedItemStat
	{
		[ProtoMember(1)]
		public UnitStatType stat { get; set; }

		[ProtoMember(2)]
		public StatApplyType applyType { get; set; }

		[ProtoMember(3)]
		public float value { get; set; }
	}
}
