namespace ZenmeDor.Web
{
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Requires a value while another (boolean) property is true.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class RequiredIfTrueAttribute : DependentPropertyValidationAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RequiredIfTrueAttribute"/> class.
        /// </summary>
        public RequiredIfTrueAttribute(string otherProperty)
            : base(otherProperty)
        {
        }

        /// <inheritdoc/>
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            return IsTrue(validationContext, OtherProperty) && string.IsNullOrWhiteSpace(Convert.ToString(value)) ? Failure(validationContext) : null;
        }
    }
}
