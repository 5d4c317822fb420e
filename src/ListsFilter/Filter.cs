namespace ListsFilter
{
    /// <summary>
    /// One filter of a list: Check keeps the items of its category, Search those that match a
    /// searched text; Title names its button.
    /// </summary>
    public abstract class Filter<T>
    {
        public string Title;

        public abstract bool Check(T item);

        public virtual bool Search(T item, string text)
        {
            return false;
        }
    }
}
