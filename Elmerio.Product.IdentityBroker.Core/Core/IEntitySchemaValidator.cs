using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Converts raw values (text, numbers, octets) into values of a field's type.</summary>
    public interface IEntitySchemaValidator
    {
        /// <summary>The value type the field holds.</summary>
        ZenmeDor.ValueType ValueType { get; }
        /// <summary>Whether the field holds several values.</summary>
        bool MultiValued { get; }
        /// <summary>A value of the field's type from a raw value.</summary>
        IValue CreateValue(object value);
        /// <summary>A multi-value of the field's type from raw values.</summary>
        IValue CreateValue(IEnumerable<object> values);
    }
}
