/*
 * Byte-sized message codes numbered implicitly in declaration order, from ServerTime = 0 to
 * WormholeTokenCollected = 45, well within the byte limit of 255.
 */
namespace TorlaNex.RocketBoy.Contracts {
	[ProtoBuf.ProtoContract (ImplicitFields=ProtoBuf.ImplicitFields.AllPublic)]
	public enum MsgType : byte {
		ServerTime=0,
		SetSessionId,
		Ping,
		EditPlayerData,
		DeletePlayer,
		Authenticate,
		AddDevice,
		GameState,
		RefreshPlayerData,
		JoinQueue,
		LeaveQueue,
		QueueUpdate,
		RoomFound,
        VersionOutOfDate,
		PlayerJoinedRoom,
		PlayerLeftRoom,
		RoomPropertyUpdate,
		PlayerPropertyUpdate,
		Instantiate,
		RPC,
		Event,
		NetViewStateUpdate,
		DEBUG_SetQueueSize,
		DEBUG_SetQueueTimeout,
		RelayedMessage,
		DEBUG_ResetAccount,
		DEBUG_Log,
		GetUniqueIdentifier,
		UpdateMetadata,
		DEBUG_SetMetadata,
		GetChatRoom,
		ChatMessage,
		SetFriendStatus,
		GetFriendsList,
		InviteToGroup,
		JoinGroup,
		LeaveGroup,
		GroupUpdated,
		AssociateAccountWithId,
		UserIsBanned,
		ValidateTransaction,
		GetLeaderboardPage,
		GetPlayerLeaderboardPosition,
		AddLeaderboardScore,
		RedeemCode,
		/// <summary>
		/// Each code is its position in the list. VersionOutOfDate is 13 because thirteen members
		/// come before it, so inserting a member anywhere but the end renumbers every later code.
		/// </summary>
		WormholeTokenCollected,
	}
}
