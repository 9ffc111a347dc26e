/*
 * Protobuf contract for a charge-movement action. It holds a look targeter, a distance, a
 * stop-on-hit flag, a stun duration and the integer layers that can be stunned.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
	[ProtoContract]
	public class DataDrivenAbilityActionChargeMovement : DataDrivenAbilityActionBase
	{
		[ProtoMember(1)]
		public DataDrivenAbilityTargeter lookTargeter { get; set; }

		[ProtoMember(2)]
		public float distance { get; set; }
		
		[ProtoMember(3)]
		public bool stopOnHitTarget { get; set; }

		[ProtoMember(4)]
		public float stunDuration { get; set; }

		[ProtoMember(5)]
		public List<int> stunHitLayers { get; set; }

		public DataDrivenAbilityActionChargeMovement() : base()
		{
			// The list is created here, so a new instance holds an empty list rather than null.
			stunHitLayers = new List<int>();			
		}
	}
}
