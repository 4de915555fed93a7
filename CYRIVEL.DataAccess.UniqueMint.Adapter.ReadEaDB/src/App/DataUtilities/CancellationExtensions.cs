/*
 * Wraps a sequence so that enumeration stops quietly, without throwing, once the token reports
 * cancellation before the next item is yielded.
 */
using System.Collections.Generic;
using System.Threading;

namespace App.DataUtilities
{
    internal static class CancellationExtensions
    {
        internal static IEnumerable<T> WithCancellation<T>(
            this IEnumerable<T> source, CancellationToken cancellationToken)
        {
            foreach (var item in source)
            {
                if (cancellationToken.IsCancellationRequested)
                    break;
                
                yield return item;
            }
        }
    }
}
