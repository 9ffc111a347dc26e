using System;
using System.Collections.Generic;
using System.Linq;
using TorlaNex.RocketBoy.Contracts;

namespace TorlaNex.RocketBoy.Client.Networking {
	/// <summary>
	/// Game service operations and their callbacks, covering accounts, matchmaking, chat, friends,
	/// leaderboards, purchases and rooms. Request methods carry no return value; results arrive
	/// through the matching On callback.
	/// </summary>
	public interface IRBClientHandler {
		/// <summary>
		/// Either returns a unique ID or a user-specified one based on what authentication method is used.
		/// </summary>
		/// <param name="deviceIdentifier">IF USING SYSTEM UNQUIE ID: The device's built in unique identifier. If USING CUSTOM ID METHOD: An ID loaded from the local storage of the device. If null, one should be randomly generated. Passing it back into this method will provide you with a new account.</param>
		void GetUniqueIdentifier(string deviceIdentifier);

		/// <summary>
		/// Tries to authenticate a player using the specified identifiers.
		/// </summary>
		/// <param name="uniqueIdentifier">The account's unique identifier.</param>
		/// <param name="deviceIdentifier">Unique device identifier.</param>
		void Authenicate_Device(string uniqueIdentifier, string deviceIdentifier);

		/// <summary>
		/// Tries to authenticate a player using the username and password.
		/// </summary>
		void Authenicate_UsernamePassword(string username, string password);

		/// <summary>
		/// Tries to authenticate a player using a time sensitive shortened ID.
		/// </summary>
		void Authenicate_LinkId(int linkCode);

		/// <summary>
		/// Associates an account with a third party service so that it can be logged into in the future using one of these services.
		/// </summary>
		void AssociateAccountWithId(ThirdPartyIdentifiers network, string id);

		/// <summary>
		/// Fetches the player data.
		/// </summary>
		void RefreshPlayerData();

		/// <summary>
		/// Edits the player's data.
		/// </summary>
		void EditPlayerData(PlayerData data);

		/// <summary>
		/// Resets the player's progression.
		/// </summary>
		void ResetPlayer();

		/// <summary>
		/// Loads the current game state.
		/// </summary>
		void RefreshGameState();

		/// <summary>
		/// Attempts to join the queue, if no groups are returned with the players queueId then one will be created.
		/// </summary>
		void JoinQueue(string[] missions, bool singlePlayer);

		/// <summary>
		/// Attempts to leave the matchmaking queue, causing all members of the group to automatically leave as well.
		/// </summary>
		void LeaveQueue();

		/// <summary>
		/// Gets the meta data for the application.
		/// </summary>
		void RefreshMetadata();

		/// <summary>
		/// Gets a chat room associated with the specified id.
		/// </summary>
		void GetChatRoom(string id);

		/// <summary>
		/// Sends a message to the chat room under the queue id of the sending player.
		/// </summary>
		void SendChatMessage(string id, string message);

		/// <summary>
		/// Gets the list of friends the player has.
		/// </summary>
		void GetFriendsList();

		/// <summary>
		/// Sets the friend status of the specified player on the player's friends list.
		/// </summary>
		void SetFriendStatus(string targetPlayer, string friendCode, PlayerFriendStatus status);

		/// <summary>
		/// Sends a request to one of the player's friends to invite them to a party group.
		/// </summary>
		void SendGroupInvite(string targetPlayer);

		/// <summary>
		/// Accepts a party group invitation and adds the player to it (if possible).
		/// </summary>
		void AcceptGroupInvite(Guid groupId);

		/// <summary>
		/// Leaves the party group the player currently possesses.
		/// </summary>
		void LeaveGroup();

		/// <summary>
		/// Validates a purchase transaction using the associated receipt validation system of Google Play or iTunes.
		/// </summary>
		void ValidateTransaction(ReceiptValidation data);

		/// <summary>
		/// Gets a page of scores from the specified leaderboard.
		/// </summary>
		void GetLeaderboardPage(string leaderboardId, int start, int end);

		/// <summary>
		/// Adds the player's score to the leaderboard.
		/// </summary>
		void AddLeaderboardScore(string leaderboardId, int score);

		/// <summary>
		/// Gets the position of the specified player on the leaderboard.
		/// </summary>
		void GetLeaderboardPosition(string leaderboardId, string playerId);

		/// <summary>
		/// Attempts to redeem a code thse player entered for an item.
		/// </summary>
		/// <param name="code">Code.</param>
		void RedeemCode(string code);

		/// <summary>
		/// Call when the wormhole token detailing the character ID and mission has been loaded by the client.
		/// </summary>
		void WormholeTokenRetrieved();

		/// <summary>
		/// Callback for when the version number hooked onto the server doesn't match the one attached onto each message sent to the server and has to be updated.
		/// </summary>
		void OnVersionOutOfDate();

		/// <summary>
		/// Callback for when the user is banned from using the service for a specific period of time.
		/// </summary>
		/// <param name="banDate">Ban date.</param>
		void OnUserIsBanned(DateTime banDate);
		
		/// <summary>
		/// Called when a unique identifier was returned from the server and always before any authentication methods are used.
		/// </summary>
		void OnGetUniqueIdentifier(string id);
		
		/// <summary>
		/// Callback for when authentication is successful.
		/// </summary>
		/// <param name="data">Data.</param>
		void OnAuthenticated(PlayerData data);

		/// <summary>
		/// Callback for when an account has been assigned to a third party identifier.
		/// </summary>
		void OnAssociateAccountWithId(GenericMessageParameters data);

		/// <summary>
		/// Callback for when player data has been refreshed.
		/// </summary>
		/// <param name="data">Data.</param>
		void OnPlayerDataUpdated(PlayerData data);

		/// <summary>
		/// Callback for when the game state has been updated.
		/// </summary>
		void OnGameStateUpdated(GlobalGameState data);

		/// <summary>
		/// Callback for when the server finds the sufficient room for the player to enter.
		/// </summary>
		/// <param name="roomInfo">Room information.</param>
		void OnFoundRoom(NetRoomDataModel roomInfo);
		
		/// <summary>
		/// Called when the meta data for the application is returned.
		/// </summary>
		void OnRefreshMetadata(string json);

		/// <summary>
		/// Called when a chat room is fetched.
		/// </summary>
		void OnGetChatRoom(ChatRoom room);

		/// <summary>
		/// Called when a new chat message is sent to a room the player is in.
		/// </summary>
		void OnGetChatMessage(ChatMessage message);

		/// <summary>
		/// Called when the friend list of the player is returned.
		/// </summary>
		void OnGetFriendsList(List<FriendData> friends);

		/// <summary>
		/// Called when the player joins the queue or party group.
		/// </summary>
		void OnJoinQueue(MatchmakingQueueGroup group);

		/// <summary>
		/// Called when the player leaves the queue and if they are the leader, all other members in the group.
		/// </summary>
		void OnLeaveQueue();

		/// <summary>
		/// Called when a friend sends a party group invite to the player.
		/// </summary>
		/// <param name="group">Group.</param>
		void OnGroupInvite(MatchmakingQueueGroup group);

		/// <summary>
		/// Called when a new player has joined the player's party group.
		/// </summary>
		/// <param name="group">Group.</param>
		void OnGroupUpdate(MatchmakingQueueGroup group);

		/// <summary>
		/// Called when the player leaves the party group.
		/// </summary>
		void OnLeaveGroup();

		/// <summary>
		/// Called when the purchase transaction is validated.
		/// </summary>
		void OnValidateTransaction(ReceiptValidation data);

		/// <summary>
		/// Called when a leaderboard page is fetched.
		/// </summary>
		void OnGetLeaderboardPage(List<LeaderboardScore> scores);

		/// <summary>
		/// Called when the position of a player on the leaderboard is fetched.
		/// </summary>
		void OnGetPlayerLeaderboardPosition(LeaderboardScore score);

		/// <summary>
		/// Called when a code redemption result is returned.
		/// </summary>
		void OnRedeemCode(List<ItemInfo> items);

		/// <summary>
		/// Attempts to join a specific room.
		/// </summary>
		void JoinRoom(Guid roomId);

		/// <summary>
		/// Removes a player from the room (if they are the host of the room).
		/// </summary>
		void RemovePlayerFromRoom(Guid playerId);

		/// <summary>
		/// Causes the player to leave the room.
		/// </summary>
		void LeaveRoom();

		/// <summary>
		/// Sets a property of the room that all player's will recieve.
		/// </summary>
		void SetRoomProperty(RoomProperty key, object value);

		/// <summary>
		/// Sets a property on the specified player that all players in the room will recieve.
		/// </summary>
		/// <param name="playerId">Player identifier.</param>
		void SetPlayerProperty(Guid playerId, PlayerProperty key, object value);

		/// <summary>
		/// Creates a specified prefab on all connected clients in the room.
		/// </summary>
		void Instantiate(int uniqueId, string resource, SerializedVector3 position, SerializedVector3 rotation, SerializedVector3 scale, GenericMessageParameters instantiationData, bool recycleable);

		/// <summary>
		/// Invokes a method across all the players in the room and to the object that the ID is assigned to.
		/// </summary>
		void RPC(int uniqueId, byte RPCMethod, GenericMessageParameters rpcData);

		/// <summary>
		/// Sends an event in the form of a byte as the event ID and a generic payload hooked onto the end of the stream.
		/// </summary>
		void SendEvent(GenericMessageParameters eventData);

		/// <summary>
		/// Sends a serialized model of the requested state to update on all other players in the room.	
		/// </summary>
		void SendNetViewStateUpdate(int objectId, int index, object state);

		/// <summary>
		/// Callback for when a player joins the room.
		/// </summary>
		void OnPlayerJoinedRoom(NetRoomPlayerData playerData);

		/// <summary>
		/// Callback for when a player leaves the room.
		/// </summary>
		void OnPlayerLeftRoom(Guid playerId);

		/// <summary>
		/// Callback for when a room property has been updated.
		/// </summary>
		void OnRoomPropertySet(RoomProperty key, object value);

		/// <summary>
		/// Callback for when a player property has been updated.
		/// </summary>
		void OnPlayerPropertySet(Guid playerId, PlayerProperty key, object value);

		/// <summary>
		/// Called when a prefab is created in the room.
		/// </summary>
		void OnInstantiate(Guid ownerId, int uniqueId, string resource, SerializedVector3 position, SerializedVector3 rotation, SerializedVector3 scale, GenericMessageParameters instantiationData, bool recycleable);

		/// <summary>
		/// Called when an RPC method is invoked on the object with the specified unique identifier.
		/// </summary>
		void OnRPC(int uniqueId, byte RPCMethod, GenericMessageParameters rpcData);

		/// <summary>
		/// Called when an event is sent across the server.
		/// </summary>
		/// <param name="eventData">Event data.</param>
		void OnEvent(GenericMessageParameters eventData);

		/// <summary>
		/// Called when a NetView state variable has been set.
		/// </summary>
		void OnNetViewStateUpdate(int objectId, int index, object state);

		/// <summary>
		/// Sets the size of the queue.
		/// </summary>
		/// <param name="size">Size.</param>
		void SetQueueSize(int size);

		/// <summary>
		/// Sets the queue timeout.
		/// </summary>
		/// <param name="timeout">Timeout.</param>
		void SetQueueTimeout(int timeout);

		/// <summary>
		/// Sets the meta data for the application.
		/// </summary>
		void SetMetadata(string json);
	}
}
