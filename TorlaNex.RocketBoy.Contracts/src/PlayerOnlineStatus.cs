/*
 * Presence states 0 to 4; an unset value defaults to 0, which is Offline.
 */
namespace TorlaNex.RocketBoy.Contracts
{
    [ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    public enum PlayerOnlineStatus
    {
        Offline = 0,
        Online = 1,
        InQueue = 2,
        InMission = 3,
        Away = 4,
    }
}
