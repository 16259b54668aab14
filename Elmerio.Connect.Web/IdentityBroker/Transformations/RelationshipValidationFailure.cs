namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// Identity Broker API data contract: a relationship whose fields do not match.
    /// </summary>
    public class RelationshipValidationFailure
    {
        /// <summary>Gets or sets the adapter field.</summary>
        public GroupedNameValueCollectionKey SourceColumn { get; set; }

        /// <summary>Gets or sets the adapter field's type.</summary>
        public ZenmeDor.ValueType SourceColumnType { get; set; }

        /// <summary>Gets or sets the related entity's field.</summary>
        public GroupedNameValueCollectionKey RelationshipColumn { get; set; }

        /// <summary>Gets or sets the related entity's field's type.</summary>
        public ZenmeDor.ValueType RelationshipColumnType { get; set; }
    }
}
