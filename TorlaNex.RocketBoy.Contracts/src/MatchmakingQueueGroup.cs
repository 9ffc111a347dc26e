using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	/// <summary>
	/// A party queued together; member ids and names are parallel lists.
	/// </summary>
	[ProtoContract]
	public class MatchmakingQueueGroup
	{
		public MatchmakingQueueGroup()
		{
			memberPlayerIds = new List<string>();
			memberDisplayNames = new List<string> ();
			queuedMissions = new List<string>();
		}

		[ProtoMember(1)]
		public Guid id { get; set; }

		[ProtoMember(2)]
		public List<string> memberPlayerIds { get; set; }

		[ProtoMember(3)]
		public List<string> memberDisplayNames { get; set; }

		[ProtoMember(4)]
		public bool isQueued { get; set; }

		[ProtoMember(5)]
		public bool isFull { get; set; }

		[ProtoMember(6)]
		public List<string> queuedMissions { get; set; }

		/// <summary>
		/// Runs before every serialization: removes nulls so protobuf lists serialize. A member
		/// whose id or name is null loses both, so the lists stay aligned.
		/// </summary>
		[ProtoBeforeSerialization]
		public void Clean()
		{
			for (int i = 0; i < memberPlayerIds.Count && i < memberDisplayNames.Count; i++)
				if (memberPlayerIds[i] == null || memberDisplayNames[i] == null)
					memberPlayerIds[i] = memberDisplayNames[i] = null;
			memberPlayerIds.RemoveAll(q => q == null);
			queuedMissions.RemoveAll(q => q == null);
			memberDisplayNames.RemoveAll (q => q == null);
		}
	}
}
