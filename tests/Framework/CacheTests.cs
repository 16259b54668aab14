/*
 * Checks DictionaryCache, whose cleanup runs as a job on the ScheduleComposite it is given. Each
 * test polls the scheduler once with a synchronous executor, so cleanup happens exactly at that
 * call and the assertions follow it directly.
 */
using System;
using System.Threading;
using ZenmeDor.Collections;
using Xunit;
using ZenmeDor;
using ZenmeDor.Extension;

namespace Security.Tests.Framework
{
    /// <summary>
    /// The cache's cleanup job, run by its scheduler, drops the items not used within the expiry span.
    /// </summary>
    public class CacheTests
    {
        [Fact]
        public void CleanupRemovesOnlyItemsUnusedForTheExpirySpan()
        {
            var scheduler = new ScheduleComposite();
            var cache = new DictionaryCache<string, string>(scheduler, new AlwaysTiming(Guid.NewGuid()), TimeSpan.FromMilliseconds(1000));
            cache["idle"] = "a";
            cache["used"] = "b";

            // Timeline with a 1000 ms expiry: after 600 ms "used" is read, which counts as use;
            // after another 600 ms "idle" has gone 1200 ms unused and is removed, while "used" has
            // gone only 600 ms and stays.
            Thread.Sleep(600);
            Assert.Equal("b", cache["used"]);
            Thread.Sleep(600);
            scheduler.Poll(new SynchronousJobExecutor());

            Assert.False(cache.ContainsKey("idle"));
            Assert.Equal("b", cache["used"]);
            Assert.Equal(1, cache.Count);
        }

        [Fact]
        public void CacheEventsCanKeepAnExpiredItem()
        {
            var scheduler = new ScheduleComposite();
            // A zero expiry makes both items expire within the 20 ms sleep, so only KeepValue's
            // veto keeps "pinned".
            var cache = new DictionaryCache<string, string>(scheduler, new AlwaysTiming(Guid.NewGuid()), TimeSpan.Zero, new KeepValue("pinned"));
            cache.Add("pinned", "pinned");
            cache.Add("other", "other");

            Thread.Sleep(20);
            scheduler.Poll(new SynchronousJobExecutor());

            Assert.Equal(new[] { "pinned" }, cache.GetKeysArray());
        }

        [Fact]
        public void DisposedCacheLeavesTheScheduler()
        {
            var scheduler = new ScheduleComposite();
            var cache = new DictionaryCache<string, string>(scheduler, new AlwaysTiming(Guid.NewGuid()), TimeSpan.Zero);

            cache.Dispose();

            // Disposing the cache must remove its cleanup job from the scheduler, leaving it
            // empty.
            Assert.Equal(0, scheduler.Count);
        }

        private class KeepValue : ICacheEventHandler<string>
        {
            private readonly string _Kept;

            public KeepValue(string kept)
            {
                _Kept = kept;
            }

            /// <summary>
            /// Returning false keeps the item; every item other than the kept value may be removed.
            /// </summary>
            public bool AllowItemRemoval(string item) => item != _Kept;
        }
    }
}
