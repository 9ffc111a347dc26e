/*
 * Describes one grantable item by type plus either an id or a currency amount, and turns that
 * description into a live object. The main GetItem switches on itemType. It either looks the id up
 * in the matching GameMetaData dictionary or builds a value directly, and returns the object that
 * type maps to, or null when no entry is found. The one-argument GetItem supplies a single level
 * of 1 and the default rarity chances from meta.globals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorlaNex.RocketBoy.Contracts;
using TorlaNex.RocketBoy.Utilities;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	[Serializable]
	public class ItemInfo
	{
		[ProtoMember(1)]
		public ItemType itemType { get; set; }

		[ProtoMember(2)]
		[ShowPropertyBool("itemType", ShowPropertyOp.NotEqual, "Currency")]
		public int itemId { get; set; }

		[ProtoMember(3)]
		[ShowPropertyBool("itemType", ShowPropertyOp.Equals, "Currency")]
		public CurrencyType currencyType { get; set; }

		[ProtoMember(4)]
		[ShowPropertyBool("itemType", ShowPropertyOp.Equals, "Currency")]
		public int currencyAmount { get; set; }

		public object GetItem(List<int> playerUnitLevels,
			Dictionary<ItemRarity, int> itemRarityChances, GameMetaData meta)
		{
			switch (itemType)
			{
				case ItemType.PartyAura:
					PartyAuraData partyAura = null;
					meta.partyAuras.TryGetValue(itemId, out partyAura);
					return partyAura;
				case ItemType.Currency:
					return new PurchaseCost { currencyType = currencyType, amount = currencyAmount };
				case ItemType.ItemCrate:
					PurchasableItemCrate crate = null;
					meta.purchasableItemCrates.TryGetValue(itemId, out crate);
					return crate;
				case ItemType.LootedItem:
					LootTableItem lootTableItem = null;
					if (meta.lootTableItems.TryGetValue(itemId, out lootTableItem))
					{
						// The loot is created at a level drawn at random from playerUnitLevels, so
						// any of the player's unit levels can set the item level.
						var lvl = playerUnitLevels[WeightedRandomization.random.Next(0, playerUnitLevels.Count)];

						// Without rarity chances, the overload that takes no rarity argument is
						// used instead.
						if (itemRarityChances != null && itemRarityChances.Count > 0)
						{
							var rarity = WeightedRandomization.Choose(itemRarityChances);
							return lootTableItem.CreateLootedItem(lvl, meta, rarity, false);
						}
						else
						{
							return lootTableItem.CreateLootedItem(lvl, meta);
						}
					}
					return null;
				case ItemType.Medallion:
					// Medallions return the id itself as a boxed int rather than a metadata
					// object.
					return itemId;
				case ItemType.Mission:
					MissionData mission = null;
					meta.missions.TryGetValue(itemId, out mission);
					return mission;
				case ItemType.PremiumRevive:
					return meta.globals.premiumRevive;
				case ItemType.Skin:
					UnitData u = null;
					// Skin ids pack the unit id above the low 8 bits and the skin index in those
					// bits. For example, 773 (0x305) gives unit 3, skin 5. An index past the end
					// of the unit's skin list yields null.
					var unitId = itemId >> 8;
					var skinIndex = itemId & 0xFF;

					if (meta.units.TryGetValue(unitId, out u))
					{
						return u.skins.Count > skinIndex ? u.skins[skinIndex] : null;
					}

					return null;

				case ItemType.Unit:
					UnitData unit = null;
					meta.units.TryGetValue(itemId, out unit);
					return unit;
				case ItemType.RewardBoost:
					RewardBoost rewardBoost = null;
					meta.rewardBoosts.TryGetValue(itemId, out rewardBoost);
					return rewardBoost;
				case ItemType.LootTable:
					var playerLevel = playerUnitLevels[WeightedRandomization.random.Next(0, playerUnitLevels.Count)];
					var itemRarity = WeightedRandomization.Choose(itemRarityChances);

					LootTable table = null;
					if (meta.lootTables.TryGetValue(itemId, out table))
					{
						return table.ChooseRandomItem(meta).CreateLootedItem(playerLevel, meta, itemRarity, true);
					}

					return null;
			}

			return null;
		}

		public object GetItem(GameMetaData meta)
		{
			return GetItem(new List<int>() {1}, meta.globals.defaultItemRarityChances, meta);
		}
	}
}
