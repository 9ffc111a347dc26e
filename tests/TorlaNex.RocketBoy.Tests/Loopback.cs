using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using TorlaNex.RocketBoy.Client.Networking;
using TorlaNex.RocketBoy.Contracts;
using TorlaNex.RocketBoy.Stubs;

namespace TorlaNex.RocketBoy.Tests
{
	/// <summary>
	/// Loopback helpers: the stand-in game server on a free port, waits bounded to five seconds,
	/// and the clients' framing for tests that play the server themselves.
	/// </summary>
	public static class Loopback
	{
		public static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		public static GameServer StartServer(out int port)
		{
			for (int attempt = 0; ; attempt++)
			{
				port = FreePort();
				GameServer server = new GameServer(port);
				try
				{
					server.Start();
					return server;
				}
				catch (SocketException) when (attempt < 10)
				{
					server.Stop();
				}
			}
		}

		public static IRBClient Create(string kind)
		{
			AsyncClient client = kind == "threaded" ? new ThreadedTcpClient() : kind == "dual" ? new DualStackClient() : kind == "tcp" ? new AsyncTcpClient() : null;
			if (client == null)
				return new LoopbackClient();
			client.GetSupportedAddressFamily = () => IPv6SupportType.IPv4;
			return client;
		}

		/// <summary>
		/// Waits until the condition holds, calling Update on the client if one is given.
		/// </summary>
		public static bool WaitFor(Func<bool> condition, IRBClient client = null)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition())
			{
				if (watch.ElapsedMilliseconds > 5000)
					return false;
				client?.Update();
				Thread.Sleep(5);
			}
			return true;
		}

		public static byte[] Frame(SerializedMessage msg)
		{
			using (MemoryStream mem = new MemoryStream())
			{
				TypeModelSerializer.Serializer.SerializeWithLengthPrefix(mem, msg, typeof(SerializedMessage), PrefixStyle.Base128, -1);
				return mem.ToArray();
			}
		}

		public static SerializedMessage Read(Stream stream)
		{
			return TypeModelSerializer.Deserialize<SerializedMessage>(stream, PrefixStyle.Base128);
		}
	}
}
