/*
 * Models an expedition whose outcome scales with a percentage, normally between 0 and 1 and never
 * clamped here. GetParameterForPercentage maps a percentage onto the range of parameter costs,
 * GetRarityAtPercentage blends the rarity chances of the two parameters around it, and
 * GenerateItemForPercentage uses both to roll a looted item from GameMetaData. Cost and duration
 * interpolate linearly. Every percentage method except GetTimeAtPercentage throws when parameters
 * is empty.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using TorlaNex.RocketBoy.Utilities;
using System.Linq;

namespace TorlaNex.RocketBoy.Contracts
{
    [Serializable]
    [ProtoContract]
    public class ExpeditionParameter
    {
        [ProtoMember(1)]
        [ReflectionSearchableMeta("lootTables")]
        public int lootTableId
        {
            get;
            set;
        }
        [ProtoMember(2)]
        public PurchaseCost cost
        {
            get;
            set;
        }
        /// <summary>
        /// Weights per rarity; a rarity absent here counts as 0 when blended in
        /// GetRarityAtPercentage.
        /// </summary>
        [ProtoMember(3)]
        public Dictionary<ItemRarity, int> itemRarityChances
        {
            get;
            set;
        }

        public ExpeditionParameter()
        {
            itemRarityChances = new Dictionary<ItemRarity, int>();
        }
    }

    [Serializable]
    [ProtoContract]
    public class ExpeditionData
    {
        [ProtoMember(1)]
        public float minDurationInHours
        {
            get;
            set;
        }
        [ProtoMember(2)]
        public float maxDurationInHours
        {
            get;
            set;
        }
        [ProtoMember(3)]
        public List<ExpeditionParameter> parameters
        {
            get;
            set;
        }

        public ExpeditionData()
        {
            parameters = new List<ExpeditionParameter>();
        }

        public LootedItem GenerateItemForPercentage(float percentage, List<int> playerLevels, GameMetaData metaData)
        {
            ExpeditionParameter parameter = GetParameterForPercentage(percentage);
            LootTable lootTable;
            // An unknown lootTableId yields null instead of an item.
            if (metaData.lootTables.TryGetValue(parameter.lootTableId, out lootTable))
            {
                // Picks one of playerLevels uniformly; an empty list makes the index 0 lookup
                // throw.
                int playerLevel = playerLevels[WeightedRandomization.random.Next(0, playerLevels.Count)];
                // Rarity comes from the blended chances for this percentage, not from the chosen
                // parameter's own table.
                ItemRarity itemRarity = WeightedRandomization.Choose<ItemRarity>(GetRarityAtPercentage(percentage));
                return lootTable.ChooseRandomItem(metaData).CreateLootedItem(playerLevel, metaData, itemRarity, false);
            }
            return null;
        }

        public Dictionary<ItemRarity, int> GetRarityAtPercentage(float percentage)
        {
            float total = 1000;
            // Works in thousandths: with 3 parameters, percentage 0.5 gives 500 parts, an interval
            // of round(333.3)=333, and a nearest grid point of round(1.5015)*333=666.
            var percentageInParts = (int)Math.Round(percentage * total, MidpointRounding.AwayFromZero);
            var intervalInPart = (int)Math.Round(1f / parameters.Count * total, MidpointRounding.AwayFromZero);
            var currentIntervalInParts = (int)Math.Round((double)percentageInParts / intervalInPart, MidpointRounding.AwayFromZero) * intervalInPart;

            ExpeditionParameter lesser = null;
            ExpeditionParameter greater = null;

            float t = 0;
            // Brackets the percentage between two grid points: if rounding landed at or above it
            // and not at 0 the pair is current-interval and current, otherwise current and
            // current+interval. At 0.5, 666>=500, so t=(500-333)/333≈0.50; at 0.4 rounding gives
            // 333<400, so the pair is 333 and 666 with t≈0.20; at 0 the else branch gives t=0, the
            // lesser parameter's chances.
            if (currentIntervalInParts >= percentageInParts && currentIntervalInParts > 0)
            {
                greater = GetParameterForPercentage(currentIntervalInParts / total);
                lesser = GetParameterForPercentage((currentIntervalInParts - intervalInPart) / total);
                t = (float)(percentageInParts - (currentIntervalInParts - intervalInPart)) / (currentIntervalInParts - (currentIntervalInParts - intervalInPart));
            }
            else
            {
                greater = GetParameterForPercentage((currentIntervalInParts + intervalInPart) / total);
                lesser = GetParameterForPercentage(currentIntervalInParts / total);
                t = (float)(percentageInParts - currentIntervalInParts) / (currentIntervalInParts + intervalInPart - currentIntervalInParts);
            }

            // Takes the union of both parameters' rarities so a rarity present on one side still
            // appears.
            Dictionary<ItemRarity, int> itemRarityChances = new Dictionary<ItemRarity, int>();
            foreach (KeyValuePair<ItemRarity, int> pair in greater.itemRarityChances)
            {
                itemRarityChances.Add(pair.Key, 0);
            }
            foreach (KeyValuePair<ItemRarity, int> pair in lesser.itemRarityChances)
            {
                if (!itemRarityChances.ContainsKey(pair.Key))
                {
                    itemRarityChances.Add(pair.Key, 0);
                }
            }

            foreach (var key in itemRarityChances.Keys.ToArray())
            {
                int greaterChance = 0;
                int lesserChance = 0;
                // TryGetValue leaves 0 on a miss, so a one-sided rarity blends from or to 0.
                greater.itemRarityChances.TryGetValue(key, out greaterChance);
                lesser.itemRarityChances.TryGetValue(key, out lesserChance);

                // Linear blend rounded away from zero, e.g. lesser 10, greater 30 and t 0.5 give
                // 20.
                itemRarityChances[key] = (int)Math.Round(lesserChance + (greaterChance - lesserChance) * t, MidpointRounding.AwayFromZero);
            }

            return itemRarityChances;
        }

        public PurchaseCost GetCostAtPercentage(float percentage)
        {
            // Spans the cheapest to the dearest parameter amount: 100 and 400 at 0.25 give 175
            // after truncation, always as Soft currency whatever the parameters use.
            int maxCost = parameters.Max(q => q.cost.GetAmount());
            int minCost = parameters.Min(q => q.cost.GetAmount());

            float costInterval = maxCost - minCost;
            costInterval *= percentage;

            return new PurchaseCost()
            {
                amount = (int)(minCost + costInterval),
                currencyType = CurrencyType.Soft,
            };
        }

        public TimeSpan GetTimeAtPercentage(float percentage)
        {
            // Linear in hours: 2 to 6 hours at 0.5 gives 4 hours; values outside 0..1 extrapolate.
            float interval = maxDurationInHours - minDurationInHours;
            interval *= percentage;

            return TimeSpan.FromHours(minDurationInHours + interval);
        }

        ExpeditionParameter GetParameterForPercentage(float percentage)
        {
            var orderedParameters = parameters.OrderBy(q => q.cost.GetAmount()).ToList();

            int maxCost = orderedParameters.Max(q => q.cost.GetAmount());
            int minCost = orderedParameters.Min(q => q.cost.GetAmount());

            float costInterval = maxCost - minCost;
            costInterval *= percentage;

            // Target cost truncated toward zero: costs 100, 200 and 400 at 0.5 give 250.
            int currentInterval = (int)(minCost + costInterval);

            // The loop keeps the last parameter in cost order whose amount is at most the target,
            // the 200 one in the example; the unsorted parameters[0] is returned only when even
            // the cheapest cost exceeds the target, as with a negative percentage.
            ExpeditionParameter closest = parameters[0];
            for (int i = 0; i < orderedParameters.Count; ++i)
            {
                if (orderedParameters[i].cost.GetAmount() > currentInterval)
                    break;

                closest = orderedParameters[i];
            }

            return closest;
        }
    }
}
