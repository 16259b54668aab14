/*
 * Turns a weekly timing into form fields: the day of week passes through unchanged, while the week
 * interval, start date and time of day become text. The general ITiming overload forwards only
 * weekly timings to the typed overload and gives null for anything else.
 */
using System;
using ZenmeDor;
using ZenmeDor.Extension;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// Shows a weekly timing as day, week interval, start date and time.
    /// </summary>
    public class WeeklyTimingToViewInformationAdapter : IValueAdapter<WeeklyOnDayAtTimeFromDateViewInformation, WeeklyTiming>,
                                                        IValueAdapter<ITimingViewInformation, ITiming>
    {
        #region Methods

        public ITimingViewInformation Transform(ITiming sourceValue)
        {
            // Other timing types give no view information.
            var timing = sourceValue as WeeklyTiming;
            return timing == null ? null : Transform(timing);
        }

        public WeeklyOnDayAtTimeFromDateViewInformation Transform(WeeklyTiming sourceValue)
        {
            // ToShortDateString follows the current culture, so the same start date can give
            // different text on differently configured servers.
            return new WeeklyOnDayAtTimeFromDateViewInformation
            {
                DayOfWeek = sourceValue.DayOfWeek,
                NumberOfWeeks = sourceValue.NumberOfWeeks.ToString(),
                StartFromDate = sourceValue.StartFrom.ToShortDateString(),
                Time = sourceValue.TimeOfDay.ToString()
            };
        }

        #endregion Methods
    }
}
