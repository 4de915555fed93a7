/*
 * Helpers that drain a sequence or wrap an object as a sequence.
 */
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Extensions
{
    public static class EnumerableExtension
    {
        /// <summary>
        /// Runs the enumerator to its end and discards the items, so deferred work in the sequence
        /// executes.
        /// </summary>
        public static void Force<T>(this IEnumerable<T> enumerable)
        {
            using (IEnumerator<T> enumerator = enumerable.GetEnumerator())
            {
                while (enumerator.MoveNext());
            }
        }

        /// <summary>
        /// Yields the value once when it is a T, and nothing otherwise, including for null.
        /// </summary>
        public static IEnumerable<T> ToEnumerableOfType<T>(this object value) where T : class
        {
            if (value is T sure) { yield return sure; }
        }
    }
}
