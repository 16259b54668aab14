/*
 * Converts a once-off timing into date and time strings for a view. The ITiming overload returns
 * null for other timing types.
 */
using ZenmeDor;
using ZenmeDor.Extension;

namespace Elmerio.EventBroker.Web
{
    public class OnceOffTimingToViewInformationAdapter : IValueAdapter<OnceOffViewInformation, OnceOffTiming>,
                                                         IValueAdapter<ITimingViewInformation, ITiming>
    {
        #region Methods

        public ITimingViewInformation Transform(ITiming sourceValue)
        {
            var timing = sourceValue as OnceOffTiming;
            return timing == null ? null : Transform(timing);
        }

        public OnceOffViewInformation Transform(OnceOffTiming sourceValue)
        {
            // Both fields come from NextRun: a run at 09:05 gives a Time of "09:05:00".
            return new OnceOffViewInformation {Date = sourceValue.NextRun.ToShortDateString(), Time = sourceValue.NextRun.TimeOfDay.ToString()};
        }

        #endregion Methods
    }
}
