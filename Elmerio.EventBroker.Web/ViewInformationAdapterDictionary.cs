/*
 * Registry from concrete timing types to the adapters that turn them into view information. Keys
 * are exact Type objects, so a lookup must use a timing's runtime type, and a subclass finds no
 * entry.
 */
using System;
using System.Collections.Generic;
using ZenmeDor;
using ZenmeDor.Extension;

namespace Elmerio.EventBroker.Web
{
    public class ViewInformationAdapterDictionary : Dictionary<Type, IValueAdapter<ITimingViewInformation, ITiming>>
    {
        #region Constructors

        /// <summary>
        /// Each instance builds its own adapters. Add throws ArgumentException on a repeated type,
        /// so each type can be registered only once.
        /// </summary>
        public ViewInformationAdapterDictionary()
        {
            this.Add(typeof(DailyTiming), new DailyTimingToViewInformationAdapter());
            this.Add(typeof(DailyExclusionTimingDecorator), new DailyExclusionToViewInformationAdapter());
            this.Add(typeof(DayExclusionTimingDecorator), new DayExclusionToViewInformationAdapter());
            this.Add(typeof(DatesExclusionTimingDecorator), new DatesExclusionToViewInformationAdapter());
            this.Add(typeof(ExpiryTimingDecorator), new ExpiryTimingToViewInformationAdapter());
            this.Add(typeof(OnceOffTiming), new OnceOffTimingToViewInformationAdapter());
            this.Add(typeof(RecurringTimespanTiming), new RecurringTimeSpanToViewInformationAdapter());
            this.Add(typeof(WeeklyTiming), new WeeklyTimingToViewInformationAdapter());
        }

        #endregion Constructors
    }
}
