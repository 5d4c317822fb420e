/// <summary>
/// Localised texts read from their keys: "key".Special&lt;string&gt;() is the key's text,
/// "key".Special&lt;string, int&gt;(n) the text formatted with n.
/// </summary>
public static class LocalisationsSpecial
{
    public static T Special<T>(this string key)
    {
        return (T) (object) Localisations.Get(key);
    }

    public static T Special<T, TArg>(this string key, TArg arg)
    {
        return (T) (object) string.Format(Localisations.Get(key), arg);
    }
}
