namespace ZenmeDor.Extension
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Defines a decorator that wraps an <see cref="ITiming" /> that does not run a <see cref="ITiming" /> if the run
    /// to be performed occurs wtihin any of the exlcusion periods.
    /// </summary>
    public class DailyExclusionTimingDecorator : ExclusionTimingDecoratorBase
    {
        private readonly IEnumerable<DailyExclusionPeriod> _ExclusionPeriods;

        /// <summary>
        /// Initialises an instance of the <see cref="DailyExclusionTimingDecorator" /> class.
        /// </summary>
        /// <param name="id"><see cref="Guid" /> that uniquely defines this instance.</param>
        /// <param name="exclusionPeriods">Exclusion periods to check for.</param>
        /// <param name="timing">Timing to wrap.</param>
        /// <param name="useLocalTime">Value specifies whether the local time of the machine is used.</param>
        public DailyExclusionTimingDecorator(Guid id, IEnumerable<DailyExclusionPeriod> exclusionPeriods, ITiming timing, bool useLocalTime)
            : base(id, timing, useLocalTime)
        {
            this._ExclusionPeriods = exclusionPeriods;
        }

        /// <summary>
        /// Gets the <see cref="DailyExclusionPeriod" />s this decorator uses to check a date is in.
        /// </summary>
        public IEnumerable<DailyExclusionPeriod> ExclusionPeriods
        {
            get { return this._ExclusionPeriods; }
        }

        /// <summary>
        /// Returns true if the time passed in is is an exclusion period.
        /// </summary>
        /// <param name="runToCheck">Time to check is in an exclusion period.</param>
        /// <returns>True if the time falls into an exclusion period, false otherwise.</returns>
        protected override bool IsInExclusionPeriods(DateTime runToCheck)
        {
            var runTime = runToCheck.TimeOfDay;
            var runDay = runToCheck.DayOfWeek;
            // The start is inclusive and the finish exclusive, so 09:00 to 17:00 excludes 09:00
            // but not 17:00.
            return this._ExclusionPeriods.Any(period =>
                                        period.DaysExclusionApplies.Contains(runDay)
                                        && (period.StartTime <= runTime)
                                        && (runTime < period.FinishTime));
        }

        /// <summary>
        /// Returns a value that describes the timing in a format compatible for display purposes.
        /// </summary>
        /// <returns>A <see cref="String" /> that describes the timing.</returns>
        public override string DisplayValue()
        {
            var returnString = new StringBuilder();
            returnString.AppendFormat(TimingResources.DecoratedTimingDisplayValueTemplate, this.Timing.DisplayValue());
            returnString.AppendLine();
            // Periods use the struct's default ToString, so their day lists and times are not
            // listed.
            returnString.AppendFormat(TimingResources.DailyExclusionTimingDecoratorDisplayValueTemplate, String.Join(TimingResources.DisplayValueDaySeparator, this.ExclusionPeriods.Select(period => period.ToString()).ToArray()));
            return returnString.ToString();
        }

        /// <summary>
        /// Creates a deep copy of the object.
        /// </summary>
        /// <returns>The cloned object.</returns>
        public override ITiming Clone()
        {
            // The clone shares the period list and gets its own copy of the decorated timing.
            return new DailyExclusionTimingDecorator(this.Key, this._ExclusionPeriods, this.Timing.Clone(), this.UseLocalTime);
        }

    }
}
