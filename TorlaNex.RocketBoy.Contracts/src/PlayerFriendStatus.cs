/*
 * Two distinct friendship enums with explicit values. Only Blocked has the same number (3) in
 * both, so casting one to the other by value turns Accepted (1) into AwaitingReply.
 */
namespace TorlaNex.RocketBoy.Contracts
{
    [ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    public enum PlayerFriendshipStatus
    {
        NotFriends = 0,
        AwaitingReply = 1,
        Friends = 2,
        Blocked = 3,
    }

    [ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    public enum PlayerFriendStatus
    {
        Requested = 0,
        Accepted = 1,
        Rejected = 2,
        Blocked = 3,
        Removed = 4,
    }
}
