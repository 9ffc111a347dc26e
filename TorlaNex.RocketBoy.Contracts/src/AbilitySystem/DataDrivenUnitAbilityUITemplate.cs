/*
 * Names the HUD layout an ability's unit uses, numbered 0 to 2.
 */
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem {
	[ProtoContract]
	public enum DataDrivenUnitAbilityUITemplate {
		[ProtoEnum]
		TwinStick,
		[ProtoEnum]
		Fighter,
		[ProtoEnum]
		BUD_HUD
	}
}
