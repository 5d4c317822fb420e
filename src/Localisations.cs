/*
 * Resolves string keys to translated text by trying an assignable Getter delegate first and then a
 * dictionary of embedded translations loaded from a JSON resource. Init must run before embedded
 * lookups can succeed. It picks the language from OverrideLang, then a saved "lang" option, then
 * the system language matched against a language map. It then fills the dictionary once. Dispose
 * drops the dictionary, so a later Init picks the language and reloads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SolleTo;
using GameOptionsModule;

public class Localisations
{
	[Serializable]
	public class LangId
	{
		public int unityLangId;
		public int embeddedLangId;
		public string target;
		public string title;
	}

	[Serializable]
	public class LangIdMap 
	{
		public LangId[] map;
	}
	
	#region Public API METHODS
	public const string EMBEDDED_LANG_FILENAME = "langs/embeddedLang_{0}";

	#region GETTERS
	public delegate bool Translate(string key, out string translation);

	public static event Action GetterChanged;

	private static Translate getter_;

	///<summary>Установить или получить функтор-геттер для перевода строковых ключей</summary>
	public static Translate Getter 
	{
		get 
		{ 
			return getter_; 
		}

		set 
		{ 
			getter_ = value;
			// Subscribers are notified on every assignment, including when the getter is set to
			// null.
			GetterChanged.SafeInvoke();
		}
	}

	public static string Lang {get; private set;}
	#endregion

	///<summary>Очистить коллекцию обязательных локализуемых ресурсов.</summary>
	public static void Dispose()
	{
		if (embeddedLocs != null)
		{
			embeddedLocs.Clear();
			embeddedLocs = null;
		}		
	}

	public static string Get(string key, bool silent = false)
	{
		string translation;
		// A hit from the Getter delegate shadows any embedded text for the same key.
		if (getter_ != null && getter_(key, out translation))
			return translation;

		if (embeddedLocs != null && embeddedLocs.TryGetValue(key, out translation))
			return translation;

		if (!silent)
			Log.Warning("Unable to find localisation for {0}", key);

		//Если локализация не найдена, возвращаем ключ.
		return key;
	}

	//Initializes fallback embedded locs.
	public static Dictionary<string, string> embeddedLocs;
	public static string OverrideLang = null;

	public static void Init()
	{
		// Guarded by the dictionary being null, so changing OverrideLang after Init has no effect
		// until Dispose runs.
		if (embeddedLocs == null)
		{
			if (OverrideLang != null)
				Lang = OverrideLang;
			else
			{
				var val = GameOptionsController.LoadLocalValue("lang");
				Lang = !string.IsNullOrEmpty(val)
					? val
					: GetDafaultLanguage();
			}

			embeddedLocs = new Dictionary<string, string>();
			FillEmbedded();
		}
	}

	private static void FillEmbedded()
	{
		try
		{
			// For example, with Lang "ru" the resource path becomes "langs/embeddedLang_ru".
			string enkey = string.Format(EMBEDDED_LANG_FILENAME, Lang);
			TextAsset json = Resources.Load<TextAsset>( enkey );
			// A missing asset or bad JSON throws here and is only logged, leaving the dictionary
			// empty. A duplicate id makes Add throw, which stops filling at that entry.
			var map = JsonUtility.FromJson<EmbeddedLocalizationsMap>(json.text);
			foreach (var obj in map.objects)
				embeddedLocs.Add(obj.id, obj.text);
		}
		catch (Exception e)
		{
			if (CompileConstants.EDITOR)
				Log.Info("Unable to load embedded lang map:" + e);
			else
				Log.Error("Unable to load embedded lang map:" + e);
		}
	}

	private static string GetDafaultLanguage()
	{
		LangId defaultLang;
		LangIdMap langMapObj;
		try
		{
			var json            = Resources.Load<TextAsset>("languagesMap");
			langMapObj          = JsonUtility.FromJson<LangIdMap>(json.text);
			// An empty map also throws here and so uses the hard-coded fallback map.
			defaultLang         = langMapObj.map[0];
		}
		catch (Exception e)
		{
			if (Application.isPlaying)
			{
				Log.Error("Unable to load lang map. Using default!");
				Log.Exception(e);
			}

			langMapObj = new LangIdMap
			{
				map = new[] {
					new LangId
					{
						title            = "Default",
						target           = "en"
					},
					new LangId
					{
						title            = "Russian",
						target           = "ru"
					}
				}
			};
			defaultLang = langMapObj.map[0];
		}

		// Returns the first entry whose unityLangId equals the system language. Otherwise it
		// returns the last entry titled "Default", or else the first entry. Fallback entries leave
		// unityLangId at 0.
		foreach (var langId in langMapObj.map)
		{
			if (langId.title == "Default")
				defaultLang = langId;

			if (langId.unityLangId == (int) Application.systemLanguage)
				return langId.target;
		}

		return defaultLang.target;
	}
	#endregion
}
