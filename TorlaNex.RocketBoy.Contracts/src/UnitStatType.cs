/*
 * Stat identifiers numbered implicitly in declaration order, from CONFUSION = 0 to
 * STAT_DIRECTIONAL_IMMUNITY_POWER = 58. Each number comes from the member's position rather than
 * its group, and the list mixes base stats, resistances, weaknesses and bonuses.
 */
namespace TorlaNex.RocketBoy.Contracts
{
    [ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    public enum UnitStatType
    {
        CONFUSION,
        COOLDOWN,
        STAT_DAMAGE_CRIT,
        STAT_DIRECTIONAL_IMMUNITY,
        KNOCKBACK_DISTANCE,
        KNOCKBACK_HEIGHT,
        LIFESTEAL,
        RESIST_CONFUSION,
        WEAKNESS_DAMAGE_COLD,
        RESIST_DAMAGE_CRIT,
        WEAKNESS_DAMAGE_ELECTRICAL,
        WEAKNESS_DAMAGE_FIRE,
        WEAKNESS_DAMAGE_MAGIC,
        RESIST_DAMAGE,
        WEAKNESS_DAMAGE_POISON,
        RESIST_KNOCKBACK,
        RESIST_LIFESTEAL,
        RESIST_ROOT,
        RESIST_SLEEP,
        RESIST_SPEED,
        RESIST_STUN,
        ROOT,
        SLEEP,
        STAT_AGILITY,
        STAT_TOUGHNESS,
        STAT_CRIT_CHANCE,
        STAT_DAMAGE_COLD,
        STAT_DAMAGE_ELECTRICAL,
        STAT_DAMAGE_FIRE,
        STAT_DAMAGE_MAGIC,
        STAT_DAMAGE_NORMAL,
        STAT_DAMAGE_POISON,
        STAT_DAMAGE_REFLECTION,
        STAT_DODGE,
        STAT_RESOLVE,
        STAT_BASE_HEALTH,
        STAT_REGEN,
        STAT_SMARTS,
        STAT_SPEED,
        STEALTH,
        STUN,
        STATBONUS_DAMAGE_COLD,
        STATBONUS_DAMAGE_ELECTRICAL,
        STATBONUS_DAMAGE_FIRE,
        STATBONUS_DAMAGE_MAGIC,
        STATBONUS_DAMAGE_NORMAL,
        STATBONUS_DAMAGE_POISON,
        TAUNT,
        STATBONUS_DAMAGE_ABSORPTION,
        STAT_RESIST_DEATH,
        RESIST_OVERHEAT,
        RESIST_RELOAD,
        /// <summary>
        /// These six members follow the order of ObjectClassification but start at 52, not 0, so a
        /// plain cast between the two enums does not line up; Ice (1) reaches
        /// CLASSIFICATION_BONUS_DAMAGE_ICE (53) only after adding 52.
        /// </summary>
        CLASSIFICATION_BONUS_DAMAGE_NORMAL,
        CLASSIFICATION_BONUS_DAMAGE_ICE,
        CLASSIFICATION_BONUS_DAMAGE_FIRE,
        CLASSIFICATION_BONUS_DAMAGE_EARTH,
        CLASSIFICATION_BONUS_DAMAGE_DARK,
        CLASSIFICATION_BONUS_DAMAGE_MECHANICAL,
        /// <summary>
        /// This is the last member, at 58. Adding stats after it keeps every existing number, while
        /// inserting one earlier renumbers all the stats that follow.
        /// </summary>
        STAT_DIRECTIONAL_IMMUNITY_POWER,
    }
}
