/*
 * Private message states with explicit values 0 to 4; Draft = 0 is the default value.
 */
namespace TorlaNex.RocketBoy.Contracts
{
    [ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    public enum PrivateMessageStatus
    {
        Draft = 0,
        Sent = 1,
        Delivered = 2,
        Read = 3,
        Deleted = 4,
    }
}
