// Stand-in for the Spine runtime's Spine.ExposedList<T>: a list whose backing array (Items) is public.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Spine
{
    [Serializable]
    public class ExposedList<T> : IEnumerable<T>
    {
        public T[] Items;
        public int Count;

        public ExposedList() : this(4) { }

        public ExposedList(int capacity)
        {
            // A negative capacity gives an empty array here, where the Spine runtime throws
            // ArgumentOutOfRangeException.
            Items = new T[Math.Max(0, capacity)];
        }

        public ExposedList(IEnumerable<T> collection)
        {
            var list = new List<T>(collection);
            Items = list.ToArray();
            Count = Items.Length;
        }

        public T this[int index]
        {
            get
            {
                if ((uint)index >= (uint)Count) throw new ArgumentOutOfRangeException("index");
                return Items[index];
            }
            set
            {
                if ((uint)index >= (uint)Count) throw new ArgumentOutOfRangeException("index");
                Items[index] = value;
            }
        }

        public void Add(T item)
        {
            if (Count == Items.Length) Array.Resize(ref Items, Math.Max(4, Items.Length * 2));
            Items[Count++] = item;
        }

        public void Clear(bool clearArray = true)
        {
            if (clearArray) Array.Clear(Items, 0, Items.Length);
            Count = 0;
        }

        public void TrimExcess()
        {
            if (Items.Length != Count) Array.Resize(ref Items, Count);
        }

        public int IndexOf(T item)
        {
            return Array.IndexOf(Items, item, 0, Count);
        }

        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++) yield return Items[i];
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
