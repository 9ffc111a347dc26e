/*
 * Names the area shapes or hit tests a targeter can use to find targets.
 */
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem {
	[ProtoContract]
	public enum DataDrivenAbilityTargeterShapeType {
		[ProtoEnum]
		CIRCLE,
		[ProtoEnum]
		CONE,
		[ProtoEnum]
		RECTANGLE,
		[ProtoEnum]
		CUSTOM_POSITIONS,
		[ProtoEnum]
		RAYCAST
	}
}
