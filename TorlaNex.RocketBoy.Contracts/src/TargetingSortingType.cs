/*
 * Target ordering choices in opposite pairs, numbered implicitly from Closest = 0 to MostThreat =
 * 5.
 */
namespace TorlaNex.RocketBoy.Contracts
{
    [ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    public enum TargetingSortingType
    {
        Closest,
        Furthest,
        LowestHealth,
        HighestHealth,
        LeastThreat,
        MostThreat,
    }
}
