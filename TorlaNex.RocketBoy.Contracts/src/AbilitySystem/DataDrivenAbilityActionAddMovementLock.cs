/*
 * Protobuf contract holding a targeter and a lock string for an ability action that adds a
 * movement lock.
 */
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
	[ProtoContract]
	public class DataDrivenAbilityActionAddMovementLock : DataDrivenAbilityActionBase
	{
		[ProtoMember(1)]
		public DataDrivenAbilityTargeter target { get; set; }

		[ProtoMember(2)]
		public string lockString { get; set; }
	}
}
