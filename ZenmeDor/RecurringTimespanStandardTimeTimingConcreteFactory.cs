/*
 * Produces a new UTC RecurringTimespanTiming with a fixed period on each call, first due one
 * period after it is created.
 */
using System;

namespace ZenmeDor
{
    public class RecurringTimespanStandardTimeTimingConcreteFactory : ITimingConcreteFactory
    {
        private readonly TimeSpan _TimingDuration;

        public RecurringTimespanStandardTimeTimingConcreteFactory(TimeSpan timingDuration)
        {
            _TimingDuration = timingDuration;
        }

        public ITiming CreateComponent(bool unused)
        {
            // A zero or negative duration throws only here, not when the factory is built.
            return (new RecurringTimespanTiming(_TimingDuration) { UseLocalTime = false });
        }
    }
}
