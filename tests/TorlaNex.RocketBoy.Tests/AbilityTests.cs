/*
 * Checks how ability, modifier, property, targeter and targeter-value perks change base numbers.
 * Each Get method takes only the perks of its own type and applies constants before percentages.
 * Each perk is scaled by the rank of its slot, and slots with no rank are ignored.
 */
using System.Collections.Generic;
using TorlaNex.RocketBoy.Contracts;
using TorlaNex.RocketBoy.Contracts.AbilitySystem;
using Xunit;

namespace TorlaNex.RocketBoy.Tests
{
	public class AbilityTests
	{
		/// <summary>
		/// Slot 0 has rank 1 and slot 1 has rank 2. Slot 2 has no entry, so a perk there adds
		/// nothing.
		/// </summary>
		private static readonly Dictionary<AbilityPerkSlot, int> ranks = new Dictionary<AbilityPerkSlot, int> { { AbilityPerkSlot.PerkSlot_0, 1 }, { AbilityPerkSlot.PerkSlot_1, 2 } };

		private static DataDrivenAbilityPerk Perk(AbilityPerkType type, StatApplyType apply, float value, AbilityPerkSlot slot = AbilityPerkSlot.PerkSlot_0)
		{
			return new DataDrivenAbilityPerk { type = type, applyType = apply, value = value, slot = slot };
		}

		[Fact]
		public void CooldownPerksAddConstantsThenPercentagesByRank()
		{
			var ability = new DataDrivenAbility { abilityCooldown = 10 };
			ability.abilityPerks.Add(Perk(AbilityPerkType.Cooldown, StatApplyType.CONSTANT, 2));
			ability.abilityPerks.Add(Perk(AbilityPerkType.Cooldown, StatApplyType.PERCENTAGE, 0.25f, AbilityPerkSlot.PerkSlot_1));
			ability.abilityPerks.Add(Perk(AbilityPerkType.Value, StatApplyType.CONSTANT, 100));
			ability.abilityPerks.Add(Perk(AbilityPerkType.Cooldown, StatApplyType.CONSTANT, 100, AbilityPerkSlot.PerkSlot_2));
			// (10 + 2) + (10 + 2) * 0.25 * 2
			Assert.Equal(18f, ability.GetPerkCooldown(ranks));
			// Null ranks leave the base cooldown of 10 untouched.
			Assert.Equal(10f, ability.GetPerkCooldown(null));
		}

		[Fact]
		public void ModifierPropertyAndTargeterPerksUseTheirOwnType()
		{
			var modifier = new DataDrivenAbilityModifier { duration = 4 };
			modifier.modifierAbilityPerks.Add(Perk(AbilityPerkType.Duration, StatApplyType.CONSTANT, 1));
			// The base 4 plus the constant 1 at rank 1 gives 5.
			Assert.Equal(5f, modifier.GetPerkDuration(ranks));

			var property = new DataDrivenAbilityModifierProperty { value = 3 };
			property.propertyAbilityPerks.Add(Perk(AbilityPerkType.Value, StatApplyType.PERCENTAGE, 1));
			property.propertyAbilityPerks.Add(Perk(AbilityPerkType.Duration, StatApplyType.PERCENTAGE, 5));
			// The base 3 plus 3 × 1 × rank 1 gives 6. The Duration perk does not touch the value.
			Assert.Equal(6f, property.GetPerkValue(ranks));

			var targeter = new DataDrivenAbilityTargeter { maxTargets = 2 };
			targeter.targeterAbilityPerks.Add(Perk(AbilityPerkType.MaxTargets, StatApplyType.CONSTANT, 0.9f));
			targeter.targeterAbilityPerks.Add(Perk(AbilityPerkType.RehitChance, StatApplyType.CONSTANT, 12.5f, AbilityPerkSlot.PerkSlot_1));
			// 2 + 0.9 = 2.9 comes back as 2, so the sum is truncated to an int.
			Assert.Equal(2, targeter.GetPerkMaxTargets(ranks));
			// 12.5 × rank 2, added to a rehit chance that starts at 0, gives 25.
			Assert.Equal(25, targeter.GetPerkRehitChance(ranks));
		}

		[Fact]
		public void TargeterFloatValueFollowsItsModeAndSizePerks()
		{
			var value = new DataDrivenAbilityTargeterFloatValue { minValue = 2, maxValue = 3 };
			value.valueAbilityPerks.Add(Perk(AbilityPerkType.Size, StatApplyType.PERCENTAGE, 0.5f));
			value.valueAbilityPerks.Add(Perk(AbilityPerkType.Duration, StatApplyType.PERCENTAGE, 5));
			// The default mode takes minValue 2, and the Size perk adds 50%, giving 3. The
			// Duration perk is ignored.
			Assert.Equal(3f, value.GetValue(null, ranks));
			value.mode = DataDrivenAbilityTargeterFloatValueMode.RANDOM_RANGE;
			// The random range 2 to 3, scaled by 1.5, becomes 3 to 4.5.
			Assert.InRange(value.GetValue(null, ranks), 3f, 4.5f);
			value.mode = DataDrivenAbilityTargeterFloatValueMode.CURVE;
			// The curve delegate returns 4, which is scaled by 1.5 to 6.
			Assert.Equal(6f, value.GetValue(curve => 4, ranks));
			value.mode = (DataDrivenAbilityTargeterFloatValueMode)99;
			// An unknown mode gives 0.
			Assert.Equal(0f, value.GetValue(null, ranks));
		}
	}
}
