/*
 * Protobuf contract pairing an animation parameter name with an integer value and a float duration
 * for an ability action.
 */
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
	[ProtoContract]
	public class DataDrivenAbilityActionAnimationParameterAction : DataDrivenAbilityActionBase
	{
		[ProtoMember(1)]
		public string parameterName { get; set; }

		[ProtoMember(2)]
		public int parameterValue { get; set; }
		
		[ProtoMember(3)]
		public float duration { get; set; }
		
	}
}
