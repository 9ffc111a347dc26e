using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
	/// <summary>
	/// A condition compares value using the operation, with value read according to valueType.
	/// </summary>
	[ProtoContract]
	public class DataDrivenAbilityEligibility
	{
		[ProtoMember(1)]
		public DataDrivenAbilityEligibleCondition condition { get; set; }
		
		[ProtoMember(2)]
		public StatApplyType valueType { get; set; }

		[ProtoMember(3)]
		public DataDrivenAbilityEligibleOperation operation { get; set; }

		[ProtoMember(4)]
		public float value { get; set; }
		
		// should the progress reset to zero when it sees input?
		// if there are two abilities, one with true and one with false, it will reset on any input
		// if there are two abilities, both with true, it will reset when both abilities see input
		// if there are two abilities, both with false, nothing will reset, progress will be constant
		[ProtoMember(5)]
		public bool resetOnUse { get; set; }

		// if multiple abilities have this with true, we should count all uses from both of them.
		// if this is false and another ability has it as true, we just ignore it
		[ProtoMember(6)]
		public bool abilitiesShareTracking { get; set; }
    }
}
