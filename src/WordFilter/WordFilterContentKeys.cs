/*
 * Key names that WordFilterSettingsEntries uses to read its settings. They stay null until
 * Deserialize assigns them, so WordFilterContentMap calls it before reading the settings. Each key
 * string equals its field name.
 */
namespace WordFilter
{
    public class WordFilterContentKeys
    {
		public static string wordFilterAllowedSymbols = null;
		public static string wordFilterDeniedWords = null;
		public static string wordReplacementSymbol = null;
		public static string wordFilterChatDeniedSymbols = null;
		public static string wordFilterNickDeniedSymbols = null;
		public static string word_filter_settings = null;

        public static void Deserialize()
        {
			wordFilterAllowedSymbols = "wordFilterAllowedSymbols"; 
			wordFilterDeniedWords = "wordFilterDeniedWords"; 
			wordReplacementSymbol = "wordReplacementSymbol"; 
			wordFilterChatDeniedSymbols = "wordFilterChatDeniedSymbols"; 
			wordFilterNickDeniedSymbols = "wordFilterNickDeniedSymbols"; 
			word_filter_settings = "word_filter_settings"; 
        }
    }
}
