/*
 * Registers handlers for three pushed server commands and re-raises each decoded message as a
 * typed event.
 */
using System;
using Online;
using RemoteDataModule;

namespace RemoteDataModule
{
	public class LootPrivListener : OnlineMessengerApi
	{
		public event Action<PrivDropCreateMessage> PrivDropCreateMessageReceived;
		public event Action<PrivLootItemMessage> PrivLootItemMessageReceived;
		public event Action<PrivDropItemMessage> PrivDropItemMessageReceived;

		public override void Init()
		{
			// PrivLootOnline also registers a handler under this same command name.
			AddCommandHandler<PrivDropCreateMessage>("priv_drop_create", message =>
			{
				PrivDropCreateMessageReceived.SafeInvoke(message);
			});
			AddCommandHandler<PrivLootItemMessage>("priv_loot_item", message =>
			{
				PrivLootItemMessageReceived.SafeInvoke(message);
			});
			AddCommandHandler<PrivDropItemMessage>("priv_drop_item", message =>
			{
				PrivDropItemMessageReceived.SafeInvoke(message);
			});
		}
	}
}
