/*
 * Levels of IP support; IPv6 and IPv4and6 make the dual-stack client open IPv6 sockets.
 */
namespace TorlaNex.RocketBoy.Client.Networking {
	public enum IPv6SupportType {
		None = 0,
		IPv4 = 1,
		IPv6 = 2,
		IPv4and6 = 3
	}
}
