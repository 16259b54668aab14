namespace ZenmeDor.Value
{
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
}
