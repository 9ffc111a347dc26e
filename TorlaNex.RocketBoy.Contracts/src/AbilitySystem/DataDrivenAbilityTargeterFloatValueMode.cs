/*
 * Selects how a targeter's float value is produced: constant, curve or random range.
 */
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem {
	[ProtoContract]
	public enum DataDrivenAbilityTargeterFloatValueMode {
		[ProtoEnum]
		CONSTANT,
		[ProtoEnum]
		CURVE,
		[ProtoEnum]
		RANDOM_RANGE
	}
}
