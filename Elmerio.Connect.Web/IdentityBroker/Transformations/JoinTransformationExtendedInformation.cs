namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using ZenmeDor;

    /// <summary>
    /// Identity Broker API data contract: the configuration of a join transformation.
    /// </summary>
    public class JoinTransformationExtendedInformation
    {
        /// <summary>Gets or sets the connector of the related entities.</summary>
        public Guid RelationshipConnectorId { get; set; }

        /// <summary>Gets or sets a value indicating whether the related entity's distinguished name is mapped.</summary>
        public bool MapRelationshipDistinguishedName { get; set; }

        /// <summary>Gets or sets the field the distinguished name is written to.</summary>
        public GroupedNameValueCollectionKey DistinguishedNameTarget { get; set; }

        /// <summary>Gets or sets the template of the name.</summary>
        public string Template { get; set; }

        /// <summary>Gets or sets the adapter whose names are generated.</summary>
        public Guid? DnAdapterId { get; set; }

        /// <summary>Gets or sets the related fields copied and where to.</summary>
        public List<AttributeMappingInformation> Mappings { get; set; }

        /// <summary>Gets or sets the fields matched between the entities.</summary>
        public List<AttributeRelationshipsInformation> Relationships { get; set; }

        /// <summary>Gets or sets which related entities count.</summary>
        public WindowApiInformation Window { get; set; }

        /// <summary>Gets or sets which related entity is chosen.</summary>
        public SelectionApiInformation Selection { get; set; }
    }
}
