/*
 * Comparison flags on separate bits, so they combine; for example, GREATER_THAN | EQUAL is 1 + 4 =
 * 5.
 */
using System;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
    [ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    [System.Flags]
    public enum DataDrivenAbilityEligibleOperation
    {
        GREATER_THAN = 1 << 0,
        LESS_THAN = 1 << 1,
        EQUAL = 1 << 2,
    }
}
