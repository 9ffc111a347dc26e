/*
 * Protobuf contract for a teleport action. It holds a target location, a return-to-position flag,
 * a duration per target and a targeter.
 */
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
	[ProtoContract]
	public class DataDrivenAbilityActionTeleportUnit : DataDrivenAbilityActionBase
	{
		[ProtoMember(1)]
		public DataDrivenAbilityTargetLocation targetToTeleport { get; set; }
		
		[ProtoMember(2)]
		public bool returnToPosition { get; set; }

		[ProtoMember(3)]
		public float durationPerTarget { get; set; }

		[ProtoMember(4)]
		public DataDrivenAbilityTargeter targeter { get; set; }
	}
}
