/*
 * Providers 0 to 3 plus None = 100, so the default value 0 means Google, not None.
 */
namespace TorlaNex.RocketBoy.Contracts
{
    [ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    public enum ThirdPartyIdentifiers
    {
        Google = 0,
        Facebook = 1,
        Amazon = 2,
        GameCenter = 3,
        None = 100,
    }
}
