namespace ZenmeDor.Web
{
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Requires a value equal to another property's while a (boolean) flag property is true.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class CompareIfTrueAttribute : DependentPropertyValidationAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompareIfTrueAttribute"/> class.
        /// </summary>
        /// <param name="flagProperty">The boolean property that turns the comparison on.</param>
        /// <param name="otherProperty">The property the value must equal.</param>
        public CompareIfTrueAttribute(string flagProperty, string otherProperty)
            : base(otherProperty)
        {
            if (flagProperty == null)
            {
                throw new ArgumentNullException("flagProperty");
            }

            FlagProperty = flagProperty;
        }

        /// <summary>
        /// Gets the boolean property that turns the comparison on.
        /// </summary>
        public string FlagProperty { get; private set; }

        /// <inheritdoc/>
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            return IsTrue(validationContext, FlagProperty) && !Equals(Convert.ToString(value), Convert.ToString(GetPropertyValue(validationContext, OtherProperty))) ? Failure(validationContext) : null;
        }
    }
}
