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
        UInt16Multi = UInt16 | MultiValue
    }

    /// <summary>
    /// An entity value.
    /// </summary>
    public interface IValue
    {
        /// <summary>The value's type.</summary>
        ValueType ValueType { get; }
    }
}

namespace ZenmeDor.Value
{
    /// <summary>Base of the single values: equality by type and content.</summary>
    public abstract class ValueBase<T> : IValue, IEquatable<ValueBase<T>>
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
    }

    /// <summary>A text value.</summary>
    public class StringValue : ValueBase<string>
    {
        /// <summary>Creates the value.</summary>
        public StringValue(string value) : base(value, ZenmeDor.ValueType.String) { }
    }

    /// <summary>A 32-bit integer value.</summary>
    public class IntegerValue : ValueBase<int>
    {
        /// <summary>Creates the value.</summary>
        public IntegerValue(int value) : base(value, ZenmeDor.ValueType.Integer) { }
    }

    /// <summary>A 64-bit integer value.</summary>
    public class LongValue : ValueBase<long>
    {
        /// <summary>Creates the value.</summary>
        public LongValue(long value) : base(value, ZenmeDor.ValueType.Long) { }
    }

    /// <summary>A boolean value.</summary>
    public class BooleanValue : ValueBase<bool>
    {
        /// <summary>Creates the value.</summary>
        public BooleanValue(bool value) : base(value, ZenmeDor.ValueType.Boolean) { }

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

        /// <summary>The name as safe text.</summary>
        public string ToSafeString()
        {
            return Value ?? string.Empty;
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

        /// <inheritdoc />
        public ZenmeDor.ValueType ValueType
        {
            get { return ZenmeDor.ValueType.MultiValue; }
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
    }
}
