/*
 * Makes a property required only while the named boolean property reads true, reading that
 * property by reflection on the object being validated.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Elmerio.Product.EventBroker
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class RequiredIfTrueAttribute : ValidationAttribute
	{
		public RequiredIfTrueAttribute(string otherProperty)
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
			PropertyInfo otherPropertyInfo = validationContext.ObjectType.GetProperty(OtherProperty);
			if (otherPropertyInfo == null)
			{
				// An unknown property name fails validation with this fixed text instead of the
				// attribute's error message.
				return new ValidationResult("otherPropertyInfo is null");
			}

            Object otherPropertyValue = otherPropertyInfo.GetValue(validationContext.ObjectInstance, null);

            // Example: when the other value is True, a value of "  " fails; when it is False, any
            // value passes.
            if (Boolean.Parse(Convert.ToString(otherPropertyValue)) && String.IsNullOrWhiteSpace(Convert.ToString(value)))
            {
                var result = new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
                return result;
            }
			return null;
		}
	}
}
