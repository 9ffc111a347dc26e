/*
 * Describes one achievement as a protobuf-net contract: an id and name, a required completed
 * achievement, whether progress is incremental up to maxProgress, platform identifiers keyed by
 * ThirdPartyIdentifiers, and PurchaseCost rewards. The ProtoMember numbers are each property's
 * wire identity, so renumbering them breaks reading data written earlier.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace TorlaNex.RocketBoy.Contracts
{
    [Serializable]
    [ProtoContract]
    public class AchievementData
    {
        [ProtoMember(1)]
        public int id
        {
            get;
            set;
        }
        [ProtoMember(2)]
        public string name
        {
            get;
            set;
        }
        [ProtoMember(3)]
        public int requiredCompletedAchievement
        {
            get;
            set;
        }
        [ProtoMember(4)]
        public bool isIncremental
        {
            get;
            set;
        }
        [ProtoMember(5)]
        public int maxProgress
        {
            get;
            set;
        }
        [ProtoMember(6)]
        public Dictionary<ThirdPartyIdentifiers, string> platformIdentifiers
        {
            get;
            set;
        }
        [ProtoMember(7)]
        public List<PurchaseCost> rewards
        {
            get;
            set;
        }

        /// <summary>
        /// Starts both collections empty so callers can add to them without a null check.
        /// </summary>
        public AchievementData()
        {
            platformIdentifiers = new Dictionary<ThirdPartyIdentifiers, string>();
            rewards = new List<PurchaseCost>();
        }

        /// <summary>
        /// With id 4 and name "Launch" this gives "4: Launch".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: {1}", id, name);
        }
    }
}
