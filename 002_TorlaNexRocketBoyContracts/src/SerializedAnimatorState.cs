using System;
using System.Collections.Generic;
using ProtoBuf;
namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	public class SerializedAnimatorState
	{
		/// <summary>
		/// fieldid:1
		/// </summary>
		[ProtoMember(1)]
		public Dictionary<int, int> state { get; set; }

		public SerializedAnimatorState()
		{
			this.state = new Dictionary<int, int>();
		}
		/// <summary>
		/// Only checks that every entry of obj matches here; extra keys in this instance are
		/// ignored, so a.Equals(b) may differ from b.Equals(a).
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is SerializedAnimatorState)
			{
				var state2 = (obj as SerializedAnimatorState);
				foreach (var pair in state2.state)
				{
					if (state.ContainsKey(pair.Key))
					{
						if (state[pair.Key].Equals(pair.Value))
						{
							continue;
						}
					}
					return false;
				}
				return true;
			}
			return false;
		}
	}
}
