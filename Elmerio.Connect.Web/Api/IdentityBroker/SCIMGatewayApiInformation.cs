namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract SCIMGatewayApiInformation, as the web clients send and receive it.
    /// </summary>
    public class SCIMGatewayApiInformation
    {
        /// <summary>Gets or sets the display name.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the comment.</summary>
        public string Comment { get; set; }

        /// <summary>Gets or sets the SCIM settings.</summary>
        public SCIMGatewayExtendedInformation Extended { get; set; }
    }

    /// <summary>
    /// The settings of a SCIM gateway: where it listens, its authentication and the adapters behind its users and groups.
    /// </summary>
    public class SCIMGatewayExtendedInformation
    {
        /// <summary>Gets or sets the address it listens on.</summary>
        public string Address { get; set; }

        /// <summary>Gets or sets the audience of the authentication.</summary>
        public string Audience { get; set; }

        /// <summary>Gets or sets the tenant of the authentication.</summary>
        public string Tenant { get; set; }

        /// <summary>Gets or sets the adapter field users are looked up by (none: the entity id).</summary>
        public string UserIdLookupField { get; set; }

        /// <summary>Gets or sets the adapter and field mappings of the users.</summary>
        public SCIMGatewayMappingExtendedInformation UsersMappings { get; set; }

        /// <summary>Gets or sets the adapter and field mappings of the groups.</summary>
        public SCIMGatewayMappingExtendedInformation GroupsMappings { get; set; }
    }

    /// <summary>
    /// The adapter behind a SCIM resource type and its attribute mappings (SCIM attribute to adapter field).
    /// </summary>
    public class SCIMGatewayMappingExtendedInformation
    {
        /// <summary>Gets or sets the adapter.</summary>
        public Guid AdapterId { get; set; }

        /// <summary>Gets or sets the adapter field of each SCIM attribute.</summary>
        public IDictionary<string, string> Mappings { get; set; }
    }
}
