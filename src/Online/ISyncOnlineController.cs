/*
 * Shared object that sends a sync request with a reason string and raises an event carrying the
 * AMF response.
 */
namespace Online
{
	using System;

	public interface ISyncOnlineController : ISharedObject
	{
        event Action<AmfArgs> SyncPlayerResponseRecieved;
        void SendSync(string reason);
    }
}
