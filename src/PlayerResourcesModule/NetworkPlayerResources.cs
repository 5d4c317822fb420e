using System;

namespace PlayerResourcesModule
{
    /// <summary>
    /// The health a used item gives a player, as the server tells it; the use-item messages that
    /// raise it wait for the resources issue.
    /// </summary>
    public class NetworkPlayerResources : SharedObject
    {
        public event Action<string, int> UseItemHealthReceived;
    }
}
