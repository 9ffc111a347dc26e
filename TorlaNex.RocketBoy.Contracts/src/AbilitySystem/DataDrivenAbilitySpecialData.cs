/*
 * Protobuf contract pairing a special-data type with a float value.
 */
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
	[ProtoContract]
	public class DataDrivenAbilitySpecialData
	{
		[ProtoMember(1)]
		public DataDrivenAbilitySpecialDataType type { get; set; }
		
		[ProtoMember(2)]
		public float value { get; set; }
	}
}
