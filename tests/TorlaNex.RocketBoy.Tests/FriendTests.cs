/*
 * Tests check how FriendData merges the friend status of every player it holds into one friendship
 * status, and how FriendStatus equality works. The Friends helper fills the statuses dictionary
 * with one entry per argument. DetermineFriendshipStatus has to run before friendShipStatus is
 * read. GetFriendshipState answers directly, with no prior call needed.
 */
using TorlaNex.RocketBoy.Contracts;
using Xunit;

namespace TorlaNex.RocketBoy.Tests
{
	public class FriendTests
	{
		/// <summary>
		/// Each status is stored under the key "p" plus its index, with a matching playerId, so two
		/// arguments give the entries "p0" and "p1".
		/// </summary>
		private static FriendData Friends(params PlayerFriendStatus[] statuses)
		{
			var data = new FriendData();
			for (int i = 0; i < statuses.Length; i++)
				data.statuses.Add("p" + i, new FriendStatus { playerId = "p" + i, friendStatus = statuses[i] });
			return data;
		}

		/// <summary>
		/// Rows read as the expected result, then the two sides. Both Accepted gives Friends.
		/// Accepted with Requested gives AwaitingReply. A Blocked side wins over a Requested one. A
		/// Removed or Rejected side gives NotFriends even when the other side accepted.
		/// </summary>
		[Theory]
		[InlineData(PlayerFriendshipStatus.Friends, PlayerFriendStatus.Accepted, PlayerFriendStatus.Accepted)]
		[InlineData(PlayerFriendshipStatus.AwaitingReply, PlayerFriendStatus.Accepted, PlayerFriendStatus.Requested)]
		[InlineData(PlayerFriendshipStatus.Blocked, PlayerFriendStatus.Requested, PlayerFriendStatus.Blocked)]
		[InlineData(PlayerFriendshipStatus.NotFriends, PlayerFriendStatus.Removed, PlayerFriendStatus.Accepted)]
		[InlineData(PlayerFriendshipStatus.NotFriends, PlayerFriendStatus.Accepted, PlayerFriendStatus.Rejected)]
		public void FriendshipStatusFollowsBothSides(PlayerFriendshipStatus expected, PlayerFriendStatus first, PlayerFriendStatus second)
		{
			var data = Friends(first, second);
			// The combined status is only written by this call.
			data.DetermineFriendshipStatus();
			Assert.Equal(expected, data.friendShipStatus);
		}

		[Fact]
		public void FriendshipStateIsAnySideOrAllSides()
		{
			// Blocked and Requested are true when any side has them, and Accepted only when every
			// side has it. Rejected is false here because no side holds it.
			var mixed = Friends(PlayerFriendStatus.Accepted, PlayerFriendStatus.Blocked);
			Assert.True(mixed.GetFriendshipState(PlayerFriendStatus.Blocked));
			Assert.False(mixed.GetFriendshipState(PlayerFriendStatus.Rejected));
			Assert.False(mixed.GetFriendshipState(PlayerFriendStatus.Accepted));
			Assert.True(Friends(PlayerFriendStatus.Accepted, PlayerFriendStatus.Accepted).GetFriendshipState(PlayerFriendStatus.Accepted));
			Assert.False(mixed.GetFriendshipState(PlayerFriendStatus.Requested));
			Assert.False(Friends(PlayerFriendStatus.Accepted, PlayerFriendStatus.Accepted).GetFriendshipState(PlayerFriendStatus.Requested));
			Assert.True(Friends(PlayerFriendStatus.Accepted, PlayerFriendStatus.Requested).GetFriendshipState(PlayerFriendStatus.Requested));
			Assert.True(Friends(PlayerFriendStatus.Requested, PlayerFriendStatus.Requested).GetFriendshipState(PlayerFriendStatus.Requested));
		}

		[Fact]
		public void FriendStatusesAreEqualByPlayerId()
		{
			// Equality and hashing use playerId alone: a different friendStatus still compares
			// equal, a different id does not, and null is never equal.
			var status = new FriendStatus { playerId = "a", friendStatus = PlayerFriendStatus.Accepted };
			Assert.Equal(status, new FriendStatus { playerId = "a", friendStatus = PlayerFriendStatus.Blocked });
			Assert.Equal(status.GetHashCode(), new FriendStatus { playerId = "a" }.GetHashCode());
			Assert.NotEqual(status, new FriendStatus { playerId = "b" });
			Assert.False(status.Equals(null));
		}
	}
}
