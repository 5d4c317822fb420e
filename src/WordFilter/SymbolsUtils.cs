/*
 * Character-level helpers for the word filter. ParseSymbols turns a string into a list of
 * one-character strings, and the other methods test or rewrite text against such a list.
 * FilterSymbols keeps only the listed characters, while RemoveSymbols replaces the listed
 * characters. Both produce exactly one output character per input character, so the length stays
 * the same.
 */
using System.Collections.Generic;
using System.Text;

namespace WordFilter
{
    public class SymbolsUtils
    {
        public static List<string> ParseSymbols(string data)
        {
            var symbols = new List<string>();
            for (var i = 0; i < data.Length; i++)
            {
                // Works per UTF-16 char, so a surrogate pair becomes two separate entries.
                symbols.Add(data[i].ToString());
            }
            return symbols;
        }

        public static bool CheckStringContainsSymbols(string text, List<string> symbols)
        {
            foreach (var symbol in symbols)
            {
                if (text.Contains(symbol))
                {
                    return true;
                }
            }
            return false;
        }
        public static string FilterSymbols(string text, char replace, List<string> symbols)
        {
            var stringBuilder = new StringBuilder(text.Length);

            for (int i = 0; i < text.Length; i++)
            {
                var symbol = text[i].ToString();
                // The lookup is linear in the list size for every character. For
                // FilterSymbols("a!b", '*', ["a","b"]), the result is "a*b".
                if (symbols.Contains(symbol))
                {
                    stringBuilder.Append(symbol);
                    continue;
                }

                stringBuilder.Append(replace);
            }

            return stringBuilder.ToString();
        }

        public static string RemoveSymbols(string text, char replace, List<string> symbols)
        {
            var stringBuilder = new StringBuilder(text.Length);

            for (int i = 0; i < text.Length; i++)
            {
                var symbol = text[i].ToString();
                if (symbols.Contains(symbol))
                {
                    stringBuilder.Append(replace);
                    continue;
                }

                stringBuilder.Append(symbol);
            }

            return stringBuilder.ToString();
        }
    }
}
