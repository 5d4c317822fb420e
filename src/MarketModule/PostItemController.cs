/*
 * Wraps one mail-storage message in a PostItemView and lets the player claim it. The claim checks
 * inventory space before asking the network market manager to take the mail.
 */
using System;
using InventoryModule;
using MarketOnlineModule;
using PopUpModule;
using RemoteData;

namespace MarketModule
{
	public class PostItemController : IDisposable
	{
		public MailStorageItemMessage Message { get; private set; }

		private PostItemView postItemView_;

		public PostItemController(MailStorageItemMessage message)
		{
			postItemView_ = new PostItemView();
			postItemView_.ButtonPressed += OnButtonPressed;

			SetData(message);
		}

		private void OnButtonPressed()
		{
			// Messages whose objectId has no artikul entry are ignored.
			if (!InventoryContentMap.Artikuls.TryGetValue(Message.objectId, out ArtikulsEntries artikulEntry))
			{
				return;
			}

			Shared.Get(out InventoryRequirementUtils inventoryRequirementUtils);

			int slotsNeeded = inventoryRequirementUtils.GetAmountOfSlotsNeededForItem(artikulEntry, Message.value, new char[] { 'p', 'b' });
			// A positive result is the number of slots still missing. It is shown to the player,
			// and no request is sent.
			if (slotsNeeded > 0)
			{
				Shared.Get(out PopUpManager popUpManager);
				popUpManager.AddMessage(string.Format(Localisations.Get("UI_NotEnoughFreeSlots"), slotsNeeded));
				return;
			}

			Shared.Get(out NetworkMarketManager networkMarketManager);
			networkMarketManager.SendTakeMail(Message.itemId);
		}

		public void SetData(MailStorageItemMessage message)
		{
			// The message is stored even when its objectId is unknown. In that case the view keeps
			// its previous content.
			Message = message;
			if (InventoryContentMap.Artikuls.TryGetValue(Message.objectId, out ArtikulsEntries artikulEntry))
			{
				postItemView_.SetData(artikulEntry, Message.value, Message.ctime);
			}
		}

		public void SetParent(UnityEngine.Transform parent, UIScrollView scrollView)
		{
			postItemView_.SetParent(parent, scrollView);
		}

		public void Dispose()
		{
			// The handler is unsubscribed before the view is disposed.
			postItemView_.ButtonPressed -= OnButtonPressed;
			postItemView_.Dispose();
		}
	}
}
