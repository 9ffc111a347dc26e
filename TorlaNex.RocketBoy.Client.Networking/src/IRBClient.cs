/*
 * Contract that each client transport fills: connecting, starting and stopping, creating and
 * sending messages, callbacks for connection events, messages and errors, and byte and message
 * counters with per-type sizes kept when debugInformation is set.
 */
using System;
using TorlaNex.RocketBoy.Contracts;
using TorlaNex.RocketBoy.Utilities;

namespace TorlaNex.RocketBoy.Client.Networking {
	public interface IRBClient {
		
		#region Public Properties
		
		bool debugInformation { get; set; }
		bool isConnected { get; }
		ulong sentBytes { get; set; }
		ulong recievedBytes { get; set; }
		ulong sentMessages { get; set; }
		ulong recievedMessages { get; set; }
		/// <summary>
		/// When set, the dual-stack client passes received messages to OnMessage on its receive
		/// thread instead of leaving them in its incoming queue.
		/// </summary>
		bool messageCallbackInstantly { get; set; }
		int ping { get; set; }
		DateTime serverTime { get; }
		Guid session { get; set; }
		
		Action OnConnected { get; set; }
		Action OnDisconnected { get; set; }
		Action<string> OnDebugMessage { get; set; }
		Action<SerializedMessage> OnMessage { get; set; }
		Action<Exception> OnError { get; set; }
		
		ThreadSafeDictionary<MsgType, ulong> messageSizes { get; set; }

		#endregion
		
		#region Public Methods

		void Connect(string host, int port);
		void Start();
		void Stop();
		void Update();
		void ResetEvents();
		SerializedMessage CreateMessage(MsgType type);
		void SendMessage(SerializedMessage msg);

		#endregion
	}
}
