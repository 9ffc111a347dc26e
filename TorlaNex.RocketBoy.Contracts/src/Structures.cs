/*
 * Serializable contracts for planets, leaderboards, per-player save state and small request
 * models. PlayerData carries most of the logic. Its getters add or default missing entries, and
 * its setters clamp values: currency at 0, achievement progress at maxProgress. CheckTimedUnlocks
 * prunes expired timed unlocks and medallions against a given UTC time and raises
 * OnPurchaseTimedOut for each pruned timed unlock. PlayerUnitData keys perk upgrades with a shared
 * comparer that hashes the slot enum by its integer value.
 */
using System;
using System.Collections.Generic;
using TorlaNex.RocketBoy.Contracts.AbilitySystem;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts {
	[ProtoContract]
	public class PlanetData {
		[ProtoMember(1)]
		public int id { get; set; }

		[ProtoMember(2)]
		public string name { get; set; }

		[ProtoMember(3)]
		public bool visibleToPlayer { get; set; }

		/// <summary>
		/// requiredPlanets and levels hold integer ids and start empty rather than null.
		/// </summary>
		[ProtoMember(4)]
		public List<int> requiredPlanets { get; set; }

		[ProtoMember(5)]
		public List<int> levels { get; set; }

        [ProtoMember(6, IsRequired = false)]
        public string prefabName { get; set; }

        public PlanetData () {
			requiredPlanets = new List<int>();
			levels = new List<int>();
		}

		public override string ToString () {
			return $"{id}: {name}";
		}
	}

	[Serializable]
	[ProtoContract]
	public class Leaderboard {
		/// <summary>
		/// Leaderboard that will be send on every login. Contains your current ranks in PvP
		/// </summary>
		public const string PVP_LEADERBOARD_ID = "pvp_ranks";

		[ProtoMember(1)]
		public string id { get; set; }

		[ProtoMember(2)]
		public int totalPlayers { get; set; }

		[ProtoMember(3)]
		public DateTime startTime { get; set; }

		[ProtoMember(4)]
		public DateTime endTime { get; set; }

		[ProtoMember(5)]
		public LeaderboardType type { get; set; }

		[ProtoMember(6)]
		public List<LeaderboardReward> rewards { get; set; }

		[ProtoMember(7)]
		public Dictionary<string, string> additionalInfo { get; set; }

		/// <summary>
		/// Both collections start empty rather than null.
		/// </summary>
		public Leaderboard () {
			additionalInfo = new Dictionary<string, string>();
			rewards = new List<LeaderboardReward>();
		}
	}

	[Serializable]
	[ProtoContract]
	public class LeaderboardScore {
		[ProtoMember(1)]
		public string leaderboardId { get; set; }

		[ProtoMember(2)]
		public string playerId { get; set; }

		[ProtoMember(3)]
		public string playerDisplayName { get; set; }

		[ProtoMember(4)]
		public int score { get; set; }

		[ProtoMember(5)]
		public int position { get; set; }
	}

	[Serializable]
	[ProtoContract]
	public class PlayerData : IDisposable {
		[ProtoMember(1)]
		public string playerIdentifier { get; set; }

		[ProtoMember(2)]
		public string displayName { get; set; }

		[ProtoMember(3)]
		public ulong version { get; set; }

		[ProtoMember(4)]
		public DateTime lastModified { get; set; }

		[ProtoMember(5)]
		public string currentLanguage { get; set; }

		[ProtoMember(6)]
		[Obsolete("Should no longer be used", true)]
		public int dailyRewardCounter { get; set; }

		[ProtoMember(7)]
		public string clientVersion { get; set; }

		/// <summary>
		/// Both seeds start at -1 in the constructor, so OwnsRandomLoot returns true on a fresh
		/// account until a different seed is loaded.
		/// </summary>
		[ProtoMember(8)]
		public int lastLoadedShopSeed { get; set; }

		[ProtoMember(9)]
		public int lastPurchasedShopSeed { get; set; }

		[ProtoMember(10)]
		public List<string> devices { get; set; }

		[ProtoMember(11)]
		public Dictionary<ThirdPartyIdentifiers, string> thirdPartyIdentifiers { get; set; }

		[ProtoMember(12)]
		public List<FunnelEvent> completedFunnels { get; set; }

		[ProtoMember(13)]
		public Dictionary<Guid, LootedItem> inventory { get; set; }

		[ProtoMember(14)]
		public Dictionary<int, PlayerUnitData> units { get; set; }

		[ProtoMember(15)]
		public Dictionary<CurrencyType, int> currency { get; set; }

		[ProtoMember(16)]
		public List<TimedPurchasableItem> timedUnlockItems { get; set; }

		[ProtoMember(17)]
		public List<FriendData> friendsList { get; set; }

		[ProtoMember(18)]
		public List<Guid> chatRooms { get; set; }

		[ProtoMember(19)]
		public Dictionary<int, int> achievementProgress { get; set; }

		[ProtoMember(20)]
		public List<DateTime> latestLogins { get; set; }

		[ProtoMember(21)]
		public List<string> pushNotificationIdentifiers { get; set; }

		[ProtoMember(22)]
		public Dictionary<int, DateTime> medallions { get; set; }

		[ProtoMember(23)]
		public List<ItemInfo> unclaimedItems { get; set; }

		[ProtoMember(24)]
		public List<Expedition> expeditions { get; set; }

		[ProtoMember(25)]
		public int selectedUnit { get; set; }

		[ProtoMember(26)]
		public List<string> purchasedInAppProducts { get; set; }

		[ProtoMember(27)]
		public List<UnreadPlayerMessage> unreadMessages { get; set; }

		[ProtoMember(28)]
		public PlayerStats stats { get; set; }

		[ProtoMember(29)]
		public List<DateTime> dailyRewardChain { get; set; }

		[ProtoMember(30)]
		public string friendCode { get; set; }


		public delegate void PurchaseTimeoutEvent (TimedPurchasableItem item);
		/// <summary>
		/// Both events start with an empty handler, so raising them with no subscribers does not
		/// throw.
		/// </summary>
		public event PurchaseTimeoutEvent OnPurchaseTimedOut = (item) => {};

		public delegate void PlayerDataEvent ();
		public event PlayerDataEvent OnDisposeEvent = () => {};

		public PlayerData () {
			inventory = new Dictionary<Guid, LootedItem>();
			units = new Dictionary<int, PlayerUnitData>();
			devices = new List<string>();
			thirdPartyIdentifiers = new Dictionary<ThirdPartyIdentifiers, string>();
			currency = new Dictionary<CurrencyType, int>();
			completedFunnels = new List<FunnelEvent>();
			timedUnlockItems = new List<TimedPurchasableItem>();
			friendsList = new List<FriendData>();
			chatRooms = new List<Guid>();
			achievementProgress = new Dictionary<int, int>();
			latestLogins = new List<DateTime>();
			pushNotificationIdentifiers = new List<string>();
			medallions = new Dictionary<int, DateTime>();
			unclaimedItems = new List<ItemInfo>();
			expeditions = new List<Expedition>();
			lastLoadedShopSeed = -1;
			lastPurchasedShopSeed = -1;
			purchasedInAppProducts = new List<string>();
			unreadMessages = new List<UnreadPlayerMessage>();
			stats = new PlayerStats();
			dailyRewardChain = new List<DateTime>();
		}

		/// <summary>
		/// Resources can use this method to clean up
		/// </summary>
		public void Dispose () {
			// Only raises OnDisposeEvent; none of the collections are cleared here.
			OnDisposeEvent();
		}

		/// <summary>
		/// Returns the amount of a given currency the player currently owns
		/// </summary>
		/// <param name="type">Currency Type</param>
		public int GetCurrency (CurrencyType type) {
			// Reading an absent currency inserts a 0 entry, so calling this for such a type while
			// enumerating currency would throw.
			if (!this.currency.ContainsKey(type)) {
				this.currency.Add(type, 0);
			}
			return this.currency[type];
		}

		public void SetCurrency (CurrencyType type, int newAmount) {
			// Negative amounts clamp to 0, e.g. -30 stores 0; there is no upper limit.
			newAmount = Math.Max(0, newAmount);
			if (!this.currency.ContainsKey(type)) {
				this.currency.Add(type, newAmount);
				return;
			}
			this.currency[type] = newAmount;
		}

		public int GetUnitLevel (int unit, GameDataGlobals globals) {
			int returnValue = 1;
			if (this.units.ContainsKey(unit)) {
				// The level comes from experience through StatFunctions, not from
				// PlayerUnitData.level; units the player lacks report level 1.
				returnValue = StatFunctions.GetLevelFromXP(units[unit].experience, globals);
			}
			return returnValue;
		}

		/// <summary>
		/// Gets the skin the player has selected per unit
		/// </summary>
		/// <param name="unit">Unit ID</param>
		/// <returns>Skin ID or 0 if the player currently has the base skin selected</returns>
		public int GetUnitSkin (int unit) {
			if (this.units.ContainsKey(unit)) {
				return this.units[unit].selectedSkin;
			}
			return 0;
		}

		/// <summary>
		/// An entry expires when its unlockedEndTime, or the medallion's end time, is strictly
		/// before utcNow. The return value counts only removed timed unlocks, not medallions: three
		/// timed items with two expired return 2.
		/// </summary>
		public int CheckTimedUnlocks (DateTime utcNow) {
			int unlocksBefore = this.timedUnlockItems.Count;
			// remove all items that cannot be used anymore
			for (int i = this.timedUnlockItems.Count - 1; i >= 0; i--) {
				// Walking backwards keeps RemoveAt from shifting entries not yet visited, and the
				// event fires after each removal, so handlers see the list without that item.
				TimedPurchasableItem item = this.timedUnlockItems[i];
				if (item.unlockedEndTime < utcNow) {
					this.timedUnlockItems.RemoveAt(i);
					this.OnPurchaseTimedOut(item);
				}
			}

			// remove all medallion items
			var pooledList = PooledList<int>.Get();
			foreach (var medallion in this.medallions) {
				if (medallion.Value < utcNow) {
					pooledList.Add(medallion.Key);
				}
			}

			// make sure we are not removing the items during enumeration
			for (int i = 0; i < pooledList.Count; i++) {
				this.medallions.Remove(pooledList[i]);
			}
			pooledList.ReturnToPool(false);

			return unlocksBefore - this.timedUnlockItems.Count;
		}

		public void UnlockMedallion (int id, DateTime endTime) {
			// An existing medallion's end time is overwritten, so a later call can shorten it as
			// well as extend it.
			if (!this.medallions.ContainsKey(id)) {
				this.medallions.Add(id, endTime);
			} else {
				this.medallions[id] = endTime;
			}
		}

		/// <summary>
		/// Checks if the given item is timed based (timed trial or medallion)
		/// </summary>
		/// <param name="item">Item.</param>
		public TimedPurchasableItem GetTimedUnlock (PurchasableItem item) {
			// Returns the first timed unlock whose IsUnlocked accepts item, in list order.
			for (int i = 0; i < this.timedUnlockItems.Count; i++) {
				if (this.timedUnlockItems[i].IsUnlocked(item)) {
					return this.timedUnlockItems[i];
				}
			}

			return null;
		}

		public static PlayerData GenerateDefaultAccount () {
			// A new account gets the current UTC time as lastModified, version 1 and a fixed
			// starting selectedUnit; all collections come from the constructor.
			var data = new PlayerData {
				lastModified = DateTime.UtcNow,
				version = 1,
				selectedUnit = 17,
			};

			return data;
		}

		public bool IsAchievementComplete (AchievementData achievement) {
			// Missing progress counts as 0, so an achievement whose maxProgress is 0 or less is
			// complete at once.
			return GetAchievementProgress(achievement) >= achievement.maxProgress;
		}

		/// <summary>
		/// Returns the percentage [0, 100] the player reached for a specific achievement
		/// </summary>
		/// <returns>The achievement percentage.</returns>
		/// <param name="achievement">Achievement.</param>
		public float GetAchievementPercentage (AchievementData achievement) {
			if (this.achievementProgress.ContainsKey(achievement.id)) {
				// The 1f forces float division: progress 3 of maxProgress 4 gives 75, and values
				// above maxProgress are capped at 100.
				return Math.Min(1f * this.achievementProgress[achievement.id] / achievement.maxProgress * 100f, 100);
			}
			return 0;
		}

		public int GetAchievementProgress (AchievementData achievement) {
			int value = 0;
			this.achievementProgress.TryGetValue(achievement.id, out value);
			return value;
		}

		public void SetAchievementProgress (AchievementData achievement, int progress) {
			// Progress is capped only from above, e.g. 12 with maxProgress 10 stores 10; the entry
			// is created on the first set.
			progress = Math.Min(achievement.maxProgress, progress);
			if (this.achievementProgress.ContainsKey(achievement.id)) {
				this.achievementProgress[achievement.id] = progress;
			} else {
				this.achievementProgress.Add(achievement.id, progress);
			}
		}

		/// <summary>
		/// Checks if the player has the current seed of the random loot shop
		/// </summary>
		/// <returns><c>true</c>, if random loot shop was owned, <c>false</c> otherwise.</returns>
		public bool OwnsRandomLoot () {
			return this.lastPurchasedShopSeed == this.lastLoadedShopSeed;
		}
	}

	[Serializable]
	[ProtoContract]
	public class PlayerUnitData {
		[ProtoMember(1)]
		public int unitId { get; set; }

		[ProtoMember(2)]
		public int level { get; set; }

		[ProtoMember(3)]
		public bool hired { get; set; }

		[ProtoMember(4)]
		public List<Guid> items { get; set; }

		[ProtoMember(5)]
		public List<int> unlockedSkins { get; set; }

		[ProtoMember(6)]
		public int selectedSkin { get; set; }

		[ProtoMember(7)]
		public int experience { get; set; }

		/// <summary>
		/// Maps collection of already upgraded perks per slot
		/// </summary>
		[ProtoMember(8)]
		public Dictionary<AbilityPerkSlot, int> perkUpgrades { get; set; }


		public PlayerUnitData () {
			items = new List<Guid>();
			unlockedSkins = new List<int>();
			// perkSlotComparer is static and initialized before any instance constructor runs, so
			// it is ready here even though it is declared below.
			perkUpgrades = new Dictionary<AbilityPerkSlot, int>(PlayerUnitData.perkSlotComparer);
		}

		/// <summary>
		/// Compares slots with == and hashes each by its integer value.
		/// </summary>
		public static System.Collections.Generic.IEqualityComparer<AbilityPerkSlot> perkSlotComparer = Comparers.Create<AbilityPerkSlot>(
			(x, y) => x == y,// equals
			(x) => (int)x // get hash
		);
	}

	[ProtoContract]
	public class SendChatMessageModel {
		[ProtoMember(1)]
		public string roomId { get; set; }

		[ProtoMember(2)]
		public int language { get; set; }

		[ProtoMember(3)]
		public string message { get; set; }
	}

	[ProtoContract]
	public class FriendConnectionModel {
		[ProtoMember(1)]
		public string playerId { get; set; }

		[ProtoMember(2)]
		public PlayerFriendStatus status { get; set; }

		[ProtoMember(3)]
		public string friendCode { get; set; }
	}

	[ProtoContract]
	public class LeaderboardScoreModel {
		[ProtoMember(1)]
		public string leaderboardId { get; set; }

		[ProtoMember(2)]
		public int score { get; set; }
	}
}
