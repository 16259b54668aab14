using System;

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
}
