namespace ZenmeDor.Web
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Reflection;

    /// <summary>
    /// Base of the validation attributes that depend on another property of the validated object.
    /// </summary>
    public abstract class DependentPropertyValidationAttribute : ValidationAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DependentPropertyValidationAttribute"/> class.
        /// </summary>
        /// <param name="otherProperty">The name of the property the check depends on.</param>
        protected DependentPropertyValidationAttribute(string otherProperty)
        {
            if (otherProperty == null)
            {
                throw new ArgumentNullException("otherProperty");
            }

            OtherProperty = otherProperty;
        }

        /// <summary>
        /// Gets the name of the property the check depends on.
        /// </summary>
        public string OtherProperty { get; private set; }

        /// <summary>
        /// Reads a property of the validated object.
        /// </summary>
        protected static object GetPropertyValue(ValidationContext validationContext, string propertyName)
        {
            PropertyInfo propertyInfo = validationContext.ObjectType.GetProperty(propertyName);
            return propertyInfo == null ? null : propertyInfo.GetValue(validationContext.ObjectInstance, null);
        }

        /// <summary>
        /// Tells whether the named property is true.
        /// </summary>
        protected static bool IsTrue(ValidationContext validationContext, string propertyName)
        {
            return Convert.ToBoolean(GetPropertyValue(validationContext, propertyName));
        }

        /// <summary>
        /// The failure for this property.
        /// </summary>
        protected ValidationResult Failure(ValidationContext validationContext)
        {
            return new ValidationResult(FormatErrorMessage(validationContext.DisplayName), new[] { validationContext.MemberName });
        }
    }
}
