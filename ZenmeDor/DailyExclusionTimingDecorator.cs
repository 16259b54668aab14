/*
 * Suppresses the wrapped timing during a daily time-of-day window and defers to it at all other
 * times. The window uses this decorator's own UseLocalTime clock, not the clock of the inner
 * timing.
 */
using System;

namespace ZenmeDor
{
    public class DailyExclusionTimingDecorator : TimingDecoratorBase
    {
        private readonly TimeSpan _ExclusionStartTime;
        private readonly TimeSpan _ExclusionFinishTime;

        public DailyExclusionTimingDecorator(TimeSpan exclusionStartTime, TimeSpan exclusionFinishTime, ITiming timing)
            : base(timing)
        {
            _ExclusionStartTime = exclusionStartTime;
            _ExclusionFinishTime = exclusionFinishTime;
        }

        public override bool CheckDue()
        {
            bool Result;

            TimeSpan CurrentTime = base.CurrentTime.TimeOfDay;

            // Both bounds are exclusive, so equal bounds exclude nothing. Inside the window the
            // inner CheckDue is skipped and an inner recurring timing does not advance. Afterwards
            // it can return true on several checks in a row.
            if ((CurrentTime > _ExclusionStartTime) && (CurrentTime < _ExclusionFinishTime))
                Result = false;
            else Result = base.CheckDue();

            return Result;
        }
    }
}
