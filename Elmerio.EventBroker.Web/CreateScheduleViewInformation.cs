using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// Contains schedule information from the web application.
    /// </summary>
    public class CreateScheduleViewInformation : IValidatableObject
    {
        /// <summary>
        /// The once off view information method name.
        /// </summary>
        private const String OnceOffViewInformationMethodName = "OnceOffViewInformation";

        /// <summary>
        /// The recurring time span view information start from time method name.
        /// </summary>
        private const String RecurringTimeSpanViewInformationStartFromTimeMethodName = "RecurringTimeSpanViewInformation.StartFromTime";

        /// <summary>
        /// The daily exclusion view information end time method name.
        /// </summary>
        private const String DailyExclusionViewInformationEndTimeMethodName = "DailyExclusionViewInformation.EndTime";

        /// <summary>
        /// The daily exclusion view information start time method name.
        /// </summary>
        private const String DailyExclusionViewInformationStartTimeMethodName = "DailyExclusionViewInformation.StartTime";

        /// <summary>
        /// The recurring time span view information start from date name.
        /// </summary>
        private const String RecurringTimeSpanViewInformationStartFromDateName = "RecurringTimeSpanViewInformation.StartFromDate";

        /// <summary>
        /// The recurring time span view information recurring time span method name.
        /// </summary>
        private const String RecurringTimeSpanViewInformationRecurringTimeSpanMethodName = "RecurringTimeSpanViewInformation.RecurringTimeSpan";

        /// <summary>
        /// The once off view information date method name.
        /// </summary>
        private const String OnceOffViewInformationDateMethodName = "OnceOffViewInformation.Date";

        /// <summary>
        /// The once off view information time method name.
        /// </summary>
        private const String OnceOffViewInformationTimeMethodName = "OnceOffViewInformation.Time";

        /// <summary>
        /// The daily at time from date view information start from date method name.
        /// </summary>
        private const String DailyAtTimeFromDateViewInformationStartFromDateMethodName = "DailyAtTimeFromDateViewInformation.StartFromDate";

        /// <summary>
        /// The daily at time from date view information time method name.
        /// </summary>
        private const String DailyAtTimeFromDateViewInformationTimeMethodName = "DailyAtTimeFromDateViewInformation.Time";

        /// <summary>
        /// The daily at time from date view information number of days method name.
        /// </summary>
        private const String DailyAtTimeFromDateViewInformationNumberOfDaysMethodName = "DailyAtTimeFromDateViewInformation.NumberOfDays";

        /// <summary>
        /// The weekly on day at time from date view information start from date method name.
        /// </summary>
        private const String WeeklyOnDayAtTimeFromDateViewInformationStartFromDateMethodName = "WeeklyOnDayAtTimeFromDateViewInformation.StartFromDate";

        /// <summary>
        /// The weekly on day at time from date view information time method name.
        /// </summary>
        private const String WeeklyOnDayAtTimeFromDateViewInformationTimeMethodName = "WeeklyOnDayAtTimeFromDateViewInformation.Time";

        /// <summary>
        /// The weekly on day at time from date view information number of weeks method name.
        /// </summary>
        private const String WeeklyOnDayAtTimeFromDateViewInformationNumberOfWeeksMethodName = "WeeklyOnDayAtTimeFromDateViewInformation.NumberOfWeeks";

        /// <summary>
        /// The daily exclusion view information days exclusion applies method name.
        /// </summary>
        private const String DailyExclusionViewInformationDaysExclusionAppliesMethodName = "DailyExclusionViewInformation.DaysExclusionApplies";

        /// <summary>
        /// The day exclusion view information days to exclude method name.
        /// </summary>
        private const String DayExclusionViewInformationDaysToExcludeMethodName = "DayExclusionViewInformation.DaysToExclude";

        /// <summary>
        /// The dates exclusion view information start date method name.
        /// </summary>
        private const String DatesExclusionViewInformationStartDateMethodName = "DatesExclusionViewInformation.StartDate";

        /// <summary>
        /// The dates exclusion view information end date method name.
        /// </summary>
        private const String DatesExclusionViewInformationEndDateMethodName = "DatesExclusionViewInformation.EndDate";

        /// <summary>
        /// The expiry timing view information expiry date method name.
        /// </summary>
        private const String ExpiryTimingViewInformationExpiryDateMethodName = "ExpiryTimingViewInformation.ExpiryDate";

        /// <summary>
        /// The expiry timing view information expiry time method name.
        /// </summary>
        private const String ExpiryTimingViewInformationExpiryTimeMethodName = "ExpiryTimingViewInformation.ExpiryTime";

        /// <summary>
        /// Gets or sets information related to a RecurringTimeSpanViewInformation Base Occurence.
        /// </summary>
        public RecurringTimeSpanViewInformation RecurringTimeSpanViewInformation { get; set; }

        /// <summary>
        /// Gets or sets information related to a OnceOffViewInformation Base Occurence.
        /// </summary>
        public OnceOffViewInformation OnceOffViewInformation { get; set; }

        /// <summary>
        /// Gets or sets information related to a DailyAtTime Base Occurence.
        /// </summary>
        public DailyAtTimeFromDateViewInformation DailyAtTimeFromDateViewInformation { get; set; }

        /// <summary>
        /// Gets or sets information related to a WeeklyOnDayAtTime Base Occurence.
        /// </summary>
        public WeeklyOnDayAtTimeFromDateViewInformation WeeklyOnDayAtTimeFromDateViewInformation { get; set; }

        /// <summary>
        /// Gets or sets information related to a DailyExclusion Timing Option.
        /// </summary>
        public DailyExclusionViewInformation DailyExclusionViewInformation { get; set; }

        /// <summary>
        /// Gets or sets information related to a DayExclusion Timing Option.
        /// </summary>
        public DayExclusionViewInformation DayExclusionViewInformation { get; set; }

        /// <summary>
        /// Gets or sets information related to a DaysExclusion Timing Option
        /// </summary>
        public DatesExclusionViewInformation DatesExclusionViewInformation { get; set; }

        /// <summary>
        /// Gets or sets information related to a ExpiryTiming Timing Option.
        /// </summary>
        public ExpiryTimingViewInformation ExpiryTimingViewInformation { get; set; }

        /// <summary>
        /// Gets or sets the operation list identifier.
        /// </summary>
        /// <value>
        /// The operation list identifier.
        /// </value>
        public Guid OperationListId { get; set; }

        /// <summary>
        /// Gets or sets the selected type of Base Occurence.
        /// </summary>
        /// <value>
        /// The type of the selected BaseOccurence.
        /// </value>
        public BaseOccurenceOptions BaseOccurenceType { get; set; }

        /// <summary>
        /// Gets or sets the timing identifier.
        /// </summary>
        /// <value>
        /// The timing identifier.
        /// </value>
        public Guid TimingId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the object represents
        /// an existing schedule that is being edited, or a new schedule
        /// that is being created.
        /// </summary>
        public Boolean EditMode { get; set; }

        /// <summary>
        /// Gets a text value depending on whether the EditMode is true or false
        /// </summary>
        public String CreateOrUpdateText
        {
            get
            {
                return EditMode
                           ? OperationControllerResources.UpdateOperationText
                           : OperationControllerResources.CreateOperationText;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateScheduleViewInformation"/> class.
        /// </summary>
        public CreateScheduleViewInformation()
        {
            // Every sub-model is created up front so Validate can read Selected and the fields
            // without null checks. Model binding fills these existing objects rather than leaving
            // them null.
            RecurringTimeSpanViewInformation = new RecurringTimeSpanViewInformation();
            OnceOffViewInformation = new OnceOffViewInformation();
            DailyAtTimeFromDateViewInformation = new DailyAtTimeFromDateViewInformation();
            WeeklyOnDayAtTimeFromDateViewInformation = new WeeklyOnDayAtTimeFromDateViewInformation();
            DailyExclusionViewInformation = new DailyExclusionViewInformation();
            DayExclusionViewInformation = new DayExclusionViewInformation();
            DatesExclusionViewInformation = new DatesExclusionViewInformation();
            ExpiryTimingViewInformation = new ExpiryTimingViewInformation();
        }

        /// <summary>
        /// Validates the object.
        /// </summary>
        /// <param name="validationContext">The validation context.</param>
        /// <returns>The results of any validation errors have been found.</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Errors from all checks are collected together, so the form can show every problem in
            // one round trip instead of stopping at the first.
            List<ValidationResult> results = new List<ValidationResult>();

            // Only the fields of the chosen base occurrence type are validated. The other, unused
            // sub-forms may hold any text.
            ValidateBaseOccurences(results);

            // Exclusion and expiry options are checked only when selected, so their untouched
            // defaults never block submission.
            if (DailyExclusionViewInformation.Selected)
            {
                ValidateTimeSpan(results, DailyExclusionViewInformation.StartTime, DailyExclusionViewInformationStartTimeMethodName);
                ValidateTimeSpan(results, DailyExclusionViewInformation.EndTime, DailyExclusionViewInformationEndTimeMethodName);
                ValidateSelectionMade(results, DailyExclusionViewInformation.DaysExclusionApplies, DailyExclusionViewInformationDaysExclusionAppliesMethodName);
            }

            if (DayExclusionViewInformation.Selected)
            {
                ValidateSelectionMade(results, DayExclusionViewInformation.DaysToExclude, DayExclusionViewInformationDaysToExcludeMethodName);
            }

            if (DatesExclusionViewInformation.Selected)
            {
                ValidateDate(results, DatesExclusionViewInformation.StartDate, DatesExclusionViewInformationStartDateMethodName);
                ValidateDate(results, DatesExclusionViewInformation.EndDate, DatesExclusionViewInformationEndDateMethodName);
            }

            if (ExpiryTimingViewInformation.Selected)
            {
                ValidateDate(results, ExpiryTimingViewInformation.ExpiryDate, ExpiryTimingViewInformationExpiryDateMethodName);
                ValidateDate(results, ExpiryTimingViewInformation.ExpiryTime, ExpiryTimingViewInformationExpiryTimeMethodName);
            }

            return results;
        }

        /// <summary>
        /// Validates the base occurences.
        /// </summary>
        /// <param name="results">The results.</param>
        private void ValidateBaseOccurences(ICollection<ValidationResult> results)
        {
            // A BaseOccurenceType outside the four cases gets no base validation at all.
            switch (BaseOccurenceType)
            {
                case BaseOccurenceOptions.RecurringTimeSpan:
                    ValidateDate(results, RecurringTimeSpanViewInformation.StartFromDate, RecurringTimeSpanViewInformationStartFromDateName);
                    ValidateTimeSpan(results, RecurringTimeSpanViewInformation.RecurringTimeSpan, RecurringTimeSpanViewInformationRecurringTimeSpanMethodName);
                    ValidateTimeSpan(results, RecurringTimeSpanViewInformation.StartFromTime, RecurringTimeSpanViewInformationStartFromTimeMethodName);
                    break;
                case BaseOccurenceOptions.OnceOff:
                    // The && short-circuits, so the time is validated only when the date parses.
                    // If the date is bad, a bad time is not reported in the same pass.
                    if (ValidateDate(results, OnceOffViewInformation.Date, OnceOffViewInformationDateMethodName) && ValidateTimeSpan(results, OnceOffViewInformation.Time, OnceOffViewInformationTimeMethodName))
                    {
                        // Parse cannot throw here because both values have just parsed. The
                        // combined date and time is turned back into current-culture text and
                        // parsed again, then compared with the current moment. A once-off time
                        // already in the past is rejected.
                        ValidateOccursAfterDate(results, DateTime.Parse(OnceOffViewInformation.Date).Add(TimeSpan.Parse(OnceOffViewInformation.Time)).ToString(), OnceOffViewInformationMethodName, DateTime.Now, OperationControllerResources.DateOccursBeforeTodayErrorMessage);
                    }
                    break;
                case BaseOccurenceOptions.DailyAtTimeFromDate:
                    ValidateDate(results, DailyAtTimeFromDateViewInformation.StartFromDate, DailyAtTimeFromDateViewInformationStartFromDateMethodName);
                    // An unparseable date is skipped here because ValidateOccursAfterDate returns
                    // silently, so only the format error above appears. Valid dates more than ten
                    // years before now are rejected.
                    ValidateOccursAfterDate(results, DailyAtTimeFromDateViewInformation.StartFromDate, DailyAtTimeFromDateViewInformationStartFromDateMethodName, DateTime.Now.AddYears(-10), OperationControllerResources.DateOccursTooFarInThePastErrorMessage);
                    ValidateTimeSpan(results, DailyAtTimeFromDateViewInformation.Time, DailyAtTimeFromDateViewInformationTimeMethodName);
                    // Only parseability as Int32 is checked. Zero, negative values and
                    // whitespace-padded numbers pass, while values beyond Int32 range fail.
                    ValidateInteger(results, OperationControllerResources.InvalidNumberOfDaysErrorMessage, DailyAtTimeFromDateViewInformation.NumberOfDays, DailyAtTimeFromDateViewInformationNumberOfDaysMethodName);
                    break;
                case BaseOccurenceOptions.WeeklyOnDayAtTimeFromDate:
                    ValidateDate(results, WeeklyOnDayAtTimeFromDateViewInformation.StartFromDate, WeeklyOnDayAtTimeFromDateViewInformationStartFromDateMethodName);
                    ValidateTimeSpan(results, WeeklyOnDayAtTimeFromDateViewInformation.Time, WeeklyOnDayAtTimeFromDateViewInformationTimeMethodName);
                    // The week count gets the same integer-only check as the day count. The weekly
                    // start date gets no past-date bound, unlike the daily one.
                    ValidateInteger(results, OperationControllerResources.InvalidNumberOfWeeksErrorMessage, WeeklyOnDayAtTimeFromDateViewInformation.NumberOfWeeks, WeeklyOnDayAtTimeFromDateViewInformationNumberOfWeeksMethodName);
                    break;
            }
        }

        /// <summary>
        /// Validates the date.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="valueToCheck">The value to check.</param>
        /// <param name="methodName">Name of the method.</param>
        /// <returns><c>true</c> if valid, otherwise <c>false</c></returns>
        private static Boolean ValidateDate(ICollection<ValidationResult> results, string valueToCheck, string methodName)
        {
            // TryParse follows the current culture, so the same text can be valid for one user and
            // invalid for another. Null or empty text fails and is reported.
            DateTime parsedDate;
            if (!DateTime.TryParse(valueToCheck, out parsedDate))
            {
                results.Add(new ValidationResult(OperationControllerResources.InvalidScheduleDateMessage, new[] { methodName }));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validates the time span.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="valueToCheck">The value to check.</param>
        /// <param name="methodName">Name of the method.</param>
        /// <returns><c>true</c> if valid, otherwise <c>false</c></returns>
        private static Boolean ValidateTimeSpan(ICollection<ValidationResult> results, string valueToCheck, string methodName)
        {
            // TimeSpan.TryParse accepts forms such as "14:05", "14:05:00" and "1.02:00:00". A
            // value above 23:59 in the hour field or an empty string fails.
            TimeSpan parsedTime;
            if (!TimeSpan.TryParse(valueToCheck, out parsedTime))
            {
                results.Add(new ValidationResult(OperationControllerResources.InvalidTimeErrorMessage, new[] { methodName }));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validates the integer.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="valueToCheck">The value to check.</param>
        /// <param name="methodName">Name of the method.</param>
        /// <returns><c>true</c> if valid, otherwise <c>false</c></returns>
        private static Boolean ValidateInteger(ICollection<ValidationResult> results, string errorMessage, string valueToCheck, string methodName)
        {
            Int32 parsedInteger;
            // The caller supplies the message, so days and weeks can show different wording for
            // the same check.
            if (!Int32.TryParse(valueToCheck, out parsedInteger))
            {
                results.Add(new ValidationResult(errorMessage, new[] { methodName }));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validates the date occurs after date.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="valueToCheck">The value to check.</param>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="dateToOccurAfter">The date to occur after.</param>
        /// <param name="errorMessage">The error message.</param>
        private static void ValidateOccursAfterDate(ICollection<ValidationResult> results, string valueToCheck, string methodName, DateTime dateToOccurAfter, string errorMessage)
        {
            DateTime parsedDate;
            // Unparseable input adds no error here, on the assumption that the caller has already
            // reported the format problem. This avoids a second message for the same field.
            if (!DateTime.TryParse(valueToCheck, out parsedDate))
            {
                return;
            }

            // The comparison is strict, so a value exactly equal to the bound passes.
            if (parsedDate < dateToOccurAfter)
            {
                results.Add(new ValidationResult(errorMessage, new[] { methodName }));
            }
        }

        /// <summary>
        /// Validates the selection made.
        /// </summary>
        /// <typeparam name="T">The type whose collection to check.</typeparam>
        /// <param name="results">The results.</param>
        /// <param name="selectionList">The selection list.</param>
        /// <param name="methodName">Name of the method.</param>
        private static void ValidateSelectionMade<T>(ICollection<ValidationResult> results, IEnumerable<T> selectionList, string methodName)
        {
            // Null and empty are both reported as "nothing selected". Count enumerates the whole
            // sequence once just to test whether it is empty.
            if (selectionList == null || selectionList.Count() == 0)
            {
                results.Add(new ValidationResult(OperationControllerResources.NoScheduleItemSelectedErrorMessage, new[] { methodName }));
            }
        }
    }
}
