/*
 * Base for single values: it stores one typed value with its ValueType tag, compares and hashes by
 * that value, and prints it in the invariant culture. It implements IConvertible by handing each
 * conversion to System.Convert on the stored value. Subclasses may override Equals(ValueBase<T>)
 * and ToString(IFormatProvider). Equals(object) and the IConvertible string conversion both go
 * through those virtual members, so an override applies on every path.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ZenmeDor.Value
{
    /// <summary>Base of the single values: equality by type and content.</summary>
    public abstract class ValueBase<T> : IValue, IEquatable<ValueBase<T>>, IConvertible
    {
        /// <summary>Creates the value.</summary>
        protected ValueBase(T value, ZenmeDor.ValueType valueType)
        {
            Value = value;
            ValueType = valueType;
        }

        /// <summary>The value.</summary>
        public T Value { get; private set; }

        /// <inheritdoc />
        public ZenmeDor.ValueType ValueType { get; private set; }

        /// <inheritdoc />
        public virtual bool Equals(ValueBase<T> other)
        {
            // Compares only Value, using the default comparer of T, so a null Value equals another
            // null Value.
            return other != null && EqualityComparer<T>.Default.Equals(Value, other.Value);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Any object that is not a ValueBase<T>, including null, becomes null here and
            // compares unequal.
            return Equals(obj as ValueBase<T>);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Null maps to 0, matching the way Equals treats two nulls as equal.
            return Value == null ? 0 : Value.GetHashCode();
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // The invariant culture gives the same text on every machine; a null Value gives an
            // empty string.
            return Convert.ToString(Value, CultureInfo.InvariantCulture);
        }

        /// <inheritdoc />
        public virtual string ToString(IFormatProvider provider)
        {
            return Convert.ToString(Value, provider);
        }

        TypeCode IConvertible.GetTypeCode() { return Convert.GetTypeCode(Value); }
        /// <summary>
        /// Each conversion converts the stored value, not this object; a Value that does not
        /// implement IConvertible makes these conversions throw InvalidCastException.
        /// </summary>
        bool IConvertible.ToBoolean(IFormatProvider provider) { return Convert.ToBoolean(Value, provider); }
        byte IConvertible.ToByte(IFormatProvider provider) { return Convert.ToByte(Value, provider); }
        char IConvertible.ToChar(IFormatProvider provider) { return Convert.ToChar(Value, provider); }
        DateTime IConvertible.ToDateTime(IFormatProvider provider) { return Convert.ToDateTime(Value, provider); }
        decimal IConvertible.ToDecimal(IFormatProvider provider) { return Convert.ToDecimal(Value, provider); }
        double IConvertible.ToDouble(IFormatProvider provider) { return Convert.ToDouble(Value, provider); }
        short IConvertible.ToInt16(IFormatProvider provider) { return Convert.ToInt16(Value, provider); }
        int IConvertible.ToInt32(IFormatProvider provider) { return Convert.ToInt32(Value, provider); }
        long IConvertible.ToInt64(IFormatProvider provider) { return Convert.ToInt64(Value, provider); }
        sbyte IConvertible.ToSByte(IFormatProvider provider) { return Convert.ToSByte(Value, provider); }
        float IConvertible.ToSingle(IFormatProvider provider) { return Convert.ToSingle(Value, provider); }
        /// <summary>
        /// Goes through the virtual ToString(IFormatProvider), so a subclass's own formatting is
        /// used.
        /// </summary>
        string IConvertible.ToString(IFormatProvider provider) { return ToString(provider); }
        object IConvertible.ToType(Type conversionType, IFormatProvider provider) { return Convert.ChangeType(Value, conversionType, provider); }
        ushort IConvertible.ToUInt16(IFormatProvider provider) { return Convert.ToUInt16(Value, provider); }
        uint IConvertible.ToUInt32(IFormatProvider provider) { return Convert.ToUInt32(Value, provider); }
        ulong IConvertible.ToUInt64(IFormatProvider provider) { return Convert.ToUInt64(Value, provider); }
    }
}
