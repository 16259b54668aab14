using System;

namespace ZenmeDor.Value
{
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
}
