/*
 * Protobuf contract for setting targets. It holds a targeter, a VFX-event flag with a minimum
 * event count and a delay, and a maximum target hit count.
 */
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
	[ProtoContract]
	public class DataDrivenAbilityActionSetTargets : DataDrivenAbilityActionBase
	{	
		[ProtoMember(1)]
		public DataDrivenAbilityTargeter targeter { get; set; }

		[ProtoMember(2)]
		public bool fireVfxEvent { get; set; }

		[ProtoMember(3)]
		public int minVfxEventCount { get; set; }

		[ProtoMember(4)]
		public float vfxDelay { get; set; }

		[ProtoMember(5)]
		public int maxTargetHitCount { get; set; }
	}
}
