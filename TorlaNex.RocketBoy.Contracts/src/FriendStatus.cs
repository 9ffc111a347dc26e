/*
 * Serializable record of one player's friend and online status. Equality and hashing use playerId
 * alone, so two entries for the same player compare equal even when their statuses differ.
 */
using System;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	[Serializable]
	[ProtoContract]
	public class FriendStatus
	{
		[ProtoMember(1)]
		public string playerId { get; set; }

		[ProtoMember(2)]
		public string displayName { get; set; }

		[ProtoMember(3)]
		public PlayerFriendStatus friendStatus { get; set; }

		[ProtoMember(4)]
		public PlayerOnlineStatus onlineStatus { get; set; }

		public override bool Equals (object obj)
		{
			if(obj == null)
			{
				return false;
			}
			else if(obj is FriendStatus && 
				((FriendStatus)obj).playerId == playerId)
			{
				return true;
			}

			return false;
		}

		public override int GetHashCode ()
		{
			return playerId.GetHashCode ();
		}
	}
}
