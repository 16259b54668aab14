/*
 * Makes a property required only while another boolean property of the same object is false,
 * reading that property by reflection and treating null or whitespace text as missing.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Elmerio.Product.EventBroker
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class RequiredIfFalseAttribute : ValidationAttribute
    {
        public RequiredIfFalseAttribute(string otherProperty)
        {
            if (otherProperty == null)
            {
                throw new ArgumentNullException("otherProperty");
            }
            OtherProperty = otherProperty;
        }

        public string OtherProperty { get; private set; }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // GetProperty finds only public properties, so the name must match a public property,
            // not a field.
            PropertyInfo otherPropertyInfo = validationContext.ObjectType.GetProperty(OtherProperty);
            if (otherPropertyInfo == null)
            {
                return new ValidationResult("otherPropertyInfo is null");
            }

            object otherPropertyValue = otherPropertyInfo.GetValue(validationContext.ObjectInstance, null);

            // The other value is read through its string form; null or non-boolean text makes
            // Boolean.Parse throw FormatException, which is not caught here.
            if (!Boolean.Parse(Convert.ToString(otherPropertyValue)) && String.IsNullOrWhiteSpace(Convert.ToString(value)))
            {
                var result = new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
                return result;
            }
            // Null is ValidationResult.Success, meaning the check passed.
            return null;
        }
    }
}
