/*
 * Turns the server commands "linked_player" and "linked_account" into typed messages and raises
 * each as an event for subscribers.
 */
using System;

namespace RemoteDataModule
{
	public class AccountLinkListener : Online.OnlineMessengerApi
	{
		public event Action<LinkedPlayerMessage> LinkedPlayerMessageReceived;

		public event Action<LinkedAccountMessage> LinkedAccountMessageReceived;

		public override void Init()
		{
			AddCommandHandler<LinkedPlayerMessage>("linked_player", message => LinkedPlayerMessageReceived.SafeInvoke(message));
			AddCommandHandler<LinkedAccountMessage>("linked_account", message => LinkedAccountMessageReceived.SafeInvoke(message));
		}
	}
}
