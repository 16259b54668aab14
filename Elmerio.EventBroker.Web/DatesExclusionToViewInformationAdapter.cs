/*
 * Converts a dates exclusion decorator into view information with a start date and an end date.
 * The ITiming overload returns null when the timing has another type.
 */
using System.Linq;
using ZenmeDor;
using ZenmeDor.Extension;

namespace Elmerio.EventBroker.Web
{
    public class DatesExclusionToViewInformationAdapter : IValueAdapter<DatesExclusionViewInformation, DatesExclusionTimingDecorator>,
                                                          IValueAdapter<ITimingViewInformation, ITiming>
    {
        #region Methods

        public ITimingViewInformation Transform(ITiming sourceValue)
        {
            var decorator = sourceValue as DatesExclusionTimingDecorator;
            return decorator == null ? null : Transform(decorator);
        }

        public DatesExclusionViewInformation Transform(DatesExclusionTimingDecorator sourceValue)
        {
            // Only the first period in DatesExclusionPeriods is shown. First throws when the
            // collection is empty.
            var exclusion = sourceValue.DatesExclusionPeriods.First();
            return new DatesExclusionViewInformation {StartDate = exclusion.StartDate.ToShortDateString(), EndDate = exclusion.EndDate.ToShortDateString()};
        }

        #endregion Methods
    }
}
