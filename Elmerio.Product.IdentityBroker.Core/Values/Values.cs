using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ZenmeDor
{
    /// <summary>
    /// The type of an entity value. <see cref="CustomPrefix"/> marks a custom type built on a base type.
    /// </summary>
    [Flags]
    public enum ValueType
    {
        /// <summary>Text.</summary>
        String = 1,
        /// <summary>32-bit integer.</summary>
        Integer = 2,
        /// <summary>64-bit integer.</summary>
        Long = 3,
        /// <summary>True or false.</summary>
        Boolean = 4,
        /// <summary>Date and time.</summary>
        DateTime = 5,
        /// <summary>Octets.</summary>
        Binary = 6,
        /// <summary>A GUID.</summary>
        Guid = 7,
        /// <summary>A distinguished name.</summary>
        DistinguishedName = 8,
        /// <summary>Several values of one type.</summary>
        MultiValue = 16,
        /// <summary>Flag of a custom type built on one of the base types.</summary>
        CustomPrefix = 256,
        /// <summary>No known type.</summary>
        Unknown = 0,
        /// <summary>A date without time of day.</summary>
        Date = 9,
        /// <summary>A duration.</summary>
        TimeSpan = 10,
        /// <summary>A point in time with its offset.</summary>
        Timestamp = 11,
        /// <summary>A time of day.</summary>
        Time = 12,
        /// <summary>A decimal number.</summary>
        Decimal = 13,
        /// <summary>A double-precision number.</summary>
        Double = 14,
        /// <summary>A single-precision number.</summary>
        Float = 15,
        /// <summary>An unsigned 8-bit integer.</summary>
        Byte = 32,
        /// <summary>A signed 8-bit integer.</summary>
        SByte = 33,
        /// <summary>A 16-bit integer.</summary>
        Int16 = 34,
        /// <summary>An unsigned 16-bit integer.</summary>
        UInt16 = 35,
        /// <summary>A group of references.</summary>
        Group = 36,
        /// <summary>A flag (true or false) set by a transformation.</summary>
        Flag = 37,
        /// <summary>Same as <see cref="Boolean"/>.</summary>
        Bool = Boolean,
        /// <summary>Same as <see cref="Integer"/>.</summary>
        Int = Integer,
        /// <summary>Same as <see cref="Integer"/>.</summary>
        Int32 = Integer,
        /// <summary>Same as <see cref="Long"/>.</summary>
        Int64 = Long,
        /// <summary>Same as <see cref="DistinguishedName"/>.</summary>
        DN = DistinguishedName,
        /// <summary>Same as <see cref="TimeSpan"/>.</summary>
        Timespan = TimeSpan,
        /// <summary>Same as <see cref="Float"/>.</summary>
        Single = Float,
        /// <summary>Same as <see cref="Int16"/>.</summary>
        Short = Int16,
        /// <summary>Same as <see cref="Binary"/>.</summary>
        ByteArray = Binary,
        /// <summary>Same as <see cref="Binary"/>.</summary>
        BinaryLargeObject = Binary,
        /// <summary>Same as <see cref="Binary"/> (the binary category).</summary>
        BinaryType = Binary,
        /// <summary>Same as <see cref="Boolean"/> (the boolean category).</summary>
        BooleanType = Boolean,
        /// <summary>Same as <see cref="Date"/> (the date category).</summary>
        DateType = Date,
        /// <summary>Same as <see cref="Time"/> (the time category).</summary>
        TimeType = Time,
        /// <summary>Same as <see cref="TimeSpan"/> (the duration category).</summary>
        DurationType = TimeSpan,
        /// <summary>Same as <see cref="MultiValue"/>: the flag of a list of values.</summary>
        List = MultiValue,
        /// <summary>Same as <see cref="MultiValue"/>: the flag of a list of values.</summary>
        ArrayType = MultiValue,
        /// <summary>Several values of type <see cref="Binary"/>.</summary>
        BinaryMulti = Binary | MultiValue,
        /// <summary>Several values of type <see cref="Boolean"/>.</summary>
        BooleanMulti = Boolean | MultiValue,
        /// <summary>Several values of type <see cref="Byte"/>.</summary>
        ByteMulti = Byte | MultiValue,
        /// <summary>Several values of type <see cref="DateTime"/>.</summary>
        DateTimeMulti = DateTime | MultiValue,
        /// <summary>Several values of type <see cref="Decimal"/>.</summary>
        DecimalMulti = Decimal | MultiValue,
        /// <summary>Several values of type <see cref="DistinguishedName"/>.</summary>
        DistinguishedNameMulti = DistinguishedName | MultiValue,
        /// <summary>Several values of type <see cref="Double"/>.</summary>
        DoubleMulti = Double | MultiValue,
        /// <summary>Several values of type <see cref="Float"/>.</summary>
        FloatMulti = Float | MultiValue,
        /// <summary>Several values of type <see cref="Int16"/>.</summary>
        Int16Multi = Int16 | MultiValue,
        /// <summary>Several values of type <see cref="Int32"/>.</summary>
        Int32Multi = Int32 | MultiValue,
        /// <summary>Several values of type <see cref="Int64"/>.</summary>
        Int64Multi = Int64 | MultiValue,
        /// <summary>Several values of type <see cref="SByte"/>.</summary>
        SByteMulti = SByte | MultiValue,
        /// <summary>Several values of type <see cref="Timespan"/>.</summary>
        TimespanMulti = Timespan | MultiValue,
        /// <summary>Several values of type <see cref="Timestamp"/>.</summary>
        TimestampMulti = Timestamp | MultiValue,
        /// <summary>Several values of type <see cref="UInt16"/>.</summary>
        UInt16Multi = UInt16 | MultiValue,
        /// <summary>Same as <see cref="String"/>.</summary>
        Text = String,
        /// <summary>Same as <see cref="String"/>.</summary>
        StringValue = String,
        /// <summary>Same as <see cref="String"/>.</summary>
        StringAttributeValue = String,
        /// <summary>Same as <see cref="DistinguishedName"/> (a reference).</summary>
        ReferenceType = DistinguishedName,
        /// <summary>Same as <see cref="DistinguishedName"/> (a reference).</summary>
        ReferenceValue = DistinguishedName,
        /// <summary>Same as <see cref="DistinguishedName"/> (a reference).</summary>
        ReferenceAttributeValue = DistinguishedName,
        /// <summary>Same as <see cref="DistinguishedName"/> (a user profile name).</summary>
        UserProfileName = DistinguishedName,
        /// <summary>Same as <see cref="MultiValue"/>.</summary>
        MultipleValue = MultiValue,
        /// <summary>Several values of type <see cref="String"/>.</summary>
        StringMultiValue = String | MultiValue,
        /// <summary>Several values of type <see cref="String"/>.</summary>
        MultiValueString = String | MultiValue,
        /// <summary>Several values of type <see cref="String"/>.</summary>
        MultiString = String | MultiValue,
        /// <summary>Several values of type <see cref="String"/>.</summary>
        StringMultiValued = String | MultiValue,
        /// <summary>Several values of type <see cref="DistinguishedName"/>.</summary>
        MultiValueReferenceType = DistinguishedName | MultiValue,
        /// <summary>Several values of type <see cref="DistinguishedName"/>.</summary>
        MultiValueDistinguishedName = DistinguishedName | MultiValue,
        /// <summary>Several values of type <see cref="DistinguishedName"/> (user profile names).</summary>
        UserProfileMultiValue = DistinguishedName | MultiValue
    }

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
            return other != null && EqualityComparer<T>.Default.Equals(Value, other.Value);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as ValueBase<T>);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return Value == null ? 0 : Value.GetHashCode();
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return Convert.ToString(Value, CultureInfo.InvariantCulture);
        }

        /// <inheritdoc />
        public virtual string ToString(IFormatProvider provider)
        {
            return Convert.ToString(Value, provider);
        }

        TypeCode IConvertible.GetTypeCode() { return Convert.GetTypeCode(Value); }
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
        string IConvertible.ToString(IFormatProvider provider) { return ToString(provider); }
        object IConvertible.ToType(Type conversionType, IFormatProvider provider) { return Convert.ChangeType(Value, conversionType, provider); }
        ushort IConvertible.ToUInt16(IFormatProvider provider) { return Convert.ToUInt16(Value, provider); }
        uint IConvertible.ToUInt32(IFormatProvider provider) { return Convert.ToUInt32(Value, provider); }
        ulong IConvertible.ToUInt64(IFormatProvider provider) { return Convert.ToUInt64(Value, provider); }
    }

    /// <summary>A text value.</summary>
    public class StringValue : ValueBase<string>
    {
        /// <summary>Creates the value.</summary>
        public StringValue(string value) : base(value, ZenmeDor.ValueType.String) { }

        /// <summary>The text of the value; null for no value.</summary>
        public static implicit operator string(StringValue value) { return value == null ? null : value.Value; }

        /// <summary>The value of a text; null for null.</summary>
        public static implicit operator StringValue(string value) { return value == null ? null : new StringValue(value); }
    }

    /// <summary>A 32-bit integer value.</summary>
    public class IntegerValue : ValueBase<int>
    {
        /// <summary>Creates the value.</summary>
        public IntegerValue(int value) : base(value, ZenmeDor.ValueType.Integer) { }

        /// <summary>The content of the value.</summary>
        public static implicit operator int(IntegerValue value) { if (value == null) throw new ArgumentNullException("value"); return value.Value; }

        /// <summary>The content of the value; null for no value.</summary>
        public static implicit operator int?(IntegerValue value) { return value == null ? (int?)null : value.Value; }

        /// <summary>The value of the content.</summary>
        public static implicit operator IntegerValue(int value) { return new IntegerValue(value); }

        /// <summary>The value of the content; null for null.</summary>
        public static implicit operator IntegerValue(int? value) { return value.HasValue ? new IntegerValue(value.Value) : null; }
    }

    /// <summary>A 64-bit integer value.</summary>
    public class LongValue : ValueBase<long>
    {
        /// <summary>Creates the value.</summary>
        public LongValue(long value) : base(value, ZenmeDor.ValueType.Long) { }

        /// <summary>The content of the value.</summary>
        public static implicit operator long(LongValue value) { if (value == null) throw new ArgumentNullException("value"); return value.Value; }

        /// <summary>The content of the value; null for no value.</summary>
        public static implicit operator long?(LongValue value) { return value == null ? (long?)null : value.Value; }

        /// <summary>The value of the content.</summary>
        public static implicit operator LongValue(long value) { return new LongValue(value); }

        /// <summary>The value of the content; null for null.</summary>
        public static implicit operator LongValue(long? value) { return value.HasValue ? new LongValue(value.Value) : null; }
    }

    /// <summary>A boolean value.</summary>
    public class BooleanValue : ValueBase<bool>
    {
        /// <summary>Creates the value.</summary>
        public BooleanValue(bool value) : base(value, ZenmeDor.ValueType.Boolean) { }

        /// <summary>The content of the value.</summary>
        public static implicit operator bool(BooleanValue value) { if (value == null) throw new ArgumentNullException("value"); return value.Value; }

        /// <summary>The content of the value; null for no value.</summary>
        public static implicit operator bool?(BooleanValue value) { return value == null ? (bool?)null : value.Value; }

        /// <summary>The value of the content.</summary>
        public static implicit operator BooleanValue(bool value) { return new BooleanValue(value); }

        /// <summary>The value of the content; null for null.</summary>
        public static implicit operator BooleanValue(bool? value) { return value.HasValue ? new BooleanValue(value.Value) : null; }

        /// <inheritdoc />
        public override string ToString()
        {
            return Value ? "TRUE" : "FALSE";
        }
    }

    /// <summary>A date and time value (UTC).</summary>
    public class DateValue : ValueBase<DateTime>
    {
        /// <summary>Creates the value.</summary>
        public DateValue(DateTime value) : base(value, ZenmeDor.ValueType.DateTime) { }

        /// <summary>The content of the value.</summary>
        public static implicit operator DateTime(DateValue value) { if (value == null) throw new ArgumentNullException("value"); return value.Value; }

        /// <summary>The content of the value; null for no value.</summary>
        public static implicit operator DateTime?(DateValue value) { return value == null ? (DateTime?)null : value.Value; }

        /// <summary>The value of the content.</summary>
        public static implicit operator DateValue(DateTime value) { return new DateValue(value); }

        /// <summary>The value of the content; null for null.</summary>
        public static implicit operator DateValue(DateTime? value) { return value.HasValue ? new DateValue(value.Value) : null; }

        /// <inheritdoc />
        public override string ToString()
        {
            return Value.ToUniversalTime().ToString("yyyyMMddHHmmss.fff'Z'", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A point in time (UTC), such as a last-modified stamp.</summary>
    public class TimestampValue : ValueBase<DateTime>
    {
        /// <summary>Creates the value.</summary>
        public TimestampValue(DateTime value) : base(value, ZenmeDor.ValueType.Timestamp) { }

        /// <summary>The content of the value.</summary>
        public static implicit operator DateTime(TimestampValue value) { if (value == null) throw new ArgumentNullException("value"); return value.Value; }

        /// <summary>The content of the value; null for no value.</summary>
        public static implicit operator DateTime?(TimestampValue value) { return value == null ? (DateTime?)null : value.Value; }

        /// <summary>The value of the content.</summary>
        public static implicit operator TimestampValue(DateTime value) { return new TimestampValue(value); }

        /// <inheritdoc />
        public override string ToString()
        {
            return Value.ToUniversalTime().ToString("yyyyMMddHHmmss.fff'Z'", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A GUID value.</summary>
    public class GuidValue : ValueBase<Guid>
    {
        /// <summary>Creates the value.</summary>
        public GuidValue(Guid value) : base(value, ZenmeDor.ValueType.Guid) { }
    }

    /// <summary>A distinguished name value.</summary>
    public class DistinguishedNameValue : ValueBase<string>
    {
        /// <summary>Creates the value.</summary>
        public DistinguishedNameValue(string value) : base(value, ZenmeDor.ValueType.DistinguishedName) { }

        /// <summary>Creates the value from a parsed name.</summary>
        public DistinguishedNameValue(ZenmeDor.IO.DistinguishedName value) : this(value == null ? null : value.ToString()) { }

        /// <summary>The name, parsed; null for no name.</summary>
        public new ZenmeDor.IO.DistinguishedName Value
        {
            get { return base.Value == null ? null : (ZenmeDor.IO.DistinguishedName)base.Value; }
        }

        /// <summary>The name of the value; null for no value.</summary>
        public static implicit operator ZenmeDor.IO.DistinguishedName(DistinguishedNameValue value) { return value == null ? null : value.Value; }

        /// <summary>The value of a name; null for null.</summary>
        public static implicit operator DistinguishedNameValue(ZenmeDor.IO.DistinguishedName value) { return value == null ? null : new DistinguishedNameValue(value); }

        /// <summary>The name as safe text.</summary>
        public string ToSafeString()
        {
            return base.Value ?? string.Empty;
        }
    }

    /// <summary>An octet value.</summary>
    public class BinaryValue : ValueBase<byte[]>
    {
        /// <summary>Creates the value.</summary>
        public BinaryValue(byte[] value) : base(value ?? new byte[0], ZenmeDor.ValueType.Binary) { }

        /// <inheritdoc />
        public override bool Equals(ValueBase<byte[]> other)
        {
            return other != null && Value.SequenceEqual(other.Value);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return Value.Length;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return Convert.ToBase64String(Value);
        }
    }

    /// <summary>The members of a multi-value that callers use without its item type.</summary>
    public interface IMultiValue : IValue
    {
        /// <summary>The item values.</summary>
        IEnumerable<IValue> Values { get; }
    }

    /// <summary>Several values of one type.</summary>
    public class MultiValue<T> : IMultiValue, IEnumerable<T>
        where T : IValue
    {
        private readonly List<T> _Values;

        /// <summary>Creates the value.</summary>
        public MultiValue(IEnumerable<T> values)
        {
            _Values = (values ?? Enumerable.Empty<T>()).ToList();
        }

        /// <summary>Creates an empty value.</summary>
        public MultiValue()
            : this(null)
        {
        }

        /// <summary>The item values; setting replaces them all.</summary>
        public T[] Value
        {
            get { return _Values.ToArray(); }
            set
            {
                _Values.Clear();
                if (value != null) _Values.AddRange(value);
            }
        }

        /// <summary>MultiValue with the type of the items (e.g. MultiValueString), as callers switch on it.</summary>
        public ZenmeDor.ValueType ValueType
        {
            get { return ZenmeDor.ValueType.MultiValue | (_Values.Count > 0 ? _Values[0].ValueType : ZenmeDor.ValueType.Unknown); }
        }

        /// <inheritdoc />
        public IEnumerable<IValue> Values
        {
            get { return _Values.Cast<IValue>(); }
        }

        /// <inheritdoc />
        public IEnumerator<T> GetEnumerator()
        {
            return _Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            var other = obj as MultiValue<T>;
            return other != null && _Values.SequenceEqual(other._Values);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return _Values.Count;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Join(";", _Values);
        }

        /// <inheritdoc />
        public string ToString(IFormatProvider provider)
        {
            return string.Join(";", _Values.Select(v => v == null ? string.Empty : v.ToString(provider)));
        }
    }
}
