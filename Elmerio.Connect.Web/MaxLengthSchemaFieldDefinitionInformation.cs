using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using ZenmeDor.Web;
using Elmerio.Connect.Web.Extensions;

namespace Elmerio.Connect.Web
{

    /// <summary>
    /// Provides information for fields that support the MaxLength concept.
    /// </summary>
    public class MaxLengthSchemaFieldDefinitionInformation : SchemaFieldDefinitionInformation, IValidatableObject
    {

        /// <summary>
        /// Gets or sets the maximum length that the field can accept.
        /// </summary>
        [RequiredIfTrue("EnableMaxLengthFlag")]
        public int MaxLength { get; set; }

        /// <summary>
        /// Gets or sets the flag stating whether the max length is enabled or not.
        /// </summary>
        public bool EnableMaxLengthFlag { get; set; }

        /// <summary>
        /// Validates the object to make sure it is correct, E.g. Resource permission is greater than 1, setter/getter is in the right format, etc.
        /// </summary>
        /// <param name="validationContext">The context.</param>
        /// <returns>
        /// A <see cref="T:System.Collections.Generic.IEnumerable`1" /> that contains the <see cref="T:System.ComponentModel.DataAnnotations.ValidationResult" /> that are valid objects.
        /// </returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // MaxLength is checked only while the flag is on, so a negative value is kept without
            // error when the flag is off. Zero passes the check, and only values below zero fail.
            if (EnableMaxLengthFlag && MaxLength < 0)
            {
                // The error is tied to the "MaxLength" member so that it shows against that field
                // in the model state.
                yield return new ValidationResult(SchemaResources.InvalidMaxLengthValueErrorMessage, new[] { "MaxLength" });
            }
        }
    }
}
