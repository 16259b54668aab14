/*
 * Converts schedules between three shapes: the posted form T, the API's ScheduleTimingInformation,
 * and an ITiming made of one base timing wrapped in exclusion and expiry decorators. Both ways of
 * building an ITiming wrap in the same order (day, daily, dates, then expiry outermost) and put
 * any id on that outermost timing. The reverse API direction peels the decorators until the base
 * remains. The form holds text: times round-trip through the invariant "c" format, and dates are
 * written as yyyy-MM-dd and read in the current culture. The display adapter goes through ITiming
 * so that the timing describes itself.
 */
namespace ZenmeDor.Web
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Web;
    using ZenmeDor.Extension;

    /// <summary>
    /// Turns a schedule form into a timing (its base occurrence, decorated with its exclusions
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
            // Exactly one base timing is built; the default branch covers
            // WeeklyOnDayAtTimeFromDate and any other value, reading the weekly fields.
            switch (sourceValue.BaseOccurrenceType)
            {
                case BaseOccurrenceOptions.OnceOff:
                    // ParseDate keeps only the date part, and the time field is added to it, so a
                    // date plus "14:30" runs at 14:30 that day; a blank or malformed field throws,
                    // and nothing here catches it.
                    timing = new OnceOffTiming(Guid.NewGuid(), ParseDate(sourceValue.OnceOffViewInformation.Date).Add(ParseTime(sourceValue.OnceOffViewInformation.Time)));
                    break;
                case BaseOccurrenceOptions.TimeSpanSchedule:
                    var recurring = sourceValue.RecurringTimeSpanViewInformation;
                    timing = new RecurringTimespanTiming(Guid.NewGuid(), ParseTime(recurring.RecurringTimeSpan), ParseDate(recurring.StartFromDate).Add(ParseTime(recurring.StartFromTime)), true, true);
                    break;
                case BaseOccurrenceOptions.DailyAtTimeFromDate:
                    var daily = sourceValue.DailyAtTimeFromDateViewInformation;
                    // NumberOfDays is parsed invariantly, so only digits are accepted; other text
                    // throws FormatException and too large a value throws OverflowException.
                    timing = new DailyTiming(Guid.NewGuid(), ParseTime(daily.Time), int.Parse(daily.NumberOfDays, CultureInfo.InvariantCulture), true, ParseDate(daily.StartFromDate));
                    break;
                default:
                    var weekly = sourceValue.WeeklyOnDayAtTimeFromDateViewInformation;
                    timing = new WeeklyTiming(Guid.NewGuid(), weekly.DayOfWeek, ParseTime(weekly.Time), int.Parse(weekly.NumberOfWeeks, CultureInfo.InvariantCulture), true, ParseDate(weekly.StartFromDate));
                    break;
            }

            // The exclusion and expiry sub-forms must be present on the posted form; days are only
            // excluded when the box is ticked and a day list was posted.
            if (sourceValue.DayExclusionViewInformation.Selected && sourceValue.DayExclusionViewInformation.DaysToExclude != null)
            {
                timing = new DayExclusionTimingDecorator(Guid.NewGuid(), sourceValue.DayExclusionViewInformation.DaysToExclude, timing, true);
            }

            // The exclusion rows removed on the form and the rows left blank are not part of the schedule.
            var dailyPeriods = Shown(sourceValue.EachDailyExclusionViewInformation, sourceValue.HiddenDailyTimings)
                .Where(period => !string.IsNullOrEmpty(period.StartTime))
                .Select(period => new DailyExclusionPeriod { StartTime = ParseTime(period.StartTime), FinishTime = ParseTime(period.EndTime), DaysExclusionApplies = period.DaysExclusionApplies ?? new List<DayOfWeek>() })
                .ToList();
            // Rows with a blank StartTime were dropped, but a kept row's EndTime is parsed too, so
            // a blank EndTime beside a filled StartTime throws; missing days become an empty list,
            // and the decorator is only added when a row survives.
            if (dailyPeriods.Count > 0)
            {
                timing = new DailyExclusionTimingDecorator(Guid.NewGuid(), dailyPeriods, timing, true);
            }

            var datesPeriods = Shown(sourceValue.EachDatesExclusionViewInformation, sourceValue.HiddenDatesTimings)
                .Where(period => !string.IsNullOrEmpty(period.StartDate))
                .Select(period => new DatesExclusionPeriod { StartDate = ParseDate(period.StartDate), EndDate = ParseDate(period.EndDate) })
                .ToList();
            // Same filtering for date ranges, keyed on StartDate; the EndDate of a kept row must
            // parse.
            if (datesPeriods.Count > 0)
            {
                timing = new DatesExclusionTimingDecorator(Guid.NewGuid(), datesPeriods, timing, true);
            }

            // Expiry wraps last, so it is the outermost decorator; the API adapter stacks its
            // decorators in the same order.
            if (sourceValue.ExpiryTimingViewInformation.Selected)
            {
                var expiry = ParseDate(sourceValue.ExpiryTimingViewInformation.ExpiryDate).Add(ParseTime(sourceValue.ExpiryTimingViewInformation.ExpiryTime));
                timing = new ExpiryTimingDecorator(Guid.NewGuid(), expiry, timing, true);
            }

            // An empty id marks a new schedule, which keeps the fresh Guid of the outermost
            // timing; otherwise the existing id goes on the outermost timing, the one returned.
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
            // new T() gives the empty form returned for a null schedule; its row collections must
            // already exist, since the exclusion rows are appended to them.
            var view = new T();
            if (sourceValue == null)
            {
                return view;
            }

            view.TimingId = sourceValue.TimingId;
            // TimingState is filled here, but the form-to-timing direction never reads it.
            view.TimingState = sourceValue.TimingState;
            // Only the first base kind set, in the order once, recurring, daily, weekly, is shown;
            // with none set, BaseOccurrenceType keeps its default.
            if (sourceValue.RunOnceTiming != null)
            {
                view.BaseOccurrenceType = BaseOccurrenceOptions.OnceOff;
                view.OnceOffViewInformation = new OnceOffViewInformation { Date = FormatDate(sourceValue.RunOnceTiming.RunTime), Time = FormatTime(sourceValue.RunOnceTiming.RunTime.TimeOfDay) };
            }
            else if (sourceValue.RecurringTimespanTiming != null)
            {
                var recurring = sourceValue.RecurringTimespanTiming;
                view.BaseOccurrenceType = BaseOccurrenceOptions.TimeSpanSchedule;
                // Ticks become "c"-formatted text: 36,000,000,000 ticks is one hour and shows as
                // "01:00:00", which ParseTime reads back.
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

            if (sourceValue.DayExclusions != null && sourceValue.DayExclusions.Count > 0)
            {
                // The API's day list is reused as is, not copied.
                view.DayExclusionViewInformation = new DayExclusionViewInformation { Selected = true, DaysToExclude = sourceValue.DayExclusions };
            }

            if (sourceValue.DailyExclusions != null)
            {
                view.EachDailyExclusionViewInformation.AddRange(sourceValue.DailyExclusions.Select(period => new DailyExclusionViewInformation { Selected = true, StartTime = FormatTime(TimeSpan.FromTicks(period.StartTimeTicks)), EndTime = FormatTime(TimeSpan.FromTicks(period.EndTimeTicks)), DaysExclusionApplies = period.Days }));
            }

            if (sourceValue.DatesExclusions != null)
            {
                // Date ranges are copied unformatted, so the form's dates are whatever text the
                // API holds.
                view.EachDatesExclusionViewInformation.AddRange(sourceValue.DatesExclusions.Select(period => new DatesExclusionViewInformation { Selected = true, StartDate = period.StartDate, EndDate = period.EndDate }));
            }

            return view;
        }

        private static IEnumerable<TRow> Shown<TRow>(IEnumerable<TRow> rows, int[] hiddenRows)
        {
            // The index is the row's place in the full posted list, taken before blank rows are
            // filtered: rows a, b, c with hidden [1] leave a and c; a null list yields nothing.
            return (rows ?? Enumerable.Empty<TRow>()).Where((row, index) => hiddenRows == null || !hiddenRows.Contains(index));
        }

        private static DateTime ParseDate(string value)
        {
            // Dates are read in the current culture, and any time part is dropped.
            return DateTime.Parse(value, CultureInfo.CurrentCulture).Date;
        }

        private static TimeSpan ParseTime(string value)
        {
            // Times use the invariant TimeSpan format, e.g. "1.02:00" is one day and two hours.
            return TimeSpan.Parse(value, CultureInfo.InvariantCulture);
        }

        private static string FormatDate(DateTime value)
        {
            return value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        private static string FormatTime(TimeSpan value)
        {
            // The "c" format writes [-][d.]hh:mm:ss[.fffffff], e.g. "1.02:00:00", which ParseTime
            // accepts.
            return value.ToString("c", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Turns a timing into the schedule the API keeps (its base occurrence, exclusions and expiry), and back.
    /// </summary>
    public class ScheduleTimingInformationTwoWayAdapter
    {
        /// <summary>
        /// Creates the timing of an API schedule.
        /// </summary>
        /// <param name="sourceValue">The schedule.</param>
        /// <returns>The timing, keyed by the schedule's id.</returns>
        public ITiming Transform(ScheduleTimingInformation sourceValue)
        {
            if (sourceValue == null)
            {
                throw new ArgumentNullException("sourceValue");
            }

            ITiming timing;
            // Uses the same base precedence as the form direction; a schedule with no base becomes
            // a NeverTiming, which the decorators below still wrap.
            if (sourceValue.RunOnceTiming != null)
            {
                timing = new OnceOffTiming(Guid.NewGuid(), sourceValue.RunOnceTiming.RunTime);
            }
            else if (sourceValue.RecurringTimespanTiming != null)
            {
                timing = new RecurringTimespanTiming(Guid.NewGuid(), TimeSpan.FromTicks(sourceValue.RecurringTimespanTiming.IncrementTicks), sourceValue.RecurringTimespanTiming.StartFrom, true, true);
            }
            else if (sourceValue.DailyTiming != null)
            {
                timing = new DailyTiming(Guid.NewGuid(), TimeSpan.FromTicks(sourceValue.DailyTiming.TimeOfDayTicks), sourceValue.DailyTiming.NumberOfDays, true, sourceValue.DailyTiming.StartFrom);
            }
            else if (sourceValue.WeeklyTiming != null)
            {
                timing = new WeeklyTiming(Guid.NewGuid(), sourceValue.WeeklyTiming.DayOfWeek, TimeSpan.FromTicks(sourceValue.WeeklyTiming.TimeOfDayTicks), sourceValue.WeeklyTiming.NumberOfWeeks, true, sourceValue.WeeklyTiming.StartFrom);
            }
            else
            {
                timing = new NeverTiming(Guid.NewGuid());
            }

            // Each decorator is added only for a non-empty list, in the same order as the form
            // adapter, with expiry outermost.
            if (sourceValue.DayExclusions != null && sourceValue.DayExclusions.Count > 0)
            {
                timing = new DayExclusionTimingDecorator(Guid.NewGuid(), sourceValue.DayExclusions, timing, true);
            }

            if (sourceValue.DailyExclusions != null && sourceValue.DailyExclusions.Count > 0)
            {
                timing = new DailyExclusionTimingDecorator(Guid.NewGuid(), sourceValue.DailyExclusions.Select(period => new DailyExclusionPeriod { StartTime = TimeSpan.FromTicks(period.StartTimeTicks), FinishTime = TimeSpan.FromTicks(period.EndTimeTicks), DaysExclusionApplies = period.Days ?? new List<DayOfWeek>() }), timing, true);
            }

            if (sourceValue.DatesExclusions != null && sourceValue.DatesExclusions.Count > 0)
            {
                // ScheduleText.Date converts the API's date values to DateTime here and back again
                // in the reverse direction.
                timing = new DatesExclusionTimingDecorator(Guid.NewGuid(), sourceValue.DatesExclusions.Select(period => new DatesExclusionPeriod { StartDate = ScheduleText.Date(period.StartDate), EndDate = ScheduleText.Date(period.EndDate) }).ToList(), timing, true);
            }

            if (sourceValue.Expiry.HasValue)
            {
                timing = new ExpiryTimingDecorator(Guid.NewGuid(), sourceValue.Expiry.Value, timing, true);
            }

            // The key is always set, even when TimingId is empty, and lands on the outermost
            // timing, which is the one the reverse direction reads.
            timing.SetKey(sourceValue.TimingId);
            return timing;
        }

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

            // TimingState is always true for a schedule built from a timing.
            var information = new ScheduleTimingInformation { TimingId = sourceValue.Key, TimingState = true };
            var timing = sourceValue;
            // Peels decorators from the outside in, reading each kind it knows; if a kind appears
            // twice, the inner one's values overwrite the outer's. The loop ends at the first
            // timing that is not a decorator, the base.
            while (timing is TimingDecoratorBase)
            {
                var expiry = timing as ExpiryTimingDecorator;
                if (expiry != null)
                {
                    information.Expiry = expiry.ExpiryTimeStamp;
                }

                var dayExclusion = timing as DayExclusionTimingDecorator;
                if (dayExclusion != null)
                {
                    information.DayExclusions = dayExclusion.ExclusionDays.ToList();
                }

                var dailyExclusion = timing as DailyExclusionTimingDecorator;
                if (dailyExclusion != null)
                {
                    // Periods come in the decorator's sorted order, which need not be the order
                    // they were added in.
                    information.DailyExclusions = new ObservableCollection<DailyExclusionTimingInformation>(dailyExclusion.SortedExclusionPeriods.Select(period => new DailyExclusionTimingInformation { StartTimeTicks = period.StartTime.Ticks, EndTimeTicks = period.FinishTime.Ticks, Days = period.DaysExclusionApplies.ToList() }));
                }

                var datesExclusion = timing as DatesExclusionTimingDecorator;
                if (datesExclusion != null)
                {
                    information.DatesExclusions = new ObservableCollection<DateRange>(datesExclusion.DatesExclusionPeriods.Select(period => new DateRange { StartDate = ScheduleText.Date(period.StartDate), EndDate = ScheduleText.Date(period.EndDate) }));
                }

                timing = ((TimingDecoratorBase)timing).Timing;
            }

            // Daily, weekly and recurring map to their own shapes; anything else, once-off and
            // NeverTiming alike, is stored as a run-once at its NextRun.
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

            // The timing's own description (the timing resources), one line per decorator.
            var text = new ScheduleTimingInformationTwoWayAdapter().Transform(sourceValue).DisplayValue();
            // Encoding comes first so that the line breaks are the only markup: a "<" in the text
            // stays escaped, while each newline becomes a <br />.
            return new HtmlString(HttpUtility.HtmlEncode(text).Replace("\n", "<br />"));
        }
    }
}
