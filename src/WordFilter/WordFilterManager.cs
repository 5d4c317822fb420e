/*
 * Loads word filter lists and applies them to chat messages and nicknames. When data has loaded,
 * OnDataLoaded reads file names from the settings entry and queues one text file per list with the
 * files manager. Each parse callback fills its list when that file arrives. Until a list is set,
 * the matching check or validate method returns its input unchanged (or false), so callers get no
 * filtering rather than an error. All replacements use the first character of the configured
 * replacement symbol.
 */
using SolleTo.Infrastructure.FileSystem;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SolleTo.Content;

namespace WordFilter
{
    public class WordFilterManager : SharedObject
    {
        public List<string> deniedWords { get; private set; }
        public List<string> allowedSymbols { get; private set; }
        public List<string> chatDeniedSymbols { get; private set; }
        public List<string> nickDeniedSymbols { get; private set; }

        private FilesManager filesManager_;

        private char replacementSymbol_;

        public override void OnDataLoaded()
        {
            GetSharedObject(out filesManager_);

            var replacementSymbol = WordFilterContentMap.WordFilterSettings.wordReplacementSymbol;
            // An empty setting gives '\0', which then appears in replaced text where a visible
            // symbol would be.
            replacementSymbol_ = replacementSymbol.Length <= 0 ? '\0' : replacementSymbol[0];

            LoadProjectFile(WordFilterContentMap.WordFilterSettings.wordFilterDeniedWords, ParseDeniedWords);
            LoadProjectFile(WordFilterContentMap.WordFilterSettings.wordFilterAllowedSymbols, ParseAllowedSymbols);
            LoadProjectFile(WordFilterContentMap.WordFilterSettings.wordFilterChatDeniedSymbols, ParseChatDeniedSymbols);
            LoadProjectFile(WordFilterContentMap.WordFilterSettings.wordFilterNickDeniedSymbols, ParseNickDeniedSymbols);
        }

        private void LoadProjectFile(string name, System.Action<FileHolder> handler)
        {
            // A name that is absent from the project files is skipped without logging, and that
            // list stays null.
            if (SolleTo.Content.SolleToContentMap.ProjectFiles.TryGetValue(name, out var symbols))
            {
                var path = symbols.GetFullnamePath();
                if (string.IsNullOrEmpty(path))
                {
                    Log.Error(string.Format("No file '{0}' founded!", name));
                    return;
                }

                // The handler runs later, when the load task finishes, so the lists fill in after
                // OnDataLoaded returns.
                filesManager_.AddLoadTask(path, FileType.Text, postHandler: handler, noDelete: true);
            }
        }

        private void ParseDeniedWords(FileHolder holder)
        {
            if (holder == null) return;
            // Splits on LF and CRLF and drops empty lines.
            deniedWords = new List<string>(holder.loadedText.Split(new string[] { "\n", "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries));
            deniedWords.Distinct();
            // Sorts the longest words first, so a phrase such as "ab cd" is masked before "ab"
            // alone could break it up. List.Sort is not stable, so words of equal length may
            // change order.
            deniedWords.Sort((a, b) =>
            {
                if (a.Length < b.Length)
                    return 1;
                else if (a.Length > b.Length)
                    return -1;
                else
                    return 0;
            });
        }

        private void ParseAllowedSymbols(FileHolder holder)
        {
            if (holder == null) return;
            allowedSymbols = SymbolsUtils.ParseSymbols(holder.loadedText);
            // Space is always allowed, so FilterSymbols never replaces spaces.
            allowedSymbols.Add(" ");
        }

        private void ParseChatDeniedSymbols(FileHolder holder)
        {
            if (holder == null) return;
            chatDeniedSymbols = SymbolsUtils.ParseSymbols(holder.loadedText);
        }

        private void ParseNickDeniedSymbols(FileHolder holder)
        {
            if (holder == null) return;
            nickDeniedSymbols = SymbolsUtils.ParseSymbols(holder.loadedText);
            // Line breaks count as denied in nicknames even if the file lists neither.
            nickDeniedSymbols.Add("\r");
            nickDeniedSymbols.Add("\n");
        }

        public bool CheckNicknameContainsDeniedSymbold(string nickname)
        {
            if (nickDeniedSymbols == null) return false;
            return SymbolsUtils.CheckStringContainsSymbols(nickname, this.nickDeniedSymbols);
        }

        public string ValidateSymbolsNickname(string nickname)
        {
            if (nickDeniedSymbols == null) return nickname;
            return SymbolsUtils.RemoveSymbols(nickname, replacementSymbol_, nickDeniedSymbols);
        }

        public string ValidateSymbolsMessage(string message)
        {
            if (allowedSymbols == null) return message;
            return SymbolsUtils.FilterSymbols(message, replacementSymbol_, allowedSymbols);
        }

        public string ValidateDeniedWords(string message)
        {
            if (deniedWords == null) return message;
            for (int i = 0; i < deniedWords.Count; i++)
            {
                var word = deniedWords[i];
                // The word is escaped and wrapped in \b, so only whole words match, ignoring case.
                // With "ab" and '*', "Ab abc ab." becomes "** abc **.".
                var pattern = string.Format(@"\b{0}\b", Regex.Escape(word));
                // The mask has the same length as the word, so the message keeps its length.
                var replacement = new string(replacementSymbol_, word.Length);
                message = Regex.Replace(message, pattern, replacement, RegexOptions.IgnoreCase);
            }

            return message;
        }
    }
}
