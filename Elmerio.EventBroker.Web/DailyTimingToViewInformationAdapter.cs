/*
 * Converts a daily timing into strings for a view: the number of days, the start date and the time
 * of day. The ITiming overload returns null for any other timing type and for null input.
 */
using ZenmeDor;
using ZenmeDor.Extension;

namespace Elmerio.EventBroker.Web
{
    public class DailyTimingToViewInformationAdapter : IValueAdapter<DailyAtTimeFromDateViewInformation, DailyTiming>,
                                                       IValueAdapter<ITimingViewInformation, ITiming>
    {
        #region Methods

        public ITimingViewInformation Transform(ITiming sourceValue)
        {
            // Cast with as; a different timing type gives no view information.
            var timing = sourceValue as DailyTiming;
            return timing == null ? null : Transform(timing);
        }

        /// <summary>
        /// Every value becomes a string here, and the start date is reduced to its short date form,
        /// so any time part is dropped.
        /// </summary>
        public DailyAtTimeFromDateViewInformation Transform(DailyTiming sourceValue)
        {
            return new DailyAtTimeFromDateViewInformation
            {
                NumberOfDays = sourceValue.NumberOfDays.ToString(),
                StartFromDate = sourceValue.StartFrom.ToShortDateString(),
                Time = sourceValue.TimeOfDay.ToString()
            };
        }

        #endregion Methods
    }
}
