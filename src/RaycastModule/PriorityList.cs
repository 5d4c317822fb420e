using System.Collections.ObjectModel;

namespace RaycastModule
{
    /// <summary>
    /// A list that keeps its items in order, the least first; equal items keep their order of adding.
    /// </summary>
    public class PriorityList<T> : Collection<T> where T : System.IComparable<T>
    {
        protected override void InsertItem(int index, T item)
        {
            index = Count;
            while (index > 0 && item.CompareTo(this[index - 1]) < 0)
            {
                index--;
            }
            base.InsertItem(index, item);
        }
    }
}
