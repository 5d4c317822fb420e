/*
 * Lists the connection kinds and a factory contract that pairs a ConnectionType with the
 * IOnlineMessenger it returns.
 */
using System;
using SolleTo.Infrastructure;
using JetBrains.Annotations;
using UnityEngine;
namespace Online
{
    public enum ConnectionType
    {
        TcpIp,
        Udp,
        Http,
    }

    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public interface IOnlineMessengerFabric
    {
        ConnectionType Type { get; }
        IOnlineMessenger GetMessenger();
    }
}
