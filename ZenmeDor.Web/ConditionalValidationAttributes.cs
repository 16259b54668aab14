namespace ZenmeDor.Web
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Data.SqlClient;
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

    /// <summary>
    /// Accepts only a value that parses as a database connection string.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class ConnectionStringAttribute : ValidationAttribute
    {
        /// <inheritdoc/>
        public override bool IsValid(object value)
        {
            try
            {
                new SqlConnectionStringBuilder(Convert.ToString(value));
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }
    }
}
