/*
 * Serializable message with a title, a body and a received time. The three-argument constructor
 * fills all three, and the parameterless one leaves them at their defaults.
 */
using System;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	[Serializable]
	public class UnreadPlayerMessage
	{
		[ProtoMember(1)]
		public DateTime receivedTime { get; set; }

		[ProtoMember(2)]
		public string title { get; set; }

		[ProtoMember(3)]
		public string message { get; set; }

		public UnreadPlayerMessage() {}

		public UnreadPlayerMessage(string title, string message, DateTime recievedTime)
		{
			this.title = title;
			this.message = message;
			receivedTime = recievedTime;
		}
	}
}
