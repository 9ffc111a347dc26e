/*
 * Protobuf contract wrapping one dictionary from mission reward source to an integer.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

namespace TorlaNex.RocketBoy.Contracts
{	
	[ProtoContract]
	public class TypeModelClasses
	{
		[ProtoMember(1)]
		public Dictionary<MissionRewardSource, int> missionRewards { get; set; }
	}
}
