using System;
using ProtoBuf;
namespace TorlaNex.RocketBoy.Contracts
{
	/// <summary>
	/// Purchase receipt sent for store-side checking; isValid and sandbox carry the result back in
	/// the same contract.
	/// </summary>
	[System.Serializable]
	[ProtoContract]
	public class ReceiptValidation
	{
		/// <summary>
		/// fieldid:1
		/// </summary>
		[ProtoMember(1)]
		public ThirdPartyStore store { get; set; }
		/// <summary>
		/// fieldid:2
		/// </summary>
		[ProtoMember(2)]
		public string productId { get; set; }
		/// <summary>
		/// fieldid:3
		/// </summary>
		[ProtoMember(3)]
		public DateTime purchaseDate { get; set; }
		/// <summary>
		/// fieldid:4
		/// </summary>
		[ProtoMember(4)]
		public string transactionId { get; set; }
		/// <summary>
		/// fieldid:5
		/// </summary>
		[ProtoMember(5)]
		public UnityPurchaseReceipt receipt { get; set; }
		/// <summary>
		/// fieldid:6
		/// </summary>
		[ProtoMember(6)]
		public string userId { get; set; }
		/// <summary>
		/// fieldid:7
		/// </summary>
		[ProtoMember(7)]
		public bool isValid { get; set; }
		/// <summary>
		/// fieldid:8
		/// </summary>
		[ProtoMember(8)]
		public bool sandbox { get; set; }

	}
}
