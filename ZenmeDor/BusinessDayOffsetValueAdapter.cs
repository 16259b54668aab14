/*
 * Shifts a date by a count of business days, treating Saturday and Sunday as non-business days.
 * The constructor splits the offset once into whole weeks, which keep the weekday, and leftover
 * days with a step direction. Transform adds the weeks, then walks day by day, counting only steps
 * taken from a weekday and stepping past any weekend it lands on.
 */
using System;

namespace ZenmeDor
{
    public class BusinessDayOffsetValueAdapter
        : IValueAdapter<DateTime, DateTime>
    {
        private const int _BusinessDaysPerWeek = 5;
        private const int _DaysPerWeek = 7;

        private readonly int _IncrementalValue;
        private readonly int _LeftoverDays;
        private readonly bool _NoChange;
        private readonly int _WholeWeeksDays;

        public BusinessDayOffsetValueAdapter(int offset)
        {
            _NoChange = offset == 0;
            // Integer division and remainder truncate toward zero: an offset of -7 gives -7 days
            // and a leftover of -2, which later becomes 2 with a backward step.
            _WholeWeeksDays = (offset / _BusinessDaysPerWeek) * _DaysPerWeek;
            _LeftoverDays = offset % _BusinessDaysPerWeek;

            if (_LeftoverDays > 0)
            {
                _IncrementalValue = 1;
            }
            else if (_LeftoverDays < 0)
            {
                _IncrementalValue = -1;
                _LeftoverDays = -_LeftoverDays;
            }
            else if (_WholeWeeksDays > 0)
            {
                _IncrementalValue = 1;
            }
            else
            {
                _IncrementalValue = -1;
            }
        }

        public DateTime Transform(DateTime sourceValue)
        {
            DateTime returnValue;

            // A zero offset returns the input as it is, even when that is a weekend date.
            if (_NoChange)
            {
                returnValue = sourceValue;
            }
            else
            {
                var workingDate = sourceValue.AddDays(_WholeWeeksDays);
                var count = 0;
                var weekend = IsWeekend(workingDate);

                // For Thursday plus 2: Friday counts 1, Saturday counts 2 but is a weekend, and
                // Sunday and Monday count nothing, so the result is Monday.
                while (weekend || count < _LeftoverDays)
                {
                    workingDate = workingDate.AddDays(_IncrementalValue);

                    if (!weekend)
                    {
                        count += 1;
                    }

                    weekend = IsWeekend(workingDate);
                }

                returnValue = workingDate;
            }

            return returnValue;
        }

        private static bool IsWeekend(DateTime day)
        {
            var dayOfWeek = day.DayOfWeek;
            var returnValue = dayOfWeek == DayOfWeek.Saturday || dayOfWeek == DayOfWeek.Sunday;
            return returnValue;
        }
    }
}
