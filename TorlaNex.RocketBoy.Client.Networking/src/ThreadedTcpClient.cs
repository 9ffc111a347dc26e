using System;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using TorlaNex.RocketBoy.Contracts;
namespace TorlaNex.RocketBoy.Client.Networking
{
    /// <summary>
    /// Variant that receives on a dedicated thread with blocking reads instead of BeginRead
    /// callbacks.
    /// </summary>
    public class ThreadedTcpClient : AsyncTcpClient
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected override void OnEndConnect(IAsyncResult result)
        {
            try
            {
                TcpClient client = (TcpClient)result.AsyncState;
                client.EndConnect(result);
                mState = ConnectionState.Connected;
                // Receiving runs on its own background thread so that blocking deserialization
                // stays off the connect callback.
                Thread recieveThread = new Thread(new ParameterizedThreadStart((obj) =>
                {
                    RecieveThreaded(client);
                }));
                recieveThread.IsBackground = true;
                recieveThread.Start();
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
        private void RecieveThreaded(TcpClient client)
        {
            try
            {
                // Reads the connection it was started for, and ends once Start has replaced it.
                NetworkStream stream = client.GetStream();
                while (!shuttingDown && client == tcpClient)
                {
                    try
                    {
                        // Reads only when data is waiting, then blocks until each whole
                        // length-prefixed message has arrived.
                        while (stream.DataAvailable)
                        {
                            SerializedMessage msg = (SerializedMessage)TypeModelSerializer.Serializer
                                .DeserializeWithLengthPrefix(stream, null, typeof(SerializedMessage), ProtoBuf.PrefixStyle.Base128, 0);
                            if (msg != null)
                            {
                                DecryptMessage(msg);
                                PerformInternalMessageLogic(msg);
                                if(messageCallbackInstantly)
                                {
                                    try
                                    {
                                        OnMessage(msg);
                                    }
                                    catch(Exception e)
                                    {
                                        RaiseError(e);
                                    }
                                }
                                else
                                {
                                    incomingMessageQueue.EnqueueSafe(msg);
                                }
                                if (debugInformation)
                                {
                                    try
                                    {
                                        recievedMessages++;
                                        // The byte count is the size after reserializing, not the
                                        // exact bytes received.
                                        recievedBytes += (ulong)TypeModelSerializer.Serialize(msg).Length;
                                    }
                                    catch(Exception e)
                                    {
                                        RaiseError(e);
                                    }
                                }
                            }
                        }
                        // A socket that polls readable with nothing to read was closed by the
                        // server.
                        if (client.Client.Poll(0, SelectMode.SelectRead) && !stream.DataAvailable)
                        {
                            break;
                        }
                    }
                    catch (Exception e)
                    {
                        // Any read or parse error ends the loop, because the framing position in
                        // the stream can no longer be trusted.
                        RaiseError(new Exception("Fatal client error"));
                        RaiseError(e);
                        break;
                    }
                    // Sleeps 1 ms between polls so the loop does not spin at full CPU while the
                    // socket is idle.
                    Thread.Sleep(1);
                }
            }
            catch(Exception e)
            {
                RaiseError(e);
            }
            // Reached however the loop exits, so the client always ends up Disconnected, unless
            // Start has already replaced this connection. The check holds the lock that Start and
            // Disconnect take, so neither can run between it and the Disconnect.
            lock (this)
            {
                if (client == tcpClient)
                {
                    Disconnect();
                }
            }
        }
    }
}
