/*
 * Purchasable item type with no members beyond those of PurchasableItem.
 */
using ProtoBuf;
using System;

namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	[Serializable]
	public class PremiumRevive : PurchasableItem
	{
	}
}
