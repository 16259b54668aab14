/*
 * Checks that the enabled range bounds of a schema field, which are held as text, parse as the
 * number type named by InnerValueType. Validate runs once for each bound whose enable flag is set
 * and passes the bound's text and property name to InnerValidateValue. InnerValidateValue uses a
 * switch to pick one of six parse helpers, one for each listed numeric type. Each helper turns a
 * FormatException or OverflowException into a single ValidationResult tied to that property. The
 * faults from both bounds are then gathered into one list for model validation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Elmerio.Connect.Web.Extensions;
using ZenmeDor;
using ZenmeDor.Collections;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{

    /// <summary>
    /// Contains the range criteria for a field.
    /// </summary>
    public class RangedSchemaFieldDefinitionInformation : RangedSchemaFieldDefinitionInformationBase<string>, IValidatableObject
    {
        /// <summary>
        /// Gets the inner value type.
        /// </summary>
        /// <value>
        /// The inner value type.
        /// </value>
        public ValueType InnerValueType { get; set; }

        #region Implementation of IValidatableObject

        /// <summary>
        /// Validates the object to make sure it is correct, E.g. Resource permission is greater than 1, setter/getter is in the right format, etc.
        /// </summary>
        /// <param name="validationContext">The context.</param>
        /// <returns>
        /// A <see cref="T:System.Collections.Generic.IEnumerable`1" /> that contains the <see cref="T:System.ComponentModel.DataAnnotations.ValidationResult" /> that are valid objects.
        /// </returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Faults from both bounds go into this one list, so a form with a bad minimum and a
            // bad maximum shows both messages at once. An empty list means the model is valid.
            IList<ValidationResult> validationResults = new List<ValidationResult>();

            // The minimum is checked only when its flag is on, so a disabled bound can hold any
            // text, null included, and still produce no error.
            if (EnableMinValueFlag)
            {
                IEnumerable<ValidationResult> innerValidationFaults;
                // Passing "MinValue" as the member name attaches any fault to that property, so
                // the message is shown beside the minimum field and not as a model-level error.
                if (!InnerValidateValue(MinValue, new[] { "MinValue" }, out innerValidationFaults))
                {
                    validationResults.AddRange(innerValidationFaults);
                }
            }

            // This is the same check as for the minimum, run on MaxValue and keyed to "MaxValue".
            // It runs whether or not the minimum failed.
            if (EnableMaxValueFlag)
            {
                IEnumerable<ValidationResult> innerValidationFaults;
                if (!InnerValidateValue(MaxValue, new[] { "MaxValue" }, out innerValidationFaults))
                {
                    validationResults.AddRange(innerValidationFaults);
                }
            }

            // The list is returned whole rather than yielded, so every check has already run when
            // the caller receives it.
            return validationResults;
        }

        /// <summary>
        /// FormatException and OverflowException are caught, and a null value is parsed as empty
        /// text, so a value too large for decimal or a missing value becomes a validation result.
        /// </summary>
        private bool InnerValidationDecimalValue(string value, IEnumerable<string> memberNames, out IEnumerable<ValidationResult> validationFaults)
        {
            // The method starts as failed with no faults. Only a parse that returns normally sets
            // the result to true, and only the two caught exceptions replace the empty fault list.
            bool validationResult = false;
            IEnumerable<ValidationResult> innerValidationFaults = Enumerable.Empty<ValidationResult>();

            try
            {
                // decimal.Parse reads the text with the current culture and number style. So
                // "12.5" parses, but "1e3" throws FormatException, because this style accepts no
                // exponent.
                decimal.Parse(value ?? string.Empty);
                validationResult = true;
            }
            catch (FormatException)
            {
                // The message template receives the raw value, not the empty text that was parsed,
                // so a null bound is shown as a blank in the message.
                innerValidationFaults = new[] { new ValidationResult(string.Format(SchemaResources.InvalidValueExceptionMessageTemplate, value, SchemaResources.DecimalValueName), memberNames) };
            }
            catch (OverflowException)
            {
                innerValidationFaults = new[] { new ValidationResult(string.Format(SchemaResources.InvalidValueExceptionMessageTemplate, value, SchemaResources.DecimalValueName), memberNames) };
            }

            // An out parameter must be assigned on every path. This single assignment after the
            // try block gives either the empty sequence or the one fault.
            validationFaults = innerValidationFaults;
            return validationResult;
        }

        /// <summary>
        /// FormatException and OverflowException are caught, so "3000000000" produces an error
        /// message instead of escaping validation.
        /// </summary>
        private bool InnerValidationIntegerValue(string value, IEnumerable<string> memberNames, out IEnumerable<ValidationResult> validationFaults)
        {
            bool validationResult = false;
            IEnumerable<ValidationResult> innerValidationFaults = Enumerable.Empty<ValidationResult>();

            try
            {
                // int accepts -2147483648 through 2147483647. Null becomes empty text, which
                // throws FormatException, so a missing enabled bound fails here too.
                int.Parse(value ?? string.Empty);
                validationResult = true;
            }
            catch (FormatException)
            {
                innerValidationFaults = new[] { new ValidationResult(string.Format(SchemaResources.InvalidValueExceptionMessageTemplate, value, SchemaResources.IntegerValueName), memberNames) };
            }
            catch (OverflowException)
            {
                innerValidationFaults = new[] { new ValidationResult(string.Format(SchemaResources.InvalidValueExceptionMessageTemplate, value, SchemaResources.IntegerValueName), memberNames) };
            }

            validationFaults = innerValidationFaults;
            return validationResult;
        }

        /// <summary>
        /// This checks the bound against the 64-bit integer range. "3000000000" fails the Integer
        /// check but passes here.
        /// </summary>
        private bool InnerValidationLongValue(string value, IEnumerable<string> memberNames, out IEnumerable<ValidationResult> validationFaults)
        {
            bool validationResult = false;
            IEnumerable<ValidationResult> innerValidationFaults = Enumerable.Empty<ValidationResult>();

            try
            {
                // long.Parse takes the same integer style as int.Parse, so "12.0" fails even
                // though its value is whole.
                long.Parse(value ?? string.Empty);
                validationResult = true;
            }
            catch (FormatException)
            {
                innerValidationFaults = new[] { new ValidationResult(string.Format(SchemaResources.InvalidValueExceptionMessageTemplate, value, SchemaResources.LongValueName), memberNames) };
            }
            catch (OverflowException)
            {
                innerValidationFaults = new[] { new ValidationResult(string.Format(SchemaResources.InvalidValueExceptionMessageTemplate, value, SchemaResources.LongValueName), memberNames) };
            }

            validationFaults = innerValidationFaults;
            return validationResult;
        }

        /// <summary>
        /// This checks the bound as a double. It is the widest of the six types, so text that fails
        /// Float for size may still pass here.
        /// </summary>
        private bool InnerValidationDoubleValue(string value, IEnumerable<string> memberNames, out IEnumerable<ValidationResult> validationFaults)
        {
            bool validationResult = false;
            IEnumerable<ValidationResult> innerValidationFaults = Enumerable.Empty<ValidationResult>();

            try
            {
                // double.Parse allows an exponent and thousands separators, so "1e3" and "1,000"
                // pass here under a culture that uses a comma for thousands, while "1e3" fails the
                // Decimal check.
                double.Parse(value ?? string.Empty);
                validationResult = true;
            }
            catch (FormatException)
            {
                innerValidationFaults = new[] { new ValidationResult(string.Format(SchemaResources.InvalidValueExceptionMessageTemplate, value, SchemaResources.DoubleValueName), memberNames) };
            }
            catch (OverflowException)
            {
                innerValidationFaults = new[] { new ValidationResult(string.Format(SchemaResources.InvalidValueExceptionMessageTemplate, value, SchemaResources.DoubleValueName), memberNames) };
            }

            validationFaults = innerValidationFaults;
            return validationResult;
        }

        /// <summary>
        /// This checks the bound as a single-precision float. It reports faults with the float type
        /// name even though the case it serves is ValueType.Float.
        /// </summary>
        private bool InnerValidationSingleValue(string value, IEnumerable<string> memberNames, out IEnumerable<ValidationResult> validationFaults)
        {
            bool validationResult = false;
            IEnumerable<ValidationResult> innerValidationFaults = Enumerable.Empty<ValidationResult>();

            try
            {
                // float.Parse uses the same number style as double.Parse, but its range is
                // smaller.
                float.Parse(value ?? string.Empty);
                validationResult = true;
            }
            catch (FormatException)
            {
                innerValidationFaults = new[] { new ValidationResult(string.Format(SchemaResources.InvalidValueExceptionMessageTemplate, value, SchemaResources.FloatValueName), memberNames) };
            }
            catch (OverflowException)
            {
                innerValidationFaults = new[] { new ValidationResult(string.Format(SchemaResources.InvalidValueExceptionMessageTemplate, value, SchemaResources.FloatValueName), memberNames) };
            }

            validationFaults = innerValidationFaults;
            return validationResult;
        }

        /// <summary>
        /// For short, "40000" is well formed but out of range, so parsing throws OverflowException,
        /// which is caught and makes the check return false.
        /// </summary>
        private bool InnerValidationShortValue(string value, IEnumerable<string> memberNames, out IEnumerable<ValidationResult> validationFaults)
        {
            // The existing summary covers the overflow case. Null and text that is not a number,
            // such as "abc", reach the FormatException branch instead.
            bool validationResult = false;
            IEnumerable<ValidationResult> innerValidationFaults = Enumerable.Empty<ValidationResult>();

            try
            {
                // short accepts -32768 through 32767, so "-32769" overflows and "32767" passes.
                short.Parse(value ?? string.Empty);
                validationResult = true;
            }
            catch (FormatException)
            {
                innerValidationFaults = new[] { new ValidationResult(string.Format(SchemaResources.InvalidValueExceptionMessageTemplate, value, SchemaResources.ShortValueName), memberNames) };
            }
            catch (OverflowException)
            {
                innerValidationFaults = new[] { new ValidationResult(string.Format(SchemaResources.InvalidValueExceptionMessageTemplate, value, SchemaResources.ShortValueName), memberNames) };
            }

            validationFaults = innerValidationFaults;
            return validationResult;
        }

        /// <summary>
        /// This turns one bound's text into a fault list for Validate, based only on
        /// InnerValueType. The same text can pass for one type and fail for another.
        /// </summary>
        private bool InnerValidateValue(string value, IEnumerable<string> memberNames, out IEnumerable<ValidationResult> validationFaults)
        {
            bool validationResult = false;
            IList<ValidationResult> validationResults = new List<ValidationResult>();

            // For example, "3.5" passes the Decimal, Double and Float checks but fails the
            // Integer, Long and Short checks, each with its own type name in the message.
            switch (InnerValueType)
            {
                case ValueType.Decimal:
                    {
                        // Each case declares its own fault variable inside braces, so the same
                        // name can be reused across cases without a clash.
                        IEnumerable<ValidationResult> innerValidationFaults;
                        if (!InnerValidationDecimalValue(value, memberNames, out innerValidationFaults))
                        {
                            // Faults are copied into the shared list only when the helper reports
                            // failure. A successful parse adds nothing.
                            validationResults.AddRange(innerValidationFaults);
                        }
                        break;
                    }
                case ValueType.Integer:
                    {
                        IEnumerable<ValidationResult> innerValidationFaults;
                        if (!InnerValidationIntegerValue(value, memberNames, out innerValidationFaults))
                        {
                            validationResults.AddRange(innerValidationFaults);
                        }
                        break;
                    }
                case ValueType.Long:
                    {
                        IEnumerable<ValidationResult> innerValidationFaults;
                        if (!InnerValidationLongValue(value, memberNames, out innerValidationFaults))
                        {
                            validationResults.AddRange(innerValidationFaults);
                        }
                        break;
                    }
                case ValueType.Double:
                    {
                        IEnumerable<ValidationResult> innerValidationFaults;
                        if (!InnerValidationDoubleValue(value, memberNames, out innerValidationFaults))
                        {
                            validationResults.AddRange(innerValidationFaults);
                        }
                        break;
                    }
                case ValueType.Float:
                    {
                        IEnumerable<ValidationResult> innerValidationFaults;
                        if (!InnerValidationSingleValue(value, memberNames, out innerValidationFaults))
                        {
                            validationResults.AddRange(innerValidationFaults);
                        }
                        break;
                    }
                case ValueType.Short:
                    {
                        IEnumerable<ValidationResult> innerValidationFaults;
                        if (!InnerValidationShortValue(value, memberNames, out innerValidationFaults))
                        {
                            validationResults.AddRange(innerValidationFaults);
                        }
                        break;
                    }
                // Any ValueType not listed above gets no parse check at all, so its bound text is
                // accepted as it is, with no faults.
                default:
                    validationResult = true;
                    break;
            }

            // The faults come from at most one helper, so this list holds no more than one result
            // for the bound. Validate then appends that list under the bound's own property name.
            validationFaults = validationResults;
            return validationResult;
        }
        #endregion
    }
}
