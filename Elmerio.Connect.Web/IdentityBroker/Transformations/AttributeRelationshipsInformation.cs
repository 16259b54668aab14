namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// A field of the adapter entity and the field of a related entity it matches.
    /// </summary>
    public class AttributeRelationshipsInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeRelationshipsInformation"/> class.
        /// </summary>
        public AttributeRelationshipsInformation()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeRelationshipsInformation"/> class.
        /// </summary>
        /// <param name="sourceColumn">The adapter entity's field.</param>
        /// <param name="relationshipColumn">The related entity's field.</param>
        public AttributeRelationshipsInformation(GroupedNameValueCollectionKey sourceColumn, GroupedNameValueCollectionKey relationshipColumn)
        {
            SourceColumn = sourceColumn;
            RelationshipColumn = relationshipColumn;
        }

        /// <summary>Gets or sets the adapter entity's field.</summary>
        public GroupedNameValueCollectionKey SourceColumn { get; set; }

        /// <summary>Gets or sets the related entity's field.</summary>
        public GroupedNameValueCollectionKey RelationshipColumn { get; set; }
    }
}
