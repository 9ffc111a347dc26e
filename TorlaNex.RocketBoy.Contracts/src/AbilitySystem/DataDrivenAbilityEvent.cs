/*
 * Lists the moments in an ability's lifecycle, in movement and in combat at which data-driven
 * ability behaviour can be triggered, as an enum marked for protobuf serialization.
 */
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem {
	/// <summary>
	/// Members without an initializer continue on from the previous value in declaration order, so
	/// inserting or reordering members shifts the number of every later member.
	/// </summary>
	[ProtoContract]
	public enum DataDrivenAbilityEvent {
		[ProtoEnum]
		ON_ABILITY_COMPLETE,
		[ProtoEnum]
		ON_ABILITY_START,
		[ProtoEnum]
		ON_ATTACK_ENEMY,
		[ProtoEnum]
		ON_ATTACK_ALLY,
		[ProtoEnum]
		ON_ATTACK_MISSED,
		[ProtoEnum]
		ON_CHANNEL_FINISH,
		[ProtoEnum]
		ON_CHANNEL_INTERRUPTED,
		[ProtoEnum]
		ON_CHANNEL_SUCCEEDED,
		[ProtoEnum]
		ON_CREATED,
		[ProtoEnum]
		ON_EQUIP,
		[ProtoEnum]
		ON_HEAL_RECEIVED,
		[ProtoEnum]
		ON_TARGET_KILLED = 12,
		[ProtoEnum]
		ON_PROJECTILE_START,
		[ProtoEnum]
		ON_CHARGE_MOVEMENT_HIT_UNIT,
		[ProtoEnum]
		ON_PROJECTILE_FINISH,
		[ProtoEnum]
		ON_PROJECTILE_HIT_UNIT,
		[ProtoEnum]
		ON_RESPAWN,
		[ProtoEnum]
		ON_TELEPORTED = 19,
		[ProtoEnum]
		ON_TOGGLE_OFF,
		[ProtoEnum]
		ON_TOGGLE_ON,
		[ProtoEnum]
		ON_UNIT_MOVED,
		[ProtoEnum]
		ON_MODIFIER_TICK,
		[ProtoEnum]
		ON_DAMAGE_RECEIVED,
		[ProtoEnum]
		ON_ABILITY_CAST,
		[ProtoEnum]
		ON_CHANNEL_STARTED,
		[ProtoEnum]
		ON_COOLDOWN_BEGIN,
		[ProtoEnum]
		ON_COOLDOWN_END,
		[ProtoEnum]
		ON_PROJECTILE_SPAWNED,
		[ProtoEnum]
		ON_UNIT_STOPPED_MOVING,
		[ProtoEnum]
		ON_UNIT_DIED,
		[ProtoEnum]
		ON_AURA_CHECK,
		[ProtoEnum]
		ON_AURA_APPLIED,
		[ProtoEnum]
		ON_AURA_REMOVED,
		[ProtoEnum]
		ON_ABILITY_ACTIVE_TICK,
		[ProtoEnum]
		ON_SYNERGY_SUCCESS,
		[ProtoEnum]
		ON_SYNERGY_FAILURE,
		[ProtoEnum]
		ON_SYNERGY_TRIGGERED,
		[ProtoEnum]
		ON_SYNERGY_ELIGIBLE,
		[ProtoEnum]
		ON_SYNERGY_INELIGIBLE,
		[ProtoEnum]
		ON_CHARGE_MOVEMENT_COMPLETE,
		[ProtoEnum]
		ON_MODIFIER_REMOVED,
		[ProtoEnum]
		ON_EXTERNAL_EVENT_CALL,
		[ProtoEnum]
		ON_ABILITY_SWAPPED_IN,
		[ProtoEnum]
		ON_ABILITY_SWAPPED_OUT
	}
}
