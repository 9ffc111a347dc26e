/*
 * Unit option bits 1, 2, 4 and 8, where 0 means none is set; CANNOT_DROP_CURRENCY |
 * CANNOT_DROP_ITEM is 2 + 8 = 10.
 */
using System;

namespace TorlaNex.RocketBoy.Contracts
{
    [ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    [System.Flags]
    public enum UnitFlags
    {
        IGNORE_ANIMATION_PUSH = 1 << 0,
        CANNOT_DROP_CURRENCY = 1 << 1,
        DOES_NOT_AWARD_XP = 1 << 2,
        CANNOT_DROP_ITEM = 1 << 3,
    }
}
