/*
 * Tests turn LootTableItem templates into looted items, resolve ItemInfo references against
 * GameMetaData, and roll loot tables and crates. Every test gets its own metadata from
 * Metadata.Create through the instance field. Template registers a template in
 * meta.lootTableItems, so it must run before anything looks that id up. The rarity, level cap and
 * scaler values behind the expected numbers come from Metadata.
 */
using System.Collections.Generic;
using System.Linq;
using TorlaNex.RocketBoy.Contracts;
using Xunit;

namespace TorlaNex.RocketBoy.Tests
{
	public class LootTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so templates and tables added here never leak
		/// into another test.
		/// </summary>
		private readonly GameMetaData meta = Metadata.Create();

		/// <summary>
		/// The level range 1..2 is added on top of the requested level. The three candidate stats
		/// are all fixed at 2, so any value change comes from scaling or randomization.
		/// </summary>
		private LootTableItem Template(int id, EquipmentSlotType slot = EquipmentSlotType.Weapon)
		{
			var template = new LootTableItem { id = id, slotType = slot, minLevel = 1, maxLevel = 2, maxRarity = ItemRarity.Tier5 };
			foreach (var stat in new[] { UnitStatType.STAT_DODGE, UnitStatType.STAT_REGEN, UnitStatType.STAT_SPEED })
				template.stats.Add(new LootTableItemStat { stat = stat, applyType = StatApplyType.CONSTANT, minValue = 2, maxValue = 2 });
			meta.lootTableItems.Add(id, template);
			return template;
		}

		[Fact]
		public void LootedItemLevelAndStatsFollowTemplateAndRarity()
		{
			var template = Template(10);
			var item = template.CreateLootedItem(10, meta, ItemRarity.Tier2);
			// A requested level of 10 plus 1..2 gives 11 or 12.
			Assert.InRange(item.level, 11, 12);
			// Tier2 maps to 2 properties in itemRarityProperties, so two distinct stats are drawn
			// from the three candidates. Tier0 has no entry, so it gets no stats.
			Assert.Equal(2, item.stats.Select(s => s.stat).Distinct().Count());
			// A freshly looted item is not equipped, so its slot and unit are both -1.
			Assert.Equal((10, ItemRarity.Tier2, -1, -1), (item.sourceLootItemId, item.rarity, item.equippedSlot, item.equippedUnit));
			// 29 plus 1..2 would be 30 or 31, but the result is always 30 because it is capped at
			// the globals maxLevel.
			Assert.Equal(30, template.CreateLootedItem(29, meta, ItemRarity.Tier2).level);
			Assert.Empty(template.CreateLootedItem(10, meta, ItemRarity.Tier0).stats);

			// Passing false keeps the level exactly as given. Tier1 allows a single stat.
			var fixedLevel = template.CreateLootedItem(11, meta, ItemRarity.Tier1, false);
			Assert.Equal(11, fixedLevel.level);
			// 2.00 at level 11 with a scaler of 0.1 gives 4.00.
			Assert.Equal(4f, fixedLevel.stats.Single().value, 3);
			// A final randomization of 0.1 varies the value by up to 10 percent either way.
			template.stats.ForEach(s => s.finalStatRandomization = 0.1f);
			// At level 1 the scaled value stays at 2, so every roll has to fall between 1.8 and
			// 2.2. Fifty rolls sample the random spread.
			for (int i = 0; i < 50; i++)
				Assert.InRange(template.CreateLootedItem(1, meta, ItemRarity.Tier1, false).stats.Single().value, 1.8f, 2.2f);
		}

		[Fact]
		public void PartyAuraLootIsLevelOneTier0WithItsAuraId()
		{
			// A PartyAura template ignores the requested level and rarity, and its aura id stays
			// -1 until the item is resolved through PartyAuraData.
			var template = Template(12, EquipmentSlotType.PartyAura);
			var looted = (LootedPartyAura)template.CreateLootedItem(10, meta, ItemRarity.Tier4);
			Assert.Equal((-1, 1, ItemRarity.Tier0), (looted.partyAuraDataId, looted.level, looted.rarity));

			// GetLootedItem finds the template by lootItemId and stamps the aura's own id onto the
			// item. An unknown lootItemId returns null.
			var aura = new PartyAuraData { id = 3, lootItemId = 12 };
			meta.partyAuras.Add(aura.id, aura);
			Assert.Equal(3, ((LootedPartyAura)aura.GetLootedItem(meta)).partyAuraDataId);
			Assert.Null(new PartyAuraData { lootItemId = 404 }.GetLootedItem(meta));
		}

		[Fact]
		public void ClassDropChancesPickRarityWithDefaultFallback()
		{
			var template = Template(10);
			// Boss has a single Tier3 entry and is expected to get Tier3 every time. Grunt has an
			// empty list and Tank has no entry at all; both fall back to defaultItemRarityChances,
			// which holds only Tier1.
			meta.globals.unitDropChances.Add(UnitClassType.Boss, new List<LootDropChance> { new LootDropChance { rarity = ItemRarity.Tier3, dropChance = 0.5f } });
			meta.globals.unitDropChances.Add(UnitClassType.Grunt, new List<LootDropChance>());
			Assert.Equal(ItemRarity.Tier3, template.CreateLootedItem(UnitClassType.Boss, 5, meta).rarity);
			Assert.Equal(ItemRarity.Tier1, template.CreateLootedItem(UnitClassType.Grunt, 5, meta).rarity);
			Assert.Equal(ItemRarity.Tier1, template.CreateLootedItem(UnitClassType.Tank, 5, meta).rarity);
			// Tier3 is above this item's range, so the default chances apply.
			var low = Template(11);
			// The template's maxRarity is lowered below the Boss entry's Tier3.
			low.maxRarity = ItemRarity.Tier2;
			Assert.Equal(ItemRarity.Tier1, low.CreateLootedItem(UnitClassType.Boss, 5, meta).rarity);
		}

		[Fact]
		public void ItemInfoResolvesEachType()
		{
			var unit = new UnitData { id = 2 };
			for (int i = 0; i < 4; i++)
				unit.skins.Add(new SkinData { id = i });
			meta.units.Add(2, unit);
			Template(10);
			// The local function resolves a bare ItemInfo against this test's metadata.
			object Get(ItemType type, int id) => new ItemInfo { itemType = type, itemId = id }.GetItem(meta);

			// The unit id sits in the high byte and the skin index in the low byte: 0x0203 is unit
			// 2, skin 3. 0x0209 names a skin that does not exist and 0x0903 a unit that does not
			// exist, so both return null.
			Assert.Same(unit.skins[3], Get(ItemType.Skin, 0x0203));
			Assert.Null(Get(ItemType.Skin, 0x0209));
			Assert.Null(Get(ItemType.Skin, 0x0903));
			Assert.Same(unit, Get(ItemType.Unit, 2));
			// A Medallion resolves to its own id. PremiumRevive ignores the id and returns the
			// globals instance.
			Assert.Equal(7, Get(ItemType.Medallion, 7));
			Assert.Same(meta.globals.premiumRevive, Get(ItemType.PremiumRevive, 0));
			// The id names a template, and a new looted item is created from it.
			Assert.Equal(10, ((LootedItem)Get(ItemType.LootedItem, 10)).sourceLootItemId);
			foreach (var type in new[] { ItemType.Unit, ItemType.Mission, ItemType.RewardBoost, ItemType.PartyAura, ItemType.ItemCrate, ItemType.LootedItem })
				Assert.Null(Get(type, 404));
			// Currency is built from the info's currency type and amount rather than looked up by
			// id.
			var cost = (PurchaseCost)new ItemInfo { itemType = ItemType.Currency, currencyType = CurrencyType.Hard, currencyAmount = 250 }.GetItem(meta);
			Assert.Equal((CurrencyType.Hard, 250), (cost.currencyType, cost.amount));
		}

		[Fact]
		public void LootTableRollsOneOfItsItems()
		{
			Template(10);
			Template(11);
			var table = new LootTable();
			// 404 has no template, and only two weights are listed for three ids, yet the roll
			// always lands on 10 or 11.
			table.possibleItems.AddRange(new[] { 10, 11, 404 });
			table.possibleItemChances.AddRange(new[] { 1, 1 });
			meta.lootTables.Add(1, table);
			var item = (LootedItem)new ItemInfo { itemType = ItemType.LootTable, itemId = 1 }.GetItem(meta);
			Assert.Contains(item.sourceLootItemId, new[] { 10, 11 });
			// An unknown table id resolves to null.
			Assert.Null(new ItemInfo { itemType = ItemType.LootTable, itemId = 2 }.GetItem(meta));
		}

		[Fact]
		public void CrateGroupNeverPicksAZeroWeight()
		{
			var group = new PurchasableItemCrateItemGroup();
			group.possibleItems.AddRange(new[] { new ItemInfo(), new ItemInfo(), new ItemInfo() });
			// With weights 0, 1, 0 only the middle item can be drawn. A hundred draws check that a
			// zero weight is never picked.
			group.possibleItemChances.AddRange(new[] { 0, 1, 0 });
			for (int i = 0; i < 100; i++)
				Assert.Same(group.possibleItems[1], group.GetRandomItemFromCrate());
		}

		[Fact]
		public void OpenedCrateStaysCachedUntilClear()
		{
			var crate = new PurchasableItemCrate();
			foreach (var info in new[] { new ItemInfo { itemType = ItemType.Currency, currencyAmount = 5 }, new ItemInfo { itemType = ItemType.Unit, itemId = 404 } })
			{
				var group = new PurchasableItemCrateItemGroup();
				group.possibleItems.Add(info);
				crate.itemGroups.Add(group);
			}
			crate.itemGroups.Add(new PurchasableItemCrateItemGroup());
			// The groups hold a currency amount, an unknown unit, and nothing at all.
			var items = crate.OpenCrate(new List<int> { 1 }, meta);
			// The missing unit and the empty group are dropped.
			Assert.Equal(5, ((PurchaseCost)Assert.Single(items)).amount);
			// A second open returns the very same list, so the result is cached. Clear drops the
			// cache, and the next open builds a new list.
			Assert.Same(items, crate.OpenCrate(new List<int> { 1 }, meta));
			crate.Clear();
			Assert.NotSame(items, crate.OpenCrate(new List<int> { 1 }, meta));
		}
	}
}
