/*
 * Drives each IRBClient implementation, chosen by the kind string passed to Create, against either
 * the loopback test server or a bare TcpListener acting as the peer. Callbacks fire on client
 * threads, so each test polls with WaitFor instead of asserting at once. Every client and server
 * is stopped in finally, so sockets and threads do not leak into later tests. Bare peers speak the
 * wire format directly, writing with Frame and parsing with Read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using TorlaNex.RocketBoy.Client.Networking;
using TorlaNex.RocketBoy.Contracts;
using Xunit;
using static TorlaNex.RocketBoy.Tests.Loopback;

namespace TorlaNex.RocketBoy.Tests
{
	public class ClientTests
	{
		[Theory]
		[InlineData("tcp")]
		[InlineData("threaded")]
		[InlineData("dual")]
		[InlineData("loopback")]
		public void SessionEchoesEncryptedMessageAndRaisesStateOnce(string kind)
		{
			var server = StartServer(out int port);
			IRBClient client = Create(kind);
			// These are counted across the whole test and checked after finally, to prove that
			// Connect and Stop each raise their event exactly once.
			int connected = 0, disconnected = 0;
			var received = new List<(MsgType type, Guid sender, bool encrypted, byte[] data)>();
			client.OnConnected = () => connected++;
			client.OnDisconnected = () => disconnected++;
			client.OnMessage = m => received.Add((m.msgType, m.senderId, m.encrypted, m.data));
			try
			{
				client.Connect("127.0.0.1", port);
				Assert.True(WaitFor(() => client.isConnected && client.session != Guid.Empty));
				Assert.True(WaitFor(() => received.Any(r => r.type == MsgType.SetSessionId), client));
				// The loopback begin-session message comes first; the dual client's UDP ping
				// echo may overtake the TCP handshake.
				var handshake = received.First(r => r.type == MsgType.SetSessionId);
				if (kind == "loopback")
					Assert.Equal(MsgType.SetSessionId, received[0].type);
				// The loopback kind carries the session in the message payload, and the other
				// kinds carry it as the sender id.
				Assert.Equal(client.session, kind == "loopback" ? TypeModelSerializer.Deserialize<Guid>(handshake.data) : handshake.sender);

				SerializedMessage msg = client.CreateMessage(MsgType.ChatMessage).SetData(new SendChatMessageModel { message = "secret" });
				// The plain bytes are kept before sending, so the check at the end can see that
				// sending with encrypted set changed msg.data, except for loopback.
				byte[] plain = msg.data;
				msg.encrypted = true;
				client.SendMessage(msg);
				Assert.True(WaitFor(() => received.Any(r => r.type == MsgType.ChatMessage), client));
				var echo = received.Single(r => r.type == MsgType.ChatMessage);
				Assert.True(echo.encrypted);
				// The echo comes back still flagged encrypted, yet it reads as the original text,
				// with this session as its sender.
				Assert.Equal("secret", TypeModelSerializer.Deserialize<SendChatMessageModel>(echo.data).message);
				Assert.Equal(client.session, echo.sender);
				if (kind != "loopback")
					Assert.NotEqual(plain, msg.data);
			}
			finally
			{
				client.Stop();
				server.Stop();
			}
			// This is checked only after Stop, so a second disconnect raised by Stop itself would
			// be caught.
			Assert.Equal(1, connected);
			Assert.Equal(1, disconnected);
		}

		[Theory]
		[InlineData("tcp")]
		[InlineData("threaded")]
		[InlineData("dual")]
		public void StoppedClientConnectsAgainAndKeepsReading(string kind)
		{
			var server = StartServer(out int port);
			IRBClient client = Create(kind);
			try
			{
				client.Connect("127.0.0.1", port);
				// Update sends ping and server time requests that may still be under way at Stop.
				Assert.True(WaitFor(() => client.session != Guid.Empty, client));
				Guid first = client.session;
				client.Stop();
				var texts = new List<string>();
				// The handler is set after Stop, so only messages from the second connection are
				// collected.
				client.OnMessage = m => { if (m.msgType == MsgType.ChatMessage) texts.Add(m.GetData<string>()); };
				client.Connect("127.0.0.1", port);
				// A fresh session that differs from the first shows that the reconnect went
				// through a new handshake.
				Assert.True(WaitFor(() => client.isConnected && client.session != first, client));
				client.SendMessage(client.CreateMessage(MsgType.ChatMessage).SetData("one"));
				Assert.True(WaitFor(() => texts.Count == 1, client));
				client.SendMessage(client.CreateMessage(MsgType.ChatMessage).SetData("two"));
				// A second message proves the read loop kept going after the first one on the new
				// connection.
				Assert.True(WaitFor(() => texts.Count == 2, client));
			}
			finally
			{
				client.Stop();
				server.Stop();
			}
		}

		[Theory]
		[InlineData("tcp")]
		[InlineData("threaded")]
		[InlineData("dual")]
		public void PeerClosingAnIdleConnectionDisconnects(string kind)
		{
			// FreePort gives an unused port. The bare listener accepts the socket but never sends
			// a handshake.
			int port = FreePort();
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			IRBClient client = Create(kind);
			try
			{
				client.Connect("127.0.0.1", port);
				TcpClient peer = listener.AcceptTcpClient();
				Assert.True(WaitFor(() => client.isConnected));
				// Update is not called, so the client sends nothing that could fail.
				peer.Close();
				// Closing the peer ends the stream, and the client's reader must turn that into a
				// disconnect.
				Assert.True(WaitFor(() => !client.isConnected));
			}
			finally
			{
				client.Stop();
				listener.Stop();
			}
		}
	
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void DualStackSendsNetViewStateOverUdpUnlessDisabled(bool udpDisabled)
		{
			int port = FreePort();
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			// The dual client sends UDP to the TCP port plus one, so this socket stands in for the
			// server's UDP side.
			UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port + 1));
			udp.Client.ReceiveTimeout = 5000;
			DualStackClient client = (DualStackClient)Create("dual");
			// With UDP disabled, the same message type goes over the TCP stream instead.
			client.udpDisabled = udpDisabled;
			try
			{
				client.Connect("127.0.0.1", port);
				using TcpClient peer = listener.AcceptTcpClient();
				peer.ReceiveTimeout = 5000;
				Assert.True(WaitFor(() => client.isConnected));
				// The UDP socket is connected just after the state turns Connected.
				Thread.Sleep(50);
				client.SendMessage(client.CreateMessage(MsgType.NetViewStateUpdate).SetData(7));
				IPEndPoint from = null;
				// A datagram holds one framed message, so Read parses it from a memory stream just
				// as it does from the TCP stream.
				SerializedMessage got = udpDisabled ? Read(peer.GetStream()) : Read(new System.IO.MemoryStream(udp.Receive(ref from)));
				Assert.Equal(MsgType.NetViewStateUpdate, got.msgType);
				Assert.Equal(7, got.GetData<int>());
				// Stop releases the UDP socket, so its port can be bound again.
				var own = (UdpClient)typeof(DualStackClient).GetField("udpClient", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(client);
				var local = (IPEndPoint)own.Client.LocalEndPoint;
				client.Stop();
				// Binding a new socket to that endpoint succeeds only if Stop closed the client's
				// socket.
				new UdpClient(local).Close();
			}
			finally
			{
				// Stop runs a second time here, so calling it again after an earlier Stop must do
				// no harm.
				client.Stop();
				listener.Stop();
				udp.Close();
			}
		}

		[Fact]
		public void DualStackKeepsReceivingUdpAfterARefusedDatagram()
		{
			int port = FreePort();
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			DualStackClient client = (DualStackClient)Create("dual");
			int errors = 0;
			var values = new List<int>();
			client.OnError = e => Interlocked.Increment(ref errors);
			client.OnMessage = m => values.Add(m.GetData<int>());
			try
			{
				client.Connect("127.0.0.1", port);
				using TcpClient peer = listener.AcceptTcpClient();
				Assert.True(WaitFor(() => client.isConnected));
				Thread.Sleep(50);
				// Nothing listens on port + 1 yet, so the datagram is refused and the pending
				// receive fails.
				client.SendMessage(client.CreateMessage(MsgType.NetViewStateUpdate).SetData(1));
				// The refused datagram surfaces as an OnError call.
				Assert.True(WaitFor(() => Volatile.Read(ref errors) > 0));
				using UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port + 1));
				udp.Client.ReceiveTimeout = 5000;
				client.SendMessage(client.CreateMessage(MsgType.NetViewStateUpdate).SetData(2));
				IPEndPoint from = null;
				byte[] datagram = udp.Receive(ref from);
				// Echoing the datagram back to its sender shows the client still receives after
				// the failure, because value 2 must arrive.
				udp.Send(datagram, datagram.Length, from);
				Assert.True(WaitFor(() => values.Contains(2), client));
			}
			finally
			{
				client.Stop();
				listener.Stop();
			}
		}

		[Fact]
		public void PingAndServerTimeFollowTheReplies()
		{
			int port = FreePort();
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			IRBClient client = Create("tcp");
			try
			{
				client.Connect("127.0.0.1", port);
				using TcpClient peer = listener.AcceptTcpClient();
				peer.ReceiveTimeout = 5000;
				var stream = peer.GetStream();
				Assert.True(WaitFor(() => client.isConnected));
				// Update sends a Ping and then a ServerTime request, in that order.
				client.Update();
				SerializedMessage ping = Read(stream), time = Read(stream);
				Assert.Equal(MsgType.Ping, ping.msgType);
				Assert.Equal(MsgType.ServerTime, time.msgType);
				// Waiting 200 ms before echoing the ping makes the measured round trip at least
				// 200.
				Thread.Sleep(200);
				stream.Write(Frame(ping));
				// The reply is a time one hour ahead, written as DateTime.ToBinary, so serverTime
				// should land 59 to 60 minutes ahead of now.
				stream.Write(Frame(new SerializedMessage(MsgType.ServerTime).SetData(DateTime.UtcNow.AddHours(1).ToBinary())));
				Assert.True(WaitFor(() => client.ping >= 200 && client.serverTime > DateTime.UtcNow.AddMinutes(59), client));
				Assert.InRange(client.ping, 200, 5000);
				Assert.InRange((client.serverTime - DateTime.UtcNow).TotalMinutes, 59, 60);
			}
			finally
			{
				client.Stop();
				listener.Stop();
			}
		}

		[Theory]
		[InlineData("tcp")]
		[InlineData("threaded")]
		[InlineData("dual")]
		public void MessagesSplitAcrossReadsAreFramedWhole(string kind)
		{
			int port = FreePort();
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			IRBClient client = Create(kind);
			var texts = new List<string>();
			client.OnMessage = m => texts.Add(m.GetData<string>());
			try
			{
				client.Connect("127.0.0.1", port);
				using TcpClient peer = listener.AcceptTcpClient();
				// NoDelay sends the 10-byte write on its own instead of merging it with the rest.
				peer.NoDelay = true;
				Assert.True(WaitFor(() => client.isConnected));
				byte[] bytes = new[] { "one", new string('x', 300), "three" }
					.SelectMany(t => Frame(new SerializedMessage(MsgType.ChatMessage).SetData(t))).ToArray();
				// The first 10 bytes end partway into a frame, and the rest follows 100 ms later,
				// so the client must hold the partial frame until it completes.
				peer.GetStream().Write(bytes, 0, 10);
				Thread.Sleep(100);
				peer.GetStream().Write(bytes, 10, bytes.Length - 10);
				Assert.True(WaitFor(() => texts.Count == 3, client));
				Assert.Equal(new[] { "one", new string('x', 300), "three" }, texts);
			}
			finally
			{
				client.Stop();
				listener.Stop();
			}
		}

		[Fact]
		public void DebugInformationCountsMessagesAndSizes()
		{
			var server = StartServer(out int port);
			IRBClient client = Create("tcp");
			client.debugInformation = true;
			try
			{
				client.Connect("127.0.0.1", port);
				Assert.True(WaitFor(() => client.session != Guid.Empty));
				SerializedMessage msg = client.CreateMessage(MsgType.ChatMessage).SetData("hello");
				// The framed length is used because sentBytes and the per-type size both count the
				// whole frame.
				ulong size = (ulong)Frame(msg).Length;
				client.SendMessage(msg);
				// Update is not called, so no ping or server time request joins the count.
				Assert.True(WaitFor(() => client.recievedMessages == 2));
				Assert.Equal(1UL, client.sentMessages);
				Assert.Equal(size, client.sentBytes);
				Assert.Equal(size, client.messageSizes[MsgType.ChatMessage]);
				// The received bytes also include the handshake, so they exceed the echo's frame
				// alone.
				Assert.True(client.recievedBytes > size);
			}
			finally
			{
				client.Stop();
				server.Stop();
			}
		}

		[Fact]
		public void ConnectToClosedPortReportsErrorAndStaysDisconnected()
		{
			IRBClient client = Create("tcp");
			int errors = 0;
			client.OnError = e => Interlocked.Increment(ref errors);
			// Nothing listens on a fresh free port, so the connect is refused.
			client.Connect("127.0.0.1", FreePort());
			Assert.True(WaitFor(() => Volatile.Read(ref errors) > 0));
			Assert.False(client.isConnected);
			client.Stop();
		}

		[Theory]
		[InlineData("tcp")]
		[InlineData("dual")]
		public void FailedStartReportsErrorAndStopEndsTheSendThread(string kind)
		{
			IRBClient client = Create(kind);
			// The private send thread is read by reflection so the test can join it after Stop.
			var sender = (Thread)client.GetType().GetField("sendQueueProcessorThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(client);
			// A background thread, so a client that is never stopped does not keep the process alive.
			Assert.True(sender.IsBackground);
			Exception error = null;
			client.OnError = e => error = e;
			// An IPv4 socket can't reach ::1, so Start throws inside Connect.
			client.Connect("::1", FreePort());
			Assert.NotNull(error);
			Assert.False(client.isConnected);
			client.Stop();
			// Join returning true within 5 seconds shows that Stop ended the send thread even
			// though the start failed.
			Assert.True(sender.Join(5000));
		}
	}
}
