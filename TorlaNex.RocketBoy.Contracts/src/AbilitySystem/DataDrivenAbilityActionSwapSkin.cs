/*
 * Protobuf contract giving a skin id plus a delay and a duration for a skin-swap action.
 */
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
	[ProtoContract]
	public class DataDrivenAbilityActionSwapSkin : DataDrivenAbilityActionBase
	{
		[ProtoMember(1)]
		public int skinId { get; set; }

		[ProtoMember(2)]
		public float delay { get; set; }

		[ProtoMember(3)]
		public float duration { get; set; }
	}
}
