/*
 * Wraps another timing and holds back its runs on any day inside a set of calendar date ranges.
 * The exclusion base class calls IsInExclusionPeriods to block CheckDue and to step NextRun past
 * excluded days. DisplayValue builds on the decorated timing's text, and Clone rebuilds the
 * decorator around a clone of the wrapped timing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZenmeDor.Extension
{
    public class DatesExclusionTimingDecorator : ExclusionTimingDecoratorBase
    {
        private readonly IEnumerable<DatesExclusionPeriod> _DatesExclusionPeriods;

        public DatesExclusionTimingDecorator(Guid id, 
                                             IEnumerable<DatesExclusionPeriod> datesExclusionPeriods,
                                             ITiming timing, bool useLocalTime)
            : base(id, timing, useLocalTime)
        {
            if (datesExclusionPeriods == null)
            {
                throw new ArgumentNullException("datesExclusionPeriods");
            }

            // The sequence is stored as given, not copied, so a clone and the original share it,
            // and it is enumerated again on every check.
            _DatesExclusionPeriods = datesExclusionPeriods;
        }

        #region Properties

        public IEnumerable<DatesExclusionPeriod> DatesExclusionPeriods
        {
            get
            {
                return _DatesExclusionPeriods;
            }
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Compares the run's date part with both bounds inclusively. For a range ending on day 12,
        /// a run at any time on day 12 is excluded.
        /// </summary>
        protected override bool IsInExclusionPeriods(DateTime  runToCheck)
        {
            return DatesExclusionPeriods.Any(
                exclusionPeriod => runToCheck.Date >= exclusionPeriod.StartDate && runToCheck.Date <= exclusionPeriod.EndDate);
        }

        public override string DisplayValue()
        {
            StringBuilder sb = new StringBuilder();

            // Each period's line follows the text before it, starting with the decorated timing's.
            sb.Append(Timing.DisplayValue());

            int countExclusions = DatesExclusionPeriods.Count();
            for (int count = 0; count < countExclusions; count++)
            {
                DatesExclusionPeriod period = DatesExclusionPeriods.ElementAt(count);

                // Each range's text is formatted with everything built so far as the template's
                // first argument, and the result replaces the builder.
                sb = new StringBuilder(String.Format(TimingResources.DatesExclusionTimingDecoratorDisplayValueTemplate, sb, period.StartDate.ToShortDateString() + " - " + period.EndDate.ToShortDateString()));
            }

            return sb.ToString();
        }

        #endregion


        #region ICloneable<ITiming> Overridden Methods
        public override ITiming Clone()
        {
            return new DatesExclusionTimingDecorator(Key, _DatesExclusionPeriods, Timing.Clone(), UseLocalTime);
        }
        #endregion
    }
}
