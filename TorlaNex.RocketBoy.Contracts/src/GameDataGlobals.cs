/*
 * Holds game-wide tuning numbers and lookup tables as one protobuf contract, also marked
 * Serializable for .NET runtime serialization. Each property carries a fixed ProtoMember tag from
 * 1 to 21. The tag, not the name, identifies a property on the wire, so renumbering or reusing a
 * tag breaks data serialized earlier. The constructor creates every dictionary empty, so a fresh
 * instance can be filled with Add straight away, as the example program does.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	/// <summary>
	/// Game-wide tuning values read by the stat, level and loot rules.
	/// </summary>
	[ProtoContract]
	[Serializable]
	public class GameDataGlobals
	{
		/// <summary>
		/// Every dictionary starts empty rather than null. premiumRevive is the one reference
		/// property left unset, so it stays null until assigned.
		/// </summary>
		public GameDataGlobals()
		{
			unitKillXPAmounts = new Dictionary<UnitClassType, int>();
			itemSellRarityMod = new Dictionary<ItemRarity, float>();
			itemBuyRarityMod = new Dictionary<ItemRarity, float>();
			unitAffiliationHealthScalar = new Dictionary<UnitAffiliation, float>();
			unitAffiliationHealthMultiplier = new Dictionary<UnitAffiliation, float>();
			unitAffiliationDamageScalar = new Dictionary<UnitAffiliation, float>();
			defaultItemRarityChances = new Dictionary<ItemRarity, int>();
			itemRarityProperties = new Dictionary<ItemRarity, int>();
			unitDropChances = new Dictionary<UnitClassType, List<LootDropChance>>();
		}

		[ProtoMember(1)]
		public float basePlayerXP { get; set; }

		[ProtoMember(2)]
		public float xpScalar { get; set; }

		[ProtoMember(3)]
		public int maxLevel { get; set; }

		[ProtoMember(4)]
		public Dictionary<UnitClassType, int> unitKillXPAmounts { get; set; }

		[ProtoMember(5)]
		public float itemSellPropertyScaler { get; set; }

		[ProtoMember(6)]
		public float itemSellLevelScaler { get; set; }

		[ProtoMember(7)]
		public Dictionary<ItemRarity, float> itemSellRarityMod { get; set; }

		[ProtoMember(8)]
		public float itemBuyPropertyScaler { get; set; }

		[ProtoMember(9)]
		public float itemBuyLevelScaler { get; set; }

		[ProtoMember(10)]
		public Dictionary<ItemRarity, float> itemBuyRarityMod { get; set; }

		[ProtoMember(11)]
		public float credsToGSMScalar { get; set; }

		[ProtoMember(12)]
		public Dictionary<UnitAffiliation, float> unitAffiliationHealthScalar { get; set; }

		[ProtoMember(13)]
		public Dictionary<UnitAffiliation, float> unitAffiliationHealthMultiplier { get; set; }

		[ProtoMember(14)]
		public Dictionary<UnitAffiliation, float> unitAffiliationDamageScalar { get; set; }

		[ProtoMember(15)]
		public float globalBaseMoveSpeed { get; set; }

		[ProtoMember(16)]
		public float itemDmgScalar { get; set; }

		[ProtoMember(17)]
		public float itemPropertyLevelScaler { get; set; }

		[ProtoMember(18)]
		public Dictionary<ItemRarity, int> defaultItemRarityChances { get; set; }

		[ProtoMember(19)]
		public Dictionary<ItemRarity, int> itemRarityProperties { get; set; }

		/// <summary>
		/// Each unit class maps to its own list of drop chances. A class with no entry has no list,
		/// and the lists themselves are not created here.
		/// </summary>
		[ProtoMember(20)]
		public Dictionary<UnitClassType, List<LootDropChance>> unitDropChances { get; set; }

		[ProtoMember(21)]
		public PremiumRevive premiumRevive { get; set; }
	}
}
