/*
 * Purchasable party aura definition with a name, a duration in hours and a loot table item id,
 * which GetLootedItem resolves into a new LootedItem.
 */
using System;
using TorlaNex.RocketBoy.Contracts;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	[Serializable]
	public class PartyAuraData : PurchasableItem
	{
		[ProtoMember(1)]
		public string name { get; set; }

		[ProtoMember(2)]
		[ReflectionSearchableMeta("lootTableItems")]
		public int lootItemId { get; set; }

		[ProtoMember(3)]
		[Obsolete("No longer used", true)]
		public int charges { get; set; }

		[ProtoMember(4)]
		public float durationInHours { get; set; }

		public override string ToString()
		{
			return string.Format("{0}: {1}", id, name);
		}

		public LootedItem GetLootedItem(GameMetaData metadata)
		{
			LootTableItem lootTableItem = null;
			// Returns null when lootItemId has no entry in metadata.lootTableItems.
			if (metadata.lootTableItems.TryGetValue(lootItemId, out lootTableItem))
			{
				return lootTableItem.CreateLootedItem(metadata);
			}

			return null;
		}
	}
}
