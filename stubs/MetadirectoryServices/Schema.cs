// Stand-in for the schema, partition, hierarchy and capability types of Microsoft.MetadirectoryServices (MIM ECMA2):
// what a management agent reports about its connected directory at design time.
namespace Microsoft.MetadirectoryServices
{
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// The object types a management agent offers.
    /// </summary>
    public class Schema
    {
        private Schema()
        {
            Types = new SchemaTypeKeyedCollection();
        }

        /// <summary>
        /// Gets the object types, keyed by name.
        /// </summary>
        public KeyedCollection<string, SchemaType> Types { get; }

        /// <summary>
        /// Creates an empty schema.
        /// </summary>
        public static Schema Create()
        {
            return new Schema();
        }

        private class SchemaTypeKeyedCollection : KeyedCollection<string, SchemaType>
        {
            protected override string GetKeyForItem(SchemaType item)
            {
                return item.Name;
            }
        }
    }

    /// <summary>
    /// One object type and its attributes.
    /// </summary>
    public class SchemaType
    {
        private SchemaType(string name, bool lockAnchorAttributeDefinition)
        {
            Name = name;
            Attributes = new SchemaAttributeKeyedCollection();
        }

        /// <summary>
        /// Gets the type name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the attributes, keyed by name.
        /// </summary>
        public KeyedCollection<string, SchemaAttribute> Attributes { get; }

        /// <summary>
        /// Creates an object type without attributes.
        /// </summary>
        public static SchemaType Create(string name, bool lockAnchorAttributeDefinition)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            return new SchemaType(name, lockAnchorAttributeDefinition);
        }

        private class SchemaAttributeKeyedCollection : KeyedCollection<string, SchemaAttribute>
        {
            protected override string GetKeyForItem(SchemaAttribute item)
            {
                return item.Name;
            }
        }
    }

    /// <summary>
    /// One attribute of an object type.
    /// </summary>
    public class SchemaAttribute
    {
        private SchemaAttribute(string name, AttributeType dataType, bool isMultiValued, AttributeOperation allowedAttributeOperation)
        {
            Name = name;
            DataType = dataType;
            IsMultiValued = isMultiValued;
        }

        /// <summary>
        /// Gets the attribute name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the data type.
        /// </summary>
        public AttributeType DataType { get; }

        /// <summary>
        /// Gets whether the attribute holds several values.
        /// </summary>
        public bool IsMultiValued { get; }

        /// <summary>
        /// Creates a single-valued attribute.
        /// </summary>
        public static SchemaAttribute CreateSingleValuedAttribute(string name, AttributeType dataType, AttributeOperation operation)
        {
            return new SchemaAttribute(name, dataType, false, operation);
        }

        /// <summary>
        /// Creates a multi-valued attribute.
        /// </summary>
        public static SchemaAttribute CreateMultiValuedAttribute(string name, AttributeType dataType, AttributeOperation operation)
        {
            return new SchemaAttribute(name, dataType, true, operation);
        }

        /// <summary>
        /// Attributes are equal when they have the same name, data type and valuedness, so one attribute that
        /// several object types share counts once.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as SchemaAttribute;
            return other != null && other.Name == Name && other.DataType == DataType && other.IsMultiValued == IsMultiValued;
        }

        /// <summary>
        /// Gets a hash code that agrees with <see cref="Equals(object)"/>.
        /// </summary>
        public override int GetHashCode()
        {
            return (Name ?? string.Empty).GetHashCode() ^ DataType.GetHashCode() ^ IsMultiValued.GetHashCode();
        }
    }

    /// <summary>
    /// A partition (naming context) of the connected directory.
    /// </summary>
    public class Partition
    {
        private Partition(Guid identifier, string name)
        {
            Identifier = identifier;
            Name = name;
        }

        /// <summary>
        /// Gets the partition identifier.
        /// </summary>
        public Guid Identifier { get; }

        /// <summary>
        /// Gets the partition name (its DN).
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Creates a partition.
        /// </summary>
        public static Partition Create(Guid identifier, string name)
        {
            return new Partition(identifier, name);
        }
    }

    /// <summary>
    /// A container in the directory tree, used to include or exclude parts of a partition.
    /// </summary>
    public class HierarchyNode
    {
        private HierarchyNode(string dn, string displayName)
        {
            DN = dn;
        }

        /// <summary>
        /// Gets the container DN.
        /// </summary>
        public string DN { get; }

        /// <summary>
        /// Creates a hierarchy node.
        /// </summary>
        public static HierarchyNode Create(string dn, string displayName)
        {
            return new HierarchyNode(dn, displayName);
        }
    }

    /// <summary>
    /// What a management agent can do, as it tells the host.
    /// </summary>
    public class MACapabilities
    {
        /// <summary>
        /// Gets or sets whether the host may run several operations of the agent at once.
        /// </summary>
        public bool ConcurrentOperation { get; set; }
        /// <summary>
        /// Gets or sets whether a delete followed by an add is exported as a replace.
        /// </summary>
        public bool DeleteAddAsReplace { get; set; }
        /// <summary>
        /// Gets or sets whether the agent can run delta imports.
        /// </summary>
        public bool DeltaImport { get; set; }
        /// <summary>
        /// Gets or sets the form of the DNs the agent uses.
        /// </summary>
        public MADistinguishedNameStyle DistinguishedNameStyle { get; set; }
        /// <summary>
        /// Gets or sets whether passwords are exported with the first export pass.
        /// </summary>
        public bool ExportPasswordInFirstPass { get; set; }
        /// <summary>
        /// Gets or sets the form of export the agent accepts.
        /// </summary>
        public MAExportType ExportType { get; set; }
        /// <summary>
        /// Gets or sets whether the agent wants every object on export.
        /// </summary>
        public bool FullExport { get; set; }
        /// <summary>
        /// Gets or sets whether the DN is the anchor of an object.
        /// </summary>
        public bool IsDNAsAnchor { get; set; }
        /// <summary>
        /// Gets or sets whether reference values wait for a second export pass.
        /// </summary>
        public bool NoReferenceValuesInFirstExport { get; set; }
        /// <summary>
        /// Gets or sets the normalisations the host applies to anchors.
        /// </summary>
        public MANormalizations Normalizations { get; set; }
        /// <summary>
        /// Gets or sets how exported objects are confirmed.
        /// </summary>
        public MAObjectConfirmation ObjectConfirmation { get; set; }
        /// <summary>
        /// Gets or sets whether the agent can rename objects.
        /// </summary>
        public bool ObjectRename { get; set; }
        /// <summary>
        /// Gets or sets whether the agent exports.
        /// </summary>
        public bool SupportExport { get; set; }
        /// <summary>
        /// Gets or sets whether the agent reports containers.
        /// </summary>
        public bool SupportHierarchy { get; set; }
        /// <summary>
        /// Gets or sets whether the agent imports.
        /// </summary>
        public bool SupportImport { get; set; }
        /// <summary>
        /// Gets or sets whether the agent reports partitions.
        /// </summary>
        public bool SupportPartitions { get; set; }
        /// <summary>
        /// Gets or sets whether the agent sets and changes passwords.
        /// </summary>
        public bool SupportPassword { get; set; }
    }
}
