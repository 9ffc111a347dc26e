/*
 * Direction bits that combine with |; for example, Front | Left is 1 + 4 = 5.
 */
namespace TorlaNex.RocketBoy.Contracts
{
    [ProtoBuf.ProtoContract]
    [System.Flags]
    public enum UnitDirection
    {
        Front = 1 << 0,
        Back = 1 << 1,
        Left = 1 << 2,
        Right = 1 << 3,
    }
}
