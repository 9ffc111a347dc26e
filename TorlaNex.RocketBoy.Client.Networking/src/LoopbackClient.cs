/*
 * Acts as a client with no socket: each sent message is queued locally and handed back to
 * OnMessage on the next Update, so callers see their own messages as if echoed. Connect creates a
 * fresh session id, raises OnConnected and queues a SetSessionId message that carries it.
 */
using System;
using TorlaNex.RocketBoy.Contracts;
using TorlaNex.RocketBoy.Utilities;

namespace TorlaNex.RocketBoy.Client.Networking {
	public class LoopbackClient : IRBClient {
		
		#region Private Members

		/// <summary>
		/// Filled by SendMessage and Connect and emptied by Update; its safe calls let sends come
		/// from other threads.
		/// </summary>
		private ThreadSafeQueue<SerializedMessage> loopbackQueue = new ThreadSafeQueue<SerializedMessage>();
		
		#endregion
		
		#region Public Properties
		
		public bool debugInformation { get; set; }
		public bool isConnected { get { return true; } }
		public ulong sentBytes { get; set; }
		public ulong recievedBytes { get; set; }
		public ulong sentMessages { get; set; }
		public ulong recievedMessages { get; set; }
		public bool messageCallbackInstantly { get; set; }
		public int ping { get; set; }
		public DateTime serverTime { get { return DateTime.UtcNow; } }
		public Guid session { get; set; }
		
		public Action OnConnected { get; set; }
		public Action OnDisconnected { get; set; }
		public Action<string> OnDebugMessage { get; set; }
		public Action<SerializedMessage> OnMessage { get; set; }
		public Action<Exception> OnError { get; set; }
		
		public ThreadSafeDictionary<MsgType, ulong> messageSizes { get; set; }

		#endregion
		
		#region Public Methods

		public LoopbackClient()
		{
			// Sets no-op callbacks, so Connect, Stop and Update can call them before the caller
			// assigns any.
			ResetEvents();
			ping = 0;
			messageSizes = new ThreadSafeDictionary<MsgType, ulong>();
		}

		public void Connect(string host, int port)
		{
			session = Guid.NewGuid();
			Start();
			OnConnected();
			// OnConnected fires at once, but this message reaches OnMessage only on the next
			// Update.
			loopbackQueue.EnqueueSafe(new SerializedMessage(MsgType.SetSessionId).SetData(session));
		}

		public void Start()
		{

		}

		public void Stop()
		{
			OnDisconnected();
		}

		public void Update() 
		{
			// Messages queued by an OnMessage handler are also delivered in this same pass. Each
			// message goes back to the pool after its handler, so handlers must not keep it.
			while(loopbackQueue.Count > 0) {
				SerializedMessage message = loopbackQueue.DequeueSafe();
				OnMessage(message);
				GenericObjectPool<SerializedMessage>.Return(message);
			}
		}
		
		public void ResetEvents()
		{
			OnConnected = () => { };
			OnDisconnected = () => { };
			OnDebugMessage = (msg) => { };
			OnMessage = (msg) => { };
			OnError = (ex) => { };
		}

		public SerializedMessage CreateMessage(MsgType type)
		{
			SerializedMessage msg = GenericObjectPool<SerializedMessage>.Get();
			msg.Reset();
			msg.type = (byte)type;
			return msg;
		}

		public void SendMessage(SerializedMessage msg)
		{
			msg.senderId = session;
			loopbackQueue.EnqueueSafe(msg);
			if(debugInformation) {
				try {
					// One serialized size is counted as both sent and received, since the message
					// loops back; no length prefix or encryption is included.
					ulong diff = (ulong)TypeModelSerializer.Serialize(msg).Length;
					sentBytes += diff;
					sentMessages++;
					recievedBytes += diff;
					recievedMessages++;
					if(messageSizes.ContainsKey(msg.msgType) == false)
						messageSizes.Add(msg.msgType, 0);
					messageSizes[msg.msgType] += diff;
				} catch(Exception ex) { OnError(ex); };
			}
		}
		
		#endregion
	}
}
