/*
 * Game-balance math covering the XP curve and player level, kill XP, item prices, unit stats,
 * damage scaling and perk bonuses. StatFunctions reads tuning numbers from GameDataGlobals and
 * unit and ability tables from GameMetaData, then feeds them into the closed-form formulas in
 * StatFormulas. Stat totals follow one rule: constants add up, percentages add up into a fraction,
 * and the result is the constant total times one plus that fraction. Both classes are static and
 * hold no state.
 */
using System;
using System.Collections.Generic;
using TorlaNex.RocketBoy.Contracts.AbilitySystem;
using TorlaNex.RocketBoy.Utilities;

#region Ability/reward scaling methods
namespace TorlaNex.RocketBoy.Contracts
{
	public static class StatFunctions
	{
		/// <summary>
		/// Starts at level 1 and climbs while experience reaches that level's threshold, then steps
		/// back one. With base 100 and scalar 1.5, levels 1, 2 and 3 need 0, 79 and 199, so 100 XP
		/// gives level 2. Negative XP still gives level 1.
		/// </summary>
		public static int GetLevelFromXP(int experience, GameDataGlobals globals)
		{
			int curLevel = 1;
			while(true)
			{
				if(experience < GetXPForLevel(curLevel, globals))
					break;

				++curLevel;
			}

			return Math.Max(curLevel - 1, 1);
	    }

		/// <summary>
		/// The shared level-1 offset cancels, so going from level 2 to level 3 in the example above
		/// costs 199 - 79 = 120.
		/// </summary>
		public static int GetXPToReachLevel(int startLevel, int endLevel, GameDataGlobals globals)
		{
			int startXP = GetXPForLevel(startLevel, globals);
			int endXP = GetXPForLevel(endLevel, globals);
			return (endXP - startXP);
		}

		/// <summary>
		/// Subtracting the level-1 value makes level 1 need 0 XP. ScaleXP gives 152 and 231 for
		/// levels 1 and 2, so level 2 needs 79.
		/// </summary>
		public static int GetXPForLevel(int level, GameDataGlobals globals)
		{
			return (StatFormulas.ScaleXP(globals.basePlayerXP, level, globals.xpScalar)
			      - StatFormulas.ScaleXP(globals.basePlayerXP, 1.0f, globals.xpScalar));
		}

		/// <summary>
		/// Treats classType as a flags set and adds the kill XP of each enumerated value whose bits
		/// are all present in it; a zero value would match every class.
		/// </summary>
		public static int GetXPForKill(UnitClassType classType, GameDataGlobals globals)
		{
			int outXP = 0;

			foreach(UnitClassType enumType in EnumData<UnitClassType>.values)
			{
				if((enumType & classType) == enumType)
				{
					outXP += globals.unitKillXPAmounts[enumType];
				}
			}

			return outXP;
		}

        /// <summary>
        /// Stat count × property scaler × level × level scaler × rarity modifier, with craft fixed
        /// at 1. For example, 3 stats, scaler 2, level 5, level scaler 1 and rarity 1.5 give 45. An
        /// item with no stats sells for 0.
        /// </summary>
        public static int GetSellPrice(LootedItem item, GameDataGlobals globals)
        {

	       	float propertyBonus = item.stats.Count * globals.itemSellPropertyScaler;
			float itemLevel = (item.level * globals.itemSellLevelScaler);
			float craftBonus = 1.0f;
			float rarityMult = globals.itemSellRarityMod[item.rarity];

			// Math.Round sends a midpoint to the even integer, so 44.5 becomes 44.
			return (int) Math.Round(propertyBonus * craftBonus * itemLevel * rarityMult);
		}

		public static int GetBuyPrice(LootedItem item, GameDataGlobals globals)
		{
            float propertyBonus = item.stats.Count * globals.itemBuyPropertyScaler;
            float itemLevel = (item.level * globals.itemBuyLevelScaler);
            float craftBonus = 1.0f;
            float rarityMult = globals.itemBuyRarityMod[item.rarity];

            return (int)Math.Round(propertyBonus * craftBonus * itemLevel * rarityMult);
		}

		public static int GetBuyPriceGSM(LootedItem item, GameDataGlobals globals)
		{
			// Rounds up, so a buy price of 45 with scalar 0.1 costs 5.
			return (int)Math.Ceiling(GetBuyPrice(item, globals) * globals.credsToGSMScalar);
		}

		/// <summary>
		/// Sums every base-stat entry for the stat, so duplicate keys add together. Health is
		/// truncated to an int and then scaled by level and affiliation. Speed adds the truncated
		/// global base speed, and other stats return the plain sum.
		/// </summary>
		public static float GetUnitStatValue(UnitStatType stat, int unitLevel, UnitData unitData, GameDataGlobals globals)
		{
			float value = 0.0f;
			
			for(int i = 0; i < unitData.baseStats.Count; ++i)
			{
				if(unitData.baseStats[i].Key == stat)
					value += unitData.baseStats[i].Value;
			}
			
			switch(stat)
			{
				case UnitStatType.STAT_BASE_HEALTH:
				{
					float healthScalar = globals.unitAffiliationHealthScalar[unitData.affiliation];
					float healthMultiplier = globals.unitAffiliationHealthMultiplier[unitData.affiliation];					
					return StatFormulas.ScaleHealth((int)value, unitLevel, healthScalar, healthMultiplier);
				}
				case UnitStatType.STAT_SPEED:
				{
					value += (int)globals.globalBaseMoveSpeed;
					break;
				}
			}
			
			return value;
		}
		
		/// <summary>
		/// Adds normal damage from weapon abilities that are not swappable, then truncates the
		/// total and scales it by level and the affiliation damage scalar.
		/// </summary>
		public static int GetUnitInherentDamage(int unitLevel, GameMetaData metaData, UnitData unitData)
		{
			float value = 0.0f;

			for(int i = 0; i < unitData.abilities.Count; ++i)
			{
				var ability = metaData.abilityData[unitData.abilities[i]];
				bool isWeapon = (ability.behaviors & DataDrivenAbilityBehavior.BEHAVIOR_WEAPON) == DataDrivenAbilityBehavior.BEHAVIOR_WEAPON;
				bool isSwapWeapon = (ability.behaviors & DataDrivenAbilityBehavior.BEHAVIOR_SWAPPABLE) == DataDrivenAbilityBehavior.BEHAVIOR_SWAPPABLE;
				if(isWeapon && !isSwapWeapon)
					value += GetAbilityStatValue(UnitStatType.STAT_DAMAGE_NORMAL, ability);
			}
			
			var dmgMod = metaData.globals.unitAffiliationDamageScalar[unitData.affiliation];
			value = StatFormulas.ScaleDamage((int)value, unitLevel, dmgMod);

			return (int)value;
		}

		/// <summary>
		/// Adds the stat from each equipped item found in the inventory, skipping unknown ids and
		/// PartyAura items, then adds it from the unit's aura abilities.
		/// </summary>
		public static float GetUnitStatBonuses(UnitStatType stat, GameMetaData metaData, PlayerUnitData pUnitData, PlayerData pData, int levelBonus = 0)
		{
			float value = 0.0f;

			for(int i = 0; i < pUnitData.items.Count; ++i)
			{
		        var itemId = pUnitData.items[i];
		        LootedItem lootedItem = null;
	
	            if(pData.inventory.TryGetValue(itemId, out lootedItem) && lootedItem.slotType != EquipmentSlotType.PartyAura)
	            {
		            value += GetItemStatValue(stat, lootedItem);
	            }
			}

			//Aura Abilities are no longer stored on items. So only check passive abilities for that unit
			var abilities = metaData.units[pUnitData.unitId].abilities;

			for(var i = 0; i < abilities.Count; ++i)
			{
				var ability = metaData.abilityData[abilities[i]];
				
				if((ability.behaviors & DataDrivenAbilityBehavior.BEHAVIOR_AURA) != 0)
				{
					var auraModVal = GetAbilityStatValue(stat, ability);
						
					value += auraModVal;
				}
			}

			return value;
		}

		public static int GetScaledDamage(float value, int unitLevel, GameMetaData metaData, UnitData unitData)
		{
			var dmgMod = metaData.globals.unitAffiliationDamageScalar[unitData.affiliation];
			value = StatFormulas.ScaleDamage((int)value, unitLevel, dmgMod);
			
			return (int)value;
		}

		/// <summary>
		/// Takes the first SYNERGY_MULTIPLIER entry, or 1, and negates it when value is negative.
		/// If unit 41 exists, the result is that unit's base health at unitLevel times the
		/// multiplier, and value's size is ignored: health 220, multiplier 1.5 and value -10 give
		/// -330. Otherwise it returns plain scaled damage without the multiplier.
		/// </summary>
		public static int GetScaledSynergyDamage(float value, int unitLevel, GameMetaData metaData, UnitData unitData, DataDrivenAbility abilityData)
		{
			var multi = 1.0f;
			
			for(var i = 0; i < abilityData.specialData.Count; ++i)
			{
				if(abilityData.specialData[i].type == DataDrivenAbilitySpecialDataType.SYNERGY_MULTIPLIER)
				{
					multi = abilityData.specialData[i].value;
					break;
				}
			}
			
			if(value < 0.0f)
				multi = -multi;

			// This will change the synergy to be some multiple of Illiac's health
			UnitData illiac;
			if(metaData.units.TryGetValue(41, out illiac))
			{
				return (int)(GetUnitStatValue(UnitStatType.STAT_BASE_HEALTH, unitLevel, illiac, metaData.globals) * multi);
			}

			return GetScaledDamage(value, unitLevel, metaData, unitData);
		}

		public static int GetScaledItemAbilityDamage(float value, LootedItem item, GameMetaData metaData)
		{
			return StatFormulas.ScaleItemAbilityDamage(value, item.level, metaData.globals.itemDmgScalar);
		}

		/// <summary>
		/// Constants 10 and 5 with percentages 0.2 and 0.1 give 15 × 1.3 = 19.5. Percentages with
		/// no constant give 0, and other apply types are ignored.
		/// </summary>
		public static float GetItemStatValue(UnitStatType stat, LootedItem item)
		{
			float overall = 0.0f;
			float percent = 0.0f;
			for(int i = 0; i < item.stats.Count; ++i)
			{
				if(item.stats[i].stat == stat)
				{
					switch(item.stats[i].applyType)
					{
						case StatApplyType.CONSTANT:
						{
							overall += item.stats[i].value;
							break;
						}
						case StatApplyType.PERCENTAGE:
						{
							percent += (item.stats[i].value);
							break;
						}
						default:
						{
							break;
						}
					}
				}
			}

			var statAmount = (overall + (overall * percent));

			return statAmount;
		}

		/// <summary>
		/// Each modifier is resolved on its own, so a percentage in one modifier never scales a
		/// constant in another.
		/// </summary>
		public static float GetAbilityStatValue(UnitStatType stat, DataDrivenAbility ability)
		{
			float value = 0.0f;
			
			for(int i = 0; i < ability.modifiers.Count; ++i)
				value += GetAbilityModifierStatValue(stat, ability.modifiers[i]);

			return value;
		}

		public static float GetAbilityModifierStatValue(UnitStatType stat, DataDrivenAbilityModifier mod)
		{
			float overall = 0.0f;
			float percent = 0.0f;
			
			for(int i = 0; i < mod.properties.Count; ++i)
			{
				var prop = mod.properties[i];
				
				if(prop.type == stat)
				{
					switch(prop.applyType)
					{
						case StatApplyType.CONSTANT:
						{
							overall += prop.value;
							break;
						}
						case StatApplyType.PERCENTAGE:
						{
							percent += (prop.value);
							break;
						}
						default:
						{
							break;
						}
					}
				}
			}
			
			var statAmount = (overall + (overall * percent));

			return statAmount;
		}

		/// <summary>
		/// Each matching perk's value is multiplied by its slot's rank. With input 10, rank 2, a
		/// constant perk of 1.5 and a percentage perk of 0.1, the result is 13 × 1.2 = 15.6. A null
		/// rank table returns the input unchanged.
		/// </summary>
		public static float GetPerkValue(float input, AbilityPerkType type, List<DataDrivenAbilityPerk> abilityPerks, Dictionary<AbilityPerkSlot, int> perks)
		{
			if(perks == null)
				return input;

			var outputValue = input;

			float overallBonus = 0.0f;
			float percentBonus = 0.0f;
			foreach(var bucket in perks)
			{
				for(int i = 0; i < abilityPerks.Count; ++i)
				{
					var perk = abilityPerks[i];

					if(bucket.Key == perk.slot && perk.type == type)
					{
						switch(perk.applyType)
						{
							case StatApplyType.CONSTANT:
							{
								overallBonus += perk.value * bucket.Value;
								break;
							}
							case StatApplyType.PERCENTAGE:
							{
								percentBonus += perk.value * bucket.Value;
								break;
							}
							default:
							{
								break;
							}
						}
					}
				}
			}
			
			return (outputValue + overallBonus) + ((outputValue + overallBonus) * percentBonus);
		}
	}
	
	public static class StatFormulas
	{
		/// <summary>
		/// Computes ceil(b·L + b·L²·m·s): base 100 at level 2, with multiplier 0.5 and scalar 0.1,
		/// gives 200 + 20 = 220.
		/// </summary>
		public static int ScaleHealth(float baseHealth, float level, float scalar, float multiplier)
		{
			int outVal = (int)Math.Ceiling(baseHealth * level + (baseHealth * (level*level*multiplier) * scalar));
			return outVal;
		}

		/// <summary>
		/// Rounds the magnitude up and then restores the sign, so -7 at level 3 with scalar 0.5
		/// gives -11.
		/// </summary>
		public static int ScaleDamage(float baseDamage, float level, float scalar)
		{
			int sign = (baseDamage < 0.0f) ? -1 : 1;
			int outVal = (int)Math.Ceiling(Math.Abs(level * (baseDamage*scalar))) * sign;
			return outVal;
		}
		
		/// <summary>
		/// Level 0 or below returns the base; each higher level is ceil(scalar × (level +
		/// previous)). Base 100 with scalar 1.5 gives 152, 231 and 351 for levels 1 to 3.
		/// </summary>
		public static int ScaleXP(float baseXP, float level, float scalar)
		{
			if(level <= 0.0f)
				return (int)baseXP;

			int outVal = (int)Math.Ceiling(scalar * (level + ScaleXP(baseXP, level - 1.0f, scalar)));
			return outVal;
		}
		
		public static int ScaleItemAbilityDamage(float baseDmg, float level, float scalar)
		{
			int outVal = (int)Math.Ceiling(baseDmg * level * scalar);
			return outVal;
		}
		
		public static int CalcSellItem(float level, float rarityMod, float properties, float scalar)
		{
			int outVal = (int)Math.Ceiling(level * rarityMod * properties * scalar);
			return outVal;
		}
		
		/// <summary>
		/// Squares level × rarity × properties before scaling, so level 2, rarity 1.5 and 3
		/// properties give 81 × scalar, rounded up.
		/// </summary>
		public static int CalcBuyItem(float level, float rarityMod, float properties, float scalar)
		{
			float mult = level * rarityMod * properties;
			int outVal = (int)Math.Ceiling(mult * mult * scalar);
			return outVal;
		}
	}
}
#endregion
