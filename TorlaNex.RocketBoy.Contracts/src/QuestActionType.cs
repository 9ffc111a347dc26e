/*
 * Quest action kinds with explicit values 0 to 4, so their stored numbers survive reordering.
 */
namespace TorlaNex.RocketBoy.Contracts
{
    [ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    public enum QuestActionType
    {
        Kill = 0,
        CompleteMission = 1,
        Visit = 2,
        UseCharacter = 3,
        ViewMenu = 4,
    }
}
