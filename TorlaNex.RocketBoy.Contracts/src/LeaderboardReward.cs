/*
 * Pairs a float percentage with the ItemInfo items it grants, as a protobuf-net contract whose
 * item list starts empty.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace TorlaNex.RocketBoy.Contracts
{
    [System.Serializable]
    [ProtoContract]
    public class LeaderboardReward
    {
        [ProtoMember(1)]
        public float percentage
        {
            get;
            set;
        }
        [ProtoMember(2)]
        public List<ItemInfo> itemRewards
        {
            get;
            set;
        }

        public LeaderboardReward()
        {
            itemRewards = new List<ItemInfo>();
        }
    }
}
