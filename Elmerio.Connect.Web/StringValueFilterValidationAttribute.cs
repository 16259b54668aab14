/*
 * Validates a filter's string value against a value type that is stored in another property of the
 * same object. The constructor takes the names of the value-type and operator properties, and
 * IsValid reads both by reflection from ValidationContext.ObjectInstance. The operators All and
 * Exist, and the value types Boolean, ByteArray, DateTime and TimeSpan, need no value and pass at
 * once. Otherwise the string must be non-blank and must be accepted by the parser that TypeCheck
 * maps to its value type. Any failure produces one formatted message naming the field and the
 * type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.Product.Plus;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class StringValueFilterValidationAttribute : ValidationAttribute
    {
        /// <summary>
        /// Maps each value type to a check that the string parses as that type. A type that is in
        /// neither this map nor ValueNotRequiredValueTypes fails validation.
        /// </summary>
        private readonly static IDictionary<ValueType, Func<string, bool>> TypeCheck = new Dictionary<ValueType, Func<string, bool>>
        {
            { ValueType.Binary      , BinaryValidate    },
            { ValueType.Byte        , ByteValidate      },
            { ValueType.Decimal     , DecimalValidate   },
            { ValueType.DN          , DNValidate        },
            { ValueType.Double      , DoubleValidate    },
            { ValueType.Guid        , GuidValidate      },
            { ValueType.Integer     , IntegerValidate   },
            { ValueType.Long        , LongValidate      },
            { ValueType.Short       , ShortValidate     },
            { ValueType.Single      , SingleValidate    },
            { ValueType.String      , StringValidate    }
        };
        /// <summary>
        /// For these operators, IsValid skips the value check entirely, whatever the value type.
        /// </summary>
        private readonly static ISet<FilterOperatorType> ValueNotRequiredOperatorTypes = new HashSet<FilterOperatorType>
        {
            FilterOperatorType.All,
            FilterOperatorType.Exist
        };

        /// <summary>
        /// These value types skip the check, and none of them has an entry in TypeCheck.
        /// </summary>
        private readonly static ISet<ValueType> ValueNotRequiredValueTypes = new HashSet<ValueType>
        {
            ValueType.Boolean,
            ValueType.ByteArray,
            ValueType.DateTime,
            ValueType.TimeSpan
        };
        /// <summary>
        /// These hold property names, not values, and they are resolved by reflection on each call,
        /// so renaming those properties means changing the attribute arguments as well.
        /// </summary>
        private readonly string _ValueTypeAttributeName;
        private readonly string _OperatorTypeAttributeName;

        public StringValueFilterValidationAttribute(string valueTypeAttributeName, string operatorTypeAttributeName)
        {
            this._ValueTypeAttributeName = valueTypeAttributeName;
            this._OperatorTypeAttributeName = operatorTypeAttributeName;
        }

        /// <summary>
        /// Returning null means success in DataAnnotations, because ValidationResult.Success is
        /// null.
        /// </summary>
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // ValueNotRequired reflects without a try, so a missing property throws here instead
            // of producing a validation message.
            if (ValueNotRequired(validationContext.ObjectInstance)) return null;
            
            ValueType valueType;
            var stringValue = value as string;
            Func<string, bool> typeCheck;

            // The checks short-circuit in order. With Integer, "12a" reaches int.TryParse and
            // fails, while " " fails at IsNullOrWhiteSpace before any parse. A value that is not a
            // string becomes null through the as cast, so it fails as blank.
            if (!TryGetValueTypeValue(validationContext.ObjectInstance, out valueType) || 
                string.IsNullOrWhiteSpace(stringValue) || 
                !TypeCheck.TryGetValue(valueType, out typeCheck) || 
                !typeCheck(stringValue))
            {
                // valueType is 0 when the lookup failed or the property held 0, and then the
                // generic unknown-type text replaces the enum name.
                return new ValidationResult(string.Format(LinkResources.FilterStringValidationMessage, validationContext.DisplayName, valueType == 0 ? LinkResources.UnknownFieldType : valueType.ToString()));
            }

            return null;
        }

        private bool ValueNotRequired(object objectInstance)
        {
            FilterOperatorType operatorType = (FilterOperatorType)objectInstance.GetType().GetProperty(_OperatorTypeAttributeName).GetValue(objectInstance, null);
            ValueType valueType = (ValueType)objectInstance.GetType().GetProperty(_ValueTypeAttributeName).GetValue(objectInstance, null);
            // Either condition alone is enough: an Exist filter on a String field skips the check,
            // just as any filter on a DateTime field does.
            return ValueNotRequiredOperatorTypes.Contains(operatorType) || ValueNotRequiredValueTypes.Contains(valueType);
        }

        private bool TryGetValueTypeValue(object objectInstance, out ValueType valueType)
        {
            try
            {
                valueType = (ValueType)objectInstance.GetType().GetProperty(_ValueTypeAttributeName).GetValue(objectInstance, null);
                return true;
            }
            catch
            {
                // Any reflection or cast failure yields 0 and false.
                valueType = 0;
                return false;
            }
        }

        /// <summary>
        /// The Guid string constructor throws on text it cannot parse, and that exception becomes
        /// false.
        /// </summary>
        static bool GuidValidate(string stringValue)
        {
            try
            {
                var validatedGuid = new Guid(stringValue);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Any string passes here, because blank strings were already rejected in IsValid.
        /// </summary>
        static bool StringValidate(string stringValue)
        {
            return true;
        }

        /// <summary>
        /// TryParse also enforces range, so "256" and "-1" both fail for byte.
        /// </summary>
        static bool ByteValidate(string stringValue)
        {
            byte validatedValue;
            return byte.TryParse(stringValue, out validatedValue);
        }

        /// <summary>
        /// The range is -32768 to 32767, so "40000" fails here although it passes IntegerValidate.
        /// </summary>
        static bool ShortValidate(string stringValue)
        {
            short validatedValue;
            return short.TryParse(stringValue, out validatedValue);
        }

        static bool IntegerValidate(string stringValue)
        {
            int validatedValue;
            return int.TryParse(stringValue, out validatedValue);
        }

        static bool LongValidate(string stringValue)
        {
            long validatedValue;
            return long.TryParse(stringValue, out validatedValue);
        }

        /// <summary>
        /// float, double and decimal parsing use the current culture's number format, so the same
        /// text can pass or fail depending on the server culture.
        /// </summary>
        static bool SingleValidate(string stringValue)
        {
            float validatedValue;
            return float.TryParse(stringValue, out validatedValue);
        }

        static bool DoubleValidate(string stringValue)
        {
            double validatedValue;
            return double.TryParse(stringValue, out validatedValue);
        }

        static bool DecimalValidate(string stringValue)
        {
            decimal validatedValue;
            return decimal.TryParse(stringValue, out validatedValue);
        }

        /// <summary>
        /// Only valid Base64 is accepted: "AQID" decodes to three bytes, while "AQI" fails because
        /// its length is not a multiple of four.
        /// </summary>
        static bool BinaryValidate(string stringValue)
        {
            try
            {
                var validatedBuffer = Convert.FromBase64String(stringValue);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Relies on the implicit conversion from string to DistinguishedName and treats any
        /// exception from it as invalid.
        /// </summary>
        static bool DNValidate(string stringValue)
        {
            try
            {
                DistinguishedName validatedDistinguishedName = stringValue;
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
