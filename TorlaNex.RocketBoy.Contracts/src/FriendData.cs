/*
 * Represents a friendship as FriendStatus entries keyed by string, plus a chat room id and a
 * derived overall status. DetermineFriendshipStatus folds the entries into friendShipStatus, while
 * GetFriendshipState answers whether one status holds across them. Equality and hashing both use
 * the concatenated keys of statuses, so instances with the same keys in the same order compare
 * equal whatever their statuses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	[Serializable]
	public class FriendData
	{
		public FriendData()
		{
			statuses = new Dictionary<string, FriendStatus>();
		}

		[ProtoMember(1)]
		public Dictionary<string, FriendStatus> statuses { get; set; }

		[ProtoMember(2)]
		public string chatRoomId { get; set; }

		[ProtoMember(3)]
		public PlayerFriendshipStatus friendShipStatus { get; set; }

		/// <summary>
		/// Blocked, Rejected or Removed end the scan and set the result. Requested sets
		/// AwaitingReply but scanning continues, so a later entry with one of those three still
		/// wins.
		/// </summary>
		public void DetermineFriendshipStatus()
		{
			var accepted = 0;

			foreach(var kvp in statuses)
			{
				switch(kvp.Value.friendStatus)
				{
					case PlayerFriendStatus.Blocked:
						friendShipStatus = PlayerFriendshipStatus.Blocked;
						return;

					case PlayerFriendStatus.Requested:
						friendShipStatus = PlayerFriendshipStatus.AwaitingReply;
						break;

					case PlayerFriendStatus.Accepted:
						accepted++;
						break;

					case PlayerFriendStatus.Rejected:
					case PlayerFriendStatus.Removed:
						friendShipStatus = PlayerFriendshipStatus.NotFriends;
						return;
				}
			}

			// Friends needs every entry to be Accepted. For example, one Accepted and one
			// Requested give 1 != 2, which leaves AwaitingReply in place.
			if(accepted == statuses.Count)
			{
				friendShipStatus = PlayerFriendshipStatus.Friends;
			}
		}

		/// <summary>
		/// Requested, Rejected, Blocked or Removed are true if any side has them; Accepted only if all do.
		/// </summary>
		public bool GetFriendshipState(PlayerFriendStatus status)
		{
			switch (status)
			{
				case PlayerFriendStatus.Rejected:
				case PlayerFriendStatus.Blocked:
				case PlayerFriendStatus.Removed:
					foreach (var kvp in statuses)
					{
						if (kvp.Value.friendStatus == status)
						{
							return true;
						}
					}
					return false;

				case PlayerFriendStatus.Accepted:
					foreach (var kvp in statuses)
					{
						if (kvp.Value.friendStatus != status)
						{
							return false;
						}
					}
					return true;

				// Requested returns true when any side has Requested.
				case PlayerFriendStatus.Requested:
					foreach (var kvp in statuses)
					{
						if (kvp.Value.friendStatus == status)
						{
							return true;
						}
					}
					return false;
					
			}

			return false;
		}

		public override bool Equals (object obj)
		{
			if(obj is FriendData)
			{
				return ((FriendData)obj).GetFriendKey () == GetFriendKey ();
			}

			return base.Equals (obj);
		}

		public override int GetHashCode ()
		{
			return GetFriendKey ().GetHashCode ();
		}

		/// <summary>
		/// Keys are appended in enumeration order, so keys "a" and "b" give "ab".
		/// </summary>
		private string GetFriendKey()
		{
			var key = string.Empty;

			foreach(var kvp in statuses)
			{
				key += kvp.Key;
			}

			return key;
		}
	}
}
