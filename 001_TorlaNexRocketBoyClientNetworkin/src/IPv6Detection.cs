using System;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using TorlaNex.RocketBoy.Contracts;

namespace TorlaNex.RocketBoy.Client.Networking
{
    public static class IPv6Detection
    {
        /// <summary>
        /// Pings public DNS resolvers over each family with a 5 ms timeout. Only an exception
        /// counts as failure; a timed-out reply still counts as success.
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
                        ping.Send("2001:4860:4860::8888", 5);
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
                        ping.Send("8.8.8.8", 5);
                    }
                    ApplicationLogger.Log("IPv4 ping OK");
                    ipv4 = true;
                }
                catch(Exception e)
                {
                    ApplicationLogger.Log("IPv4 ping FAILED");
                    ApplicationLogger.LogException(e);
                }
                // Maps the two probe results to a support type. If neither probe succeeds, the
                // result is None.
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
