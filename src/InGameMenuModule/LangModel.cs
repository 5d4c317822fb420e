/*
 * Serializable records describe language choices, each with flag, text and two integer switches.
 * LangModel holds the selected language and derives a VK flag and an icon path from it.
 */
using GameOptionsModule;
using UnityEngine;

namespace InGameMenuModule
{
	[System.Serializable]
	public class LangEntry
	{
		public string flag;

		public string lang;

		public string text;

		public int useVk;

		public int useTelegram;
	}

	[System.Serializable]
	public class LangList
	{
		public LangEntry[] list;
	}

	public class LangModel : SharedObject
	{
		public LangSelectEntries currentLang;

		public string nextLanguage;

		public bool useVk
		{
			get
			{
				if (currentLang == null)
				{
					return false;
				}
				// True only for the lang_id "ru"; any other id gives false.
				return currentLang.lang_id == "ru";
			}
		}

		public string GetCurrentLangIcon()
		{
			// An empty string means no icon, either because no language is selected or because its
			// icon path is null or empty.
			if (currentLang == null || string.IsNullOrEmpty(currentLang.GetFullIconPath()))
			{
				return string.Empty;
			}
			return currentLang.GetFullIconPath();
		}
	}
}
