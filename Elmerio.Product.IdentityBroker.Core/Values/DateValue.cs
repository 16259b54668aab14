using System;
using System.Globalization;

namespace ZenmeDor.Value
{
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
}
