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
		/// Equal when both hold the same number of entries and every entry of obj matches here.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is SerializedAnimatorState)
			{
				var other = obj as SerializedAnimatorState;
				if (state.Count != other.state.Count)
				{
					return false;
				}
				foreach (var pair in other.state)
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
