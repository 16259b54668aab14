using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// Contains information relating to the Daily Exclusion model display component.
    /// </summary>
    public class DailyExclusionViewInformation : ITimingViewInformation, IValidatableObject
    {
        /// <summary>
        /// The number of days in a week.
        /// </summary>
        private const Int32 DaysInWeek = 7;

        /// <summary>
        /// The default start time in which not to exclude the occurrence.
        /// </summary>
        private static readonly String DefaultStartTime;

        /// <summary>
        /// The default end time in which not to exclude the occurrence.
        /// </summary>
        private static readonly String DefaultEndTime;

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DailyExclusionViewInformation" /> is selected.
        /// </summary>
        /// <value>
        /// <c>true</c> if selected; otherwise, <c>false</c>.
        /// </value>
        public Boolean Selected { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DailyExclusionViewInformation"/> class.
        /// </summary>
        public DailyExclusionViewInformation()
        {
            StartTime = DefaultStartTime;
            EndTime = DefaultEndTime;
        }

        /// <summary>
        /// Initializes the <see cref="DailyExclusionViewInformation"/> class.
        /// </summary>
        static DailyExclusionViewInformation()
        {
            // Today has a zero time part, so this is always "00:00:00".
            DefaultStartTime = DateTime.Today.TimeOfDay.ToString();
            // Noon on today gives "12:00:00". The default window covers the first half of the day.
            // Both values are fixed when the type is first used.
            DefaultEndTime = DateTime.Today.AddHours(12d).TimeOfDay.ToString();
        }

        /// <summary>
        /// Gets or sets the start time in which not to exclude the occurrence.
        /// </summary>
        public String StartTime { get; set; }

        /// <summary>
        /// Gets or sets the end time in which not to exclude the occurrence.
        /// </summary>
        public String EndTime { get; set; }

        /// <summary>
        /// Gets or sets the days the exclusion applies.
        /// </summary>
        public IEnumerable<DayOfWeek> DaysExclusionApplies { get; set; }

        /// <summary>
        /// Validates the object.
        /// </summary>
        /// <param name="validationContext">The validation context.</param>
        /// <returns>The results of any validation errors have been found.</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            List<ValidationResult> results = new List<ValidationResult>();

            // Distinct stops duplicate days from counting, so seven entries with a repeat do not
            // trigger the error. Only seven different days means every day is excluded. The check
            // is skipped when the option is unselected or the list is null. An empty list is
            // reported by the parent schedule model instead.
            if (Selected
                && DaysExclusionApplies != null
                && DaysExclusionApplies.Distinct().Count() >= DaysInWeek)
            {
                // The member name must match the property name so MVC attaches the message to that
                // field.
                results.Add(new ValidationResult(OperationControllerResources.AllDaysExcludedErrorMessage, new[] { "DaysExclusionApplies" }));
            }

            return results;
        }
    }
}
