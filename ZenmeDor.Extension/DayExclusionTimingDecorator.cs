namespace ZenmeDor.Extension
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Defines a decorator that wraps an <see cref="ITiming" /> that does a run on the specified time between often but only on the days specified.
    /// </summary>
    public class DayExclusionTimingDecorator : ExclusionTimingDecoratorBase
    {
        /// <summary>
        /// Held as the enumerable passed in, not copied, so a later change to that collection
        /// changes which days are excluded.
        /// </summary>
        readonly IEnumerable<DayOfWeek> _ExclusionDays;

        /// <summary>
        /// Initialises an instance of the <see cref="DayExclusionTimingDecorator" /> class.
        /// </summary>
        /// <param name="id"><see cref="Guid" /> value that is the key.</param>
        /// <param name="exclusionDays">Days of the week to run on.</param>
        /// <param name="timing">Timing component to decorate.</param>
        /// <param name="useLocalTime">Use local time.</param>
        public DayExclusionTimingDecorator(Guid id, IEnumerable<DayOfWeek> exclusionDays, ITiming timing, bool useLocalTime)
            : base(id, timing, useLocalTime)
        {
            this._ExclusionDays = exclusionDays;
        }

        /// <summary>
        /// Gets the days of the week the decorator is enabled for.
        /// </summary>
        public IEnumerable<DayOfWeek> ExclusionDays
        {
            get { return this._ExclusionDays; }
        }

        /// <summary>
        /// Return true if the time passed in is is an exclusion period.
        /// </summary>
        /// <param name="runToCheck">Time to check is in an exclusion period.</param>
        /// <returns>True if the time falls into an exclusion period, false otherwise.</returns>
        protected override bool IsInExclusionPeriods(DateTime runToCheck)
        {
            // Only the day of week is compared, so every time on an excluded day is skipped,
            // whatever the time of day.
            return this.ExclusionDays.Contains(runToCheck.DayOfWeek);
        }

        /// <summary>
        /// Returns a value that describes the timing in a format compatible for display purposes.
        /// </summary>
        /// <returns>A <see cref="string" /> that describes the timing.</returns>
        public override string DisplayValue()
        {
            var returnString = new StringBuilder();
            // Days are shown by their enum names, joined with the resource separator, for example
            // "Saturday,Sunday".
            returnString.AppendFormat(TimingResources.DayExclusionTimingDecoratorDisplayValueTemplate, this.Timing.DisplayValue(), String.Join(TimingResources.DisplayValueDaySeparator, this.ExclusionDays.Select(day => day.ToString()).ToArray()));
            return returnString.ToString();
        }

        /// <summary>
        /// Creates a deep copy of the object.
        /// </summary>
        /// <returns>The cloned object.</returns>
        public override ITiming Clone()
        {
            // The decorated timing is cloned, but the exclusion days are shared with the clone.
            return new DayExclusionTimingDecorator(this.Key, this._ExclusionDays, this.Timing.Clone(), this.UseLocalTime);
        }

    }
}
