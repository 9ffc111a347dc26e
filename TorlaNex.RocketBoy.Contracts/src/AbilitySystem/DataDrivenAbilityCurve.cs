/*
 * Protobuf contract holding a list of curve keyframes, with a hash code built from every
 * keyframe's time, value and tangents.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
	[ProtoContract]
	public class DataDrivenAbilityCurve
	{	
		[ProtoMember(1)]
		public List<DataDrivenAbilityCurveKeyframe> keyframes { get; set; }

		public DataDrivenAbilityCurve() : base()
		{
			keyframes = new List<DataDrivenAbilityCurveKeyframe>();
		}
		
		public override int GetHashCode()
		{
			// The hash is seeded with the count, and each field multiplies the running hash by one
			// plus that field. An empty curve hashes to 0, any field equal to -1 zeroes the hash,
			// and tangentMode is left out.
			float hash = keyframes.Count;

			for(int i = 0; i < keyframes.Count; ++i)
			{
				hash += hash * keyframes[i].time;
				hash += hash * keyframes[i].value;
				hash += hash * keyframes[i].inTangent;
				hash += hash * keyframes[i].outTangent;
			}

			return (int)hash;
		}
	}
}
