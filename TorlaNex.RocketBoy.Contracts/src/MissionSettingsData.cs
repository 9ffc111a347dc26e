/*
 * Carries three per-mission tuning values that protobuf-net writes under tags 1 to 3, and compares
 * them by value, so settings with the same multipliers and loot count count as equal and hash
 * alike.
 */
using ProtoBuf;
using TorlaNex.RocketBoy.Utilities;
using System;

namespace TorlaNex.RocketBoy.Contracts
{
    [Serializable]
    [ProtoContract]
    public class MissionSettingsData
    {
        [ProtoMember(1)]
        public float xpMultiplier
        {
            get;
            set;
        }
        [ProtoMember(2)]
        public float currencyMultiplier
        {
            get;
            set;
        }
        [ProtoMember(3)]
        public int additionalLootCount
        {
            get;
            set;
        }

        public override bool Equals(object obj)
        {
            // A null argument fails this type test and returns false.
            if (obj is MissionSettingsData)
            {
                var setting = obj as MissionSettingsData;
                return setting.xpMultiplier == this.xpMultiplier &&
                    setting.currencyMultiplier == this.currencyMultiplier &&
                    setting.additionalLootCount == this.additionalLootCount;
            }
            return false;
        }

        /// <summary>
        /// Built from the same fields as Equals, so equal settings hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            // An int hashes to its own value, so the loot count is XORed in directly; when both
            // multipliers are equal their hashes cancel, leaving the loot count as the whole hash.
            return xpMultiplier.GetHashCode() ^ currencyMultiplier.GetHashCode() ^ additionalLootCount;
        }
    }
}
