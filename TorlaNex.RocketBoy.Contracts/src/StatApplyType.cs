/*
 * Two apply modes, numbered implicitly: CONSTANT = 0 and PERCENTAGE = 1.
 */
namespace TorlaNex.RocketBoy.Contracts
{
    [ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    public enum StatApplyType
    {
        CONSTANT,
        PERCENTAGE
    }
}
