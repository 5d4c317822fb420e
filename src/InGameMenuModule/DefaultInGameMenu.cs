using System.Collections.Generic;
using System.Linq;
using GameOptionsModule;
using GuiElementsModule;
using HudSystem;
using UnityEngine;
using WindowsModule;

namespace InGameMenuModule
{
	/// <summary>
	/// The in-game menu window: one button per player option, by id, named "Option" and the id.
	/// A toggle option's button switches it and shows On or Off. Reposition makes each button
	/// follow its option's state: hidden, greyed and inert, or active.
	/// </summary>
	public class DefaultInGameMenu : GameWindow
	{
		private readonly GameOptionsController options_;
		private readonly UIGrid grid_;
		private readonly Dictionary<int, UIButton> buttons_ = new Dictionary<int, UIButton>();

		public DefaultInGameMenu()
		{
			Shared.Get(out options_);
			prefabsManager.Load(PrefabHolders.InGameMenu);

			var content = new GameObject("InGameMenu", typeof(UIWidget));
			content.layer = Conteiner.layer;
			SetContent(content.transform);
			grid_ = content.AddComponent<UIGrid>();
			grid_.arrangement = UIGrid.Arrangement.Vertical;
			grid_.cellHeight = 70;

			foreach (var option in GameOptionsContentMap.PlayerSetups.Values.OrderBy(o => o.id))
			{
				var id = option.id;
				var button = prefabsManager.InstantiateNGUIIn<UIButton>(PrefabNamesNGUI.UIMenuButtonGreen, content);
				button.gameObject.name = "Option" + id;
				ButtonSet.Up(button, () => HandleClick(id), ButtonSetGroup.InWindow);
				buttons_.Add(id, button);
			}
		}

		public void Reposition()
		{
			foreach (var pair in buttons_)
			{
				var option = GameOptionsContentMap.PlayerSetups[pair.Key];
				var button = pair.Value;
				button.gameObject.SetActive(option.state != OptionState.Hidden);
				var active = option.state == OptionState.Active;
				ButtonsUtil.ChangeVisualState(button, active);
				button.enabled = active;
				var title = Localisations.Get(option.title, true);
				button.GetComponentInChildren<UILabel>(true).text = option.type == PlayerSetupsEntries.TOGGLE
					? title + ": " + (option.BoolValue ? "On" : "Off")
					: title;
			}
			grid_.repositionNow = true;
		}

		public override void Dispose()
		{
			buttons_.Clear();
			base.Dispose();
		}

		/// <summary>
		/// A toggle switches; an option without a range is a button, whose handlers each click calls
		/// (its value flips).
		/// </summary>
		private void HandleClick(int id)
		{
			var option = GameOptionsContentMap.PlayerSetups[id];
			if (option.type == PlayerSetupsEntries.TOGGLE || option.value_min == option.value_max)
			{
				options_.Toggle(id);
			}
			Reposition();
		}
	}
}
