/*
 * Settings entry that names the project file for each filter list and holds the replacement
 * symbol. The field initializers and the TryGetString fallbacks hold the same defaults, so a value
 * is the same whether or not its key is present.
 */
using SolleTo.Content;

namespace WordFilter
{
	public class WordFilterSettingsEntries : ContentItem
	{
		public string wordFilterAllowedSymbols = "chatAllowedSymbols";
		public string wordFilterDeniedWords = "chatDeniedWords";
		/// <summary>
		/// WordFilterManager uses only the first character; an empty value yields '\0'.
		/// </summary>
		public string wordReplacementSymbol = "*";
		public string wordFilterChatDeniedSymbols = "chatDeniedSymbols";
		public string wordFilterNickDeniedSymbols = "nickDeniedSymbols";

		public override void Deserialize()
		{
			wordFilterAllowedSymbols = TryGetString(WordFilterContentKeys.wordFilterAllowedSymbols, "chatAllowedSymbols");
			wordFilterDeniedWords = TryGetString(WordFilterContentKeys.wordFilterDeniedWords, "chatDeniedWords");
			wordReplacementSymbol = TryGetString(WordFilterContentKeys.wordReplacementSymbol, "*");
			wordFilterChatDeniedSymbols = TryGetString(WordFilterContentKeys.wordFilterChatDeniedSymbols, "chatDeniedSymbols");
			wordFilterNickDeniedSymbols = TryGetString(WordFilterContentKeys.wordFilterNickDeniedSymbols, "nickDeniedSymbols");
			base.Deserialize();
		}
    }
}
