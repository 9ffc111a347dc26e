/*
 * Protobuf contract for one curve keyframe: time, value, in and out tangents, and an integer
 * tangent mode.
 */
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
	[ProtoContract]
	public class DataDrivenAbilityCurveKeyframe
	{
		[ProtoMember(1)]
		public float time { get; set; }

		[ProtoMember(2)]
		public float value { get; set; }

		[ProtoMember(3)]
		public float inTangent { get; set; }

		[ProtoMember(4)]
		public float outTangent { get; set; }

		[ProtoMember(5)]
		public int tangentMode { get; set; }
	}
}
