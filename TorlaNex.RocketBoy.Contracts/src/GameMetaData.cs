/*
 * Holds the game's definition tables, each keyed by integer id, and applies timed sales to prices.
 * ApplySales first calls ResetSalePrices, then raises discountAmount on the matching cost objects.
 * It records each changed cost in appliedSales, which is excluded from serialization, so the next
 * reset zeroes exactly those costs.
 */
using System;
using System.Collections.Generic;
using TorlaNex.RocketBoy.Contracts.AbilitySystem;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts {
	[ProtoContract]
	public class GameMetaData {
		[ProtoMember(1)]
		public string version { get; set; }

		[ProtoMember(2)]
		public GameDataGlobals globals { get; set; }

		[ProtoMember(3)]
		public Dictionary<int, UnitData> units { get; set; }

		[ProtoMember(4)]
		public Dictionary<int, AchievementData> achievements { get; set; }

		[ProtoMember(5)]
		public Dictionary<int, MissionData> missions { get; set; }

		[ProtoMember(6)]
		public Dictionary<int, LootTable> lootTables { get; set; }

		[ProtoMember(7)]
		public Dictionary<int, PartyAuraData> partyAuras { get; set; }

		[ProtoMember(8)]
		public Dictionary<int, LootTableItem> lootTableItems { get; set; }

		[ProtoMember(9)]
		public Dictionary<int, RewardBoost> rewardBoosts { get; set; }

		[ProtoMember(10)]
		public Dictionary<int, Quest> quests { get; set; }

		[ProtoMember(11)]
		public Dictionary<int, DataDrivenAbility> abilityData { get; set; }

		[ProtoMember(12)]
		public Dictionary<int, PurchasableItemCrate> purchasableItemCrates { get; set; }

		[ProtoMember(13)]
		public Dictionary<int, DailyReward> dailyRewards { get; set; }

		[ProtoMember(14)]
		public Dictionary<int, SaleData> sales { get; set; }

		[ProtoIgnore]
		HashSet<PurchaseCost> appliedSales = new HashSet<PurchaseCost>();

		/// <summary>
		/// Creates all twelve dictionaries, so a new instance has empty tables rather than null
		/// ones; globals and version stay null.
		/// </summary>
		public GameMetaData () {
			units = new Dictionary<int, UnitData>(Comparers.Int);
			missions = new Dictionary<int, MissionData>(Comparers.Int);
			lootTables = new Dictionary<int, LootTable>(Comparers.Int);
			rewardBoosts = new Dictionary<int, RewardBoost>(Comparers.Int);
			quests = new Dictionary<int, Quest>(Comparers.Int);
			abilityData = new Dictionary<int, DataDrivenAbility>(Comparers.Int);
			achievements = new Dictionary<int, AchievementData>(Comparers.Int);
			partyAuras = new Dictionary<int, PartyAuraData>(Comparers.Int);
			lootTableItems = new Dictionary<int, LootTableItem>();
			purchasableItemCrates = new Dictionary<int, PurchasableItemCrate>();
			dailyRewards = new Dictionary<int, DailyReward>();
			sales = new Dictionary<int, SaleData>();
		}

		public void ApplySales (DateTime time) {
			ResetSalePrices();

			foreach (var sale in sales) {
				var s = sale.Value;
				// A sale counts when it is enabled and startTime <= time <= endTime, with both
				// bounds inclusive. Overlapping sales stack: active sales of 10 and 15 on one cost
				// give discountAmount 25. Because the reset runs first, calling this twice for the
				// same time still yields 25.
				if (!(s.startTime > time) && !(s.endTime < time) && s.enabled) {

					foreach (var saleItem in s.saleItems) {
						// Items that don't resolve to a PurchasableItem are skipped, and only
						// costs whose currency is listed in discountedCurrencies change.
						var itm = saleItem.item.GetItem(this) as PurchasableItem;

						if (itm == null) {
							continue;
						}

						foreach (var cost in itm.costs) {
							if (saleItem.discountedCurrencies.Contains(cost.currencyType)) {
								cost.discountAmount += saleItem.discountPercent;
								appliedSales.Add(cost);
							}
						}
					}
				}
			}
		}

		public void ResetSalePrices () {
			// Only costs recorded by ApplySales are zeroed; discounts on any other cost object are
			// left as they are.
			foreach (var cost in appliedSales) {
				cost.discountAmount = 0;
			}

			appliedSales.Clear();
		}
	}
}
