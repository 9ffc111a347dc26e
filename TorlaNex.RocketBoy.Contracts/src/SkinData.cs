/*
 * Purchasable skin with a display name and a menu offset, which the constructor sets to a new
 * vector.
 */
using System;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts {
	[Serializable]
	[ProtoContract]
	public class SkinData : PurchasableItem {
		[ProtoMember(1)]
		public string name { get; set; }

		[ProtoMember(2)]
		public SerializedVector3 menuOffset { get; set; }

		public SkinData () {
			menuOffset = new SerializedVector3();
		}
	}
}
