/*
 * Tests check the PlayerData rules for currency, timed unlocks and medallions, achievement
 * progress and shop seeds, along with TimeBasedAccess day and time windows and PlayerStats totals.
 * Each test starts from a new PlayerData held in the field. CheckTimedUnlocks takes the current
 * time as a parameter, so expiry is tested with fixed instants.
 */
using System;
using System.Collections.Generic;
using TorlaNex.RocketBoy.Contracts;
using Xunit;

namespace TorlaNex.RocketBoy.Tests
{
	public class PlayerDataTests
	{
		private readonly PlayerData player = new PlayerData();

		[Fact]
		public void CurrencyStartsAtZeroAndNeverGoesNegative()
		{
			// Reading a missing currency returns 0 and also adds the key.
			Assert.Equal(0, player.GetCurrency(CurrencyType.Hard));
			Assert.True(player.currency.ContainsKey(CurrencyType.Hard));
			// A negative amount is clamped to 0.
			player.SetCurrency(CurrencyType.Soft, -5);
			Assert.Equal(0, player.GetCurrency(CurrencyType.Soft));
			player.SetCurrency(CurrencyType.Soft, 40);
			Assert.Equal(40, player.GetCurrency(CurrencyType.Soft));
		}

		[Fact]
		public void CheckTimedUnlocksRemovesExpiredUnlocksAndMedallions()
		{
			var now = new DateTime(2026, 6, 1, 12, 0, 0);
			// Only unlocks that ended strictly before now expire. One ending exactly at now is
			// kept.
			var expired = new TimedPurchasableItem { itemId = 1, unlockedEndTime = now.AddSeconds(-1) };
			player.timedUnlockItems.AddRange(new[] { expired, new TimedPurchasableItem { itemId = 2, unlockedEndTime = now } });
			player.UnlockMedallion(1, now.AddDays(-1));
			player.UnlockMedallion(2, now.AddDays(-2));
			// Medallion 2 is unlocked twice, and the later end time is the one that applies, so it
			// survives the check. Medallion 1 ended a day ago and is removed.
			player.UnlockMedallion(2, now.AddDays(1));
			var timedOut = new List<TimedPurchasableItem>();
			player.OnPurchaseTimedOut += timedOut.Add;

			// The returned count covers expired timed items only, not medallions.
			// OnPurchaseTimedOut fires once for each removed item.
			Assert.Equal(1, player.CheckTimedUnlocks(now));
			Assert.Equal(new[] { expired }, timedOut);
			Assert.Equal(2, Assert.Single(player.timedUnlockItems).itemId);
			Assert.Equal(new[] { 2 }, player.medallions.Keys);
		}

		[Fact]
		public void TimedUnlockMatchesIdAndType()
		{
			var unit = new UnitData { id = 5 };
			var unlock = new TimedPurchasableItem();
			// SetItem copies both the type and the id from the object.
			unlock.SetItem(unit);
			Assert.Equal((ItemType.Unit, 5), (unlock.itemType, unlock.itemId));
			player.timedUnlockItems.Add(unlock);
			Assert.Same(unlock, player.GetTimedUnlock(unit));
			// Lookup needs both the id and the type to match, so a skin that shares id 5 is not
			// found.
			Assert.Null(player.GetTimedUnlock(new SkinData { id = 5 }));
			Assert.Null(player.GetTimedUnlock(new UnitData { id = 6 }));
			unlock.SetItem(new PurchasableItemCrate { id = 8 });
			Assert.True(unlock.IsUnlocked(new PurchasableItemCrate { id = 8 }));
			// An Expedition is recorded under ItemType.ItemCrate with its own id.
			unlock.SetItem(new Expedition { id = 9 });
			Assert.Equal((ItemType.ItemCrate, 9), (unlock.itemType, unlock.itemId));
		}

		[Fact]
		public void AchievementProgressIsCappedAndReportedAsPercentage()
		{
			// The percentage is progress divided by maxProgress, times 100: 3 of 4 gives 75.
			var achievement = new AchievementData { id = 3, maxProgress = 4 };
			Assert.Equal(0f, player.GetAchievementPercentage(achievement));
			player.SetAchievementProgress(achievement, 3);
			Assert.Equal(75f, player.GetAchievementPercentage(achievement));
			Assert.False(player.IsAchievementComplete(achievement));
			// Stored progress is capped at maxProgress, so 9 becomes 4.
			player.SetAchievementProgress(achievement, 9);
			Assert.Equal(4, player.GetAchievementProgress(achievement));
			Assert.True(player.IsAchievementComplete(achievement));
			// Progress written directly past the cap still reports 100, so the percentage is
			// capped as well.
			player.achievementProgress[3] = 8;
			Assert.Equal(100f, player.GetAchievementPercentage(achievement));
		}

		[Fact]
		public void RandomLootIsOwnedWhenSeedsMatch()
		{
			// Random loot counts as owned when the loaded and purchased seeds match, and both
			// start out equal.
			Assert.True(player.OwnsRandomLoot());
			player.lastLoadedShopSeed = 12;
			Assert.False(player.OwnsRandomLoot());
			player.lastPurchasedShopSeed = 12;
			Assert.True(player.OwnsRandomLoot());
		}

		[Fact]
		public void TimeBasedAccessNeedsEnabledDayAndInclusiveWindow()
		{
			// The window runs from 9:00 to 17:30 and includes both ends. A day set to false, like
			// Tuesday, or absent from the map, like Wednesday, blocks access all day.
			var access = new TimeBasedAccess { startHour = 9, endHour = 17, endMinute = 30 };
			access.enabledDays.Add(DayOfWeek.Monday, true);
			access.enabledDays.Add(DayOfWeek.Tuesday, false);
			var monday = new DateTime(2026, 12, 14);
			Assert.True(access.IsAccessible(monday.AddHours(9)));
			Assert.True(access.IsAccessible(monday.AddHours(17).AddMinutes(30)));
			Assert.False(access.IsAccessible(monday.AddHours(17).AddMinutes(31)));
			Assert.False(access.IsAccessible(monday.AddHours(8).AddMinutes(59)));
			Assert.False(access.IsAccessible(monday.AddDays(1).AddHours(12)));
			Assert.False(access.IsAccessible(monday.AddDays(2).AddHours(12)));
		}

		[Fact]
		public void StatsTotalAllUnitsOrOne()
		{
			var stats = new PlayerStats();
			stats.unitPlayCount.Add(1, 3);
			stats.unitPlayCount.Add(2, 4);
			stats.unitPlayDuration.Add(1, 1.5f);
			stats.unitPlayDuration.Add(2, 2f);
			// With no id the totals sum every unit. With an id they return that unit's value, and
			// an unknown id gives 0.
			Assert.Equal((7, 3, 0), (stats.TotalMissionsPlayed(), stats.TotalMissionsPlayed(1), stats.TotalMissionsPlayed(9)));
			Assert.Equal((3.5f, 2f, 0f), (stats.TotalMissionDuration(), stats.TotalMissionDuration(2), stats.TotalMissionDuration(9)));
		}
	}
}
