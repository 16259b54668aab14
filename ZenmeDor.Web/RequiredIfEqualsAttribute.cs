namespace ZenmeDor.Web
{
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Requires a value while another property equals a given value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true, Inherited = true)]
    public class RequiredIfEqualsAttribute : DependentPropertyValidationAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RequiredIfEqualsAttribute"/> class.
        /// </summary>
        public RequiredIfEqualsAttribute(string otherProperty, object otherValue)
            : base(otherProperty)
        {
            OtherValue = otherValue;
        }

        /// <summary>
        /// Gets the value of the other property that makes this one required.
        /// </summary>
        public object OtherValue { get; private set; }

        /// <inheritdoc/>
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            return Equals(GetPropertyValue(validationContext, OtherProperty), OtherValue) && string.IsNullOrWhiteSpace(Convert.ToString(value)) ? Failure(validationContext) : null;
        }
    }
}
