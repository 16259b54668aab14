/*
 * Converts a daily exclusion decorator into view information holding one exclusion period's start
 * and end times and the days it applies to.
 */
using System.Linq;
using ZenmeDor;
using ZenmeDor.Extension;

namespace Elmerio.EventBroker.Web
{
    public class DailyExclusionToViewInformationAdapter : IValueAdapter<DailyExclusionViewInformation, DailyExclusionTimingDecorator>,
                                                          IValueAdapter<ITimingViewInformation, ITiming>
    {
        #region Methods

        /// <summary>
        /// A null timing also yields null, because an as cast of null gives null.
        /// </summary>
        public ITimingViewInformation Transform(ITiming sourceValue)
        {
            // A timing of another type gives no view information.
            var decorator = sourceValue as DailyExclusionTimingDecorator;
            return decorator == null ? null : Transform(decorator);
        }

        public DailyExclusionViewInformation Transform(DailyExclusionTimingDecorator sourceValue)
        {
            // Only the first of the sorted periods is shown. First throws
            // InvalidOperationException when there are no periods.
            var exclusion = sourceValue.SortedExclusionPeriods.First();
            return new DailyExclusionViewInformation {StartTime = exclusion.StartTime.ToString(),EndTime = exclusion.FinishTime.ToString(), DaysExclusionApplies = exclusion.DaysExclusionApplies};
        }

        #endregion Methods
    }
}
