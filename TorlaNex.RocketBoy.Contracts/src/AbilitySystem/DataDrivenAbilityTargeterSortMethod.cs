/*
 * Names the orderings a targeter can apply to the targets it finds.
 */
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem {
	[ProtoContract]
	public enum DataDrivenAbilityTargeterSortMethod {
		[ProtoEnum]
		CLOSEST,
		[ProtoEnum]
		FURTHEST,
		[ProtoEnum]
		HIGHEST_HEALTH,
		[ProtoEnum]
		LOWEST_HEALTH,
		[ProtoEnum]
		BOSSES_FIRST,
		/// <summary>
		/// Set to 999, so an unset value is 0, which is CLOSEST, not NONE.
		/// </summary>
		[ProtoEnum]
		NONE = 999
	}
}
