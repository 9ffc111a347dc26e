/*
 * Serializable price in one currency, plus a discount fraction that protobuf-net does not
 * serialize.
 */
using System;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	[Serializable]
	public class PurchaseCost
	{
		[ProtoMember(1)]
		public CurrencyType currencyType { get; set; }

		[ProtoMember(2)]
		public int amount { get; set; }

		[ProtoIgnore]
		public float discountAmount;

		public int GetAmount()
		{
			// Rounds up: 99 with 0.1 off gives 89.1, which is returned as 90.
			return (int)Math.Ceiling(amount - amount * discountAmount);
		}
	}
}
