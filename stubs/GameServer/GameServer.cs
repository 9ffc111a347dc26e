// Stand-in for the game server, which is not part of this project: it lets the client library
// run. It frames messages as the clients do, hands each TCP session an id and two key strings,
// answers ServerTime with its own clock and sends every other message, TCP or UDP, back to its
// sender as it came.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using TorlaNex.RocketBoy.Contracts;

namespace TorlaNex.RocketBoy.Stubs
{
	public class GameServer
	{
		private readonly int port;
		private readonly List<TcpListener> listeners = new List<TcpListener>();
		private readonly List<UdpClient> udpClients = new List<UdpClient>();
		private readonly List<TcpClient> sessions = new List<TcpClient>();

		public GameServer(int port)
		{
			this.port = port;
		}

		/// <summary>
		/// Listens on both loopback addresses, TCP on the port and UDP on the port above it.
		/// </summary>
		public void Start()
		{
			foreach (IPAddress address in new[] { IPAddress.Loopback, IPAddress.IPv6Loopback })
			{
				TcpListener listener = new TcpListener(address, port);
				listener.Start();
				listeners.Add(listener);
				UdpClient udp = new UdpClient(new IPEndPoint(address, port + 1));
				udpClients.Add(udp);
				Run(() => Accept(listener));
				Run(() => Echo(udp));
			}
		}

		public void Stop()
		{
			listeners.ForEach(l => l.Stop());
			udpClients.ForEach(u => u.Close());
			lock (sessions)
			{
				sessions.ForEach(s => s.Close());
			}
		}

		private static void Run(ThreadStart loop)
		{
			new Thread(loop) { IsBackground = true }.Start();
		}

		private void Accept(TcpListener listener)
		{
			try
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					lock (sessions)
					{
						sessions.Add(client);
					}
					Run(() => Serve(client));
				}
			}
			catch (SocketException) { }
		}

		private void Serve(TcpClient client)
		{
			try
			{
				NetworkStream stream = client.GetStream();
				SerializedMessage handshake = new SerializedMessage(MsgType.SetSessionId) { senderId = Guid.NewGuid() };
				Send(stream, handshake.SetData(new[] { Guid.NewGuid().ToString("N"), Guid.NewGuid().ToString("N") }));
				SerializedMessage msg;
				while ((msg = TypeModelSerializer.Deserialize<SerializedMessage>(stream, PrefixStyle.Base128)) != null)
				{
					if (msg.msgType == MsgType.ServerTime)
					{
						msg = new SerializedMessage(MsgType.ServerTime) { senderId = msg.senderId }.SetData(DateTime.UtcNow.ToBinary());
					}
					Send(stream, msg);
				}
			}
			catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
			client.Close();
		}

		private static void Send(Stream stream, SerializedMessage msg)
		{
			using (MemoryStream mem = new MemoryStream())
			{
				TypeModelSerializer.Serializer.SerializeWithLengthPrefix(mem, msg, typeof(SerializedMessage), PrefixStyle.Base128, -1);
				stream.Write(mem.GetBuffer(), 0, (int)mem.Length);
			}
		}

		private static void Echo(UdpClient udp)
		{
			try
			{
				while (true)
				{
					IPEndPoint sender = null;
					byte[] datagram = udp.Receive(ref sender);
					udp.Send(datagram, datagram.Length, sender);
				}
			}
			// A socket that Stop closed between Receive and Send throws NullReferenceException.
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is NullReferenceException) { }
		}
	}
}
