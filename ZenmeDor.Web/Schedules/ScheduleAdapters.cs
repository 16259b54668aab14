namespace ZenmeDor.Web
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Web;
    using ZenmeDor.Extension;

    /// <summary>
    /// Turns a schedule form into a timing (its base occurrence, decorated with its day exclusion
    /// and expiry), and a schedule from the API back into a form.
    /// </summary>
    /// <typeparam name="T">The schedule form type.</typeparam>
    public class CreateScheduleViewTwoWayAdapter<T>
        where T : CreateScheduleViewInformation, new()
    {
        /// <summary>
        /// Creates the timing a schedule form describes.
        /// </summary>
        /// <param name="sourceValue">The posted form.</param>
        /// <returns>The timing, keyed by the form's timing id when it has one.</returns>
        public ITiming Transform(T sourceValue)
        {
            if (sourceValue == null)
            {
                throw new ArgumentNullException("sourceValue");
            }

            ITiming timing;
            switch (sourceValue.BaseOccurrenceType)
            {
                case BaseOccurrenceOptions.OnceOff:
                    timing = new OnceOffTiming(Guid.NewGuid(), ParseDate(sourceValue.OnceOffViewInformation.Date).Add(ParseTime(sourceValue.OnceOffViewInformation.Time)));
                    break;
                case BaseOccurrenceOptions.TimeSpanSchedule:
                    var recurring = sourceValue.RecurringTimeSpanViewInformation;
                    timing = new RecurringTimespanTiming(Guid.NewGuid(), ParseTime(recurring.RecurringTimeSpan), ParseDate(recurring.StartFromDate).Add(ParseTime(recurring.StartFromTime)), true, true);
                    break;
                case BaseOccurrenceOptions.DailyAtTimeFromDate:
                    var daily = sourceValue.DailyAtTimeFromDateViewInformation;
                    timing = new DailyTiming(Guid.NewGuid(), ParseTime(daily.Time), int.Parse(daily.NumberOfDays, CultureInfo.InvariantCulture), true, ParseDate(daily.StartFromDate));
                    break;
                default:
                    var weekly = sourceValue.WeeklyOnDayAtTimeFromDateViewInformation;
                    timing = new WeeklyTiming(Guid.NewGuid(), weekly.DayOfWeek, ParseTime(weekly.Time), int.Parse(weekly.NumberOfWeeks, CultureInfo.InvariantCulture), true, ParseDate(weekly.StartFromDate));
                    break;
            }

            if (sourceValue.DayExclusionViewInformation.Selected && sourceValue.DayExclusionViewInformation.DaysToExclude != null)
            {
                timing = new DayExclusionTimingDecorator(Guid.NewGuid(), sourceValue.DayExclusionViewInformation.DaysToExclude, timing, true);
            }

            if (sourceValue.ExpiryTimingViewInformation.Selected)
            {
                var expiry = ParseDate(sourceValue.ExpiryTimingViewInformation.ExpiryDate).Add(ParseTime(sourceValue.ExpiryTimingViewInformation.ExpiryTime));
                timing = new ExpiryTimingDecorator(Guid.NewGuid(), expiry, timing, true);
            }

            if (sourceValue.TimingId != Guid.Empty)
            {
                timing.SetKey(sourceValue.TimingId);
            }

            return timing;
        }

        /// <summary>
        /// Fills a schedule form from a schedule of the API; an empty form when there is none.
        /// </summary>
        /// <param name="sourceValue">The schedule, or null.</param>
        /// <returns>The form.</returns>
        public T Transform(ScheduleTimingInformation sourceValue)
        {
            var view = new T();
            if (sourceValue == null)
            {
                return view;
            }

            view.TimingId = sourceValue.TimingId;
            view.TimingState = sourceValue.TimingState;
            if (sourceValue.RunOnceTiming != null)
            {
                view.BaseOccurrenceType = BaseOccurrenceOptions.OnceOff;
                view.OnceOffViewInformation = new OnceOffViewInformation { Date = FormatDate(sourceValue.RunOnceTiming.RunTime), Time = FormatTime(sourceValue.RunOnceTiming.RunTime.TimeOfDay) };
            }
            else if (sourceValue.RecurringTimespanTiming != null)
            {
                var recurring = sourceValue.RecurringTimespanTiming;
                view.BaseOccurrenceType = BaseOccurrenceOptions.TimeSpanSchedule;
                view.RecurringTimeSpanViewInformation = new RecurringTimeSpanViewInformation { RecurringTimeSpan = FormatTime(TimeSpan.FromTicks(recurring.IncrementTicks)), StartFromDate = FormatDate(recurring.StartFrom), StartFromTime = FormatTime(recurring.StartFrom.TimeOfDay) };
            }
            else if (sourceValue.DailyTiming != null)
            {
                var daily = sourceValue.DailyTiming;
                view.BaseOccurrenceType = BaseOccurrenceOptions.DailyAtTimeFromDate;
                view.DailyAtTimeFromDateViewInformation = new DailyAtTimeFromDateViewInformation { Time = FormatTime(TimeSpan.FromTicks(daily.TimeOfDayTicks)), NumberOfDays = daily.NumberOfDays.ToString(CultureInfo.InvariantCulture), StartFromDate = FormatDate(daily.StartFrom) };
            }
            else if (sourceValue.WeeklyTiming != null)
            {
                var weekly = sourceValue.WeeklyTiming;
                view.BaseOccurrenceType = BaseOccurrenceOptions.WeeklyOnDayAtTimeFromDate;
                view.WeeklyOnDayAtTimeFromDateViewInformation = new WeeklyOnDayAtTimeFromDateViewInformation { DayOfWeek = weekly.DayOfWeek, Time = FormatTime(TimeSpan.FromTicks(weekly.TimeOfDayTicks)), NumberOfWeeks = weekly.NumberOfWeeks.ToString(CultureInfo.InvariantCulture), StartFromDate = FormatDate(weekly.StartFrom) };
            }

            if (sourceValue.Expiry.HasValue)
            {
                view.ExpiryTimingViewInformation = new ExpiryTimingViewInformation { Selected = true, ExpiryDate = FormatDate(sourceValue.Expiry.Value), ExpiryTime = FormatTime(sourceValue.Expiry.Value.TimeOfDay) };
            }

            return view;
        }

        private static DateTime ParseDate(string value)
        {
            return DateTime.Parse(value, CultureInfo.CurrentCulture).Date;
        }

        private static TimeSpan ParseTime(string value)
        {
            return TimeSpan.Parse(value, CultureInfo.InvariantCulture);
        }

        private static string FormatDate(DateTime value)
        {
            return value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        private static string FormatTime(TimeSpan value)
        {
            return value.ToString("c", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Turns a timing into the schedule the API keeps (its base occurrence and expiry), and back.
    /// </summary>
    public class ScheduleTimingInformationTwoWayAdapter
    {
        /// <summary>
        /// Creates the API schedule of a timing.
        /// </summary>
        /// <param name="sourceValue">The timing.</param>
        /// <returns>The schedule.</returns>
        public ScheduleTimingInformation Transform(ITiming sourceValue)
        {
            if (sourceValue == null)
            {
                throw new ArgumentNullException("sourceValue");
            }

            var information = new ScheduleTimingInformation { TimingId = sourceValue.Key, TimingState = true };
            var timing = sourceValue;
            while (timing is TimingDecoratorBase)
            {
                var expiry = timing as ExpiryTimingDecorator;
                if (expiry != null)
                {
                    information.Expiry = expiry.ExpiryTimeStamp;
                }

                timing = ((TimingDecoratorBase)timing).Timing;
            }

            var daily = timing as DailyTiming;
            var weekly = timing as WeeklyTiming;
            var recurring = timing as RecurringTimespanTiming;
            if (daily != null)
            {
                information.DailyTiming = new DailyTimingInformation { StartFrom = daily.StartFrom, TimeOfDayTicks = daily.TimeOfDay.Ticks, NumberOfDays = daily.NumberOfDays };
            }
            else if (weekly != null)
            {
                information.WeeklyTiming = new WeeklyTimingInformation { StartFrom = weekly.StartFrom, DayOfWeek = weekly.DayOfWeek, TimeOfDayTicks = weekly.TimeOfDay.Ticks, NumberOfWeeks = weekly.NumberOfWeeks };
            }
            else if (recurring != null)
            {
                information.RecurringTimespanTiming = new RecurringTimespanTimingInformation { StartFrom = recurring.StartFrom, IncrementTicks = recurring.Increment.Ticks };
            }
            else
            {
                information.RunOnceTiming = new RunOnceTimingInformation { RunTime = timing.NextRun };
            }

            return information;
        }
    }

    /// <summary>
    /// Describes an API schedule in words for the schedule lists.
    /// </summary>
    public class ScheduleTimingInformationToDisplayAdapter
    {
        /// <summary>
        /// Describes a schedule.
        /// </summary>
        /// <param name="sourceValue">The schedule.</param>
        /// <returns>The description, HTML-encoded.</returns>
        public IHtmlString Transform(ScheduleTimingInformation sourceValue)
        {
            if (sourceValue == null)
            {
                throw new ArgumentNullException("sourceValue");
            }

            string description;
            if (sourceValue.RunOnceTiming != null)
            {
                description = string.Format(CultureInfo.CurrentCulture, "Once at {0:g}", sourceValue.RunOnceTiming.RunTime);
            }
            else if (sourceValue.RecurringTimespanTiming != null)
            {
                description = string.Format(CultureInfo.CurrentCulture, "Every {0} from {1:g}", TimeSpan.FromTicks(sourceValue.RecurringTimespanTiming.IncrementTicks), sourceValue.RecurringTimespanTiming.StartFrom);
            }
            else if (sourceValue.DailyTiming != null)
            {
                description = string.Format(CultureInfo.CurrentCulture, "Every {0} day(s) at {1} from {2:d}", sourceValue.DailyTiming.NumberOfDays, TimeSpan.FromTicks(sourceValue.DailyTiming.TimeOfDayTicks), sourceValue.DailyTiming.StartFrom);
            }
            else if (sourceValue.WeeklyTiming != null)
            {
                description = string.Format(CultureInfo.CurrentCulture, "Every {0} week(s) on {1} at {2} from {3:d}", sourceValue.WeeklyTiming.NumberOfWeeks, sourceValue.WeeklyTiming.DayOfWeek, TimeSpan.FromTicks(sourceValue.WeeklyTiming.TimeOfDayTicks), sourceValue.WeeklyTiming.StartFrom);
            }
            else
            {
                description = string.Empty;
            }

            var text = sourceValue.Expiry.HasValue ? string.Format(CultureInfo.CurrentCulture, "{0}, until {1:g}", description, sourceValue.Expiry.Value) : description;
            return new HtmlString(HttpUtility.HtmlEncode(text));
        }
    }
}
