/*
 * Bit flags naming where an ability's effect is centred; members combine, so CASTER | POINT is 5.
 */
using System;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem {
	[ProtoContract]
	[Flags]
	public enum DataDrivenAbilityTargetLocation {
		[ProtoEnum]
		CASTER = 1 << 0,
		[ProtoEnum]
		TARGET = 1 << 1,
		[ProtoEnum]
		POINT = 1 << 2,
		[ProtoEnum]
		PROJECTILE = 1 << 3,
		[ProtoEnum]
		ATTACKER = 1 << 4
	}
}
