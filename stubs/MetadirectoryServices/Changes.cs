// Stand-in for the change types of Microsoft.MetadirectoryServices (MIM ECMA2): the entry, attribute and value
// changes that flow between the host and a management agent on import and export, the export results and the
// connector space entry handed to password calls.
namespace Microsoft.MetadirectoryServices
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    /// <summary>
    /// A change to one connector space object.
    /// </summary>
    public class CSEntryChange
    {
        private CSEntryChange()
        {
            Identifier = Guid.NewGuid();
            AttributeChanges = new AttributeChangeKeyedCollection();
        }

        /// <summary>
        /// Gets the identifier the host pairs export results with.
        /// </summary>
        public Guid Identifier { get; }

        /// <summary>
        /// Gets or sets the object DN.
        /// </summary>
        public string DN { get; set; }

        /// <summary>
        /// Gets or sets the object type.
        /// </summary>
        public string ObjectType { get; set; }

        /// <summary>
        /// Gets or sets what happens to the object.
        /// </summary>
        public ObjectModificationType ObjectModificationType { get; set; }

        /// <summary>
        /// Gets the attribute changes, keyed by attribute name.
        /// </summary>
        public KeyedCollection<string, AttributeChange> AttributeChanges { get; }

        /// <summary>
        /// Gets or sets the import error of this entry.
        /// </summary>
        public MAImportError ErrorCodeImport { get; set; }

        /// <summary>
        /// Gets or sets the name of the import error.
        /// </summary>
        public string ErrorName { get; set; }

        /// <summary>
        /// Gets or sets the detail of the import error.
        /// </summary>
        public string ErrorDetail { get; set; }

        /// <summary>
        /// Creates an empty change with a new identifier.
        /// </summary>
        public static CSEntryChange Create()
        {
            return new CSEntryChange();
        }

        private class AttributeChangeKeyedCollection : KeyedCollection<string, AttributeChange>
        {
            protected override string GetKeyForItem(AttributeChange item)
            {
                return item.Name;
            }
        }
    }

    /// <summary>
    /// A change to one attribute, made of value changes.
    /// </summary>
    public class AttributeChange
    {
        private AttributeChange(string name, AttributeModificationType modificationType, bool isMultiValued, IList<ValueChange> valueChanges)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            Name = name;
            ModificationType = modificationType;
            IsMultiValued = isMultiValued;
            ValueChanges = valueChanges;
            DataType = DataTypeOf(valueChanges.Select(change => change.Value).FirstOrDefault());
        }

        /// <summary>
        /// Gets the attribute name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the data type, taken from the values.
        /// </summary>
        public AttributeType DataType { get; }

        /// <summary>
        /// Gets whether the attribute is multi-valued.
        /// </summary>
        public bool IsMultiValued { get; }

        /// <summary>
        /// Gets what happens to the attribute.
        /// </summary>
        public AttributeModificationType ModificationType { get; }

        /// <summary>
        /// Gets the value changes.
        /// </summary>
        public IList<ValueChange> ValueChanges { get; }

        /// <summary>
        /// Creates the add of a single-valued attribute.
        /// </summary>
        public static AttributeChange CreateAttributeAdd(string name, object value)
        {
            return new AttributeChange(name, AttributeModificationType.Add, false, new List<ValueChange> { ValueChange.CreateValueAdd(value) });
        }

        /// <summary>
        /// Creates the add of a multi-valued attribute.
        /// </summary>
        public static AttributeChange CreateAttributeAdd(string name, IList<object> values)
        {
            return new AttributeChange(name, AttributeModificationType.Add, true, values.Select(ValueChange.CreateValueAdd).ToList());
        }

        /// <summary>
        /// Creates the replacement of a single-valued attribute.
        /// </summary>
        public static AttributeChange CreateAttributeReplace(string name, object value)
        {
            return new AttributeChange(name, AttributeModificationType.Replace, false, new List<ValueChange> { ValueChange.CreateValueAdd(value) });
        }

        /// <summary>
        /// Creates the replacement of a multi-valued attribute.
        /// </summary>
        public static AttributeChange CreateAttributeReplace(string name, IList<object> values)
        {
            return new AttributeChange(name, AttributeModificationType.Replace, true, values.Select(ValueChange.CreateValueAdd).ToList());
        }

        /// <summary>
        /// Creates a value-level update. One delete and one add is the form a single-valued attribute takes;
        /// any other set of value changes is a multi-valued update.
        /// </summary>
        public static AttributeChange CreateAttributeUpdate(string name, IList<ValueChange> valueChanges)
        {
            var singleValued = valueChanges.Count == 2
                && valueChanges.Count(change => change.ModificationType == ValueModificationType.Add) == 1
                && valueChanges.Count(change => change.ModificationType == ValueModificationType.Delete) == 1;
            return new AttributeChange(name, AttributeModificationType.Update, !singleValued, valueChanges);
        }

        /// <summary>
        /// Creates the removal of a whole attribute.
        /// </summary>
        public static AttributeChange CreateAttributeDelete(string name)
        {
            return new AttributeChange(name, AttributeModificationType.Delete, false, new List<ValueChange>());
        }

        private static AttributeType DataTypeOf(object value)
        {
            if (value is byte[])
            {
                return AttributeType.Binary;
            }

            if (value is bool)
            {
                return AttributeType.Boolean;
            }

            if (value is long || value is int)
            {
                return AttributeType.Integer;
            }

            return AttributeType.String;
        }
    }

    /// <summary>
    /// The add or delete of one value.
    /// </summary>
    public class ValueChange
    {
        private ValueChange(object value, ValueModificationType modificationType)
        {
            Value = value;
            ModificationType = modificationType;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        public object Value { get; }

        /// <summary>
        /// Gets whether the value is added or deleted.
        /// </summary>
        public ValueModificationType ModificationType { get; }

        /// <summary>
        /// Creates the add of a value.
        /// </summary>
        public static ValueChange CreateValueAdd(object value)
        {
            return new ValueChange(value, ValueModificationType.Add);
        }

        /// <summary>
        /// Creates the delete of a value.
        /// </summary>
        public static ValueChange CreateValueDelete(object value)
        {
            return new ValueChange(value, ValueModificationType.Delete);
        }
    }

    /// <summary>
    /// The outcome of exporting one entry change.
    /// </summary>
    public class CSEntryChangeResult
    {
        private CSEntryChangeResult(Guid identifier, IList<AttributeChange> attributeChanges, MAExportError errorCode, string errorName, string errorDetail)
        {
            Identifier = identifier;
            AttributeChanges = attributeChanges;
            ErrorCode = errorCode;
            ErrorName = errorName;
            ErrorDetail = errorDetail;
        }

        /// <summary>
        /// Gets the identifier of the entry change this result is for.
        /// </summary>
        public Guid Identifier { get; }

        /// <summary>
        /// Gets the attribute changes the agent confirms back.
        /// </summary>
        public IList<AttributeChange> AttributeChanges { get; }

        /// <summary>
        /// Gets the export error.
        /// </summary>
        public MAExportError ErrorCode { get; }

        /// <summary>
        /// Gets the error name.
        /// </summary>
        public string ErrorName { get; }

        /// <summary>
        /// Gets the error detail.
        /// </summary>
        public string ErrorDetail { get; }

        /// <summary>
        /// Creates an export result.
        /// </summary>
        public static CSEntryChangeResult Create(Guid identifier, IList<AttributeChange> attributeChanges, MAExportError errorCode, string errorName, string errorDetail)
        {
            return new CSEntryChangeResult(identifier, attributeChanges, errorCode, errorName, errorDetail);
        }
    }

    /// <summary>
    /// A reference (DN) value of a connector space entry.
    /// </summary>
    public class ReferenceValue
    {
        private readonly string _DN;

        /// <summary>
        /// Initialises a reference to the given DN.
        /// </summary>
        public ReferenceValue(string dn)
        {
            if (dn == null)
            {
                throw new ArgumentNullException(nameof(dn));
            }

            _DN = dn;
        }

        /// <summary>
        /// Returns the DN.
        /// </summary>
        public override string ToString()
        {
            return _DN;
        }
    }

    /// <summary>
    /// A connector space entry, as the host hands it to password calls.
    /// </summary>
    public class CSEntry
    {
        /// <summary>
        /// Initialises an entry with its DN.
        /// </summary>
        public CSEntry(string dn)
        {
            DN = new ReferenceValue(dn);
        }

        /// <summary>
        /// Gets the entry DN.
        /// </summary>
        public ReferenceValue DN { get; }
    }
}
