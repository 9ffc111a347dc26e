/*
 * Holds one unit type's data, serialized with protobuf by member number: identity and flags,
 * affiliation and class, base stats, skins, and id lists for abilities, loot tables and starting
 * items. The constructor fills every list, and ToString labels the unit by its inherited id and
 * name.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	/// <summary>
	/// Serialized by ProtoMember number. Keep the numbers stable when adding or reordering fields.
	/// </summary>
	[Serializable]
	[ProtoContract]
	public class UnitData : PurchasableItem
	{
		[ProtoMember(1)]
		public string name { get; set; }
		
		[ProtoMember(2)]
		public bool npc { get; set; }
		
		// only for non-npcs
		[ProtoMember(3), ShowPropertyBool("npc", ShowPropertyOp.Equals, "False")]
		public bool hiredByDefault { get; set; }
		
		/// <summary>
		/// Indexes the per-affiliation health and damage tables in the globals, so every value used
		/// needs entries there.
		/// </summary>
		[ProtoMember(4)]
		public UnitAffiliation affiliation { get; set; }
		
		[ProtoMember(5)]
		public ObjectClassification classification { get; set; }

		[ProtoMember(6)]
		public UnitClassType classType { get; set; }

		[ProtoMember(7)]
		public WorldZone associatedZones { get; set; }

		[ProtoMember(8)]
		public UnitFlags unitFlags { get; set; }

		[ProtoMember(9)]
		public bool wormholeUnit { get; set; }

		[ProtoMember(10)]
		public int abilityQueueSize { get; set; }

		/// <summary>
		/// A list of pairs, not a map: stat lookups sum every entry with a matching key, so
		/// duplicates add up.
		/// </summary>
		[ProtoMember(11)]
		public List<KeyValuePair<UnitStatType, float>> baseStats { get; set; }
		
		[ProtoMember(12)]
		public List<SkinData> skins { get; set; }
		
		/// <summary>
		/// The stat code looks each id up in abilityData, which throws if one is missing.
		/// </summary>
		[ProtoMember(13), ReflectionSearchableMeta("abilityData")]
		public List<int> abilities { get; set; }

		[ProtoMember(14), ReflectionSearchableMeta("lootTables")]
		public List<int> lootTables { get; set; }

		[ProtoMember(15), ReflectionSearchableMeta("lootTableItems")]
		public List<int> startingItems { get; set; }		
		
		/// <summary>
		/// Lists start empty so the stat and damage code can iterate without null checks.
		/// </summary>
		public UnitData() : base()
		{
			abilities = new List<int>();
			lootTables = new List<int>();
			skins = new List<SkinData>();
			baseStats = new List<KeyValuePair<UnitStatType, float>>();
			startingItems = new List<int>();
		}
		
		public override string ToString ()
		{
			return id.ToString() + ": " + name;
		}
	}
}
