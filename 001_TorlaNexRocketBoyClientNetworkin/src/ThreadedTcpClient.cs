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
                // Receiving runs on its own thread so that blocking deserialization stays off the
                // connect callback.
                Thread recieveThread = new Thread(new ParameterizedThreadStart((obj) =>
                {
                    RecieveThreaded();
                }));
                recieveThread.Start();
            }
            catch (Exception e)
            {
                RaiseError(e);
                Disconnect();
            }
        }
        private void RecieveThreaded()
        {
            try
            {
                // Uses the field tcpClient, not the callback's client. The two are the same unless
                // Start ran again.
                NetworkStream stream = tcpClient.GetStream();
                while (!shuttingDown)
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
            // Reached however the loop exits, so the client always ends up Disconnected.
            Disconnect();
        }
    }
}
