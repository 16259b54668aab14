namespace ZenmeDor.Web
{
    using System;

    /// <summary>
    /// Fills a schedule form from a timing the API sends (the form opened on an existing timing).
    /// </summary>
    /// <typeparam name="T">The schedule form.</typeparam>
    public class CreateScheduleTimingToViewInformationTwoWayAdapter<T>
        where T : CreateScheduleViewInformation, new()
    {
        /// <summary>
        /// The form of <paramref name="sourceValue"/>: its id, state and the kind of occurrence it has.
        /// </summary>
        public T Transform(ScheduleTimingInformation sourceValue)
        {
            if (sourceValue == null)
            {
                throw new ArgumentNullException("sourceValue");
            }

            var view = new T
            {
                TimingId = sourceValue.TimingId,
                EditMode = true,
                TimingState = sourceValue.TimingState
            };
            if (sourceValue.RunOnceTiming != null)
            {
                view.BaseOccurrenceType = BaseOccurrenceOptions.OnceOff;
            }
            else if (sourceValue.RecurringTimespanTiming != null)
            {
                view.BaseOccurrenceType = BaseOccurrenceOptions.TimeSpanSchedule;
            }
            else if (sourceValue.DailyTiming != null)
            {
                view.BaseOccurrenceType = BaseOccurrenceOptions.DailyAtTimeFromDate;
            }
            else if (sourceValue.WeeklyTiming != null)
            {
                view.BaseOccurrenceType = BaseOccurrenceOptions.WeeklyOnDayAtTimeFromDate;
            }

            return view;
        }
    }
}
