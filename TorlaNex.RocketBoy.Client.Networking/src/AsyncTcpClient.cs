/*
 * Implements the client over a single TCP connection at a time. Start picks IPv4 or IPv6,
 * configures the socket and begins an asynchronous connect. OnEndConnect then starts a chain of
 * reads, and each OnEndRecieve splits the bytes into length-prefixed protobuf frames, keeps any
 * incomplete tail for the next read and queues the messages for Update. Sending runs the other
 * way: SendData only enqueues, and a background thread wakes every 100 ms to serialize everything
 * queued into one buffer for a single BeginWrite. Each asynchronous call carries the TcpClient it
 * was made on, so callbacks can drop work for a closed or replaced connection.
 */
using TorlaNex.RocketBoy.Contracts;
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Runtime.CompilerServices;
using ProtoBuf;
using System.Net.Sockets;
namespace TorlaNex.RocketBoy.Client.Networking
{
    public class AsyncTcpClient : AsyncClient
    {
        protected TcpClient tcpClient;
        /// <summary>
        /// 4 MiB, or 4,194,304 bytes, used for both socket buffers and the read buffer. A frame
        /// longer than one read is assembled over several reads through previousRecieveBuffer.
        /// </summary>
        protected int bufferSize = 1024 * 1024 * 4;
        protected byte[] recieveBuffer;
        /// <summary>
        /// Trailing bytes of an incomplete frame from the last read; they are placed in front of
        /// the next read's bytes.
        /// </summary>
        protected byte[] previousRecieveBuffer;
        protected Thread sendQueueProcessorThread;
        /// <summary>
        /// A plain Queue guarded by locking on the queue itself, which SendData, Start and the send
        /// thread all do.
        /// </summary>
        protected Queue<SerializedMessage> outgoingMessageQueue;
        public AsyncTcpClient() : base()
        {
            outgoingMessageQueue = new Queue<SerializedMessage>();
            // The send thread starts in the constructor, before any connection. It polls the queue
            // and keeps running until shuttingDown is set. As a background thread it does not keep
            // the process alive.
            sendQueueProcessorThread = new Thread(new ThreadStart(ProcessOutgoingMessageQueue));
            sendQueueProcessorThread.IsBackground = true;
            sendQueueProcessorThread.Start();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public override void Start()
        {
            // After a Disconnect the client connects again: the flag is cleared, messages left
            // unsent are dropped and a new send thread takes over from the one that is ending.
            if (shuttingDown)
            {
                shuttingDown = false;
                lock (outgoingMessageQueue)
                {
                    outgoingMessageQueue.Clear();
                }
                sendQueueProcessorThread = new Thread(new ThreadStart(ProcessOutgoingMessageQueue));
                sendQueueProcessorThread.IsBackground = true;
                sendQueueProcessorThread.Start();
            }
            IPv6SupportType supportType = IPv6SupportType.None;
            // Without a caller-supplied answer, the ping probe in IPv6Detection runs synchronously
            // on the thread calling Start, so Start can take as long as both probes.
            if (GetSupportedAddressFamily == null)
            {
                supportType = IPv6Detection.GetCurrentIpVersion();
            }
            else
            {
                supportType = GetSupportedAddressFamily();
            }
            // IPv4-only, dual-stack and undetected networks all get an IPv4 socket; only an
            // IPv6-only result gets an IPv6 socket.
            switch (supportType)
            {
                case IPv6SupportType.None:
                case IPv6SupportType.IPv4:
                case IPv6SupportType.IPv4and6:
                    tcpClient = new TcpClient(AddressFamily.InterNetwork);
                    break;
                case IPv6SupportType.IPv6:
                    tcpClient = new TcpClient(AddressFamily.InterNetworkV6);
                    break;
                default:
                    break;
            }
            tcpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
            tcpClient.ReceiveBufferSize = bufferSize;
            tcpClient.SendBufferSize = bufferSize;
            // These 5000 ms timeouts apply to blocking socket calls; the Begin/End calls used here
            // do not use them.
            tcpClient.SendTimeout = 5000;
            tcpClient.ReceiveTimeout = 5000;
            // Disabling Nagle's algorithm sends small messages at once instead of holding them to
            // coalesce.
            tcpClient.NoDelay = true;
            // Linger is disabled, so closing returns without waiting for unsent data.
            tcpClient.LingerState = new LingerOption(false, 1);
            tcpClient.Client.Ttl = 255;
            // The receive buffer is allocated per connection and sized to match the socket buffer
            // of 4 MiB. Partial bytes left from an earlier connection are dropped.
            recieveBuffer = new byte[bufferSize];
            previousRecieveBuffer = null;
            mState = ConnectionState.Connecting;
            // The TcpClient passed as state lets every later callback compare itself with the
            // current tcpClient.
            tcpClient.BeginConnect(hostName, port, new AsyncCallback(OnEndConnect), tcpClient);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public override void Disconnect()
        {
            if (mState != ConnectionState.Disconnected)
            {
                mState = ConnectionState.Disconnected;
                // This stops the send thread and keeps OnEndRecieve from starting another read.
                shuttingDown = true;
                if (tcpClient != null)
                {
                    try
                    {
                        tcpClient.GetStream().Close();
                    }
                    catch { }
                    // A client that never connected has no stream, so it is closed on its own.
                    tcpClient.Close();
                }
                // Clearing the field makes callbacks still pending for the closed client fail
                // their identity check and return.
                tcpClient = null;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected override void OnEndConnect(IAsyncResult result)
        {
            try
            {
                TcpClient client = (TcpClient)result.AsyncState;
                client.EndConnect(result);
                // Only the state changes here; OnConnected is raised by the next Update on the
                // caller's thread.
                mState = ConnectionState.Connected;
                client.GetStream().BeginRead(recieveBuffer, 0, recieveBuffer.Length, new AsyncCallback(OnEndRecieve), client);
            }
            catch (Exception e)
            {
                RaiseError(e);
                // An attempt that Start has since replaced leaves the new connection alone.
                if (result.AsyncState == tcpClient)
                {
                    Disconnect();
                }
            }
        }
        protected override void SendData(SerializedMessage msg)
        {
            try
            {
                // Messages sent while not Connected are dropped, including those sent while
                // Connecting, such as a Ping issued by Update before the connect completes.
                if (isConnected)
                {
                    lock (outgoingMessageQueue)
                    {
                        outgoingMessageQueue.Enqueue(msg);

                    }
                }
            }
            catch (Exception e)
            {
                RaiseError(e);
                Disconnect();
            }
        }
        protected override void OnEndWrite(IAsyncResult result)
        {
            TcpClient client = (TcpClient)result.AsyncState;
            // Callbacks of a connection that Disconnect or Start has replaced are ignored.
            if (client != tcpClient)
            {
                return;
            }
            try
            {
                client.GetStream().EndWrite(result);
            }
            catch (Exception e)
            {
                RaiseError(e);
                Disconnect();
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected override void OnEndRecieve(IAsyncResult result)
        {
            TcpClient client = (TcpClient)result.AsyncState;
            // Callbacks of a connection that Disconnect or Start has replaced are ignored. Being
            // synchronized, a read that is being handled finishes before they replace it.
            if (client != tcpClient)
            {
                return;
            }
            int endRead = 0;
            try
            {
                // A read of 0 bytes means the server closed the connection.
                endRead = client.GetStream().EndRead(result);
                if (endRead <= 0)
                {
                    Disconnect();
                }
                else
                {
                    // The stream holds the leftover tail followed by the new bytes. For example, 3
                    // leftover bytes and a 100-byte read give 103 bytes to parse.
                    using (MemoryStream mem = new MemoryStream())
                    {
                        if (previousRecieveBuffer != null && previousRecieveBuffer.Length > 0)
                        {
                            mem.Write(previousRecieveBuffer, 0, previousRecieveBuffer.Length);
                        }
                        mem.Write(recieveBuffer, 0, endRead);
                        mem.Position = 0;
                        int totalRead = 0;
                        while (true)
                        {
                            long pos = mem.Position;
                            bool hasPrefix = false;
                            int bytesRead;
                            int fieldNumber;
                            int length;
                            try
                            {
                                // Reads only the varint length prefix. bytesRead is the prefix
                                // size and length is the body size; the finally block seeks back
                                // so that Deserialize reads the prefix itself.
                                length = ProtoReader.ReadLengthPrefix(mem, false, PrefixStyle.Base128, out fieldNumber, out bytesRead);
                                hasPrefix = bytesRead > 0;
                            }
                            catch (EndOfStreamException)
                            {
                                // Running out of bytes inside the prefix ends parsing, and those
                                // bytes are kept as leftovers.
                                break;
                            }
                            finally
                            {
                                mem.Seek(pos, SeekOrigin.Begin);
                            }
                            // A frame is parsed only when all of it is present. For example, at
                            // position 0 with a 2-byte prefix and a 300-byte body, 250 available
                            // bytes fail the check (302 > 250) and all 250 bytes wait for the next
                            // read.
                            if (hasPrefix && (mem.Position + bytesRead + length <= mem.Length))
                            {
                                SerializedMessage msg = TypeModelSerializer.Deserialize<SerializedMessage>(mem, PrefixStyle.Base128);
                                if(msg != null)
                                {
                                    DecryptMessage(msg);
                                    PerformInternalMessageLogic(msg);
                                    incomingMessageQueue.EnqueueSafe(msg);
                                    // totalRead counts bytes consumed by whole frames and marks
                                    // where the leftover tail starts.
                                    totalRead += bytesRead + length;
                                    if (debugInformation)
                                    {
                                        try
                                        {
                                            recievedMessages++;
                                        }
                                        catch(Exception e)
                                        {
                                            RaiseError(e);
                                        }
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                        if (debugInformation)
                        {
                            // Counts only bytes of frames parsed in this pass; leftover bytes are
                            // counted once their frame completes.
                            recievedBytes += (ulong)totalRead;
                        }
                        // For example, 103 bytes with 80 consumed leaves a 23-byte tail to keep.
                        if (totalRead < mem.Length)
                        {
                            previousRecieveBuffer = new byte[mem.Length - totalRead];
                            mem.Seek(totalRead, SeekOrigin.Begin);
                            mem.Read(previousRecieveBuffer, 0, previousRecieveBuffer.Length);
                        }
                        else
                        {
                            previousRecieveBuffer = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // If EndRead itself threw, the connection is treated as lost. A parse error
                // instead drops the tail, so bad bytes are not placed in front of the next read;
                // messages already queued from this read are kept.
                if (endRead <= 0)
                {
                    Disconnect();
                }
                else
                {
                    RaiseError(e);
                    previousRecieveBuffer = null;
                }
            }
            finally
            {
                try
                {
                    // Another read is started only after a read that returned data and while not
                    // shutting down; the buffer is zeroed first.
                    if (endRead > 0 && !shuttingDown)
                    {
                        for (int i = 0; i < recieveBuffer.Length;i++)
                        {
                            recieveBuffer[i] = 0;
                        }
                        client.GetStream().BeginRead(recieveBuffer, 0, recieveBuffer.Length,
                            new AsyncCallback(OnEndRecieve), client);
                    }
                }
                catch (Exception e)
                {
                    RaiseError(e);
                    Disconnect();
                }
                // With instant delivery on, messages go to OnMessage on this I/O thread instead of
                // waiting for Update.
                if (messageCallbackInstantly)
                {
                    while (incomingMessageQueue.CountSafe > 0)
                    {
                        try
                        {
                            OnMessage(incomingMessageQueue.DequeueSafe());
                        }
                        catch (Exception e)
                        {
                            RaiseError(e);
                        }
                    }
                }
            }
        }
        protected void ProcessOutgoingMessageQueue()
        {
            // A send thread that Start replaced ends too.
            while (!shuttingDown && sendQueueProcessorThread == Thread.CurrentThread)
            {
                // The lock is held during serialization, so SendData and the queue clear in Start
                // wait until the batch is built.
                lock (outgoingMessageQueue)
                {
                    try
                    {
                        if (outgoingMessageQueue.Count > 0)
                        {
                            using (MemoryStream mem = new MemoryStream())
                            {
                                // Everything queued is drained into one buffer, so a pass makes at
                                // most one BeginWrite however many messages were waiting.
                                while (outgoingMessageQueue.Count > 0)
                                {
                                    long startLength = mem.Length;
                                    SerializedMessage msg = outgoingMessageQueue.Dequeue();
                                    EncryptMessage(msg);
                                    // Each frame is a Base128 varint length followed by the
                                    // message, the form that OnEndRecieve splits on.
                                    TypeModelSerializer.Serializer.SerializeWithLengthPrefix(mem, msg, typeof(SerializedMessage), PrefixStyle.Base128, -1);
                                    // The size is the growth of the stream, so it includes the
                                    // length prefix.
                                    long messageLength = mem.Length - startLength;
                                    if (debugInformation)
                                    {
                                        try
                                        {
                                            sentBytes += (ulong)messageLength;
                                            sentMessages++;
                                            if (!messageSizes.ContainsKey(msg.msgType))
                                            {
                                                messageSizes.Add(msg.msgType, 0);
                                            }
                                            messageSizes[msg.msgType] += (ulong)messageLength;
                                        }
                                        catch(Exception e)
                                        {
                                            RaiseError(e);
                                        }
                                    }
                                }
                                byte[] buffer = mem.ToArray();
                                // tcpClient is passed as state so that OnEndWrite can ignore
                                // completions from a replaced connection.
                                tcpClient.GetStream().BeginWrite(buffer, 0, buffer.Length, new AsyncCallback(OnEndWrite), tcpClient);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        RaiseError(e);
                    }
                }
                // A queued message can wait up to about 100 ms before it is written.
                Thread.Sleep(100);
            }
            // The field is cleared only if it still names this thread, so a replacement thread
            // started by Start keeps its entry.
            Interlocked.CompareExchange(ref sendQueueProcessorThread, null, Thread.CurrentThread);
        }
    }
}
