/*
 * UDP address kinds (Url, IPv4, IPv6) and a first-step status in which Undefined is 0.
 */
using System.Net.Sockets;
using SolleTo.Infrastructure;
using Online;

namespace UdpConnectionModule
{
    public enum UdpConnectionType
    {
        Url,
        Ipv4,
        Ipv6
}

    public enum UdpFirstStepStatus
    {
        Undefined = 0,
        Passed = 1,
        Failed = 2,
    }
}
