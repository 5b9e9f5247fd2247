// Stand-in for the EnhancedScroller plug-in's SmallList<T> (see README): a growable array.
namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// Growable array with a public Count; the pages keep their rows in it.
    /// </summary>
    public class SmallList<T>
    {
        public T[] data;
        public int Count = 0;

        public T this[int i]
        {
            get { return data[i]; }
            set { data[i] = value; }
        }

        public void Add(T item)
        {
            if (data == null || Count == data.Length)
                System.Array.Resize(ref data, data == null ? 64 : data.Length * 2);
            data[Count] = item;
            Count++;
        }

        /// <summary>
        /// Puts item at index and moves the later items one place up.
        /// </summary>
        public void Insert(T item, int index)
        {
            Add(item);
            for (int i = Count - 1; i > index; i--)
                data[i] = data[i - 1];
            data[index] = item;
        }

        public void Clear()
        {
            Count = 0;
        }
    }
}
