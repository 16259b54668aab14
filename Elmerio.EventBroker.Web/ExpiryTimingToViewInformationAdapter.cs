/*
 * Converts an expiry decorator into separate date and time strings for a view. The ITiming
 * overload returns null for other timing types.
 */
using ZenmeDor;
using ZenmeDor.Extension;

namespace Elmerio.EventBroker.Web
{
    public class ExpiryTimingToViewInformationAdapter : IValueAdapter<ExpiryTimingViewInformation, ExpiryTimingDecorator>, 
                                                        IValueAdapter<ITimingViewInformation, ITiming>
    {
        #region Methods

        public ITimingViewInformation Transform(ITiming sourceValue)
        {
            var decorator = sourceValue as ExpiryTimingDecorator;
            return decorator == null ? null : Transform(decorator);
        }

        public ExpiryTimingViewInformation Transform(ExpiryTimingDecorator sourceValue)
        {
            // One timestamp feeds both fields. A timestamp at 14:30 gives its short date string
            // for the date and "14:30:00" from TimeOfDay for the time.
            return new ExpiryTimingViewInformation {ExpiryDate = sourceValue.ExpiryTimeStamp.ToShortDateString(),ExpiryTime = sourceValue.ExpiryTimeStamp.TimeOfDay.ToString()};
        }

        #endregion Methods
    }
}
