/*
 * Protobuf contract for swapping one ability id for another with a delay and a duration. Both ids
 * carry a ReflectionSearchableMeta tag with the key abilityData.
 */
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
	[ProtoContract]
	public class DataDrivenAbilityActionSwapAbility : DataDrivenAbilityActionBase
	{
		[ProtoMember(1), ReflectionSearchableMeta("abilityData")]
		public int targetAbilityId { get; set; }
		
		[ProtoMember(2), ReflectionSearchableMeta("abilityData")]
		public int swapAbilityId { get; set; }

		[ProtoMember(3)]
		public float delay { get; set; }
		
		[ProtoMember(4)]
		public float duration { get; set; }
	}
}
