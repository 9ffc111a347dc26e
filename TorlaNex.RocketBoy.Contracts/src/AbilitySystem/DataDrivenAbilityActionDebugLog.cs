/*
 * Protobuf contract carrying a single message string for a debug-log action.
 */
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
	[ProtoContract]
	public class DataDrivenAbilityActionDebugLog : DataDrivenAbilityActionBase
	{
		[ProtoMember(1)]
		public string message { get; set; }
	}
}
