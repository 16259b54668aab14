namespace ZenmeDor.Web
{
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Requires a value while another (boolean) property is false.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class RequiredIfFalseAttribute : DependentPropertyValidationAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RequiredIfFalseAttribute"/> class.
        /// </summary>
        public RequiredIfFalseAttribute(string otherProperty)
            : base(otherProperty)
        {
        }

        /// <inheritdoc/>
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            return !IsTrue(validationContext, OtherProperty) && string.IsNullOrWhiteSpace(Convert.ToString(value)) ? Failure(validationContext) : null;
        }
    }
}
