/*
 * Shared logic for decorators that hold back the wrapped timing's runs during exclusion periods,
 * which subclasses define through IsInExclusionPeriods. CheckDue reports not due while the clock
 * is inside a period and otherwise defers to the wrapped timing. NextRun first calls CheckDue,
 * then steps the wrapped timing's next run forward by its Increment until a run lies outside every
 * period. It caches that answer while the clock stays inside a period.
 */
using System;

namespace ZenmeDor.Extension
{
    public abstract class ExclusionTimingDecoratorBase : TimingDecoratorBase
    {
        /// <summary>
        /// Limit for the search in GetNextRun, counted in years past the current year.
        /// </summary>
        private const int NumYearsBeforeFailure = 10;

        private bool _ExclusionIsInEffect;
        private DateTime _LastNextRun;
        #region Constructors

        protected ExclusionTimingDecoratorBase(Guid id, ITiming timing, bool useLocalTime)
            : base(id, timing, useLocalTime)
        {
            // The flag starts false, so the first read of NextRun always computes a value rather
            // than returning this one.
            _LastNextRun = Timing.NextRun;
            _ExclusionIsInEffect = false;
        }

        #endregion

        #region ITiming Overriden Methods

        public override DateTime NextRun
        {
            get
            {
                // Reading NextRun has side effects. CheckDue may advance the wrapped timing, and
                // when the clock is outside every period it clears the flag so the run is worked
                // out again.
                CheckDue();

                // While the clock is inside a period, CheckDue leaves the flag set, so the value
                // cached on an earlier read comes back unchanged.
                if (_ExclusionIsInEffect)
                {
                    return _LastNextRun;
                }

                DateTime nextRun = Timing.NextRun;

                try
                {
                    nextRun = GetNextRun(nextRun);
                }
                catch (ArgumentOutOfRangeException)
                {
                    // A run that cannot be found within the limit shows as DateTime.MaxValue and
                    // is not cached.
                    return DateTime.MaxValue;
                }

                _LastNextRun = nextRun;
                _ExclusionIsInEffect = true;
                return _LastNextRun;
            }
        }

        protected abstract bool IsInExclusionPeriods(DateTime runToCheck);

        /// <summary>
        /// Inside a period the wrapped timing's CheckDue is not called, so that timing is not
        /// advanced until the clock leaves the period.
        /// </summary>
        public override bool CheckDue()
        {
            bool checkDue;
            if (IsInExclusionPeriods(CurrentTime))
            {
                checkDue = false;
            }
            else
            {
                checkDue = base.CheckDue();
                _ExclusionIsInEffect = false;
            }
            return checkDue;
        }

        #endregion

        /// <summary>
        /// Example: a daily run at 02:00, with a 01:00 to 03:00 window on every day, is still
        /// excluded after each one-day step. Once the year passes the current year plus ten, the
        /// exception is thrown and NextRun reports DateTime.MaxValue.
        /// </summary>
        private DateTime GetNextRun(DateTime nextRun)
        {
            bool exclusionPeriodIsInEffect = IsInExclusionPeriods(nextRun);

            while (exclusionPeriodIsInEffect)
            {
                nextRun = nextRun.Add(Timing.Increment);

                exclusionPeriodIsInEffect = IsInExclusionPeriods(nextRun);

                if (nextRun.Year > CurrentTime.Year + NumYearsBeforeFailure)
                {
                    throw new ArgumentOutOfRangeException("nextRun", TimingResources.NextRunWillNotResolveExceptionMessage);
                }
            }

            return nextRun;
        }
    }
}
