/*
 * Create builds a new GameMetaData on every call, so each test can add units, templates, abilities
 * and sales without sharing state. Only Tier1, and Tier2 for item properties, have rarity entries,
 * and only Hero has affiliation entries. The expected numbers in the other tests are derived from
 * these values.
 */
using TorlaNex.RocketBoy.Contracts;

namespace TorlaNex.RocketBoy.Tests
{
	/// <summary>
	/// Game metadata with round tuning values for the rule tests.
	/// </summary>
	public static class Metadata
	{
		public static GameMetaData Create()
		{
			// maxLevel 30 caps looted item levels, and itemPropertyLevelScaler 0.1 drives the
			// level scaling of item stats.
			var globals = new GameDataGlobals
			{
				basePlayerXP = 100, xpScalar = 1.1f, maxLevel = 30,
				itemSellPropertyScaler = 2, itemSellLevelScaler = 0.5f, itemBuyPropertyScaler = 3, itemBuyLevelScaler = 1,
				credsToGSMScalar = 0.01f, globalBaseMoveSpeed = 5, itemPropertyLevelScaler = 0.1f,
				premiumRevive = new PremiumRevive { id = 99 },
			};
			globals.itemSellRarityMod.Add(ItemRarity.Tier1, 1.5f);
			globals.itemBuyRarityMod.Add(ItemRarity.Tier1, 2);
			globals.unitAffiliationHealthScalar.Add(UnitAffiliation.Hero, 0.5f);
			globals.unitAffiliationHealthMultiplier.Add(UnitAffiliation.Hero, 1);
			globals.unitAffiliationDamageScalar.Add(UnitAffiliation.Hero, 1.5f);
			// Tier1 is the only default drop chance, so every fallback roll lands on Tier1.
			globals.defaultItemRarityChances.Add(ItemRarity.Tier1, 1);
			globals.itemRarityProperties.Add(ItemRarity.Tier1, 1);
			globals.itemRarityProperties.Add(ItemRarity.Tier2, 2);
			return new GameMetaData { globals = globals };
		}
	}
}
