/*
 * Turns a recurring timespan timing into form text: the start moment is split into a date and a
 * time of day, and the increment becomes text. The ITiming overload forwards to the typed overload
 * only when the timing has the matching type.
 */
using ZenmeDor;
using ZenmeDor.Extension;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// Shows a recurring timing as its start date, start time and increment.
    /// </summary>
    public class RecurringTimeSpanToViewInformationAdapter : IValueAdapter<RecurringTimeSpanViewInformation, RecurringTimespanTiming>,
                                                             IValueAdapter<ITimingViewInformation, ITiming>
    {
        #region Methods

        public ITimingViewInformation Transform(ITiming sourceValue)
        {
            var timing = sourceValue as RecurringTimespanTiming;
            // A null sourceValue also gives null here, since the as cast yields null and the typed
            // overload is never reached.
            return timing == null ? null : Transform(timing);
        }

        public RecurringTimeSpanViewInformation Transform(RecurringTimespanTiming sourceValue)
        {
            return new RecurringTimeSpanViewInformation
                {
                    StartFromDate = sourceValue.StartFrom.ToShortDateString(),
                    StartFromTime = sourceValue.StartFrom.TimeOfDay.ToString(),
                    RecurringTimeSpan = sourceValue.Increment.ToString()
                };
        }

        #endregion Methods
    }
}
