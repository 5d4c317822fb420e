/*
 * Sends private-loot commands to the server and turns the replies into events. Pushed
 * "priv_drop_create" messages are forwarded as PrivDropCreateReceived. Chest-create requests and
 * loose-loot take requests are tracked in two pending lists, so a repeat for the same map object
 * or loot id is not sent while one is in flight. An entry leaves its list after the reply's event
 * has been raised. ClearCache, registered with the exceptions manager under 3202, empties both
 * lists.
 */
using System;
using System.Collections.Generic;
using ExceptionsModule;
using Online;
using RemoteDataModule;

namespace LootPrivModule
{
	public class PrivLootOnline : OnlineSessionMessengerApi
	{
		public event Action<PrivDropCreateMessage> PrivDropCreateReceived;

		public event Action<PrivLootTakeResponse> PrivLootTakeReceived;

		public event Action<PrivMapObjectLootCreateResponse, int, bool> PrivMapObjectLootCreateReceived;

		public event Action<PrivMapObjectLootTakeResponse> PrivMapObjectLootTakeReceived;

		private List<int> queuedLootIds_;

		private List<int> queuedmapObjectIds_;

		private ExceptionsManager exceptionsManager_;

		public override void Init()
		{
			AddCommandHandler<PrivDropCreateMessage>("priv_drop_create", GotPrivDropCreate);

			queuedLootIds_ = new List<int>();
			queuedmapObjectIds_ = new List<int>();

			Shared.Get(out exceptionsManager_);
			exceptionsManager_.AddHandler(ClearCache, 3202);
		}

		/// <summary>
		/// Empties both pending lists so that requests for those ids can be sent again.
		/// </summary>
		private bool ClearCache(ExceptionArgs args)
		{
			queuedLootIds_.Clear();
			queuedmapObjectIds_.Clear();

			return false;
		}

		public override void Dispose()
		{
			base.Dispose();
			RemoveCommandHandler("priv_drop_create");
			exceptionsManager_.RemoveHandler(ClearCache);
		}

		private void GotPrivDropCreate(PrivDropCreateMessage responce)
		{
			PrivDropCreateReceived.SafeInvoke(responce);
		}

		/// <summary>
		/// A second call for an object that is still pending returns at once, and its openWindow
		/// value is lost.
		/// </summary>
		public void SendMapObjectLootCreate(int mapObjectId, bool openWindow = false)
		{
			if (queuedmapObjectIds_.Contains(mapObjectId))
				return;

			queuedmapObjectIds_.Add(mapObjectId);

			Send(new PrivMapObjectLootCreateCommand(mapObjectId), (PrivMapObjectLootCreateResponse r) =>
			{
				HandlePrivMapObjectLootCreateResponce(r, mapObjectId, openWindow);
			});
		}

		private void HandlePrivMapObjectLootCreateResponce(PrivMapObjectLootCreateResponse responce, int mapObjectId,
			bool openWindow)
		{
			// The event is raised before the id is released, so a handler that requests the same
			// object again is still filtered out.
			PrivMapObjectLootCreateReceived.SafeInvoke(responce, mapObjectId, openWindow);
			if (queuedmapObjectIds_.Contains(mapObjectId))
				queuedmapObjectIds_.Remove(mapObjectId);
		}

		public void SendMapObjectLootTake(int[] lootIds, int dropId)
		{
			if (lootIds != null && lootIds.Length > 0)
			{
				// Chest takes are not tracked as pending. The event's current subscribers are
				// captured as the callback, so handlers added after this send are not called for
				// the reply.
				Send(new PrivMapObjectLootTakeCommand(lootIds, dropId), PrivMapObjectLootTakeReceived);
			}
		}

		/// <summary>
		/// Sends only ids that are positive and not already pending, and sends nothing if none
		/// remain. Example: pending {3} and input [3, 4, 0, 4] sends [4], because 3 is pending, 0
		/// is not positive and the second 4 is pending by then.
		/// </summary>
		public void SendLootTake(int[] lootIds)
		{
			List<int> lootList = new List<int>();

			for (var i = 0; i < lootIds.Length; i++)
			{
				int id = lootIds[i];
				bool got = false;
				for (int j = 0; j < queuedLootIds_.Count; ++j)
				{
					if (id == queuedLootIds_[j])
					{
						got = true;
						break;
					}
				}
				if (!got && id > 0)
				{
					queuedLootIds_.Add(id);
					lootList.Add(id);
				}
			}

			if (lootList.Count > 0)
			{
				int[] lootsArrayToSend = lootList.ToArray();
				Send(new PrivLootTakeCommand(lootsArrayToSend), (PrivLootTakeResponse responce) =>
				{
					HandleLootTakeResponce(responce, lootsArrayToSend);
				});
			}
		}

		/// <summary>
		/// Releases exactly the ids this request sent, after listeners have run.
		/// </summary>
		private void HandleLootTakeResponce(PrivLootTakeResponse responce, int[] lootIds)
		{
			PrivLootTakeReceived.SafeInvoke(responce);
			
			for (int i = 0; i < lootIds.Length; i++)
			{
				if (queuedLootIds_.Contains(lootIds[i]))
					queuedLootIds_.Remove(lootIds[i]);
			}
		}
	}
}
