/*
 * Describes one schema field for the example host and turns the raw values a connector reads into
 * typed values. The field's value type decides all of it. Its MultiValue flag makes the field
 * multivalued, and the type with that flag masked off picks which value class CreateValue builds.
 * The field serves as its own validator.
 */
namespace Elmerio.Connectors.SharePoint.Example
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor;
    using ZenmeDor.IO;
    using ZenmeDor.Value;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>A schema field that makes values of its type from what a connector reads.</summary>
    public sealed class HostField : IEntitySchemaFieldDefinition, IEntitySchemaValidator
    {
        public HostField(string name, ValueType valueType, bool readOnly = false)
        {
            FieldName = name; ValueType = valueType; ReadOnly = readOnly;
        }

        public GroupedNameValueCollectionKey FieldName { get; private set; }
        public ValueType ValueType { get; private set; }
        public bool MultiValued { get { return ValueType.HasFlag(ValueType.MultiValue); } }
        public bool ReadOnly { get; private set; }
        public IEntitySchemaValidator Validator { get { return this; } }
        public string Name { get { return FieldName.ValueName; } }
        public string GetAdapterInformation(string connectorName) { return string.Empty; }
        public IValue CreateValue(string value) { return CreateValue((object)value); }
        public IValue CreateValue(byte[] value) { return CreateValue((object)value); }
        /// <summary>
        /// Each byte array goes through the object-based multivalue overload below, so it gets the
        /// same per-type handling as any other element.
        /// </summary>
        public IValue CreateValue(IEnumerable<byte[]> values) { return CreateValue(values.Cast<object>()); }
        /// <summary>
        /// Values that are already typed are wrapped as they come, whatever this field's own type
        /// is.
        /// </summary>
        public IValue CreateValue(IEnumerable<IValue> values) { return new MultiValue<IValue>(values); }

        public IValue CreateValue(object value)
        {
            // Masking off MultiValue lets a multivalued Integer field still take the Integer case.
            switch (ValueType & ~ValueType.MultiValue)
            {
                case ValueType.Integer: return new IntegerValue(Convert.ToInt32(value, CultureInfo.InvariantCulture));
                case ValueType.Long: return new LongValue(Convert.ToInt64(value, CultureInfo.InvariantCulture));
                // A bool passes straight through; anything else must be a string that bool.Parse
                // accepts, or the cast or the parse throws.
                case ValueType.Boolean: return new BooleanValue(value is bool ? (bool)value : bool.Parse((string)value));
                // A string is parsed with the invariant culture, taken as UTC when it carries no
                // zone, and returned in UTC.
                case ValueType.DateTime: return new TimestampValue(value is DateTime ? (DateTime)value : DateTime.Parse((string)value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal));
                case ValueType.Guid: return new GuidValue(value is Guid ? (Guid)value : new Guid((string)value));
                // Only an actual DistinguishedName is accepted; any other object fails the cast.
                case ValueType.DistinguishedName: return new DistinguishedNameValue((DistinguishedName)value);
                // String and every type not listed become invariant-culture text; a null value
                // gives an empty string.
                default: return new StringValue(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Only distinguished-name fields keep a typed value per element; every other multivalued
        /// field, integer fields included, becomes a multivalue of strings.
        /// </summary>
        public IValue CreateValue(IEnumerable<object> values)
        {
            if ((ValueType & ~ValueType.MultiValue) == ValueType.DistinguishedName)
            {
                return new MultiValue<DistinguishedNameValue>(values.Select(value => (DistinguishedNameValue)CreateValue(value)));
            }

            return new MultiValue<StringValue>(values.Select(value => new StringValue(Convert.ToString(value, CultureInfo.InvariantCulture))));
        }
    }
}
