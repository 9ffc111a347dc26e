/*
 * Byte keys for room properties, numbered implicitly from Seed = 0 to MissionSettings = 18.
 * Because each key's number is its position, inserting a member mid-list renumbers every key after
 * it.
 */
namespace TorlaNex.RocketBoy.Contracts
{
    [ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    public enum RoomProperty : byte
    {
        Seed = 0,
        Score,
        LootDropInterval,
        State,
        Countdown,
        BalancedParty,
        Host,
        PlayerCount,
        MaxPlayers,
        StartTime,
        EndTime,
        Name,
        AquiredItems,
        MissionTitle,
        UnitKills,
        ExperienceEarned,
        CurrencyEarned,
        SpawnerGroup,
        MissionSettings,
    }
}
