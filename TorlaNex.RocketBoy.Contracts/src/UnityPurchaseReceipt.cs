/*
 * Serializable purchase receipt with a store name, a transaction id and a payload string.
 */
using System;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	[Serializable]
	public class UnityPurchaseReceipt
	{
		[ProtoMember(1)]
		public string Store { get; set; }

		[ProtoMember(2)]
		public string TransactionId { get; set; }

		[ProtoMember(3)]
		public string Payload { get; set; }
	}
}
