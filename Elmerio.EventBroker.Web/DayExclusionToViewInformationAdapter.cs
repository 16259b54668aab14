/*
 * Converts a day exclusion decorator into view information. The ITiming overload gives null for
 * timings of other types.
 */
using ZenmeDor;
using ZenmeDor.Extension;

namespace Elmerio.EventBroker.Web
{
    public class DayExclusionToViewInformationAdapter : IValueAdapter<DayExclusionViewInformation, DayExclusionTimingDecorator>, 
                                                        IValueAdapter<ITimingViewInformation, ITiming>
    {
        #region Methods

        public ITimingViewInformation Transform(ITiming sourceValue)
        {
            var decorator = sourceValue as DayExclusionTimingDecorator;
            return decorator == null ? null : Transform(decorator);
        }

        public DayExclusionViewInformation Transform(DayExclusionTimingDecorator sourceValue)
        {
            // Unlike the other timing adapters, this one formats nothing: ExclusionDays is
            // assigned to the view as it is.
            return new DayExclusionViewInformation {DaysToExclude = sourceValue.ExclusionDays};
        }

        #endregion Methods
    }
}
