// Connects to the stand-in game server (stubs/GameServer) with one of the four clients:
// dotnet run --project examples/ClientExample -- tcp|threaded|dual|loopback [host] [port]
using System;
using System.Diagnostics;
using System.Threading;
using TorlaNex.RocketBoy.Client.Networking;
using TorlaNex.RocketBoy.Contracts;

namespace TorlaNex.RocketBoy.Examples
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			// The address family probe pings this machine, not the default public resolvers.
			IPv6Detection.IPv4ProbeAddress = "127.0.0.1";
			IPv6Detection.IPv6ProbeAddress = "::1";
			// On a dual-stack host DualStackClient takes IPv6 sockets and the TCP clients IPv4
			// ones, so the default host follows the family the client will use.
			string kind = args.Length > 0 ? args[0] : "tcp";
			IPv6SupportType family = IPv6Detection.GetCurrentIpVersion();
			bool ipv6 = family == IPv6SupportType.IPv6 || (kind == "dual" && family == IPv6SupportType.IPv4and6);
			string host = args.Length > 1 ? args[1] : ipv6 ? "::1" : "127.0.0.1";
			int port = args.Length > 2 ? int.Parse(args[2]) : 7777;
			IRBClient client = kind == "threaded" ? new ThreadedTcpClient()
				: kind == "dual" ? new DualStackClient()
				: kind == "loopback" ? new LoopbackClient()
				: (IRBClient)new AsyncTcpClient();
			client.debugInformation = true;
			int echoed = 0;
			bool pinged = kind == "loopback", timed = kind == "loopback";
			client.OnError = e => Console.WriteLine("Error: " + e.Message);
			client.OnMessage = msg =>
			{
				if (msg.msgType == MsgType.ChatMessage)
				{
					Console.WriteLine("Came back ({0}): {1}", msg.encrypted ? "encrypted" : "plain", msg.GetData<SendChatMessageModel>().message);
					echoed++;
				}
				pinged |= msg.msgType == MsgType.Ping;
				timed |= msg.msgType == MsgType.ServerTime;
			};
			client.Connect(host, port);
			// Requests sent by Update before the connection is up are dropped, so wait for it.
			Stopwatch watch = Stopwatch.StartNew();
			while (!client.isConnected && watch.ElapsedMilliseconds < 5000)
				Thread.Sleep(10);
			while (client.session == Guid.Empty && watch.ElapsedMilliseconds < 5000)
				Tick(client);
			if (!client.isConnected)
			{
				Console.WriteLine("Could not connect to {0}:{1}", host, port);
				client.Stop();
				return;
			}
			Console.WriteLine("Session: " + client.session);
			foreach (bool encrypted in new[] { true, false })
			{
				SerializedMessage msg = client.CreateMessage(MsgType.ChatMessage);
				msg.SetData(new SendChatMessageModel { message = encrypted ? "a secret hello" : "a plain hello" });
				msg.encrypted = encrypted;
				client.SendMessage(msg);
			}
			while ((echoed < 2 || !pinged || !timed) && watch.ElapsedMilliseconds < 10000)
				Tick(client);
			Console.WriteLine("Ping: {0} ms, server time offset: {1}", client.ping, client.serverTime - DateTime.UtcNow);
			Console.WriteLine("Sent {0} messages ({1} bytes), received {2} ({3} bytes), chat bytes sent: {4}",
				client.sentMessages, client.sentBytes, client.recievedMessages, client.recievedBytes,
				client.messageSizes.ContainsKey(MsgType.ChatMessage) ? client.messageSizes[MsgType.ChatMessage] : 0);
			client.Stop();
		}

		private static void Tick(IRBClient client)
		{
			client.Update();
			Thread.Sleep(10);
		}
	}
}
