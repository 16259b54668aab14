using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZenmeDor.Extension
{
    /// <summary>
    /// Timing only to run during certain periods
    /// </summary>
    public class DayInclusionTimingDecorator : ExclusionTimingDecoratorBase
    {
        /// <summary>
        /// Gets the days on which the timing is permitted to run
        /// </summary>
        /// <value>Value of type <see cref="IEnumerable{DayOfWeek}"/></value>
        internal readonly IEnumerable<DayOfWeek> DaysToRunOn;
        /// <summary>
        /// Initializes a new instance of a <see cref="DayInclusionTimingDecorator"/>
        /// </summary>
        /// <param name="id">The ID of this Timing Decorator</param>
        /// <param name="daysToRunOn">Days the timing is permitted to run</param>
        /// <param name="timing">The Timing to decorate.</param>
        /// <param name="useLocalTime">Whether the local time is to be used to determine exclusions.</param>
        public DayInclusionTimingDecorator(Guid id, IEnumerable<DayOfWeek> daysToRunOn, ITiming timing, bool useLocalTime)
            : base(id, timing, useLocalTime)
        {
            // The day list is required; an empty list is accepted and means no day is ever
            // permitted.
            if (daysToRunOn == null)
            {
                throw new ArgumentNullException("daysToRunOn");
            }
            // The caller's sequence is stored as is and is shared by any clone.
            DaysToRunOn = daysToRunOn;
        }

        /// <summary>
        /// Checks whether the run falls on a day that is not one of the days to run on
        /// </summary>
        /// <param name="runToCheck">The runToCheck.</param>
        /// <returns></returns>
        protected override bool IsInExclusionPeriods(DateTime runToCheck)
        {
            // Inverts membership: a run is excluded when its weekday is missing from the permitted
            // days. With Monday and Friday permitted, a Sunday run is excluded.
            return !DaysToRunOn.Contains(runToCheck.DayOfWeek);
        }

        /// <summary>
        /// Displays the properties of the Timing instance.
        /// </summary>
        /// <returns>An <see cref="string"/> representing the Timing instance</returns>
        public override string DisplayValue()
        {
            var result = new StringBuilder();
            // Days are listed in stored order, duplicates included.
            result.AppendFormat(TimingResources.DayInclusionTimingDecoratorDisplayValueTemplate, Timing.DisplayValue(), string.Join(TimingResources.DisplayValueDaySeparator, DaysToRunOn.Select(day => day.ToString()).ToArray()));
            return result.ToString();
        }

        public override ITiming Clone()
        {
            // The inner timing is cloned, so each copy keeps its own run state; the day list is
            // shared.
            return new DayInclusionTimingDecorator(Key, DaysToRunOn, Timing.Clone(), UseLocalTime);
        }
    }
}
