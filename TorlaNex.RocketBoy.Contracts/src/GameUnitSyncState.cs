/*
 * Protobuf contract carrying one game unit's synced state: position, facing, level, health,
 * immunity, team, animation state, immune directions, a version and the focused unit. Equals
 * compares these fields except version, so two states that differ only in version count as equal.
 * Any recorded animation values on either side make two states unequal.
 */
using System;
using ProtoBuf;
namespace TorlaNex.RocketBoy.Contracts
{
	[System.Serializable]
	[ProtoContract]
	public class GameUnitSyncState
	{
		/// <summary>
		/// fieldid:1
		/// </summary>
		[ProtoMember(1)]
		public SerializedVector3 position { get; set; }
		/// <summary>
		/// fieldid:2
		/// </summary>
		[ProtoMember(2)]
		public SerializedVector3 forward { get; set; }
		/// <summary>
		/// fieldid:3
		/// </summary>
		[ProtoMember(3)]
		public Byte level { get; set; }
		/// <summary>
		/// fieldid:4
		/// </summary>
		[ProtoMember(4)]
		public int health { get; set; }
		/// <summary>
		/// fieldid:5
		/// </summary>
		[ProtoMember(5)]
		public bool immune { get; set; }
		/// <summary>
		/// fieldid:6
		/// </summary>
		[ProtoMember(6)]
		public Team team { get; set; }
		/// <summary>
		/// fieldid:7
		/// </summary>
		[ProtoMember(7)]
		public StateAnimatorState animationState { get; set; }
		/// <summary>
		/// fieldid:8
		/// </summary>
		[ProtoMember(8)]
		public UnitDirection immuneDirections { get; set; }
		/// <summary>
		/// fieldid:9
		/// </summary>
		[ProtoMember(9)]
		public uint version { get; set; }
		/// <summary>
		/// fieldid:10
		/// </summary>
		[ProtoMember(10)]
		public int focusedUnit { get; set; }
		public override bool Equals(object obj)
		{
			GameUnitSyncState other = obj as GameUnitSyncState;
			if(other == null)
			{
				return false;
			}
			if(this.level != other.level)
			{
				return false;
			}
			if(this.health != other.health)
			{
				return false;
			}
			if(this.immune != other.immune)
			{
				return false;
			}
			if(this.team != other.team)
			{
				return false;
			}
			if(this.focusedUnit != other.focusedUnit)
			{
				return false;
			}
			if(this.immuneDirections != other.immuneDirections)
			{
				return false;
			}
			// position and forward are dereferenced on this instance, so a null here throws
			// NullReferenceException. A null on other falls through SerializedVector3.Equals to
			// base.Equals, which returns false.
			if((position.Equals(other.position) == false))
			{
				return false;
			}
			if((forward.Equals(other.forward) == false))
			{
				return false;
			}
			// A missing animation state on either side counts as unequal, even when both are null.
			if(other.animationState == null || this.animationState == null)
			{
				return false;
			}
			// Any recorded bool, int or float sequence in either state makes the result false. Two
			// states are therefore equal only when neither carries animation changes, and the
			// sequence contents are never compared.
			if(other.animationState.boolValueSequences.Count > 0)
			{
				return false;
			}
			if(other.animationState.intValueSequences.Count>0)
			{
				return false;
			}
			if(other.animationState.floatValueSequences.Count > 0)
			{
				return false;
			}
			if(this.animationState.boolValueSequences.Count > 0)
			{
				return false;
			}
			if(this.animationState.intValueSequences.Count > 0)
			{
				return false;
			}
			if(this.animationState.floatValueSequences.Count > 0)
			{
				return false;
			}
			return true;
		}

	}
}
