/*
 * Checks that an enumeration moved to a worker thread stops being evaluated once the caller has
 * taken three items. It counts the source's evaluations with Interlocked and compares two reads
 * taken 300 ms apart.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;
using ZenmeDor.Threadsafe;

namespace Security.Tests.Framework
{
    /// <summary>
    /// An enumeration evaluated on a worker thread and handed to its caller.
    /// </summary>
    public class ThreadsafeTests
    {
        [Fact]
        public void WorkerStopsEvaluatingWhenTheCallerStopsEarly()
        {
            int evaluated = 0;

            Assert.Equal(new[] { 0, 1, 2 }, Counted(() => Interlocked.Increment(ref evaluated)).EvaluateOnWorkerThread().Take(3));
            Thread.Sleep(300);
            int afterStop = Volatile.Read(ref evaluated);
            Thread.Sleep(300);

            Assert.Equal(afterStop, Volatile.Read(ref evaluated));
        }

        /// <summary>
        /// Yields up to 5000 items one millisecond apart, so a worker that kept evaluating would
        /// still be incrementing the counter between the two reads.
        /// </summary>
        private static IEnumerable<int> Counted(System.Action count)
        {
            for (int i = 0; i < 5000; i++)
            {
                count();
                Thread.Sleep(1);
                yield return i;
            }
        }
    }
}
