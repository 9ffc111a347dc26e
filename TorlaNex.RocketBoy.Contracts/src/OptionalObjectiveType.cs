/*
 * Optional objective kinds with explicit values from 0 to 8, so their serialized numbers stay
 * fixed if members are reordered.
 */
namespace TorlaNex.RocketBoy.Contracts
{
    [ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    public enum OptionalObjectiveType
    {
        MostDamage = 0,
        NoDeaths = 1,
        NoTeamDeaths = 2,
        NoBasic = 3,
        NoSynergy = 4,
        NoPack = 5,
        NoBelt = 6,
        KillAllEnemies = 7,
        NoDamage = 8,
    }
}
