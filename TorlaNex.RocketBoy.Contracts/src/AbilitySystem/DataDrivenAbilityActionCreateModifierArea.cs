/*
 * Protobuf contract for an action that creates a modifier area. It holds a tick rate, a duration
 * and a nested apply-modifier action in field 4.
 */
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
	[ProtoContract]
	public class DataDrivenAbilityActionCreateModifierArea : DataDrivenAbilityActionBase
	{
		[ProtoMember(1)]
		public float tickRate { get; set; }

		[ProtoMember(2)]
		public float duration { get; set; }

		[ProtoMember(4)]
		public DataDrivenAbilityActionApplyModifier applyAction { get; set; }
	}
}
