using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ZenmeDor;
using ZenmeDor.IO;
using ZenmeDor.Value;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.IdentityBroker.Entity
{
    /// <summary>The schema of an adapter's entities.</summary>
    public class EntitySchema : IEntitySchema
    {
        private readonly List<KeyValuePair<GroupedNameValueCollectionKey, IEntitySchemaFieldDefinition>> _Fields;

        /// <summary>Creates the schema.</summary>
        public EntitySchema(string objectClass, IEnumerable<IEntitySchemaFieldDefinition> fields)
            : this(objectClass, fields, null)
        {
        }

        /// <summary>Creates the schema whose entities are identified by the given key fields (by default its first field).</summary>
        public EntitySchema(string objectClass, IEnumerable<IEntitySchemaFieldDefinition> fields, IEnumerable<GroupedNameValueCollectionKey> keyFields)
        {
            ObjectClass = objectClass;
            _Fields = fields.Select(field => new KeyValuePair<GroupedNameValueCollectionKey, IEntitySchemaFieldDefinition>(field.FieldName, field)).ToList();
            SchemaKey = new MultiKey<GroupedNameValueCollectionKey>(keyFields ?? _Fields.Take(1).Select(field => field.Key));
        }

        /// <inheritdoc />
        public IMultiKey<GroupedNameValueCollectionKey> SchemaKey { get; private set; }

        /// <inheritdoc />
        public IEnumerable<GroupedNameValueCollectionKey> Keys
        {
            get { return _Fields.Select(pair => pair.Key); }
        }

        /// <inheritdoc />
        public bool ContainsKey(GroupedNameValueCollectionKey key)
        {
            return _Fields.Any(field => field.Key.Equals(key));
        }

        /// <inheritdoc />
        public IEntitySchemaFieldDefinition this[GroupedNameValueCollectionKey key]
        {
            get
            {
                foreach (var pair in _Fields)
                {
                    if (pair.Key.Equals(key)) return pair.Value;
                }
                throw new KeyNotFoundException(Convert.ToString(key, CultureInfo.InvariantCulture));
            }
        }

        /// <inheritdoc />
        public string ObjectClass { get; private set; }

        /// <inheritdoc />
        public bool TryGetValue(string fieldName, out IEntitySchemaFieldDefinition fieldDefinition)
        {
            fieldDefinition = _Fields.Where(field => string.Equals(field.Key.ValueName, fieldName, StringComparison.InvariantCultureIgnoreCase)).Select(field => field.Value).FirstOrDefault();
            return fieldDefinition != null;
        }

        /// <inheritdoc />
        public IEnumerator<KeyValuePair<GroupedNameValueCollectionKey, IEntitySchemaFieldDefinition>> GetEnumerator()
        {
            return _Fields.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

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
            return new MultiValue<IValue>((values ?? Enumerable.Empty<byte[]>()).Select(CreateValue));
        }

        /// <inheritdoc />
        public IValue CreateValue(string value)
        {
            if (value == null) return null;
            switch (ValueType)
            {
                case ZenmeDor.ValueType.Integer: return new IntegerValue(int.Parse(value, CultureInfo.InvariantCulture));
                case ZenmeDor.ValueType.Long: return new LongValue(long.Parse(value, CultureInfo.InvariantCulture));
                case ZenmeDor.ValueType.Boolean: return new BooleanValue(string.Equals(value, "TRUE", StringComparison.OrdinalIgnoreCase));
                case ZenmeDor.ValueType.DateTime: return new DateValue(ParseGeneralizedTime(value));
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
                return _Field.CreateValue((values ?? Enumerable.Empty<object>()).Select(CreateValue));
            }
        }

        private static DateTime ParseGeneralizedTime(string value)
        {
            var match = Regex.Match(value, @"^(\d{14})(?:[.,](\d+))?Z$");
            if (!match.Success) return DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
            var time = DateTime.ParseExact(match.Groups[1].Value, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
            return match.Groups[2].Success ? time.AddSeconds(double.Parse("0." + match.Groups[2].Value, CultureInfo.InvariantCulture)) : time;
        }
    }

    /// <summary>
    /// A DN template such as "CN={cn}": each component names the fields it is built from; the
    /// template is joined to the adapter's container DN.
    /// </summary>
    public class DistinguishedNameTemplate : IDistinguishedNameTemplate
    {
        private static readonly Regex FieldPattern = new Regex(@"\{([^}]+)\}");
        private readonly string[] _Components;
        private readonly DistinguishedName _ContainerDN;

        /// <summary>Creates the template.</summary>
        public DistinguishedNameTemplate(string template, DistinguishedName containerDN)
        {
            if (template == null) throw new ArgumentNullException("template");
            _Components = template.Split(',');
            _ContainerDN = containerDN;
        }

        /// <inheritdoc />
        public IEnumerable<ITemplateDistinguishedNameComponentExecutor<IAdapterEntity, AdapterEntityValueCollectionKey>> Components
        {
            get { return _Components.Select(component => new TemplateComponent(FieldPattern.Matches(component).Cast<Match>().Select(match => match.Groups[1].Value).ToList())).ToList(); }
        }

        /// <inheritdoc />
        public IDistinguishedName DistinguishedName(IAdapterEntity entity)
        {
            var rdn = FieldPattern.Replace(string.Join(",", _Components), match => Escape(string.Join(" ", MultiValueValuesAdapter.ToStrings(entity.GetValueEntry(match.Groups[1].Value)))));
            return (DistinguishedName)(rdn + "," + _ContainerDN);
        }

        private static string Escape(string value)
        {
            var text = new StringBuilder();
            foreach (var character in value)
            {
                if (",+\"\\<>;=".IndexOf(character) >= 0) text.Append('\\');
                text.Append(character);
            }
            return text.ToString();
        }

        private class TemplateComponent : ITemplateDistinguishedNameComponentExecutor<IAdapterEntity, AdapterEntityValueCollectionKey>
        {
            private readonly IList<string> _Fields;

            public TemplateComponent(IList<string> fields)
            {
                _Fields = fields;
            }

            public IEnumerable<AdapterEntityValueCollectionKey> GetKey()
            {
                return _Fields.Select(field => new AdapterEntityValueCollectionKey(field));
            }
        }
    }
}

namespace Elmerio.IdentityBroker.Entity.Schema.Interfaces
{
    /// <summary>The configuration of a schema field.</summary>
    public class EntitySchemaFieldConfiguration : IEntitySchemaFieldConfiguration
    {
        /// <summary>Creates the configuration.</summary>
        public EntitySchemaFieldConfiguration(Guid id, bool required)
        {
            Id = id;
            Required = required;
        }

        /// <inheritdoc />
        public Guid Id { get; private set; }

        /// <inheritdoc />
        public bool Required { get; private set; }
    }
}
