using System;

namespace ZenmeDor.Value
{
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
}
