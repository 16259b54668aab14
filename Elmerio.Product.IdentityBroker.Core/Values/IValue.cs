using System;

namespace ZenmeDor
{
    /// <summary>
    /// An entity value.
    /// </summary>
    public interface IValue
    {
        /// <summary>The value's type.</summary>
        ValueType ValueType { get; }

        /// <summary>The value as text in the given format.</summary>
        string ToString(IFormatProvider provider);
    }
}
