namespace ZenmeDor.Web
{
    using System;
    using System.Linq;
    using System.Web.Mvc;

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
