/*
 * Eligibility condition kinds, each pinned to an explicit value from 0 to 6, so their stored
 * numbers do not depend on declaration order.
 */
namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
    [ProtoBuf.ProtoContract(ImplicitFields=ProtoBuf.ImplicitFields.AllPublic)]
    public enum DataDrivenAbilityEligibleCondition
    {
        DAMAGE_DEALT = 0,
        DAMAGE_TAKEN = 1,
        HEALTH_THRESHOLD = 2,
        MINION_KILLED = 3,
        ALLY_KILLED = 4,
        ENEMY_KILLED = 5,
        TARGETS_IN_RANGE = 6,
    }
}
