/*
 * Targeting scopes with explicit values 0 to 3; TargetsInRange = 0 is the default.
 */
namespace TorlaNex.RocketBoy.Contracts
{
    [ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    public enum TargetingType
    {
        TargetsInRange = 0,
        AOE = 1,
        Self = 2,
        Global = 3,
    }
}
