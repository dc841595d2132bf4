/*
 * Pair of values that can key a dictionary: Equals and GetHashCode both go through the default
 * EqualityComparer of each item type, so two instances with equal items match and hash alike.
 */
using System.Collections.Generic;

namespace Alice.Util.Pair
{
    /// <summary>
    /// A pair of values compared by value, so it can key a dictionary.
    /// </summary>
    public class Tuple<T1, T2>
    {
        public Tuple(T1 item1, T2 item2)
        {
            Item1 = item1;
            Item2 = item2;
        }

        public T1 Item1 { get; private set; }

        public T2 Item2 { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as Tuple<T1, T2>;
            return other != null
                && EqualityComparer<T1>.Default.Equals(Item1, other.Item1)
                && EqualityComparer<T2>.Default.Equals(Item2, other.Item2);
        }

        public override int GetHashCode()
        {
            // Example: item hashes 2 and 5 give 2*31+5 = 67, while 5 and 2 give 5*31+2 = 157, so
            // swapped pairs usually land in different buckets.
            return EqualityComparer<T1>.Default.GetHashCode(Item1) * 31 + EqualityComparer<T2>.Default.GetHashCode(Item2);
        }
    }
}
