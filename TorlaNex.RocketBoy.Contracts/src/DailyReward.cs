/*
 * Holds one daily reward as a protobuf-net contract: an id, a name and the ItemInfo items granted,
 * with the item list starting empty and ToString giving "id: name".
 */
using ProtoBuf;
using System.Collections.Generic;

namespace TorlaNex.RocketBoy.Contracts
{
    [System.Serializable]
    [ProtoContract]
    public class DailyReward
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
        public List<ItemInfo> rewards
        {
            get;
            set;
        }

        public DailyReward()
        {
            rewards = new List<ItemInfo>();
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}", id, name);
        }
    }
}
