/*
 * Holds the transport-independent part of a network client: connection state, traffic counters,
 * event callbacks, message creation, encryption, and handling of the server's session, time and
 * ping replies. Subclasses do the socket work by overriding Start, Disconnect, SendData and the
 * end-of-I/O callbacks. Those callbacks run on other threads and only change mState or fill
 * incomingMessageQueue. Update, called by the user on its own thread, turns state changes into
 * OnConnected or OnDisconnected and hands queued messages to OnMessage. It also sends a Ping every
 * 5 seconds and a ServerTime request every 30. Connect stores the address and calls Start, so the
 * address must be set before Start runs.
 */
using TorlaNex.RocketBoy.Contracts;
using TorlaNex.RocketBoy.Utilities;
using System;
using System.Runtime.CompilerServices;
namespace TorlaNex.RocketBoy.Client.Networking
{
    public class AsyncClient : IRBClient
    {
        /// <summary>
        /// When set, the receive and send code update the byte and message counters and
        /// messageSizes; when clear, those counters stay untouched.
        /// </summary>
        public bool debugInformation { get; set; }
        protected string hostName;
        protected int port;
        /// <summary>
        /// Set by Disconnect and the finalizer and read by subclass threads, which stop sending,
        /// receiving and re-arming reads once it is true.
        /// </summary>
        protected bool shuttingDown;
        /// <summary>
        /// Both start at DateTime.MinValue, so the first Update sends a Ping and a ServerTime
        /// request at once.
        /// </summary>
        protected DateTime lastPingRequest, lastServerTimeRequest;
        protected TimeSpan localTimeOffset;
        /// <summary>
        /// Stays null until a SetSessionId message arrives, so messages are not encrypted or
        /// decrypted before then.
        /// </summary>
        protected Crypto encryptor;
        /// <summary>
        /// Filled by receive code on I/O threads and emptied by Update on the caller's thread, so
        /// it has to be thread-safe.
        /// </summary>
        protected ThreadSafeQueue<SerializedMessage> incomingMessageQueue =
            new ThreadSafeQueue<SerializedMessage>();
        /// <summary>
        /// mState may be written from any thread; mPreviousState is the last state Update reported,
        /// and only Update changes it.
        /// </summary>
        protected ConnectionState mState = ConnectionState.Disconnected;
        protected ConnectionState mPreviousState = ConnectionState.Disconnected;
        public bool isConnected
        {
            get
            {
                return mState == ConnectionState.Connected;
            }
        }
        public ulong sentBytes { get; set; }
        public ulong recievedBytes { get; set; }
        public ulong sentMessages { get; set; }
        public ulong recievedMessages { get; set; }
        public bool messageCallbackInstantly { get; set; }
        public int ping { get; set; }
        public DateTime serverTime
        {
            get
            {
                // Adds the offset from the last ServerTime reply; it stays zero until the
                // first reply arrives.
                return DateTime.UtcNow + localTimeOffset;
            }
        }
        /// <summary>
        /// Guid.Empty until SetSessionId supplies the server-assigned value; CreateMessage stamps
        /// it on every outgoing message.
        /// </summary>
        public Guid session { get; set; }
        /// <summary>
        /// Total bytes sent per message type, kept by the send side only while debugInformation is
        /// on.
        /// </summary>
        public ThreadSafeDictionary<MsgType, ulong> messageSizes { get; set; }
        public Action OnConnected { get; set; }
        public Action OnDisconnected { get; set; }
        public Action<string> OnDebugMessage { get; set; }
        public Action<SerializedMessage> OnMessage { get; set; }
        public Action<Exception> OnError { get; set; }
        public Func<IPv6SupportType> GetSupportedAddressFamily { get; set; }
        public AsyncClient()
        {
            session = Guid.Empty;
            // ResetEvents installs no-op delegates, so every callback can be invoked without a
            // null check.
            ResetEvents();
            messageSizes = new ThreadSafeDictionary<MsgType, ulong>();
        }
        ~AsyncClient()
        {
            shuttingDown = true;
        }
        /// <summary>
        /// Only failures thrown while starting are handled here: they go to OnError and are
        /// followed by Disconnect. Whether the connection succeeds is learned later, through the
        /// state that Update reports.
        /// </summary>
        public virtual void Connect(string host, int port)
        {
            try
            {
                hostName = host;
                this.port = port;
                mState = ConnectionState.Connecting;
                Start();
            }
            catch (Exception e)
            {
                OnError(e);
                Disconnect();
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void Start()
        {
        }
        /// <summary>
        /// Synchronized on the instance, like Start and Disconnect, so a state change cannot be
        /// half-applied while Update reads it.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void Update()
        {
            // Only the latest state is reported if it changed more than once between two calls.
            // For example, Connecting, then Connected, then Disconnected between calls raises only
            // OnDisconnected.
            if (mState != mPreviousState)
            {
                mPreviousState = mState;
                RaiseStateChanged(mState);
            }
            // An exception thrown by an OnMessage handler goes to OnError, so one failing handler
            // does not stop delivery of the rest of the queue.
            while (incomingMessageQueue.Count > 0)
            {
                SerializedMessage msg = incomingMessageQueue.DequeueSafe();
                try
                {
                    OnMessage(msg);
                }
                catch (Exception e)
                {
                    RaiseError(e);
                }
            }
            if ((DateTime.UtcNow - lastPingRequest).TotalSeconds > 5)
            {
                lastPingRequest = DateTime.UtcNow;
                SerializedMessage request = CreateMessage(MsgType.Ping);
                // The payload is the send time in DateTime binary form;
                // PerformInternalMessageLogic turns a Ping reply carrying it back into the ping
                // value.
                request.SetData(DateTime.UtcNow.ToBinary());
                SendMessage(request);
            }
            if ((DateTime.UtcNow - lastServerTimeRequest).TotalSeconds > 30)
            {
                lastServerTimeRequest = DateTime.UtcNow;
                SerializedMessage request = CreateMessage(MsgType.ServerTime);
                SendMessage(request);
            }
        }
        public void ResetEvents()
        {
            OnConnected = () => { };
            OnDisconnected = () => { };
            OnDebugMessage = (e) => { };
            OnMessage = (e) => { };
            OnError = (e) => { };
        }
        /// <summary>
        /// Update runs after Disconnect so that OnDisconnected fires and queued messages are
        /// delivered before ResetEvents swaps the callbacks for no-ops.
        /// </summary>
        public virtual void Stop()
        {
            Disconnect();
            Update();
            ResetEvents();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void Disconnect()
        {
            // Repeat calls do nothing, so a disconnection is reported once.
            if (mState != ConnectionState.Disconnected)
            {
                mState = ConnectionState.Disconnected;
                shuttingDown = true;
            }
        }
        public virtual SerializedMessage CreateMessage(MsgType type)
        {
            // Instances come from a pool, so Reset clears whatever an earlier use left in them
            // before the header fields are set.
            SerializedMessage res = GenericObjectPool<SerializedMessage>.Get();
            res.Reset();
            res.senderId = session;
            res.type = (byte)type;
            return res;
        }
        public virtual void SendMessage(SerializedMessage msg)
        {
            SendData(msg);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected virtual void OnEndConnect(IAsyncResult result)
        {
            
        }
        protected virtual void SendData(SerializedMessage msg)
        {
            
        }
        protected virtual void OnEndWrite(IAsyncResult result)
        {
           
        }
        protected virtual void OnEndRecieve(IAsyncResult result)
        {
            
        }
        /// <summary>
        /// Receive code calls this for every message before queueing it. Session, clock offset and
        /// ping are therefore updated before user code sees the message, which is still delivered
        /// to OnMessage afterwards.
        /// </summary>
        protected virtual void PerformInternalMessageLogic(SerializedMessage msg)
        {
            try
            {
                MsgType type = msg.msgType;
                switch (type)
                {
                    case MsgType.SetSessionId:
                        session = msg.senderId;
                        // The payload must be a string array of at least two keys. A shorter one
                        // throws and is reported through RaiseError, with session already set and
                        // encryptor left unchanged.
                        string[] keys = msg.GetData<string[]>();
                        encryptor = new Crypto(keys[0], keys[1]);
                        break;
                    case MsgType.ServerTime:
                        DateTime serverTime = DateTime.FromBinary(msg.GetData<long>());
                        // If the server clock reads 3 s ahead of the local UTC clock, the offset
                        // is +3 s and serverTime returns UtcNow plus 3 s.
                        localTimeOffset = serverTime - DateTime.UtcNow;
                        break;
                    case MsgType.Ping:
                        DateTime time = DateTime.FromBinary(msg.GetData<long>());
                        // If the timestamp in the reply is 42.7 ms old, ping becomes 42, since the
                        // cast truncates.
                        ping = (int)(DateTime.UtcNow - time).TotalMilliseconds;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                RaiseError(e);
            }
        }
        protected virtual void RaiseStateChanged(ConnectionState state)
        {
            switch (state)
            {
                // A move to Connecting raises no event.
                case ConnectionState.Connecting:
                    break;
                case ConnectionState.Connected:
                    OnConnected();
                    break;
                case ConnectionState.Disconnected:
                    OnDisconnected();
                    break;
                default:
                    break;
            }
        }
        protected virtual void RaiseError(Exception e)
        {
            OnError(e);
        }
        /// <summary>
        /// Data is encrypted only once a key has arrived, the message is flagged encrypted and it
        /// has data. Otherwise the flag is cleared before serialization, so the message sent tells
        /// the receiver its data is plain.
        /// </summary>
        protected virtual void EncryptMessage(SerializedMessage msg)
        {
            if (encryptor != null && msg.encrypted && msg.data != null && msg.data.Length > 0)
            {
                msg.data = encryptor.Encrypt(msg.data);
            }
            else
            {
                msg.encrypted = false;
            }
        }
        /// <summary>
        /// Mirrors EncryptMessage: after this, the encrypted flag stays set only on messages whose
        /// data was actually decrypted.
        /// </summary>
        protected virtual void DecryptMessage(SerializedMessage msg)
        {
            if (encryptor != null && msg.encrypted && msg.data != null && msg.data.Length > 0)
            {
                msg.data = encryptor.Decrypt(msg.data);
            }
            else
            {
                msg.encrypted = false;
            }
        }
    }
}
