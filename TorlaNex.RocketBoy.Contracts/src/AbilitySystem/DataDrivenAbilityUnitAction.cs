/*
 * Selects which animation index a unit plays for an ability action, or none.
 */
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem {
	[ProtoContract]
	public enum DataDrivenAbilityUnitAction {
		[ProtoEnum]
		NONE = 99,
		[ProtoEnum]
		ANIM_INDEX_0 = 0,
		[ProtoEnum]
		ANIM_INDEX_1 = 1,
		[ProtoEnum]
		ANIM_INDEX_2 = 2,
		[ProtoEnum]
		ANIM_INDEX_3 = 3,
		[ProtoEnum]
		ANIM_INDEX_4 = 4,
		[ProtoEnum]
		ANIM_INDEX_5 = 5,
		[ProtoEnum]
		ANIM_INDEX_6 = 6,
	}
}
