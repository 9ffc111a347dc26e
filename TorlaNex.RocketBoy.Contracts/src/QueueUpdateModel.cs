using ProtoBuf;
namespace TorlaNex.RocketBoy.Contracts
{
	/// <summary>
	/// Matchmaking progress for one mission; count is the number reported for its queue.
	/// </summary>
	[ProtoContract]
	public class QueueUpdateModel
	{
		/// <summary>
		/// fieldid:1
		/// </summary>
		[ProtoMember(1)]
		public int count { get; set; }
		/// <summary>
		/// fieldid:2
		/// </summary>
		[ProtoMember(2)]
		public string mission { get; set; }
	}
}
