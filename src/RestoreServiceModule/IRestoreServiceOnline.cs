/*
 * Sends bind, forced bind and unbind requests with a service id and password, and raises events
 * for unbound, bound, forced-bound and another-profile replies.
 */
using RemoteData.Lua;
using System;

namespace RestoreServiceModule
{
	public interface IRestoreServiceOnline : ISharedObject
	{
		event Action UnboundReceived;
		event Action BoundSucceedReceived;
		event Action<BindPlayerMessage> AnotherProfileReceived;
		event Action BoundForcedReceived;
		
		void SendGameCenterBind(string serviceId, string password);
		void SendGameCenterBindForce(string serviceId, string password);
		void SendGameCenterUnbind();
	}
}
