/*
 * Defines a purchasable crate as a list of item groups. Opening it draws one ItemInfo per group
 * and resolves that ItemInfo through ItemInfo.GetItem with the group's rarity chances. Results are
 * cached in populatedItems, which protobuf-net ignores, until Clear resets it.
 */
using System;
using System.Collections.Generic;
using TorlaNex.RocketBoy.Contracts;
using TorlaNex.RocketBoy.Utilities;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	[Serializable]
	public class PurchasableItemCrateItemGroup
	{
		public PurchasableItemCrateItemGroup()
		{
			possibleItems = new List<ItemInfo>();
			possibleItemChances = new List<int>();
			itemRarityChances = new Dictionary<ItemRarity, int>();
		}

		[ProtoMember(1)]
		public List<ItemInfo> possibleItems { get; set; }

		[ProtoMember(2)]
		public List<int> possibleItemChances { get; set; }

		[ProtoMember(3)]
		public Dictionary<ItemRarity, int> itemRarityChances { get; set; }

		public ItemInfo GetRandomItemFromCrate()
		{
			if (possibleItems.Count == 0)
			{
				return null;
			}

			// Weights pair with items by index, and items past the end of possibleItemChances get
			// 50. For example, three items with chances [10, 20] are weighted 10, 20 and 50. If
			// the same ItemInfo instance is listed twice, Add throws.
			var chances = new Dictionary<ItemInfo, int>();
			for (int i = 0; i < possibleItems.Count; i++)
			{
				if (possibleItemChances.Count > i)
				{
					chances.Add(possibleItems[i], possibleItemChances[i]);
				}
				else
				{
					chances.Add(possibleItems[i], 50);
				}
			}

			return WeightedRandomization.Choose(chances);
		}
	}

	[ProtoContract]
	[Serializable]
	public class PurchasableItemCrate : PurchasableItem
	{
		public PurchasableItemCrate()
		{
			itemGroups = new List<PurchasableItemCrateItemGroup>();
		}

		[ProtoMember(1)]
		public string name { get; set; }

		[ProtoMember(2)]
		public int displayPrefabId { get; set; }

		[ProtoMember(3)]
		public List<PurchasableItemCrateItemGroup> itemGroups { get; set; }

		[ProtoIgnore]
		public List<object> populatedItems { get; set; }

		public override string ToString()
		{
			return string.Format("{0}: {1}", id, name);
		}

		public List<object> OpenCrate(List<int> playerUnitLevels, GameMetaData metaData)
		{
			// Only a non-empty cache is reused, so an opening that produced no items is rolled
			// again on the next call. A reused cache ignores the new playerUnitLevels.
			if (populatedItems != null && populatedItems.Count > 0)
			{
				return populatedItems;
			}

			var items = new List<object>();

			for (int i = 0; i < itemGroups.Count; i++)
			{
				var group = itemGroups[i];

				// An empty group yields null here and adds no item.
				var chosenItem = group.GetRandomItemFromCrate();
				var item = chosenItem?.GetItem(playerUnitLevels, group.itemRarityChances, metaData);

				if (item != null)
				{
					items.Add(item);
				}
			}

			populatedItems = items;
			return items;
		}

		public void Clear()
		{
			populatedItems = null;
		}
	}
}
