/*
 * Tests check the value equality of the serialized vector, quaternion and mission settings types,
 * with hashes that agree with Equals. They also check GameUnitSyncState equality, which ignores
 * version but does compare the recorded animator changes, and how StateAnimatorState stores
 * changes. Each serialized animator dictionary compares by its entries, not by their order.
 */
using System.Collections.Generic;
using TorlaNex.RocketBoy.Contracts;
using Xunit;

namespace TorlaNex.RocketBoy.Tests
{
	public class StateTests
	{
		[Fact]
		public void VectorsQuaternionsAndMissionSettingsCompareAndHashByValue()
		{
			Assert.Equal(new SerializedVector3(1, 2, 3), new SerializedVector3(1, 2, 3));
			Assert.Equal(new SerializedVector3(1, 2, 3).GetHashCode(), new SerializedVector3(1, 2, 3).GetHashCode());
			Assert.NotEqual(new SerializedVector3(1, 2, 3), new SerializedVector3(1, 2, 4));
			Assert.Equal(new SerializedQuaternion(1, 2, 3, 4), new SerializedQuaternion(1, 2, 3, 4));
			Assert.Equal(new SerializedQuaternion(1, 2, 3, 4).GetHashCode(), new SerializedQuaternion(1, 2, 3, 4).GetHashCode());
			Assert.NotEqual(new SerializedQuaternion(1, 2, 3, 4), new SerializedQuaternion(1, 2, 3, 5));
			Assert.NotEqual(new SerializedQuaternion(1, 2, 3, 4), new SerializedQuaternion(0, 2, 3, 4));
			// The HashSet keeps one element, so equal settings also hash alike.
			Assert.Single(new HashSet<MissionSettingsData> { new MissionSettingsData { xpMultiplier = 2, additionalLootCount = 1 }, new MissionSettingsData { xpMultiplier = 2, additionalLootCount = 1 } });
		}

		private static GameUnitSyncState State(int health = 10)
		{
			return new GameUnitSyncState { position = new SerializedVector3(1, 2, 3), forward = new SerializedVector3(0, 0, 1), health = health, animationState = new StateAnimatorState() };
		}

		[Fact]
		public void SyncStatesDifferOnFieldsOrRecordedAnimatorChanges()
		{
			var state = State();
			// The version differs, 9 against the default, yet the states are equal, so version is
			// ignored.
			Assert.Equal(state, new GameUnitSyncState { position = new SerializedVector3(1, 2, 3), forward = new SerializedVector3(0, 0, 1), health = 10, animationState = new StateAnimatorState(), version = 9 });
			Assert.NotEqual(State(11), state);
			var changed = State();
			// A single recorded animator change makes the states unequal in both directions.
			changed.animationState.RecordValueChange(1, 0.5f);
			Assert.NotEqual(changed, state);
			Assert.NotEqual(state, changed);
			// A state with no animationState is unequal rather than throwing.
			Assert.False(state.Equals(new GameUnitSyncState { position = state.position, forward = state.forward, health = 10 }));
		}

		[Fact]
		public void AnimatorChangesAppendPerParameterAndType()
		{
			var animator = new StateAnimatorState();
			// Each value type keeps its own list per parameter, in recorded order. Parameter 2
			// holds separate int and float lists.
			animator.RecordValueChange(1, true);
			animator.RecordValueChange(1, false);
			animator.RecordValueChange(2, 5);
			animator.RecordValueChange(2, 1.5f);
			Assert.Equal(new[] { true, false }, animator.boolValueSequences[1]);
			Assert.Equal(new[] { 5 }, animator.intValueSequences[2]);
			Assert.Equal(new[] { 1.5f }, animator.floatValueSequences[2]);
		}

		[Fact]
		public void AnimatorStatesEqualOnlyWithTheSameEntries()
		{
			var full = new SerializedAnimatorState { state = new Dictionary<int, int> { { 1, 1 }, { 2, 2 } } };
			var part = new SerializedAnimatorState { state = new Dictionary<int, int> { { 1, 1 } } };
			// Entry order does not matter for equality. A subset in either direction, or the same
			// key with a different value, is unequal.
			Assert.True(full.Equals(new SerializedAnimatorState { state = new Dictionary<int, int> { { 2, 2 }, { 1, 1 } } }));
			Assert.False(full.Equals(part));
			Assert.False(part.Equals(full));
			Assert.False(full.Equals(new SerializedAnimatorState { state = new Dictionary<int, int> { { 1, 2 } } }));
		}
	}
}
