/*
 * Six classifications with explicit values 0 to 5; UnitStatType has a CLASSIFICATION_BONUS_DAMAGE_
 * member for each name.
 */
namespace TorlaNex.RocketBoy.Contracts
{
    [ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    public enum ObjectClassification
    {
        Normal = 0,
        Ice = 1,
        Fire = 2,
        Earth = 3,
        Dark = 4,
        Mechanical = 5,
    }
}
