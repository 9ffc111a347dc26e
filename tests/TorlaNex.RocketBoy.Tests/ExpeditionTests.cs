/*
 * Checks how ExpeditionData interpolates over its parameter list, which a helper builds with fixed
 * durations of 2 to 10 hours. It also checks that item generation uses the chosen parameter's loot
 * table.
 */
using System;
using System.Collections.Generic;
using TorlaNex.RocketBoy.Contracts;
using Xunit;

namespace TorlaNex.RocketBoy.Tests
{
	public class ExpeditionTests
	{
		private static ExpeditionData Expedition(params (int cost, int tier0)[] steps)
		{
			var data = new ExpeditionData { minDurationInHours = 2, maxDurationInHours = 10 };
			foreach (var (cost, tier0) in steps)
			{
				var parameter = new ExpeditionParameter { lootTableId = 1, cost = new PurchaseCost { currencyType = CurrencyType.Hard, amount = cost } };
				parameter.itemRarityChances.Add(ItemRarity.Tier0, tier0);
				data.parameters.Add(parameter);
			}
			return data;
		}

		[Fact]
		public void RaritiesBlendTheNeighbouringParameters()
		{
			// 0.6 snaps to 500 parts; lesser is the 100 entry, greater the 200 entry, t = 0.4.
			var data = Expedition((0, 90), (100, 60), (200, 40), (300, 10));
			// Tier0 is 60 + (40 − 60) × 0.4 = 52. At 0, the first entry's 90 comes back unchanged.
			Assert.Equal(52, data.GetRarityAtPercentage(0.6f)[ItemRarity.Tier0]);
			Assert.Equal(90, data.GetRarityAtPercentage(0f)[ItemRarity.Tier0]);
		}

		[Fact]
		public void CostAndTimeInterpolateLinearly()
		{
			var data = Expedition((100, 0), (500, 0));
			var cost = data.GetCostAtPercentage(0.3f);
			// The cost is 100 + 0.3 × (500 − 100) = 220.
			Assert.Equal((220, CurrencyType.Soft), (cost.amount, cost.currencyType));
			// The time is 2 + 0.25 × (10 − 2) = 4 hours.
			Assert.Equal(TimeSpan.FromHours(4), data.GetTimeAtPercentage(0.25f));
		}

		[Fact]
		public void GeneratedItemComesFromTheParameterLootTable()
		{
			var meta = Metadata.Create();
			meta.lootTableItems.Add(10, new LootTableItem { id = 10 });
			var table = new LootTable();
			table.possibleItems.Add(10);
			meta.lootTables.Add(1, table);
			var data = Expedition((100, 1), (200, 1));
			var item = data.GenerateItemForPercentage(0.5f, new List<int> { 7 }, meta);
			// Only Tier0 has a chance, so the item is Tier0, and its level comes from the single
			// entry 7 in the level list.
			Assert.Equal((10, ItemRarity.Tier0, 7), (item.sourceLootItemId, item.rarity, item.level));
			meta.lootTables.Clear();
			// Without loot table 1, the result is null rather than an exception.
			Assert.Null(data.GenerateItemForPercentage(0.5f, new List<int> { 7 }, meta));
		}
	}
}
