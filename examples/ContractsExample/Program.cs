// Builds a small GameMetaData in code and runs the game rules on it:
// dotnet run --project examples/ContractsExample
using System;
using System.Collections.Generic;
using System.Linq;
using TorlaNex.RocketBoy.Contracts;

namespace TorlaNex.RocketBoy.Examples
{
	public static class Program
	{
		public static void Main()
		{
			GameMetaData meta = new GameMetaData { version = "example" };
			// The chained assignment stores the new globals in meta.globals and also keeps a local
			// reference for filling its dictionaries, which the GameDataGlobals constructor has
			// already created.
			GameDataGlobals globals = meta.globals = new GameDataGlobals { basePlayerXP = 100, xpScalar = 1.1f, maxLevel = 30, itemPropertyLevelScaler = 0.1f };
			globals.defaultItemRarityChances.Add(ItemRarity.Tier0, 70);
			globals.defaultItemRarityChances.Add(ItemRarity.Tier1, 30);
			globals.itemRarityProperties.Add(ItemRarity.Tier0, 1);
			globals.itemRarityProperties.Add(ItemRarity.Tier1, 2);

			UnitData hero = new UnitData { id = 1, name = "Hero" };
			hero.costs.Add(new PurchaseCost { currencyType = CurrencyType.Soft, amount = 1000 });
			meta.units.Add(hero.id, hero);
			meta.units.Add(2, new UnitData { id = 2, name = "Grunt", npc = true });

			LootTableItem blaster = new LootTableItem { id = 10, name = "Blaster", slotType = EquipmentSlotType.Weapon, maxLevel = 2 };
			blaster.stats.Add(new LootTableItemStat { stat = UnitStatType.STAT_DAMAGE_NORMAL, applyType = StatApplyType.CONSTANT, minValue = 5, maxValue = 10 });
			blaster.stats.Add(new LootTableItemStat { stat = UnitStatType.STAT_CRIT_CHANCE, applyType = StatApplyType.PERCENTAGE, minValue = 0.05f, maxValue = 0.1f });
			LootTableItem boots = new LootTableItem { id = 11, name = "Boots", slotType = EquipmentSlotType.Boots };
			boots.stats.Add(new LootTableItemStat { stat = UnitStatType.STAT_SPEED, applyType = StatApplyType.CONSTANT, minValue = 1, maxValue = 2 });
			meta.lootTableItems.Add(blaster.id, blaster);
			meta.lootTableItems.Add(boots.id, boots);
			LootTable table = new LootTable();
			table.possibleItems.AddRange(new[] { blaster.id, boots.id });
			// The chances line up with possibleItems by index, so Blaster gets 75 and Boots gets
			// 25.
			table.possibleItemChances.AddRange(new[] { 75, 25 });
			meta.lootTables.Add(1, table);

			PurchasableItemCrate crate = new PurchasableItemCrate { id = 20, name = "Starter crate" };
			PurchasableItemCrateItemGroup group = new PurchasableItemCrateItemGroup();
			group.possibleItems.Add(new ItemInfo { itemType = ItemType.LootTable, itemId = 1 });
			group.itemRarityChances.Add(ItemRarity.Tier1, 1);
			PurchasableItemCrateItemGroup coins = new PurchasableItemCrateItemGroup();
			coins.possibleItems.Add(new ItemInfo { itemType = ItemType.Currency, currencyType = CurrencyType.Soft, currencyAmount = 250 });
			crate.itemGroups.AddRange(new[] { group, coins });
			meta.purchasableItemCrates.Add(crate.id, crate);

			// The sale runs from a day before now to six days after, so the ApplySales call with
			// the current time falls inside its window.
			SaleData sale = new SaleData { id = 1, name = "Hero week", enabled = true, startTime = DateTime.UtcNow.AddDays(-1), endTime = DateTime.UtcNow.AddDays(6) };
			// Only the Soft currency is listed as discounted, which matches the hero's single Soft
			// cost of 1000.
			SaleItemData heroSale = new SaleItemData { item = new ItemInfo { itemType = ItemType.Unit, itemId = hero.id }, discountPercent = 0.25f };
			heroSale.discountedCurrencies.Add(CurrencyType.Soft);
			sale.saleItems.Add(heroSale);
			meta.sales.Add(sale.id, sale);

			// Two parameters are built, from step 0 and step 1. Their costs are 100 and 500, their
			// Tier0 chances 80 and 20, and their Tier1 chances 20 and 80.
			ExpeditionData expedition = new ExpeditionData { minDurationInHours = 1, maxDurationInHours = 9 };
			foreach (int step in new[] { 0, 1 })
			{
				ExpeditionParameter parameter = new ExpeditionParameter { lootTableId = 1, cost = new PurchaseCost { amount = 100 + step * 400 } };
				parameter.itemRarityChances.Add(ItemRarity.Tier0, 80 - step * 60);
				parameter.itemRarityChances.Add(ItemRarity.Tier1, 20 + step * 60);
				expedition.parameters.Add(parameter);
			}

			foreach (int xp in new[] { 0, 150, 1000, 10000 })
				Console.WriteLine("{0} XP is level {1}", xp, StatFunctions.GetLevelFromXP(xp, globals));
			// Picks an item from table 1 and turns it into a LootedItem, passing 5 and the
			// metadata. The print looks up the source item's name by sourceLootItemId.
			LootedItem looted = table.ChooseRandomItem(meta).CreateLootedItem(5, meta);
			Console.WriteLine("Rolled {0} ({1}, level {2}): {3}", meta.lootTableItems[looted.sourceLootItemId].name, looted.rarity, looted.level,
				string.Join(", ", looted.stats.Select(s => s.stat + " " + s.value)));
			// OpenCrate yields plain objects. A PurchaseCost prints as its amount and currency,
			// and anything else prints by its type name.
			foreach (object item in crate.OpenCrate(new List<int> { 3 }, meta))
				Console.WriteLine("Crate gave: " + (item is PurchaseCost cost ? cost.amount + " " + cost.currencyType : item.GetType().Name));
			// The same PurchaseCost is read before and after ApplySales, so the two amounts show
			// what the sale changed.
			Console.Write("Hero costs {0}", hero.costs[0].GetAmount());
			meta.ApplySales(DateTime.UtcNow);
			Console.WriteLine(", {0} in the sale", hero.costs[0].GetAmount());
			// By the linear rule that ExpeditionTests checks, 0.5 lands halfway: the cost is 100 +
			// 0.5 × 400 = 300 and the time is 1 + 0.5 × 8 = 5 hours.
			Console.WriteLine("Expedition at 0.5: {0} {1}, {2} hours, rarities {3}", expedition.GetCostAtPercentage(0.5f).amount, expedition.GetCostAtPercentage(0.5f).currencyType,
				expedition.GetTimeAtPercentage(0.5f).TotalHours, string.Join(", ", expedition.GetRarityAtPercentage(0.5f).Select(r => r.Key + " " + r.Value)));
			// Serializes meta and reads it back into a new GameMetaData. The line below prints
			// from that copy, so it shows what survives the round trip.
			GameMetaData copy = TypeModelSerializer.Deserialize<GameMetaData>(TypeModelSerializer.Serialize(meta));
			// meta is serialized a second time only to report the byte count.
			Console.WriteLine("Round trip: {0} bytes, units {1}, hero costs {2}", TypeModelSerializer.Serialize(meta).Length,
				string.Join(", ", copy.units.Values.Select(u => u.name)), copy.units[hero.id].costs[0].amount);
		}
	}
}
