/*
 * A purchasable item contract that adds one Guid, itemId, serialized under tag 1.
 */
using ProtoBuf;
using System;

namespace TorlaNex.RocketBoy.Contracts
{
    [ProtoContract]
    public class PartyAuraRecharge : PurchasableItem
    {
        [ProtoMember(1)]
        public Guid itemId
        {
            get;
            set;
        }
    }
}
