namespace Elmerio.Product.IdentityBroker
{
    using System;
    using ZenmeDor;

    /// <summary>
    /// Identity Broker API data contract: the configuration of a multivalue group transformation.
    /// </summary>
    public class MultivalueGroupTransformationExtendedInformation
    {
        /// <summary>Gets or sets the connector of the related entities.</summary>
        public Guid RelationshipConnectorId { get; set; }

        /// <summary>Gets or sets the field of the adapter entity matched.</summary>
        public GroupedNameValueCollectionKey InputKey { get; set; }

        /// <summary>Gets or sets the field of the related entity matched.</summary>
        public GroupedNameValueCollectionKey RelationKey { get; set; }

        /// <summary>Gets or sets the field written.</summary>
        public GroupedNameValueCollectionKey GroupTarget { get; set; }

        /// <summary>Gets or sets the field of the related entity that references the member.</summary>
        public GroupedNameValueCollectionKey RelationReference { get; set; }

        /// <summary>Gets or sets a value indicating whether member distinguished names are generated.</summary>
        public bool GenerateDistinguishedNames { get; set; }

        /// <summary>Gets or sets the template of the names.</summary>
        public string DistinguishedNameTemplate { get; set; }

        /// <summary>Gets or sets the adapter whose names are generated.</summary>
        public Guid? DistinguishedNameAdapterId { get; set; }

        /// <summary>Gets or sets the field whose values are the members (when names are not generated).</summary>
        public GroupedNameValueCollectionKey Source { get; set; }

        /// <summary>Gets or sets a value indicating whether duplicate members are removed.</summary>
        public bool Distinct { get; set; }
    }
}
