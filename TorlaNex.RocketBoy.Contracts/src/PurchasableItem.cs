using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	/// <summary>
	/// Base of everything that can be bought. The ProtoInclude tags mark which subclass follows
	/// on the wire, so they must stay fixed and clear of the members' own tags.
	/// </summary>
	[ProtoContract]
	[Serializable]
	[ProtoInclude(100, typeof(Expedition))]
	[ProtoInclude(101, typeof(PartyAuraRecharge))]
	[ProtoInclude(102, typeof(MissionData))]
	[ProtoInclude(103, typeof(PurchasableItemCrate))]
	[ProtoInclude(104, typeof(TimeBasedAccess))]
	[ProtoInclude(105, typeof(PartyAuraData))]
	[ProtoInclude(106, typeof(PremiumRevive))]
	[ProtoInclude(107, typeof(RewardBoost))]
	[ProtoInclude(108, typeof(SkinData))]
	[ProtoInclude(109, typeof(UnitData))]
	public class PurchasableItem
	{
		public PurchasableItem()
		{
			costs = new List<PurchaseCost>();
		}

		[ProtoMember(1)]
		public int id { get; set; }

		[ProtoMember(2)]
		public List<PurchaseCost> costs { get; set; }
	}
}
