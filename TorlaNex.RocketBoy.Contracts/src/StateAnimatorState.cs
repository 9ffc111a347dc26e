/*
 * Collects animator parameter changes for syncing as one list of values per parameter id, in the
 * order they were recorded. Bool, int and float parameters are kept separately. Each
 * RecordValueChange overload creates the list for a new parameter and then appends, so repeated
 * values for one parameter are all kept.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace TorlaNex.RocketBoy.Contracts
{
	[System.Serializable]
	[ProtoContract]
	public class StateAnimatorState
	{
		/// <summary>
		/// fieldid:1
		/// </summary>
		[ProtoMember(1)]
		public Dictionary<int, List<bool>> boolValueSequences { get; set; }
		/// <summary>
		/// Relies on the dictionary the constructor creates. Parameter ids are not checked, so any
		/// int is accepted as a key.
		/// </summary>
		public void RecordValueChange(int parameter, bool value)
		{
			if (!this.boolValueSequences.ContainsKey(parameter))
			{
				this.boolValueSequences.Add(parameter, new List<bool>());
			}
			this.boolValueSequences[parameter].Add(value);
		}
	

		/// <summary>
		/// fieldid:2
		/// </summary>
		[ProtoMember(2)]
		public Dictionary<int, List<int>> intValueSequences { get; set; }
		public void RecordValueChange(int parameter, int value)
		{
			if (!this.intValueSequences.ContainsKey(parameter))
			{
				this.intValueSequences.Add(parameter, new List<int>());
			}
			this.intValueSequences[parameter].Add(value);
		}
	

		/// <summary>
		/// fieldid:3
		/// </summary>
		[ProtoMember(3)]
		public Dictionary<int, List<float>> floatValueSequences { get; set; }
		public void RecordValueChange(int parameter, float value)
		{
			if (!this.floatValueSequences.ContainsKey(parameter))
			{
				this.floatValueSequences.Add(parameter, new List<float>());
			}
			this.floatValueSequences[parameter].Add(value);
		}
	
		/// <summary>
		/// All three dictionaries start empty, which GameUnitSyncState.Equals treats as no recorded
		/// animation change.
		/// </summary>
		public StateAnimatorState()
		{
			this.boolValueSequences = new Dictionary<int, List<bool>>();
			this.intValueSequences = new Dictionary<int, List<int>>();
			this.floatValueSequences = new Dictionary<int, List<float>>();
		}
	}
}
