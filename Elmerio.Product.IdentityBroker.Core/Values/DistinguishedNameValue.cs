namespace ZenmeDor.Value
{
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
}
