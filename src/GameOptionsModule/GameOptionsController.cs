using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace GameOptionsModule
{
	/// <summary>
	/// The player's options. Values kept on this device (such as the chosen language) are read with
	/// LoadLocalValue; an option's value is kept the same way under "option_" and its id. Handlers
	/// of an option (toggle handlers with its value as a bool, numeric ones with the number) are
	/// called with its value when added (toggle handlers only for a toggle option) and after each
	/// change.
	/// </summary>
	public class GameOptionsController : SharedObject
	{
		private const string KEY_PREFIX = "option_";

		private readonly Dictionary<int, List<OptionToggledHandler>> toggleHandlers_ = new Dictionary<int, List<OptionToggledHandler>>();
		private readonly Dictionary<int, List<OptionNumericHandler>> numericHandlers_ = new Dictionary<int, List<OptionNumericHandler>>();

		public static string LoadLocalValue(string key)
		{
			return PlayerPrefs.GetString(key, null);
		}

		/// <summary>
		/// Each option starts from its kept value, or the table's.
		/// </summary>
		public override void Init()
		{
			if (GameOptionsContentMap.PlayerSetups == null)
			{
				return;
			}
			foreach (var option in GameOptionsContentMap.PlayerSetups.Values)
			{
				float kept;
				var text = LoadLocalValue(KEY_PREFIX + option.id);
				option.NumberValue = text != null && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out kept)
					? kept
					: option.value;
			}
		}

		public override void Dispose()
		{
			toggleHandlers_.Clear();
			numericHandlers_.Clear();
		}

		public bool TryGet(int id, out PlayerSetupsEntries option)
		{
			option = null;
			return GameOptionsContentMap.PlayerSetups != null && GameOptionsContentMap.PlayerSetups.TryGetValue(id, out option);
		}

		public void AddHandler(int id, OptionToggledHandler handler)
		{
			List<OptionToggledHandler> handlers;
			if (!toggleHandlers_.TryGetValue(id, out handlers))
			{
				handlers = new List<OptionToggledHandler>();
				toggleHandlers_.Add(id, handlers);
			}
			handlers.Add(handler);
			PlayerSetupsEntries option;
			if (TryGet(id, out option) && option.type == PlayerSetupsEntries.TOGGLE)
			{
				handler(option.BoolValue);
			}
		}

		public void AddHandler(int id, OptionNumericHandler handler)
		{
			List<OptionNumericHandler> handlers;
			if (!numericHandlers_.TryGetValue(id, out handlers))
			{
				handlers = new List<OptionNumericHandler>();
				numericHandlers_.Add(id, handlers);
			}
			handlers.Add(handler);
			PlayerSetupsEntries option;
			if (TryGet(id, out option))
			{
				handler(option.NumberValue);
			}
		}

		public void RemoveHandler(OptionToggledHandler handler)
		{
			foreach (var handlers in toggleHandlers_.Values)
			{
				handlers.Remove(handler);
			}
		}

		public void RemoveHandler(OptionNumericHandler handler)
		{
			foreach (var handlers in numericHandlers_.Values)
			{
				handlers.Remove(handler);
			}
		}

		public void SetValue(int id, bool value)
		{
			SetValue(id, value ? 1f : 0f);
		}

		/// <summary>
		/// Keeps the value on the device and calls the option's handlers; an unknown id is ignored.
		/// </summary>
		public void SetValue(int id, float value)
		{
			PlayerSetupsEntries option;
			if (!TryGet(id, out option) || option.NumberValue == value)
			{
				return;
			}
			option.NumberValue = value;
			PlayerPrefs.SetString(KEY_PREFIX + id, value.ToString(CultureInfo.InvariantCulture));
			PlayerPrefs.Save();
			List<OptionToggledHandler> handlers;
			if (toggleHandlers_.TryGetValue(id, out handlers))
			{
				foreach (var handler in handlers.ToArray())
				{
					handler(option.BoolValue);
				}
			}
			List<OptionNumericHandler> numericHandlers;
			if (numericHandlers_.TryGetValue(id, out numericHandlers))
			{
				foreach (var handler in numericHandlers.ToArray())
				{
					handler(option.NumberValue);
				}
			}
		}

		public void Toggle(int id)
		{
			PlayerSetupsEntries option;
			if (TryGet(id, out option))
			{
				SetValue(id, !option.BoolValue);
			}
		}
	}
}
