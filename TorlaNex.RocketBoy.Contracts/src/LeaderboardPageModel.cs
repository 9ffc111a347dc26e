using ProtoBuf;
namespace TorlaNex.RocketBoy.Contracts
{
	/// <summary>
	/// Request for one page of a leaderboard, bounded by start and end; whether end is inclusive is
	/// left to the handler.
	/// </summary>
	[ProtoContract]
	public class LeaderboardPageModel
	{
		/// <summary>
		/// fieldid:1
		/// </summary>
		[ProtoMember(1)]
		public string leaderboardId { get; set; }
		/// <summary>
		/// fieldid:2
		/// </summary>
		[ProtoMember(2)]
		public int start { get; set; }
		/// <summary>
		/// fieldid:3
		/// </summary>
		[ProtoMember(3)]
		public int end { get; set; }
	}
}
