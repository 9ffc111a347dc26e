/*
 * Points IPv6Detection's static probe addresses at loopback addresses or unresolvable names and
 * checks the support type it reports. It then checks that each client opens its socket in the
 * family chosen by the probes or by its own GetSupportedAddressFamily override.
 */
using System;
using System.Threading;
using TorlaNex.RocketBoy.Client.Networking;
using Xunit;
using static TorlaNex.RocketBoy.Tests.Loopback;

namespace TorlaNex.RocketBoy.Tests
{
	/// <summary>
	/// These tests set IPv6Detection's shared probe addresses, so they stay in one class.
	/// </summary>
	public class AddressFamilyTests
	{
		[Theory]
		[InlineData("127.0.0.1", "::1", IPv6SupportType.IPv4and6)]
		[InlineData("127.0.0.1", "unresolvable.invalid", IPv6SupportType.IPv4)]
		[InlineData("unresolvable.invalid", "::1", IPv6SupportType.IPv6)]
		[InlineData("unresolvable.invalid", "unresolvable.invalid", IPv6SupportType.None)]
		public void ProbeResultsMapToSupportType(string ipv4Probe, string ipv6Probe, IPv6SupportType expected)
		{
			IPv6Detection.IPv4ProbeAddress = ipv4Probe;
			IPv6Detection.IPv6ProbeAddress = ipv6Probe;
			Assert.Equal(expected, IPv6Detection.GetCurrentIpVersion());
		}

		[Fact]
		public void ConnectTakesTheSocketFamilyFromProbeOrOverride()
		{
			var server = StartServer(out int port);
			// Without an override the probes decide; on a dual-stack host DualStackClient takes
			// IPv6 sockets, so it reaches ::1.
			IPv6Detection.IPv4ProbeAddress = "127.0.0.1";
			IPv6Detection.IPv6ProbeAddress = "::1";
			var dual = new DualStackClient();
			// The override replaces the probe result for this client only.
			var ipv6 = new AsyncTcpClient { GetSupportedAddressFamily = () => IPv6SupportType.IPv6 };
			var ipv4 = new AsyncTcpClient { GetSupportedAddressFamily = () => IPv6SupportType.IPv4 };
			int errors = 0;
			ipv4.OnError = e => Interlocked.Increment(ref errors);
			try
			{
				dual.Connect("::1", port);
				ipv6.Connect("::1", port);
				// An IPv4 socket cannot reach ::1, so this connect raises OnError and the client
				// stays disconnected.
				ipv4.Connect("::1", port);
				// A non-empty session means the handshake with the loopback server completed.
				Assert.True(WaitFor(() => dual.session != Guid.Empty && ipv6.session != Guid.Empty));
				Assert.True(WaitFor(() => Volatile.Read(ref errors) > 0));
				Assert.False(ipv4.isConnected);
			}
			finally
			{
				dual.Stop();
				ipv6.Stop();
				ipv4.Stop();
				server.Stop();
			}
		}
	}
}
