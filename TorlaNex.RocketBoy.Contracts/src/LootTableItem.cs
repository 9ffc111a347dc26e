/*
 * Describes a droppable item template and rolls concrete LootedItem instances from it. Every
 * CreateLootedItem overload ends in the four-argument version. The metadata-only overload draws a
 * random base level, the base-level overload picks a rarity from globals.defaultItemRarityChances,
 * and the unit-class overload builds rarity weights from that class's drop chances. The
 * four-argument version builds the item, copies the template fields, caps the level at
 * globals.maxLevel and rolls stats, never repeating a template stat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorlaNex.RocketBoy.Utilities;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts {
	[ProtoContract]
	public class LootTableItem {
		[ProtoMember(1)]
		public int id { get; set; }

		[ProtoMember(2)]
		public string name { get; set; }

		[ProtoMember(3), ReflectionSearchableMeta("abilityData")]
		public List<int> possibleAbilities { get; set; }

		[ProtoMember(4)]
		public int iconId { get; set; }

		[ProtoMember(5)]
		public int equipmentSet { get; set; }

		[ProtoMember(6)]
		public EquipmentSlotType slotType { get; set; }

		[ProtoMember(7)]
		public ObjectClassification classification { get; set; }

		[ProtoMember(8)]
		public UnitClassType allowedClasses { get; set; }

		[ProtoMember(9)]
		public List<int> unitRestrictions { get; set; }

		[ProtoMember(10)]
		public ItemRarity minRarity { get; set; }

		[ProtoMember(11)]
		public ItemRarity maxRarity { get; set; }

		[ProtoMember(12)]
		public int minLevel { get; set; }

		[ProtoMember(13)]
		public int maxLevel { get; set; }

		[ProtoMember(14)]
		public List<LootTableItemStat> stats { get; set; }

		public LootTableItem () {
			possibleAbilities = new List<int>();
			stats = new List<LootTableItemStat>();
			unitRestrictions = new List<int>();
			equipmentSet = -1;
		}

		public LootedItem CreateLootedItem (GameMetaData metadata) {
			return CreateLootedItem(WeightedRandomization.random.Next(1, metadata.globals.maxLevel), metadata);
		}

		public LootedItem CreateLootedItem (int baseLevel, GameMetaData metadata) {
			ItemRarity rarity = WeightedRandomization.Choose(metadata.globals.defaultItemRarityChances);
			return CreateLootedItem(baseLevel, metadata, rarity, true);
		}

		public LootedItem CreateLootedItem (int baseLevel, GameMetaData metadata, ItemRarity rarity, bool randomizeLevel = true) {
			var random = WeightedRandomization.random;
			LootedItem item = null;

			switch (slotType) {
				// Party aura slots ignore baseLevel and the passed rarity: the item is always
				// level 1 and Tier0, so its stat count comes from the Tier0 entry.
				case EquipmentSlotType.PartyAura:
					// If no party aura has lootItemId equal to this id, FirstOrDefault yields a
					// default pair whose Value is null, and partyAuraDataId becomes -1.
					var aura = metadata.partyAuras.FirstOrDefault(q => q.Value.lootItemId == this.id).Value;
					item = new LootedPartyAura {
						partyAuraDataId = aura != null ? aura.id : -1,
						startTime = null,
						endTime = null
					};
					item.level = 1;
					rarity = ItemRarity.Tier0;
					break;
				default:
					item = new LootedItem();
					if (randomizeLevel) {
						// The offset is drawn with bounds minLevel and maxLevel + 1 and added to
						// baseLevel; e.g. minLevel 0, maxLevel 2 and baseLevel 10 call Next(0, 3)
						// and add 10.
						item.level = random.Next(minLevel, maxLevel + 1) + baseLevel;
					} else {
						item.level = baseLevel;
					}
					break;
			}

			item.id = Guid.NewGuid();
			item.sourceLootItemId = id;
			// One ability id is picked from possibleAbilities by a random index, or -1 when the
			// list is empty.
			item.abilityId = possibleAbilities.Count > 0 ? possibleAbilities[random.Next(0, possibleAbilities.Count)] : -1;

			item.slotType = slotType;
			item.classification = classification;
			item.allowedClasses = allowedClasses;
			item.equipmentSet = equipmentSet;
			item.iconId = iconId;
			item.rarity = rarity;

			item.equippedSlot = -1;
			item.equippedUnit = -1;

			// enforce max level
			item.level = Math.Min(item.level, metadata.globals.maxLevel);

			int amountOfStats = 0;
			int tries = 0;
			// A rarity missing from itemRarityProperties leaves amountOfStats at 0, so the item
			// gets no stats.
			metadata.globals.itemRarityProperties.TryGetValue(rarity, out amountOfStats);
			// Working copy: each chosen stat is removed from it, so no stat appears twice and the
			// template's own list stays intact. The loop stops once the copy runs dry, so a
			// template with fewer stats than amountOfStats yields fewer stats.
			var tempStats = new List<LootTableItemStat>(this.stats);
			for (int i = 0; i < amountOfStats; i++) {
				if (tempStats.Count == 0) {
					break;
				}

				int statIndex = random.Next(0, tempStats.Count);
				LootTableItemStat itemStat = tempStats[statIndex];

				var itemStatLooted = new LootedItemStat {
					applyType = itemStat.applyType,
					stat = itemStat.stat
				};

				// Bounds become hundredths so the integer roll moves in two-decimal steps; e.g.
				// minValue 0.5 and maxValue 1.25 give 50 and 125.
				int min = (int)Math.Round(itemStat.minValue * 100);
				int max = (int)Math.Round(itemStat.maxValue * 100);
				int randomization = (int)Math.Round(itemStat.finalStatRandomization * 100);
				float value = random.Next(min, max + 1);
				// The random factor is a whole percentage between -randomization and
				// +randomization. Example: 0.1 varies the value by up to 10 percent either way.
				value += value * random.Next(-randomization, randomization + 1) / 100f;
				value /= 100f;
				// Level scaling multiplies by 1 + (level - 1) * itemPropertyLevelScaler: a rolled
				// 1.0 at level 3 with scaler 0.25 becomes 1.5 and truncates to 1.5.
				value += value * (item.level - 1) * metadata.globals.itemPropertyLevelScaler;
				value = (int)(value * 100) / 100f; // Truncate to 2 decimals
				itemStatLooted.value = value;

				if (itemStatLooted.value != 0f) {
					item.stats.Add(itemStatLooted);
					tempStats.RemoveAt(statIndex);
				} else {
					// A zero value keeps the stat in the pool and repeats this slot; after 101
					// zero rolls the loop gives up, leaving fewer stats.
					i--;
					tries++;
					if (tries > 100) {
						break;
					}
				}
			}

			return item;
		}

		/// <summary>
		/// Create a looted item based on metadata globals
		/// </summary>
		/// <param name="unitClass">which unit class wants the dropped item</param>
		/// <param name="baseLevel">base level of the dropped item</param>
		/// <param name="metadata">metadata</param>
		public LootedItem CreateLootedItem (UnitClassType unitClass, int baseLevel, GameMetaData metadata) {

			// cache to avoid generating the list of chances multiple times
			var chanceCache = new Dictionary<ItemRarity, int>();

			// find the chances for item rarity for this unit class
			for (ItemRarity rarity = minRarity; rarity <= maxRarity; rarity++) {
				// A unit class with no entry adds no chances. Only chances for this rarity count.
				// Chances are stored as dropChance * 100 truncated, so 0.255 becomes 25.
				List<LootDropChance> dropChances;
				if (!metadata.globals.unitDropChances.TryGetValue(unitClass, out dropChances)) {
					break;
				}
				for (int i = 0; i < dropChances.Count; i++) {
					// Only the first entry for each rarity is kept, and rarities outside minRarity
					// through maxRarity never enter the weights.
					if (dropChances[i].rarity == rarity && !chanceCache.ContainsKey(dropChances[i].rarity)) {
						chanceCache.Add(dropChances[i].rarity, (int)(dropChances[i].dropChance * 100));
					}
				}
			}

			// fall back to the default rarity chances
			if (chanceCache.Count == 0) {
				// The globals dictionary itself is passed on, not a copy.
				chanceCache = metadata.globals.defaultItemRarityChances;
			}

			var chosenRarity = WeightedRandomization.Choose(chanceCache);

			return CreateLootedItem(baseLevel, metadata, chosenRarity);
		}

		public override string ToString () {
			return $"{id}: {name}";
		}
	}
}
