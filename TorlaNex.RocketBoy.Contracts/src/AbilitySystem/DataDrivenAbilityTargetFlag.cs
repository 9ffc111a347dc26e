/*
 * Bit flags qualifying which units an ability may target; members combine with bitwise OR.
 */
using System;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem {
	[ProtoContract]
	[Flags]
	public enum DataDrivenAbilityTargetFlag {
		[ProtoEnum]
		DEFAULT = 1 << 0,
		[ProtoEnum]
		DEAD = 1 << 1,
		[ProtoEnum]
		IMMUNE = 1 << 2,
		[ProtoEnum]
		NON_BOSS = 1 << 3,
		[ProtoEnum]
		PLAYER_CONTROLLED = 1 << 4,
		[ProtoEnum]
		OTHERS = 1 << 5,
		[ProtoEnum]
		BOSS_ONLY = 1 << 6,
		[ProtoEnum]
		IGNORE_BOTS = 1 << 7
	}
}
