/*
 * Zone bits 1 to 16 that combine, so SpaceStation | Temple is 1 + 4 = 5, and a value of zero means
 * no zone.
 */
namespace TorlaNex.RocketBoy.Contracts
{
    [ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    [System.Flags]
    public enum WorldZone
    {
        SpaceStation    = 1 << 0,
        SpacePirate     = 1 << 1,
        Temple          = 1 << 2,
        LavaFactory     = 1 << 3,
        IcePlanet       = 1 << 4,
    }
}
