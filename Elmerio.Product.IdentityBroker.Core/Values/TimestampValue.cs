using System;
using System.Globalization;

namespace ZenmeDor.Value
{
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
}
