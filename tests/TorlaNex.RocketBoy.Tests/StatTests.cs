/*
 * Tests check the StatFunctions formulas against the tuning in Metadata.Create: XP thresholds and
 * levels, kill XP, item prices, unit stat scaling, inherent weapon damage, stat bonuses from gear
 * and auras, synergy damage, and item stat sums. Each test gets its own metadata through the
 * field. The Ability helper registers abilities that the damage and bonus formulas then look up by
 * id in meta.abilityData.
 */
using System.Collections.Generic;
using TorlaNex.RocketBoy.Contracts;
using TorlaNex.RocketBoy.Contracts.AbilitySystem;
using Xunit;

namespace TorlaNex.RocketBoy.Tests
{
	public class StatTests
	{
		private readonly GameMetaData meta = Metadata.Create();

		/// <summary>
		/// The ability has one modifier with a single CONSTANT property on the given stat.
		/// </summary>
		private DataDrivenAbility Ability(int id, DataDrivenAbilityBehavior behaviors, UnitStatType stat, float value)
		{
			var modifier = new DataDrivenAbilityModifier();
			modifier.properties.Add(new DataDrivenAbilityModifierProperty { type = stat, applyType = StatApplyType.CONSTANT, value = value });
			var ability = new DataDrivenAbility { id = id, behaviors = behaviors };
			ability.modifiers.Add(modifier);
			meta.abilityData.Add(id, ability);
			return ability;
		}

		[Fact]
		public void LevelsFollowXPThresholds()
		{
			var globals = meta.globals;
			// Level 1 needs 0 XP. XP exactly at a threshold reaches that level, one less stays on
			// the level below, and negative XP is level 1.
			Assert.Equal(0, StatFunctions.GetXPForLevel(1, globals));
			int level5 = StatFunctions.GetXPForLevel(5, globals);
			Assert.True(level5 > StatFunctions.GetXPForLevel(4, globals));
			Assert.Equal(5, StatFunctions.GetLevelFromXP(level5, globals));
			Assert.Equal(4, StatFunctions.GetLevelFromXP(level5 - 1, globals));
			Assert.Equal(1, StatFunctions.GetLevelFromXP(-10, globals));
			// The XP between two levels is the difference of their thresholds.
			Assert.Equal(level5 - StatFunctions.GetXPForLevel(2, globals), StatFunctions.GetXPToReachLevel(2, 5, globals));

			var player = new PlayerData();
			// The level is derived from experience, not from the stored level of 1. An unknown
			// unit id gives level 1.
			player.units.Add(3, new PlayerUnitData { unitId = 3, level = 1, experience = level5 });
			Assert.Equal(5, player.GetUnitLevel(3, globals));
			Assert.Equal(1, player.GetUnitLevel(4, globals));
		}

		[Fact]
		public void KillXPSumsEveryContainedClass()
		{
			// Each class's kill XP equals its own flag value, so a combined flag sums one entry
			// per set bit: Tank plus Boss gives 36.
			foreach (UnitClassType type in new[] { UnitClassType.Grunt, UnitClassType.Support, UnitClassType.Tank, UnitClassType.DPS, UnitClassType.SubBoss, UnitClassType.Boss })
				meta.globals.unitKillXPAmounts.Add(type, (int)type);
			Assert.Equal(36, StatFunctions.GetXPForKill(UnitClassType.Tank | UnitClassType.Boss, meta.globals));
			Assert.Equal(2, StatFunctions.GetXPForKill(UnitClassType.Support, meta.globals));
		}

		[Fact]
		public void ItemPricesScaleWithStatsLevelAndRarity()
		{
			var item = new LootedItem { level = 10, rarity = ItemRarity.Tier1 };
			item.stats.AddRange(new[] { new LootedItemStat(), new LootedItemStat() });
			// Sell price is 2 stats times 2, times level 10 times 0.5, times the Tier1 mod of 1.5,
			// giving 30. Buy price is 2 times 3, times 10 times 1, times 2, giving 120.
			Assert.Equal(30, StatFunctions.GetSellPrice(item, meta.globals));
			Assert.Equal(120, StatFunctions.GetBuyPrice(item, meta.globals));
			// 120 * 0.01 = 1.2 rounds up.
			Assert.Equal(2, StatFunctions.GetBuyPriceGSM(item, meta.globals));
			item.stats.Clear();
			// The price is a product, so an item with no stats is worth 0.
			Assert.Equal(0, StatFunctions.GetSellPrice(item, meta.globals));
		}

		[Fact]
		public void UnitStatsScaleHealthAndAddBaseSpeed()
		{
			var unit = new UnitData { affiliation = UnitAffiliation.Hero };
			// The two base health entries add up to 100 before scaling.
			unit.baseStats.Add(new KeyValuePair<UnitStatType, float>(UnitStatType.STAT_BASE_HEALTH, 60));
			unit.baseStats.Add(new KeyValuePair<UnitStatType, float>(UnitStatType.STAT_BASE_HEALTH, 40));
			unit.baseStats.Add(new KeyValuePair<UnitStatType, float>(UnitStatType.STAT_SPEED, 3));
			unit.baseStats.Add(new KeyValuePair<UnitStatType, float>(UnitStatType.STAT_DODGE, 0.25f));
			// 100 * 2 + 100 * 4 * 1 * 0.5
			Assert.Equal(400, StatFunctions.GetUnitStatValue(UnitStatType.STAT_BASE_HEALTH, 2, unit, meta.globals));
			// Speed is the base 3 plus globalBaseMoveSpeed 5, with no level scaling. Dodge is
			// returned unchanged.
			Assert.Equal(8, StatFunctions.GetUnitStatValue(UnitStatType.STAT_SPEED, 2, unit, meta.globals));
			Assert.Equal(0.25f, StatFunctions.GetUnitStatValue(UnitStatType.STAT_DODGE, 2, unit, meta.globals));
		}

		[Fact]
		public void InherentDamageCountsOnlyFixedWeapons()
		{
			// Only ability 1 counts: the swappable weapon and the passive are left out. 1.5 is the
			// Hero damage scalar.
			Ability(1, DataDrivenAbilityBehavior.BEHAVIOR_WEAPON, UnitStatType.STAT_DAMAGE_NORMAL, 10);
			Ability(2, DataDrivenAbilityBehavior.BEHAVIOR_WEAPON | DataDrivenAbilityBehavior.BEHAVIOR_SWAPPABLE, UnitStatType.STAT_DAMAGE_NORMAL, 100);
			Ability(3, DataDrivenAbilityBehavior.BEHAVIOR_PASSIVE, UnitStatType.STAT_DAMAGE_NORMAL, 1000);
			var unit = new UnitData { affiliation = UnitAffiliation.Hero };
			unit.abilities.AddRange(new[] { 1, 2, 3 });
			// ceil(2 * 10 * 1.5)
			Assert.Equal(30, StatFunctions.GetUnitInherentDamage(2, meta, unit));
		}

		[Fact]
		public void StatBonusesAddEquippedItemsAndAuraAbilities()
		{
			// The total of 12 is the weapon's 5 plus 7 from the ability that is both aura and
			// passive. The party-aura item's 50 and the plain passive's 70 are left out.
			var unit = new UnitData { id = 5 };
			unit.abilities.AddRange(new[] { 1, 2 });
			meta.units.Add(5, unit);
			Ability(1, DataDrivenAbilityBehavior.BEHAVIOR_AURA | DataDrivenAbilityBehavior.BEHAVIOR_PASSIVE, UnitStatType.STAT_DODGE, 7);
			Ability(2, DataDrivenAbilityBehavior.BEHAVIOR_PASSIVE, UnitStatType.STAT_DODGE, 70);
			var player = new PlayerData();
			var playerUnit = new PlayerUnitData { unitId = 5 };
			foreach (var slot in new[] { EquipmentSlotType.Weapon, EquipmentSlotType.PartyAura })
			{
				var item = new LootedItem { id = System.Guid.NewGuid(), slotType = slot };
				item.stats.Add(new LootedItemStat { stat = UnitStatType.STAT_DODGE, applyType = StatApplyType.CONSTANT, value = slot == EquipmentSlotType.Weapon ? 5 : 50 });
				player.inventory.Add(item.id, item);
				playerUnit.items.Add(item.id);
			}
			// An id with no inventory entry is skipped without error.
			playerUnit.items.Add(System.Guid.NewGuid());
			Assert.Equal(12, StatFunctions.GetUnitStatBonuses(UnitStatType.STAT_DODGE, meta, playerUnit, player));
		}

		[Fact]
		public void SynergyDamageFollowsUnit41HealthWhenPresent()
		{
			var unit = new UnitData { affiliation = UnitAffiliation.Hero };
			var ability = new DataDrivenAbility();
			ability.specialData.Add(new DataDrivenAbilitySpecialData { type = DataDrivenAbilitySpecialDataType.SYNERGY_MULTIPLIER, value = 0.5f });
			// ceil(1 * 10 * 1.5)
			Assert.Equal(15, StatFunctions.GetScaledSynergyDamage(10, 1, meta, unit, ability));
			// When unit 41 exists, the base becomes its level health rather than the given damage,
			// times SYNERGY_MULTIPLIER.
			var illiac = new UnitData { id = 41, affiliation = UnitAffiliation.Hero };
			illiac.baseStats.Add(new KeyValuePair<UnitStatType, float>(UnitStatType.STAT_BASE_HEALTH, 100));
			meta.units.Add(41, illiac);
			// Health at level 1 is 100 + 100 * 0.5 = 150, times the multiplier.
			Assert.Equal(75, StatFunctions.GetScaledSynergyDamage(10, 1, meta, unit, ability));
			// Negative damage keeps its sign, giving -75.
			Assert.Equal(-75, StatFunctions.GetScaledSynergyDamage(-10, 1, meta, unit, ability));
		}

		[Fact]
		public void ItemStatAddsConstantsThenPercentages()
		{
			// The constants sum to 15 and the percentages to 0.3, so 15 times 1.3 gives 19.5.
			var item = new LootedItem();
			item.stats.Add(new LootedItemStat { stat = UnitStatType.STAT_DODGE, applyType = StatApplyType.CONSTANT, value = 10 });
			item.stats.Add(new LootedItemStat { stat = UnitStatType.STAT_DODGE, applyType = StatApplyType.CONSTANT, value = 5 });
			item.stats.Add(new LootedItemStat { stat = UnitStatType.STAT_DODGE, applyType = StatApplyType.PERCENTAGE, value = 0.2f });
			item.stats.Add(new LootedItemStat { stat = UnitStatType.STAT_DODGE, applyType = StatApplyType.PERCENTAGE, value = 0.1f });
			item.stats.Add(new LootedItemStat { stat = UnitStatType.STAT_REGEN, applyType = StatApplyType.PERCENTAGE, value = 0.5f });
			Assert.Equal(19.5f, StatFunctions.GetItemStatValue(UnitStatType.STAT_DODGE, item), 3);
			// A stat with only percentages scales a zero base and stays 0.
			Assert.Equal(0f, StatFunctions.GetItemStatValue(UnitStatType.STAT_REGEN, item));
		}
	}
}
