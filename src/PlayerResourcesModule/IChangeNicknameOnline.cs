/*
 * Shared object that sends a use-item request for a slot id and raises events for the response and
 * player messages.
 */
using RemoteData;
using System;

namespace PlayerResourcesModule
{
	public interface IChangeNicknameOnline : ISharedObject
	{
		event Action<UseItemResponse> UseItemResponceReceived;
		event Action<PlayerUseItemMessage> PlayerUseItemReceived;

		void SendUseItem(string slotId);
	}
}
