namespace ZenmeDor.Extension
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Defines a decorator that wraps an <see cref="ITiming" /> that performs the run on the specified days of the week.
    /// </summary>
    public class DayInclusionTimingDecorator : TimingDecoratorBase
    {
        /// <summary>
        /// Only these days of the week let the decorated timing run.
        /// </summary>
        private readonly IEnumerable<DayOfWeek> _AvailableDays;

        /// <summary>
        /// Initialises an instance of the <see cref="DayInclusionTimingDecorator" /> class.
        /// </summary>
        /// <param name="id"><see cref="Guid" /> value that is the key.</param>
        /// <param name="daysAvailableToRun">Days of the week to run on.</param>
        /// <param name="timing">Timing component to decorate.</param>
        /// <param name="useLocalTime">Use local time.</param>
        public DayInclusionTimingDecorator(Guid id, IEnumerable<DayOfWeek> daysAvailableToRun, ITiming timing, bool useLocalTime)
            : base(id, timing, useLocalTime)
        {
            this._AvailableDays = daysAvailableToRun;
        }

        /// <summary>
        /// Gets the days of the week the decorator is enabled for.
        /// </summary>
        public IEnumerable<DayOfWeek> AvailableDays
        {
            get { return this._AvailableDays; }
        }

        /// <summary>
        /// Returns a value that describes the timing in a format compatible for display purposes.
        /// </summary>
        /// <returns>A <see cref="string" /> that describes the timing.</returns>
        public override string DisplayValue()
        {
            var returnString = new StringBuilder();
            returnString.AppendFormat(TimingResources.DecoratedTimingDisplayValueTemplate, this.Timing.DisplayValue());
            returnString.AppendLine();
            returnString.AppendFormat(TimingResources.DayInclusionTimingDecoratorDisplayValueTemplate, String.Join(TimingResources.DisplayValueDaySeparator, this.AvailableDays.Select(day => day.ToString()).ToArray()));
            return returnString.ToString();
        }

        /// <summary>
        /// Returns true if the logic of the timing component is true.
        /// <remarks>Return the result from the decorated timing and the current day against the day to run on.</remarks>
        /// </summary>
        /// <returns>
        /// True if the logic to determine the timing component being true returns true, false otherwise.
        /// </returns>
        protected override bool CheckTimingDueBase()
        {
            // With && the inner TimingDue is not called on other days, so any due check it would
            // make there is skipped, along with anything that check would move forward.
            return this.AvailableDays.Contains(CurrentTime.DayOfWeek) &&
                   Timing.TimingDue();
        }

        /// <summary>
        /// Creates a deep copy of the object.
        /// </summary>
        /// <returns>The cloned object.</returns>
        public override ITiming Clone()
        {
            // The day list is shared with the clone; the decorated timing is cloned.
            return new DayInclusionTimingDecorator(this.Key, this._AvailableDays, this.Timing.Clone(), this.UseLocalTime);
        }
    }
}
