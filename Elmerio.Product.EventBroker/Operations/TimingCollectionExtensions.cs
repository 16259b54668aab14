using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeDor.Extension;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Copies of the timings of an operation list's schedule.
    /// </summary>
    internal static class TimingCollectionExtensions
    {
        /// <summary>
        /// Returns a copy of each timing, so the copies can be changed without changing the originals.
        /// </summary>
        /// <param name="timings">The timings to copy.</param>
        /// <returns>The copies, in the same order.</returns>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="timings"/> is null.</exception>
        internal static IEnumerable<ITiming> Clone(this IEnumerable<ITiming> timings)
        {
            if (timings == null)
            {
                throw new ArgumentNullException("timings");
            }

            return timings.Select(timing => timing.Clone()).ToList();
        }
    }
}
