/*
 * Unit class bits with values 1 to 32 that combine; for example, SubBoss | Boss is 16 + 32 = 48.
 */
namespace TorlaNex.RocketBoy.Contracts
{
    [ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    [System.Flags]
    public enum UnitClassType
    {
        Grunt   = 1 << 0,
        Support = 1 << 1,
        Tank    = 1 << 2,
        DPS     = 1 << 3,
        SubBoss = 1 << 4,
        Boss    = 1 << 5,
    }
}
