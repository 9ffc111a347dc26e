/*
 * Decides which IP families this machine can reach by pinging one IPv6 and one IPv4 probe address,
 * each with a 5 ms timeout, and combines the two results into an IPv6SupportType.
 * AsyncTcpClient.Start uses it to choose the socket family when no GetSupportedAddressFamily
 * callback is set. Each outcome is written through ApplicationLogger, and no exception leaves the
 * method.
 */
using System;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using TorlaNex.RocketBoy.Contracts;

namespace TorlaNex.RocketBoy.Client.Networking
{
    public static class IPv6Detection
    {
        /// <summary>
        /// The addresses GetCurrentIpVersion pings; the defaults are public DNS resolvers.
        /// </summary>
        public static string IPv6ProbeAddress { get; set; } = "2001:4860:4860::8888";
        public static string IPv4ProbeAddress { get; set; } = "8.8.8.8";
        /// <summary>
        /// Runs both probes in sequence on the calling thread, so it blocks until each Send returns
        /// or throws.
        /// </summary>
        public static IPv6SupportType GetCurrentIpVersion()
        {
            try
            {
                bool ipv6 = false;
                bool ipv4 = false;
                try
                {
                    using (Ping ping = new Ping())
                    {
                        // A probe counts as passed whenever Send returns without throwing; the
                        // reply it returns is not examined.
                        ping.Send(IPv6ProbeAddress, 5);
                    }
                    ApplicationLogger.Log("IPv6 ping OK");
                    ipv6 = true;
                }
                catch(Exception e)
                {
                    ApplicationLogger.Log("IPv6 ping FAILED");
                    ApplicationLogger.LogException(e);
                }
                try
                {
                    using (Ping ping = new Ping())
                    {
                        ping.Send(IPv4ProbeAddress, 5);
                    }
                    ApplicationLogger.Log("IPv4 ping OK");
                    ipv4 = true;
                }
                catch(Exception e)
                {
                    ApplicationLogger.Log("IPv4 ping FAILED");
                    ApplicationLogger.LogException(e);
                }
                // Both probes passing gives IPv4and6, a single pass gives that family, and none
                // gives None.
                if (ipv4 && ipv6)
                {
                    return IPv6SupportType.IPv4and6;
                }
                else if (!ipv4 && ipv6)
                {
                    return IPv6SupportType.IPv6;
                }
                else if (ipv4 && !ipv6)
                {
                    return IPv6SupportType.IPv4;
                }
                else return IPv6SupportType.None;
            }
            catch(Exception e)
            {
                ApplicationLogger.LogException(e);
                return IPv6SupportType.None;
            }
        }
    }
}
