/*
 * Wraps another timing and holds back its runs that fall inside time-of-day windows, which can be
 * limited to certain weekdays. The constructor copies the given periods and sorts them once. The
 * exclusion base class calls IsInExclusionPeriods for two jobs: to block CheckDue while the clock
 * is inside a window, and to step NextRun past excluded runs. DisplayValue builds on the decorated
 * timing's own text, and Clone rebuilds the decorator around a clone of that timing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZenmeDor.Extension
{
    public class DailyExclusionTimingDecorator : ExclusionTimingDecoratorBase
    {
        private readonly List<DailyExclusionPeriod> _SortedExclusionPeriods;

        public DailyExclusionTimingDecorator(
            Guid id, IEnumerable<DailyExclusionPeriod> exclusionPeriods,
            ITiming timing, bool useLocalTime)
            : base(id, timing, useLocalTime)
        {
            // ToList makes a new list, so later changes to the caller's sequence do not reach this
            // decorator, and each clone gets its own list as well.
            _SortedExclusionPeriods = exclusionPeriods.ToList();

            // The list is sorted in place with ExclusionPeriodComparer. The property below hands
            // out this same list, so a caller that changes it changes the decorator's periods.
            SortedExclusionPeriods.Sort(new ExclusionPeriodComparer());
        }

        #region Properties

        public List<DailyExclusionPeriod> SortedExclusionPeriods
        {
            get
            {
                return _SortedExclusionPeriods;
            }
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Both bounds are strict: for a 09:00 to 17:00 window, a run at exactly 09:00 or 17:00 is
        /// not excluded, while one at 09:00:01 is. Only the time of day is compared.
        /// </summary>
        protected override bool IsInExclusionPeriods(DateTime runToCheck)
        {
            // If no period lists any days, every period is treated as applying on every day.
            // Otherwise a period that lists no days applies on every day, and the rest only on their days.
            bool noDatesSpecified = 
                SortedExclusionPeriods.All(period => period.DaysExclusionApplies.Count() == 0);

            if (noDatesSpecified)
            {
                return SortedExclusionPeriods.Any(
                    period => runToCheck.TimeOfDay > period.StartTime &&
                              runToCheck.TimeOfDay < period.FinishTime);
            }

            return SortedExclusionPeriods.Any(
                    period => (period.DaysExclusionApplies.Count() == 0 ||
                               period.DaysExclusionApplies.Contains(runToCheck.DayOfWeek)) &&
                              runToCheck.TimeOfDay > period.StartTime &&
                              runToCheck.TimeOfDay < period.FinishTime);
        }

        public override string DisplayValue()
        {
            StringBuilder sb = new StringBuilder();

            // Each period's line follows the text before it, starting with the decorated timing's.
            sb.Append(Timing.DisplayValue());

            int countExclusions = SortedExclusionPeriods.Count();
            for (int count = 0; count < countExclusions; count++)
            {
                DailyExclusionPeriod period = SortedExclusionPeriods.ElementAt(count);

                // A period with days is formatted with all the text built so far as the template's
                // first argument, and the result replaces the builder.
                if (period.DaysExclusionApplies.Count() > 0)
                {
                    var periodText = String.Format(TimingResources.DailyExclusionTimingDecoratorDisplayValueTemplate, sb,
                                    period.StartTime + " - " + period.FinishTime + " " +
                                    String.Join(TimingResources.DisplayValueDaySeparator, 
                                                period.DaysExclusionApplies.Select(day => day.ToString()).ToArray())); 
                    sb = new StringBuilder(periodText);
                }
                else
                {
                    // A period with no days is added on a new line instead.
                    sb.AppendLine();
                    sb.AppendFormat(TimingResources.DailyExclusionNoDaysSpecifiedDisplayValueTemplate, period.StartTime + " - " + period.FinishTime);
                }
            }

            return sb.ToString();
        }

        #endregion

        #region ICloneable<ITiming> Overridden Methods
        public override ITiming Clone()
        {
            // The clone wraps a clone of the decorated timing and gets a freshly copied and sorted
            // list of the same periods.
            return new DailyExclusionTimingDecorator(Key, _SortedExclusionPeriods, Timing.Clone(), UseLocalTime);
        }
        #endregion
    }
}
