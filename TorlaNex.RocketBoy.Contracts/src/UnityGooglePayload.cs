/*
 * Serializable pair of a JSON string and its signature string.
 */
using System;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	[Serializable]
	public class UnityGooglePayload
	{
		[ProtoMember(1)]
		public string json { get; set; }

		[ProtoMember(2)]
		public string signature { get; set; }
	}
}
