/*
 * Bit flags describing an ability, marked for protobuf-net so the whole combination is stored as
 * one integer. Each member owns its own bit from 0 to 26, so flags combine with | and are tested
 * with &. For example, BEHAVIOR_UNIT_TARGET | BEHAVIOR_CHANNELLED is 8 + 64 = 72.
 */
using System;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
    [ProtoBuf.ProtoContract(ImplicitFields=ProtoBuf.ImplicitFields.AllPublic)]
    [System.Flags]
    public enum DataDrivenAbilityBehavior
    {
        BEHAVIOR_HIDDEN = 1 << 0,
        BEHAVIOR_PASSIVE = 1 << 1,
        BEHAVIOR_NO_TARGET = 1 << 2,
        BEHAVIOR_UNIT_TARGET = 1 << 3,
        BEHAVIOR_POINT = 1 << 4,
        BEHAVIOR_AOE = 1 << 5,
        BEHAVIOR_CHANNELLED = 1 << 6,
        BEHAVIOR_ITEM = 1 << 7,
        BEHAVIOR_TOGGLE = 1 << 8,
        BEHAVIOR_DIRECTIONAL = 1 << 9,
        BEHAVIOR_IMMEDIATE = 1 << 10,
        BEHAVIOR_AUTOCAST = 1 << 11,
        BEHAVIOR_AURA = 1 << 12,
        BEHAVIOR_DONT_CANCEL_MOVEMENT = 1 << 13,
        BEHAVIOR_PROJECTILE = 1 << 14,
        BEHAVIOR_REQUIRES_MOVEMENT = 1 << 15,
        BEHAVIOR_WEAPON = 1 << 16,
        BEHAVIOR_OVERHEAT = 1 << 17,
        BEHAVIOR_REGENERATING_MAG = 1 << 18,
        BEHAVIOR_SYNERGY = 1 << 19,
        BEHAVIOR_SWAPPABLE = 1 << 20,
        BEHAVIOR_PRESS_REQUIRED = 1 << 21,
        BEHAVIOR_LINK_TO_OWNER = 1 << 22,
        BEHAVIOR_QUEUEABLE = 1 << 23,
        BEHAVIOR_UNINTERRUPTIBLE_CAST = 1 << 24,
        BEHAVIOR_UNINTERRUPTIBLE_ACTIVE = 1 << 25,
        /// <summary>
        /// Bit 26 is the highest one used. No member is 0, so a value of 0 means no behavior flag
        /// is set.
        /// </summary>
        BEHAVIOR_ENRAGE = 1 << 26,
    }
}
