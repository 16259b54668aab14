namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using ZenmeDor;

    /// <summary>
    /// Identity Broker API data contract: the configuration of a group transformation.
    /// </summary>
    public class GroupTransformationExtendedInformation
    {
        /// <summary>Gets or sets the connector of the related entities.</summary>
        public Guid RelationshipConnectorId { get; set; }

        /// <summary>Gets or sets the fields matched between the entities.</summary>
        public List<AttributeRelationshipsInformation> Relationships { get; set; }

        /// <summary>Gets or sets the field written.</summary>
        public GroupedNameValueCollectionKey Target { get; set; }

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

        /// <summary>Gets or sets which related entities count.</summary>
        public WindowApiInformation Window { get; set; }

        /// <summary>Gets or sets the filter of the related entities.</summary>
        public FilterApiInformation Filter { get; set; }
    }
}
