/*
 * Defines one schema field, with its name, value type and multi-valued and read-only flags, and
 * turns raw input into typed values. Byte arrays stay binary for Binary fields; for every other
 * type they are decoded as UTF-8 and parsed by the string overload. Strings are parsed according
 * to ValueType, and collections become a MultiValue of converted items. Per-connector information
 * strings are stored by connector name. Validator wraps these same conversions so that arbitrary
 * objects can be passed in.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ZenmeDor;
using ZenmeDor.Value;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.IdentityBroker.Entity
{
    /// <summary>A schema field; turns LDAP octets and text into values of its type.</summary>
    public class EntitySchemaFieldDefinition : IEntitySchemaFieldDefinition
    {
        /// <summary>Creates the field.</summary>
        public EntitySchemaFieldDefinition(string fieldName, ZenmeDor.ValueType valueType, bool multiValued, bool readOnly)
        {
            FieldName = new GroupedNameValueCollectionKey(fieldName);
            ValueType = valueType;
            MultiValued = multiValued;
            ReadOnly = readOnly;
        }

        /// <inheritdoc />
        public GroupedNameValueCollectionKey FieldName { get; private set; }
        /// <inheritdoc />
        public ZenmeDor.ValueType ValueType { get; private set; }
        /// <inheritdoc />
        public bool MultiValued { get; private set; }
        /// <inheritdoc />
        public bool ReadOnly { get; private set; }

        /// <summary>
        /// Connector names compare ordinally and ignore case.
        /// </summary>
        private readonly Dictionary<string, string> _AdapterInformation = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <inheritdoc />
        public string Name
        {
            get { return FieldName.ValueName; }
        }

        /// <inheritdoc />
        public string GetAdapterInformation(string connectorName)
        {
            if (connectorName == null) throw new ArgumentNullException("connectorName");
            string information;
            // An unknown connector gives an empty string, and SetAdapterInformation stores null as
            // empty, so this never returns null.
            return _AdapterInformation.TryGetValue(connectorName, out information) ? information : string.Empty;
        }

        /// <summary>Keeps the information the named connector has for the field.</summary>
        public void SetAdapterInformation(string connectorName, string information)
        {
            if (connectorName == null) throw new ArgumentNullException("connectorName");
            _AdapterInformation[connectorName] = information ?? string.Empty;
        }

        /// <inheritdoc />
        public IValue CreateValue(byte[] value)
        {
            if (value == null) return null;
            return ValueType == ZenmeDor.ValueType.Binary ? new BinaryValue(value) : CreateValue(Encoding.UTF8.GetString(value));
        }

        /// <inheritdoc />
        public IValue CreateValue(IEnumerable<byte[]> values)
        {
            // A null collection gives an empty MultiValue; each null array inside it becomes a
            // null item.
            return new MultiValue<IValue>((values ?? Enumerable.Empty<byte[]>()).Select(CreateValue));
        }

        /// <inheritdoc />
        public IValue CreateValue(string value)
        {
            if (value == null) return null;
            switch (ValueType)
            {
                // Parsing throws for bad text; "3000000000", for example, overflows Integer but
                // fits Long.
                case ZenmeDor.ValueType.Integer: return new IntegerValue(int.Parse(value, CultureInfo.InvariantCulture));
                case ZenmeDor.ValueType.Long: return new LongValue(long.Parse(value, CultureInfo.InvariantCulture));
                // Only "TRUE", in any case, is true; any other text, including "1" or "yes", gives
                // false.
                case ZenmeDor.ValueType.Boolean: return new BooleanValue(string.Equals(value, "TRUE", StringComparison.OrdinalIgnoreCase));
                case ZenmeDor.ValueType.DateTime: return new DateValue(ParseGeneralizedTime(value));
                // Text that is not a GUID makes the Guid constructor throw FormatException.
                case ZenmeDor.ValueType.Guid: return new GuidValue(new Guid(value));
                case ZenmeDor.ValueType.Binary: return new BinaryValue(Encoding.UTF8.GetBytes(value));
                case ZenmeDor.ValueType.DistinguishedName: return new DistinguishedNameValue(value);
                default: return new StringValue(value);
            }
        }

        /// <inheritdoc />
        public IValue CreateValue(IEnumerable<IValue> values)
        {
            return new MultiValue<IValue>(values);
        }

        /// <inheritdoc />
        public IEntitySchemaValidator Validator
        {
            // Each read returns a new validator bound to this field.
            get { return new FieldValidator(this); }
        }

        /// <summary>Converts raw values through the field's own CreateValue methods.</summary>
        private sealed class FieldValidator : IEntitySchemaValidator
        {
            private readonly EntitySchemaFieldDefinition _Field;

            public FieldValidator(EntitySchemaFieldDefinition field)
            {
                _Field = field;
            }

            public ZenmeDor.ValueType ValueType
            {
                get { return _Field.ValueType; }
            }

            public bool MultiValued
            {
                get { return _Field.MultiValued; }
            }

            /// <summary>
            /// Checks run in order: a ready IValue passes through, octets go to the byte overload,
            /// a bool becomes "TRUE" or "FALSE" to match the Boolean parsing, and anything else is
            /// formatted invariantly, so 1.5 becomes "1.5".
            /// </summary>
            public IValue CreateValue(object value)
            {
                if (value == null) return null;
                var typed = value as IValue;
                if (typed != null) return typed;
                var octets = value as byte[];
                if (octets != null) return _Field.CreateValue(octets);
                if (value is bool) return _Field.CreateValue((bool)value ? "TRUE" : "FALSE");
                return _Field.CreateValue(Convert.ToString(value, CultureInfo.InvariantCulture));
            }

            public IValue CreateValue(IEnumerable<object> values)
            {
                // Each item goes through the object overload above before the collection becomes a
                // multi-value.
                return _Field.CreateValue((values ?? Enumerable.Empty<object>()).Select(CreateValue));
            }
        }

        /// <summary>
        /// Reads LDAP generalized time as UTC: fourteen digits yyyyMMddHHmmss, an optional fraction
        /// after '.' or ',', and a closing Z.
        /// </summary>
        private static DateTime ParseGeneralizedTime(string value)
        {
            var match = Regex.Match(value, @"^(\d{14})(?:[.,](\d+))?Z$");
            // Text without that exact form falls back to DateTime.Parse, which assumes UTC when no
            // zone is given and converts any stated offset to UTC.
            if (!match.Success) return DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
            var time = DateTime.ParseExact(match.Groups[1].Value, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
            // The fraction digits become a fraction of a second, so ",25" adds 0.25 seconds.
            return match.Groups[2].Success ? time.AddSeconds(double.Parse("0." + match.Groups[2].Value, CultureInfo.InvariantCulture)) : time;
        }
    }
}
