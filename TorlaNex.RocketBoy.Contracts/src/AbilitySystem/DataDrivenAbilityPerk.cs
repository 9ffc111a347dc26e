using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
	/// <summary>
	/// The value is scaled by the rank held in the matching slot. statType is only meaningful for
	/// the AdditionalStat type.
	/// </summary>
	[ProtoContract]
	public class DataDrivenAbilityPerk
	{
		[ProtoMember(1)]
		public AbilityPerkSlot slot { get; set; }
		
		[ProtoMember(2)]
		public AbilityPerkType type { get; set; }
		
		[ProtoMember(3)]
		public StatApplyType applyType { get; set; }

		[ProtoMember(4), ShowPropertyBool("type", ShowPropertyOp.Equals, "AdditionalStat")]
		public UnitStatType statType { get; set; }

		[ProtoMember(5)]
		public float value { get; set; }
	}
}
