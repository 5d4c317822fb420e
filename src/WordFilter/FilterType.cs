/*
 * Word filter kinds valued 0 to 3, with separate denied-symbol kinds for chat and nicknames.
 */
namespace WordFilter
{
    public enum FilterType
    {
        DeniedWords = 0,
        AllowedSymbols = 1,
        ChatDeniedSymbols = 2,
        NickDeniedSymbols = 3,
    }
}
