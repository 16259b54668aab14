using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// Contains information relating to the Dates Exclusion Model display component.
    /// </summary>
    public class DatesExclusionViewInformation : ITimingViewInformation, IValidatableObject
    {
        /// <summary>
        /// The default start date.
        /// </summary>
        private static readonly String DefaultStartDate;

        /// <summary>
        /// The default end date.
        /// </summary>
        private static readonly String DefaultEndDate;

        /// <summary>
        /// Initializes the <see cref="DatesExclusionViewInformation"/> class.
        /// </summary>
        static DatesExclusionViewInformation()
        {
            DefaultStartDate = DateTime.Today.ToShortDateString();
            // The default range runs from today to five days later, in current-culture short date
            // text. It is fixed at the type's first use.
            DefaultEndDate = DateTime.Today.AddDays(5).ToShortDateString();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatesExclusionViewInformation"/> class.
        /// </summary>
        public DatesExclusionViewInformation()
        {
            StartDate = DefaultStartDate;
            EndDate = DefaultEndDate;
        }

        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        public String StartDate { get; set; }

        /// <summary>
        /// Gets or sets the end date.
        /// </summary>
        public String EndDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DatesExclusionViewInformation" /> is selected.
        /// </summary>
        /// <value>
        /// <c>true</c> if selected; otherwise, <c>false</c>.
        /// </value>
        public Boolean Selected { get; set; }

        /// <summary>
        /// Validates the object.
        /// </summary>
        /// <param name="validationContext">The validation context.</param>
        /// <returns>The results of any validation errors have been found.</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            List<ValidationResult> results = new List<ValidationResult>();

            DateTime startDate;
            DateTime endDate;
            // If either date fails to parse, this check adds nothing; the parent schedule model
            // reports the parse failure. Equal start and end dates pass, because only start later
            // than end is an error. Parsing uses the current culture, as the defaults do.
            if (Selected
                && DateTime.TryParse(StartDate, out startDate)
                && DateTime.TryParse(EndDate, out endDate)
                && startDate > endDate)
            {
                // The error is attached to StartDate only, even though either date may be the one
                // that needs changing.
                results.Add(new ValidationResult(OperationControllerResources.BetweenDaysEndBeforeStartErrorMessage, new[] { "StartDate" }));
            }

            return results;
        }
    }
}
