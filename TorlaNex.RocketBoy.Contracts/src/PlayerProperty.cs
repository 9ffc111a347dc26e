/*
 * Byte keys for player properties, numbered implicitly from IsConnected = 0 to QueueGroupId = 18.
 * Appending a key keeps the existing numbers, while inserting one shifts every key after it.
 */
namespace TorlaNex.RocketBoy.Contracts
{
    [ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    public enum PlayerProperty : byte
    {
        IsConnected = 0,
        Slot,
        Name,
        IsLoaded,
        IsReady,
        IsBot,
        Unit,
        Skin,
        Level,
        Item,
        Spawned,
        Difficulty,
        UnlockedMaps,
        PlayerData,
        IsAlive,
        LevelGenerated,
        SelectedUnitId,
        OptionalObjectiveRewards,
        QueueGroupId,
    }
}
