namespace ZenmeDor.Web
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Web.Mvc;

    /// <summary>
    /// Reads and writes the text the schedule forms bind as the values a timing is made of.
    /// </summary>
    internal static class ScheduleText
    {
        /// <summary>The date of a form's date text (the current culture's, or yyyy-MM-dd); the earliest date when empty.</summary>
        public static DateTime Date(string value)
        {
            DateTime date;
            return DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out date) ? date.Date : DateTime.MinValue;
        }

        /// <summary>The time span of a form's time text ([d.]hh:mm[:ss]); zero when empty.</summary>
        public static TimeSpan Time(string value)
        {
            TimeSpan time;
            return TimeSpan.TryParse(value, CultureInfo.InvariantCulture, out time) ? time : TimeSpan.Zero;
        }

        /// <summary>The number of a form's number text; zero when empty.</summary>
        public static int Number(string value)
        {
            int number;
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? number : 0;
        }

        /// <summary>The form text of a date.</summary>
        public static string Date(DateTime value)
        {
            return value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>The form text of a time span.</summary>
        public static string Time(TimeSpan value)
        {
            return value.ToString("c", CultureInfo.InvariantCulture);
        }
    }

    public partial class OnceOffViewInformation
    {
        /// <summary>Gets or sets the date and time of the run.</summary>
        public DateTime DateTime
        {
            get { return ScheduleText.Date(Date).Add(ScheduleText.Time(Time)); }
            set { Date = ScheduleText.Date(value); Time = ScheduleText.Time(value.TimeOfDay); }
        }
    }

    public partial class RecurringTimeSpanViewInformation
    {
        /// <summary>Gets or sets the time span between runs.</summary>
        public TimeSpan RecurringTimeSpanValue
        {
            get { return ScheduleText.Time(RecurringTimeSpan); }
            set { RecurringTimeSpan = ScheduleText.Time(value); }
        }

        /// <summary>Gets or sets the date and time of the first run.</summary>
        public DateTime StartFromDateTime
        {
            get { return ScheduleText.Date(StartFromDate).Add(ScheduleText.Time(StartFromTime)); }
            set { StartFromDate = ScheduleText.Date(value); StartFromTime = ScheduleText.Time(value.TimeOfDay); }
        }
    }

    public partial class DailyAtTimeFromDateViewInformation
    {
        /// <summary>Gets or sets the number of days between runs.</summary>
        public int NumberOfDaysValue
        {
            get { return ScheduleText.Number(NumberOfDays); }
            set { NumberOfDays = value.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>Gets or sets the first date with the time of day of the runs.</summary>
        public DateTime StartFromDateTime
        {
            get { return ScheduleText.Date(StartFromDate).Add(ScheduleText.Time(Time)); }
            set { StartFromDate = ScheduleText.Date(value); Time = ScheduleText.Time(value.TimeOfDay); }
        }
    }

    public partial class WeeklyOnDayAtTimeFromDateViewInformation
    {
        /// <summary>Gets or sets the number of weeks between runs.</summary>
        public int NumberOfWeeksValue
        {
            get { return ScheduleText.Number(NumberOfWeeks); }
            set { NumberOfWeeks = value.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>Gets or sets the first date with the time of day of the runs.</summary>
        public DateTime StartFromDateTime
        {
            get { return ScheduleText.Date(StartFromDate).Add(ScheduleText.Time(Time)); }
            set { StartFromDate = ScheduleText.Date(value); Time = ScheduleText.Time(value.TimeOfDay); }
        }
    }

    public partial class DailyExclusionViewInformation
    {
        /// <summary>Gets or sets the start time of the period.</summary>
        public TimeSpan StartTimeValue
        {
            get { return ScheduleText.Time(StartTime); }
            set { StartTime = ScheduleText.Time(value); }
        }

        /// <summary>Gets or sets the end time of the period.</summary>
        public TimeSpan EndTimeValue
        {
            get { return ScheduleText.Time(EndTime); }
            set { EndTime = ScheduleText.Time(value); }
        }
    }

    public partial class ExpiryTimingViewInformation
    {
        /// <summary>Gets or sets the date and time the schedule expires.</summary>
        public DateTime ExpiryDateTime
        {
            get { return ScheduleText.Date(ExpiryDate).Add(ScheduleText.Time(ExpiryTime)); }
            set { ExpiryDate = ScheduleText.Date(value); ExpiryTime = ScheduleText.Time(value.TimeOfDay); }
        }
    }

    public partial class CreateScheduleViewInformation
    {
        /// <summary>
        /// Drops the model errors of the form parts the schedule does not use: the base occurrences not chosen,
        /// the exclusions and expiry not selected, and the exclusion rows removed on the form.
        /// </summary>
        /// <param name="modelState">The model state of the posted form.</param>
        public void ClearErrors(ModelStateDictionary modelState)
        {
            if (modelState == null)
            {
                throw new ArgumentNullException("modelState");
            }

            var unused = new[]
            {
                BaseOccurrenceType == BaseOccurrenceOptions.OnceOff ? null : "OnceOffViewInformation",
                BaseOccurrenceType == BaseOccurrenceOptions.TimeSpanSchedule ? null : "RecurringTimeSpanViewInformation",
                BaseOccurrenceType == BaseOccurrenceOptions.DailyAtTimeFromDate ? null : "DailyAtTimeFromDateViewInformation",
                BaseOccurrenceType == BaseOccurrenceOptions.WeeklyOnDayAtTimeFromDate ? null : "WeeklyOnDayAtTimeFromDateViewInformation",
                DayExclusionViewInformation != null && DayExclusionViewInformation.Selected ? null : "DayExclusionViewInformation",
                ExpiryTimingViewInformation != null && ExpiryTimingViewInformation.Selected ? null : "ExpiryTimingViewInformation"
            }.Where(prefix => prefix != null)
                .Concat((HiddenDailyTimings ?? new int[0]).Select(index => "EachDailyExclusionViewInformation[" + index + "]"))
                .Concat((HiddenDatesTimings ?? new int[0]).Select(index => "EachDatesExclusionViewInformation[" + index + "]"))
                .ToArray();

            foreach (var key in modelState.Keys.Where(key => unused.Any(prefix => key.StartsWith(prefix, StringComparison.Ordinal))).ToArray())
            {
                modelState[key].Errors.Clear();
            }
        }
    }
}
