/*
 * Suppresses the wrapped timing on the listed days of the week and defers to it on other days.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenmeDor
{
    public class WeeklyExclusionTimingDecorator : TimingDecoratorBase
    {
        private readonly IEnumerable<DayOfWeek> _ExclusionDays;

        public WeeklyExclusionTimingDecorator(IEnumerable<DayOfWeek> exclusionDays, ITiming timing)
            : base(timing)
        {
            _ExclusionDays = exclusionDays;
        }

        public override bool CheckDue()
        {
            bool Result;

            // The day always comes from UTC now, not CurrentTime, so UseLocalTime has no effect
            // here. Skipped days leave an inner recurring timing unadvanced.
            if (_ExclusionDays.Contains(DateTime.UtcNow.DayOfWeek))
                Result = false;
            else Result = base.CheckDue();

            return Result;
        }
    }
}
