/*
 * Names the kinds of numeric tuning values an ability definition can carry, such as durations,
 * tick rates, projectile counts and overheat settings, as a protobuf enum.
 */
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem {
	[ProtoContract]
	public enum DataDrivenAbilitySpecialDataType {
		[ProtoEnum]
		ACTIVE_DURATION,
		[ProtoEnum]
		ACTIVE_TICK_RATE,
		[ProtoEnum]
		CHANNEL_DURATION,
		[ProtoEnum]
		PROJECTILE_COUNT,
		[ProtoEnum]
		PROJECTILE_DELAY,
		[ProtoEnum]
		OVERHEAT_PER_FIRE,
		[ProtoEnum]
		PRE_OVERHEAT_DELAY,
		[ProtoEnum]
		PRE_OVERHEAT_RATE,
		[ProtoEnum]
		POST_OVERHEAT_DELAY,
		[ProtoEnum]
		POST_OVERHEAT_RATE,
		[ProtoEnum]
		CHANNEL_DURATION_RANDMOD,
		[ProtoEnum]
		ACTIVE_DURATION_RANDMOD,
		[ProtoEnum]
		AI_OVERHEAT_CHANCE,
		[ProtoEnum]
		REGENERATING_MAG_SIZE,
		[ProtoEnum]
		REGENERATING_MAG_SPEED,
		[ProtoEnum]
		HEALTH_SAP_PERCENTAGE,
		[ProtoEnum]
		EQUIPPED_PROBABLITY_CHANCE,
		[ProtoEnum]
		SYNERGY_MULTIPLIER
	}
}
