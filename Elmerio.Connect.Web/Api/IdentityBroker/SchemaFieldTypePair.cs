namespace ZenmeDor.Api
{
    /// <summary>
    /// Identity Broker API data contract SchemaFieldTypePair: a schema field and its value type.
    /// </summary>
    public class SchemaFieldTypePair
    {
        /// <summary>
        /// Gets or sets the field.
        /// </summary>
        public GroupedNameValueCollectionKey Key { get; set; }

        /// <summary>
        /// Gets or sets the value type of the field.
        /// </summary>
        public ZenmeDor.ValueType Value { get; set; }
    }
}
