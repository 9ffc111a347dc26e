using System;
using System.Collections.Generic;
using TorlaNex.RocketBoy.Utilities;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	/// <summary>
	/// Loot table item ids with parallel weights, as in a crate's item group.
	/// </summary>
	[ProtoContract]
	[Serializable]
	public class LootTable
	{
		public LootTable()
		{
			possibleItems = new List<int>();
			possibleItemChances = new List<int>();
		}

		[ProtoMember(1), ReflectionSearchableMeta("lootTableItems")]
		public List<int> possibleItems { get; set; }

		[ProtoMember(2)]
		public List<int> possibleItemChances { get; set; }

		/// <summary>
		/// Ids missing from lootTableItems are skipped; items without a matching weight default
		/// to 50, as in PurchasableItemCrateItemGroup.
		/// </summary>
		public LootTableItem ChooseRandomItem(GameMetaData metadata)
		{
			var chances = new Dictionary<LootTableItem, int>();
			for (int i = 0; i < possibleItems.Count; i++)
			{
				LootTableItem item = null;
				if (metadata.lootTableItems.TryGetValue(possibleItems[i], out item))
				{
					chances.Add(item, possibleItemChances.Count > i ? possibleItemChances[i] : 50);
				}
			}

			return WeightedRandomization.Choose(chances);
		}
	}
}
