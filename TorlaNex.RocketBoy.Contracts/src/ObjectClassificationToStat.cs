/*
 * Maps each ObjectClassification value to the UnitStatType named CLASSIFICATION_BONUS_DAMAGE_
 * followed by the classification's upper-case name. The map is built once in the static
 * constructor.
 */
using System.Collections.Generic;
namespace TorlaNex.RocketBoy.Contracts
{
	public static class ObjectClassificationToStat
	{
		static private Dictionary<ObjectClassification, UnitStatType> damageMap;
		static ObjectClassificationToStat()
		{
			damageMap = new Dictionary<ObjectClassification, UnitStatType>();
			foreach (ObjectClassification val in System.Enum.GetValues(typeof(ObjectClassification)))
			{
				// For example, a classification named Heavy would need a UnitStatType named
				// CLASSIFICATION_BONUS_DAMAGE_HEAVY.
				string name = string.Format("CLASSIFICATION_BONUS_DAMAGE_{0}", val.ToString().ToUpperInvariant());
				try
				{
					damageMap.Add(val, (UnitStatType)System.Enum.Parse(typeof(UnitStatType), name));
				}
				catch
				{
					// A classification with no matching stat is logged and left out of the map, so
					// the static constructor does not fail.
					ApplicationLogger.LogErrorFormat("No UnitStatType defined for ObjectClassification {0}", val);
				}
			}
		}
		static public UnitStatType GetDamageStatForClassification(ObjectClassification classification)
		{
			UnitStatType bonus = UnitStatType.CLASSIFICATION_BONUS_DAMAGE_NORMAL;
			damageMap.TryGetValue(classification, out bonus);
			return bonus;
		}
	}
}
