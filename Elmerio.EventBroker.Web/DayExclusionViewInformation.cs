using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// Contains information relating to the Exclude Days Of Week Model display component.
    /// </summary>
    public class DayExclusionViewInformation : ITimingViewInformation, IValidatableObject
    {
        /// <summary>
        /// The number of days in a week.
        /// </summary>
        private const Int32 DaysInWeek = 7;

        /// <summary>
        /// Gets or sets the occurrence days to be excluded.
        /// </summary>
        /// <value>
        /// The occurrence days to be excluded.
        /// </value>
        public IEnumerable<DayOfWeek> DaysToExclude { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DayExclusionViewInformation" /> is selected.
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

            // Only seven distinct days counts as excluding the whole week. Duplicates are ignored,
            // and a null list or an unselected option adds no error. An empty selection is
            // reported by the parent schedule model.
            if (Selected
                && DaysToExclude != null
                && DaysToExclude.Distinct().Count() >= DaysInWeek)
            {
                results.Add(new ValidationResult(OperationControllerResources.AllDaysExcludedErrorMessage, new[] { "DaysToExclude" }));
            }

            return results;
        }
    }
}
