/*
 * Team bits 1, 2, 4 and 8 that combine, so Friendly | Hostile is 3; no member has the value 0.
 */
namespace TorlaNex.RocketBoy.Contracts
{
    [ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    [System.Flags]
    public enum Team
    {
        Friendly = 1 << 0,
        Hostile = 1 << 1,
        Self = 1 << 2,
        Global = 1 << 3,
    }
}
