namespace ZenmeDor.Extension
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Elmerio.Product.EventBroker;

    /// <summary>
    /// Decorator that wraps an <see cref="ITiming" /> that excludes running the timing if the date
    /// to check is in any of the dates exclusion periods.
    /// </summary>
    public class DatesExclusionTimingDecorator : ExclusionTimingDecoratorBase
    {
        private readonly IEnumerable<DatesExclusionPeriod> _ExclusionPeriods;

        /// <summary>
        /// Initialises an instance of the <see cref="DatesExclusionTimingDecorator" /> class.
        /// </summary>
        /// <param name="id"><see cref="Guid" /> that uniquely defines this instance.</param>
        /// <param name="exclusionPeriods">Exclusion periods to check for.</param>
        /// <param name="timing">Timing to wrap.</param>
        /// <param name="useLocalTime">Value specifies whether the local time of the machine is used.</param>
        public DatesExclusionTimingDecorator(Guid id, IEnumerable<DatesExclusionPeriod> exclusionPeriods, ITiming timing, bool useLocalTime)
            : base(id, timing, useLocalTime)
        {
            this._ExclusionPeriods = exclusionPeriods;
        }

        /// <summary>
        /// Gets the <see cref="DatesExclusionPeriod" />s this decorator uses to check a date is in.
        /// </summary>
        public IEnumerable<DatesExclusionPeriod> ExclusionPeriods
        {
            get { return this._ExclusionPeriods; }
        }

        /// <summary>
        /// Returns true if runToCheck is in an exclusion period defined in this instance.
        /// </summary>
        /// <param name="runToCheck">Run to check exists in an exclusion period.</param>
        /// <returns>True if in exclusion period, false otherwise.</returns>
        protected override bool IsInExclusionPeriods(DateTime runToCheck)
        {
            // With no periods nothing is excluded.
            foreach (var datesExclusionPeriod in this._ExclusionPeriods)
            {
                // Only the date part of the run is compared, and both ends count, so a period from
                // the 1st to the 3rd excludes every time on the 3rd as well.
                if ((datesExclusionPeriod.StartDate <= runToCheck.Date) && (runToCheck.Date <= datesExclusionPeriod.EndDate))
                {
                    return true;
                }
            }

            return false;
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
            // Periods are shown with the struct's default ToString.
            returnString.AppendFormat(TimingResources.DatesExclusionTimingDecoratorDisplayValueTemplate, String.Join(TimingResources.DisplayValueDaySeparator, this.ExclusionPeriods.Select(period => period.ToString()).ToArray()));
            return returnString.ToString();
        }

        /// <summary>
        /// Creates a deep copy of the object.
        /// </summary>
        /// <returns>The cloned object.</returns>
        public override ITiming Clone()
        {
            // The decorated timing is cloned; the period collection is shared with the clone.
            return new DatesExclusionTimingDecorator(this.Key, this._ExclusionPeriods, this.Timing.Clone(), this.UseLocalTime);
        }
    }
}
