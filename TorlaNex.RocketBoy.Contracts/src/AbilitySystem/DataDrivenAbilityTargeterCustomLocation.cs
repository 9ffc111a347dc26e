/*
 * Protobuf contract for one custom target point: x, y and z coordinates, a point radius and a
 * child name.
 */
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
	[ProtoContract]
	public class DataDrivenAbilityTargeterCustomLocation
	{	
		[ProtoMember(1)]
		public float x { get; set; }
		
		[ProtoMember(2)]
		public float y { get; set; }
		
		[ProtoMember(3)]
		public float z { get; set; }
		
		[ProtoMember(4)]
		public float pointRadius { get; set; }
		
		[ProtoMember(5)]
		public string childName { get; set; }
	}
}
