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
	/// A toggle option's button switches it and shows On or Off; a number's shows its value, and
	/// its Less and More buttons step it by one within its range. Reposition makes each button
	/// follow its option's state: hidden, greyed and inert, or active; it runs as the menu opens.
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
				if (option.type != PlayerSetupsEntries.TOGGLE && option.value_min != option.value_max)
				{
					AddStep(button, id, "Less", -1f);
					AddStep(button, id, "More", 1f);
				}
			}
			ViewChanged += (sender, args) =>
			{
				if (Visible)
				{
					Reposition();
				}
			};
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
					: option.value_min == option.value_max ? title : title + ": " + option.NumberValue.ToString("0.#");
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

		/// <summary>
		/// A button beside a number's that changes it by the step, kept within its range.
		/// </summary>
		private void AddStep(UIButton row, int id, string name, float step)
		{
			var button = prefabsManager.InstantiateNGUIIn<UIButton>(PrefabNamesNGUI.UIMenuButtonGreen, row.gameObject);
			button.gameObject.name = name;
			button.transform.localPosition = new Vector3(step * 170f, 0f, 0f);
			button.GetComponent<UISprite>().width = 70;
			button.GetComponent<UILabel>().text = step < 0f ? "-" : "+";
			ButtonSet.Up(button, () =>
			{
				var option = GameOptionsContentMap.PlayerSetups[id];
				options_.SetValue(id, Mathf.Clamp(option.NumberValue + step, option.value_min, option.value_max));
				Reposition();
			}, ButtonSetGroup.InWindow);
		}
	}
}
