using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The definition of a schema field.</summary>
    public interface IEntitySchemaFieldDefinition
    {
        /// <summary>The field name.</summary>
        GroupedNameValueCollectionKey FieldName { get; }
        /// <summary>The value type.</summary>
        ZenmeDor.ValueType ValueType { get; }
        /// <summary>Whether the field holds several values.</summary>
        bool MultiValued { get; }
        /// <summary>Whether the field may not be written.</summary>
        bool ReadOnly { get; }
        /// <summary>A value from its LDAP octets.</summary>
        IValue CreateValue(byte[] value);
        /// <summary>A multi-value from LDAP octets.</summary>
        IValue CreateValue(IEnumerable<byte[]> values);
        /// <summary>A value from text.</summary>
        IValue CreateValue(string value);
        /// <summary>A multi-value from values.</summary>
        IValue CreateValue(IEnumerable<IValue> values);
        /// <summary>The field's name (the value name of <see cref="FieldName"/>).</summary>
        string Name { get; }
        /// <summary>The information the named connector keeps for the field (such as a query); empty when it keeps none.</summary>
        string GetAdapterInformation(string connectorName);
        /// <summary>Checks and converts raw values into values of the field's type.</summary>
        IEntitySchemaValidator Validator { get; }
    }
}
