/*
 * Shows one mailbox item as a button whose click raises ButtonPressed. SetData and SetParent may
 * come in either order: SetData stores the artikul and count, while SetParent creates the prefab
 * on its first call and moves it on later calls. Each ends in Show, which fills the labels once
 * both exist. Dispose destroys the object and drops subscribers.
 */
using System;
using HudSystem;
using InventoryModule;
using NguiTools;
using UnityEngine;

namespace MarketModule
{
	/// <summary>
	/// A mailbox item's view (prefab UIPostItem, named "Post" and the artikul id): made when it gets
	/// its parent, it shows the data set last; a click raises ButtonPressed.
	/// </summary>
	public class PostItemView : IDisposable
	{
		private PostItemHierarchy hierarchy_;
		private ArtikulsEntries artikul_;
		private int value_;

		public event Action ButtonPressed;

		public void SetData(ArtikulsEntries artikul, int value, int ctime)
		{
			artikul_ = artikul;
			value_ = value;
			Show();
		}

		public void SetParent(Transform parent, UIScrollView scrollView)
		{
			if (hierarchy_ == null)
			{
				PrefabsManagerNGUI prefabsManager;
				Shared.Get(out prefabsManager, (int) GameContext.Game);
				prefabsManager.Load(PrefabHolders.MarketPrefabsHolder);
				hierarchy_ = prefabsManager.InstantiateNGUIIn<PostItemHierarchy>(PrefabNamesNGUI.UIPostItem, parent.gameObject);
				hierarchy_.takeLabel.text = Localisations.Get(LangMap.uiPostTake);
				ButtonSet.Up(hierarchy_.GetComponent<UIButton>(), () => ButtonPressed.SafeInvoke(), ButtonSetGroup.InWindow);
			}
			else
			{
				// Passing false keeps the object's local position under the new parent rather than
				// its world position.
				hierarchy_.transform.SetParent(parent, false);
			}
			Show();
		}

		public void Dispose()
		{
			ButtonPressed = null;
			if (hierarchy_ != null)
			{
				UnityEngine.Object.Destroy(hierarchy_.gameObject);
				hierarchy_ = null;
			}
		}

		private void Show()
		{
			// Until both the object and the data exist there is nothing to fill; whichever call
			// comes second fills the labels.
			if (hierarchy_ == null || artikul_ == null)
			{
				return;
			}
			hierarchy_.gameObject.name = "Post" + artikul_.id;
			hierarchy_.title.text = artikul_.title;
			hierarchy_.count.text = "x" + value_;
		}
	}
}
