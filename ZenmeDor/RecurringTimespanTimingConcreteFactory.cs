/*
 * Produces a new UTC RecurringTimespanTiming with a fixed period on each call, first due one
 * period after it is created; the bool argument is ignored.
 */
using System;

namespace ZenmeDor
{
    public class RecurringTimespanTimingConcreteFactory : ITimingConcreteFactory
    {
        private readonly TimeSpan _TimingDuration;

        public RecurringTimespanTimingConcreteFactory(TimeSpan timingDuration)
        {
            _TimingDuration = timingDuration;
        }

        public ITiming CreateComponent(bool unused)
        {
            return new RecurringTimespanTiming(_TimingDuration);
        }
    }
}
