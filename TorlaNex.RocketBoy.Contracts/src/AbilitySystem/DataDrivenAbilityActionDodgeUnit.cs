/*
 * Protobuf contract giving a unit direction, a speed and a distance for a dodge action.
 */
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
	[ProtoContract]
	public class DataDrivenAbilityActionDodgeUnit : DataDrivenAbilityActionBase
	{
		[ProtoMember(1)]
		public UnitDirection direction { get; set; }	
		
		[ProtoMember(2)]
		public float speed { get; set; }

		[ProtoMember(3)]
		public float distance { get; set; }
	}
}
