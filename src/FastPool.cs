/*
 * Hands out items in list order and creates new ones only past the end; Reset rewinds the cursor
 * so the same instances are reused, while Clear drops them.
 */
using System.Collections.Generic;


public class FastPool<T> where T : new()
{
    readonly List<T> list_;
    int seek_;
    
    public FastPool(int capacity = 0)
    {
        list_ = new List<T>(capacity);
    }
    
    public int Seek { get { return seek_; } }
    
    public T Get()
    {
        // For example, with 3 stored items and seek 3, a fourth item is created and appended.
        if (seek_ >= list_.Count)
        {
            // New
            var item = new T();
            list_.Add(item);
            ++seek_;
            return item;
        }
        // Get
        return list_[seek_++];
    }
    
    public void Reset()
    {
        seek_ = 0;
    }
    
    public void Clear()
    {
        list_.Clear();
    }
}
