using System;

namespace ZenmeDor.Value
{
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
}
