/*
 * Protobuf contract naming an animation event and a timeout, and holding a nested action typed as
 * the base action class.
 */
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
	[ProtoContract]
	public class DataDrivenAbilityActionDelayedAnimationAction : DataDrivenAbilityActionBase
	{
		[ProtoMember(1)]
		public string animationEventName { get; set; }
		
		[ProtoMember(2)]
		public float timeout { get; set; }
		
		[ProtoMember(3)]
		public DataDrivenAbilityActionBase action { get; set; }
	}
}
