/*
 * Affiliation bits in which None is 1, not 0. Zero therefore means no flag is set, and None
 * combines like the other members.
 */
namespace TorlaNex.RocketBoy.Contracts
{
    [ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    [System.Flags]
    public enum UnitAffiliation
    {
        None = 1 << 0,
        Hero = 1 << 1,
        TOXON = 1 << 2,
        Slyback = 1 << 3,
        Jungle = 1 << 4,
        Ice = 1 << 5,
    }
}
