using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using TorlaNex.RocketBoy.Contracts;
using TorlaNex.RocketBoy.Utilities;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Client.Networking {
	/// <summary>
	/// TCP client with a UDP side channel on the port one above the TCP port. TCP sends are queued
	/// and flushed by a background thread; UDP sends go out at once.
	/// </summary>
	public class DualStackClient : AsyncClient {
		
		#region Protected Members
		
		protected TcpClient tcpClient;
		protected UdpClient udpClient;

		/// <summary>
		/// 4 MiB, used both as the socket buffer sizes and as the size of the single receive
		/// buffer.
		/// </summary>
		protected int bufferSize = 4194304;
		protected byte[] recieveBuffer;
		/// <summary>
		/// Holds the unconsumed tail of the last read, a message whose bytes have not all arrived
		/// yet, so it can be prepended to the next read.
		/// </summary>
		protected byte[] previousRecieveBuffer;

		protected Thread sendQueueProcessorThread;
		protected Queue<SerializedMessage> outgoingTcpMessageQueue;

		#endregion
		
		#region Public Properties
		
		/// <summary>
		/// When true, messages marked UDP are queued for TCP instead of being sent as datagrams.
		/// </summary>
		public bool udpDisabled { get; set; }
		
		#endregion
		
		#region Public Methods

		public DualStackClient()
		{
			outgoingTcpMessageQueue = new Queue<SerializedMessage>();
			// The sender thread starts here, before Start is called, and polls until shuttingDown
			// is set. As a background thread it does not keep the process alive.
			sendQueueProcessorThread = new Thread(ProcessOutgoingMessageQueue);
			sendQueueProcessorThread.IsBackground = true;
			sendQueueProcessorThread.Start();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public override void Start()
		{
			// After a Disconnect the client connects again: the flag is cleared, messages left
			// unsent are dropped and a new sender thread takes over from the one that is ending.
			if(shuttingDown) {
				shuttingDown = false;
				lock(outgoingTcpMessageQueue) {
					outgoingTcpMessageQueue.Clear();
				}
				sendQueueProcessorThread = new Thread(ProcessOutgoingMessageQueue);
				sendQueueProcessorThread.IsBackground = true;
				sendQueueProcessorThread.Start();
			}
			IPv6SupportType type = IPv6SupportType.None;
			// A supplied GetSupportedAddressFamily overrides automatic detection.
			if(GetSupportedAddressFamily == null) {
				type = IPv6Detection.GetCurrentIpVersion();
			} else {
				type = GetSupportedAddressFamily();
			}
			switch(type) {
				// None falls back to IPv4 so the sockets are always created.
				case IPv6SupportType.None:
				case IPv6SupportType.IPv4:
					tcpClient = new TcpClient(AddressFamily.InterNetwork);
					udpClient = new UdpClient(AddressFamily.InterNetwork);
					break;
				case IPv6SupportType.IPv6:
				// Dual-stack hosts use IPv6 sockets so one code path serves both.
				case IPv6SupportType.IPv4and6:
					tcpClient = new TcpClient(AddressFamily.InterNetworkV6);
					udpClient = new UdpClient(AddressFamily.InterNetworkV6);
					break;
			}
			tcpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
			tcpClient.ReceiveBufferSize = bufferSize;
			tcpClient.SendBufferSize = bufferSize;
			tcpClient.SendTimeout = 5000;
			tcpClient.ReceiveTimeout = 5000;
			tcpClient.NoDelay = true;
			// Linger disabled: Close returns at once and does not wait for unsent data.
			tcpClient.LingerState = new LingerOption(false, 1);
			recieveBuffer = new byte[bufferSize];
			// Partial bytes left from an earlier connection are dropped.
			previousRecieveBuffer = null;
			// Set before BeginConnect so a fast callback's Connected state is not overwritten.
			mState = ConnectionState.Connecting;
			tcpClient.BeginConnect(hostName, port, OnEndConnect, tcpClient);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public override void Disconnect()
		{
			if(mState != ConnectionState.Disconnected) {
				mState = ConnectionState.Disconnected;
				// Stops the sender thread loop and stops OnEndRecieve from issuing another read.
				shuttingDown = true;
				if(tcpClient != null) {
					try {
						tcpClient.GetStream().Close();
					} catch { }
					// A client that never connected has no stream, so it is closed on its own.
					tcpClient.Close();
				}
				tcpClient = null;
				// Closing the UDP client ends its pending receive.
				if(udpClient != null)
					udpClient.Close();
				udpClient = null;
			}
		}
		
		#endregion

		#region Event Functions

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected override void OnEndConnect(IAsyncResult result)
		{
			try {
				TcpClient client = result.AsyncState as TcpClient;
				client.EndConnect(result);
				mState = ConnectionState.Connected;
				// The first read is issued before the UDP setup so a UDP failure still goes
				// through the catch and disconnects.
				client.GetStream().BeginRead(recieveBuffer, 0, recieveBuffer.Length, OnEndRecieve, client);
				// For now we're assuming that communication between client <-> server always uses a fixed +1 port address
				udpClient.Connect(hostName, port+1);
				udpClient.BeginReceive(OnEndRecieveUdp, udpClient);
			} catch(Exception ex) {
				RaiseError(ex);
				// An attempt that Start has since replaced leaves the new connection alone.
				if(result.AsyncState == tcpClient)
					Disconnect();
			}
		}

		protected override void SendData(SerializedMessage msg)
		{
			try {
				if(isConnected) {
					MessageProtocol type = msg.protocol;
					bool sendTcp = true;
					// Each datagram carries one length-prefixed message; if anything fails,
					// sendTcp stays true and the message falls back to the TCP queue.
					if(type == MessageProtocol.UDP && !udpDisabled) {
						try {
							// The sender id is set only on the UDP path, before encryption so it
							// is included in what is serialized.
							msg.senderId = session;
							EncryptMessage(msg);
							using(MemoryStream ms = new MemoryStream()) {
								TypeModelSerializer.Serializer.SerializeWithLengthPrefix(ms, msg, typeof(SerializedMessage), PrefixStyle.Base128, -1);
								byte[] data = ms.ToArray();
								udpClient.BeginSend(data, data.Length, OnEndSendUdp, udpClient);
								// The sender thread counts under the same lock in GetQueueBytes.
								if(debugInformation) lock(outgoingTcpMessageQueue) {
									try {
										sentBytes += (ulong)data.Length;
										sentMessages++;
										if(messageSizes.ContainsKey(msg.msgType) == false)
											messageSizes.Add(msg.msgType, 0);
										messageSizes[msg.msgType] += (ulong)data.Length;
									} catch(Exception ex) { RaiseError(ex); };
								}
							}
							// The message goes back to the pool only after a successful UDP send;
							// the TCP path returns it in GetQueueBytes.
							GenericObjectPool<SerializedMessage>.Return(msg);
							sendTcp = false;
						} catch(Exception ex) { RaiseError(ex); }
					}
					if(sendTcp) {
						// Shared with the sender thread, which drains the queue under the same
						// lock.
						lock(outgoingTcpMessageQueue) {
							outgoingTcpMessageQueue.Enqueue(msg);
						}
					}
				}
			} catch(Exception ex) {
				RaiseError(ex);
				Disconnect();
			}
		}

		protected override void OnEndWrite(IAsyncResult result)
		{
			TcpClient client = result.AsyncState as TcpClient;
			// Callbacks of a connection that Disconnect or Start has replaced are ignored.
			if(client != tcpClient)
				return;
			try {
				client.GetStream().EndWrite(result);
			} catch(Exception ex) {
				RaiseError(ex);
				Disconnect();
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected override void OnEndRecieve(IAsyncResult result)
		{
			TcpClient client = result.AsyncState as TcpClient;
			// Callbacks of a connection that Disconnect or Start has replaced are ignored. Being
			// synchronized, a read that is being handled finishes before they replace it.
			if(client != tcpClient)
				return;
			int bytesRead = 0;
			try {
				bytesRead = client.GetStream().EndRead(result);
				// Incorrect amount of bytes so we close the connection
				if(bytesRead <= 0) {
					Disconnect();
					return;
				}
				using(MemoryStream buffer = new MemoryStream()) {
					// Any leftover partial message is placed before the new bytes so a frame split
					// across reads is joined again.
					if(previousRecieveBuffer != null && previousRecieveBuffer.Length > 0) {
						buffer.Write(previousRecieveBuffer, 0, previousRecieveBuffer.Length);
					}
					buffer.Write(recieveBuffer, 0, bytesRead);
					buffer.Position = 0;
					// Counts the bytes consumed by complete messages and marks where the leftover
					// tail starts.
					int totalRead = 0;
					while(true) {
						long pos = buffer.Position;
						bool hasPrefix = false;
						int fieldNumber, prefixBytes, length;
						try {
							// Peeks at the Base128 length prefix; the finally block rewinds so
							// Deserialize reads the prefix again.
							length = ProtoReader.ReadLengthPrefix(buffer, false, PrefixStyle.Base128, out fieldNumber, out prefixBytes);
							hasPrefix = prefixBytes > 0;
						} catch(EndOfStreamException) { break; }
						finally {
							buffer.Seek(pos, SeekOrigin.Begin);
						}
						// Stops at a missing prefix or at a message that would run past the
						// buffered bytes, which stays for the next read.
						if(!hasPrefix || (buffer.Position + prefixBytes + length) > buffer.Length) {
							break;
						}
						SerializedMessage m = TypeModelSerializer.Deserialize<SerializedMessage>(buffer, PrefixStyle.Base128);
						if(m == null) {
							break;
						}
						DecryptMessage(m);
						PerformInternalMessageLogic(m);
						incomingMessageQueue.EnqueueSafe(m);
						// Example: a 2-byte prefix and a 30-byte body advance totalRead by 32.
						totalRead += (prefixBytes + length);

						if(debugInformation) {
							try {
								recievedMessages++;
							} catch(Exception ex) { RaiseError(ex); };
						}
					}
					if(debugInformation) {
						recievedBytes += (ulong)totalRead;
					}
					// Bytes past totalRead are kept as the partial next message; if everything was
					// consumed, nothing is carried over.
					if(totalRead < buffer.Length) {
						previousRecieveBuffer = new byte[buffer.Length - totalRead];
						buffer.Seek(totalRead, SeekOrigin.Begin);
						buffer.Read(previousRecieveBuffer, 0, previousRecieveBuffer.Length);
					} else
						previousRecieveBuffer = null;
				}
			} catch(Exception e) {
				if(bytesRead <= 0) {
					Disconnect();
				} else {
					RaiseError(e);
					// After a parse error the partial data is dropped so the bad bytes are not
					// prepended again.
					previousRecieveBuffer = null;
				}
			} finally {
				try {
					// The next read is issued only after a successful read and while not shutting
					// down, keeping at most one read outstanding.
					if(bytesRead > 0 && !shuttingDown) {
						for(int i=0;i<recieveBuffer.Length;i++)
							recieveBuffer[i] = 0;
						client.GetStream().BeginRead(recieveBuffer, 0, recieveBuffer.Length, OnEndRecieve, client);
					}
				} catch(Exception e) {
					RaiseError(e);
					Disconnect();
				}
				// When callbacks run instantly, queued messages are delivered on this I/O thread
				// rather than in a later update.
				if(messageCallbackInstantly) {
					while(incomingMessageQueue.CountSafe > 0) {
						try {
							OnMessage(incomingMessageQueue.DequeueSafe());
						} catch(Exception ex) {
							RaiseError(ex);
						}
					}
				}
			}
		}

		protected void OnEndRecieveUdp(IAsyncResult result)
		{
			// The state object is the client passed to BeginReceive, which Start may since have
			// replaced in the field.
			UdpClient client = result.AsyncState as UdpClient;
			byte[] data = null;
			try {
				IPEndPoint endpoint = null;
				try {
					data = client.EndReceive(result, ref endpoint);
				} catch(SocketException ex) {
					// A failed receive, such as a refused datagram, does not end reception.
					RaiseError(ex);
				}
				// Recieve more data from the buffer
				client.BeginReceive(OnEndRecieveUdp, client);
			} catch(ObjectDisposedException) {
				// Disconnect closed the client, which ends reception.
			} catch(Exception ex) {
				RaiseError(ex);
			} finally {
				try {
					// Runs in finally so the datagram is processed even if re-arming the receive
					// threw.
					if(data != null && data.Length > 0) {
						using(MemoryStream buffer = new MemoryStream(data)) {
							SerializedMessage m = TypeModelSerializer.Deserialize<SerializedMessage>(buffer, PrefixStyle.Base128);
							if(m != null) {
								DecryptMessage(m);
								PerformInternalMessageLogic(m);
								if(messageCallbackInstantly) {
									try {
										OnMessage(m);
									} catch(Exception e) { RaiseError(e); };
								} else {
									incomingMessageQueue.EnqueueSafe(m);
								}
								if(debugInformation) {
									try {
										recievedMessages++;
									} catch(Exception ex) { RaiseError(ex); };
								}
							}
						}
					}
				} catch(Exception e) { RaiseError(e); }
			}
		}

		protected void OnEndSendUdp(IAsyncResult result)
		{
			UdpClient client = result.AsyncState as UdpClient;
			// Callbacks of a client that Disconnect or Start has replaced are ignored.
			if(client != udpClient)
				return;
			try {
				client.EndSend(result);
			} catch(Exception ex) {
				RaiseError(ex);
				Disconnect();
			}
		}

		protected void ProcessOutgoingMessageQueue()
		{
			// Polls every 100 ms; queued messages wait up to that long and go out together in one
			// write.
			// A sender thread that Start replaced ends too.
			while(!shuttingDown && sendQueueProcessorThread == Thread.CurrentThread) {
				lock(outgoingTcpMessageQueue) {
					try {
						if(outgoingTcpMessageQueue.Count > 0) {
							// Runs while the queue lock is held, so SendData blocks during
							// serialization.
							byte[] data = GetQueueBytes(outgoingTcpMessageQueue);
							tcpClient.GetStream().BeginWrite(data, 0, data.Length, OnEndWrite, tcpClient);
						}
					} catch(Exception ex) {
						RaiseError(ex);
					}
				}
				Thread.Sleep(100);
			}
			Interlocked.CompareExchange(ref sendQueueProcessorThread, null, Thread.CurrentThread);
		}

		protected byte[] GetQueueBytes(Queue<SerializedMessage> messageQueue)
		{
			using(MemoryStream ms = new MemoryStream()) {
				while(messageQueue.Count > 0) {
					// The stream length before each message gives its serialized size for the
					// statistics.
					long length = ms.Length;
					SerializedMessage m = messageQueue.Dequeue();
					EncryptMessage(m);
					TypeModelSerializer.Serializer.SerializeWithLengthPrefix(ms, m, typeof(SerializedMessage), PrefixStyle.Base128, -1);
					long diff = ms.Length - length;
					if(debugInformation) {
						try {
							sentBytes += (ulong)diff;
							sentMessages++;
							if(messageSizes.ContainsKey(m.msgType) == false)
								messageSizes.Add(m.msgType, 0);
							messageSizes[m.msgType] += (ulong)diff;
						} catch(Exception ex) { RaiseError(ex); };
					}
					// Each message is returned to the pool after it is serialized; callers must
					// not reuse it.
					GenericObjectPool<SerializedMessage>.Return(m);
				}
				return ms.ToArray();
			}
		}

		#endregion

	}
}
