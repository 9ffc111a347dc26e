using ProtoBuf;
namespace TorlaNex.RocketBoy.Contracts
{
	/// <summary>
	/// Request to join matchmaking for one or more missions.
	/// </summary>
	[ProtoContract]
	public class JoinQueueModel
	{
		/// <summary>
		/// fieldid:1
		/// </summary>
		[ProtoMember(1)]
		public string[] missions { get; set; }
		/// <summary>
		/// fieldid:2
		/// </summary>
		[ProtoMember(2)]
		public bool singlePlayer { get; set; }
	}
}
