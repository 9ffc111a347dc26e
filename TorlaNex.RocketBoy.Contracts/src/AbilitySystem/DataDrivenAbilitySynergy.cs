using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
	[ProtoContract]
	public class DataDrivenAbilitySynergy
	{
		// if this field is filled out, this ability synergy will only be shown if unit matches
		[ProtoMember(1)]
		public int unitId { get; set; }

		[ProtoMember(2)]
		public int synergyAbilityId { get; set; }
    }
}
