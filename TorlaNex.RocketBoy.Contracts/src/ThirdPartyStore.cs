/*
 * Store platforms with explicit values 0 to 2; Google = 0 is the default.
 */
namespace TorlaNex.RocketBoy.Contracts
{
    [ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    public enum ThirdPartyStore
    {
        Google = 0,
        Apple = 1,
        Amazon = 2,
    }
}
