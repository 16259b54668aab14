using Elmerio.Product.IdentityBroker;
using System;
using System.ComponentModel.DataAnnotations;

namespace Elmerio.Connect.Web
{

    /// <summary>
    ///   Contains view information for a schema provider application.
    /// </summary>
    public class SchemaProviderApplicationViewInformation
    {

        /// <summary>
        ///   Gets or sets the display name of the provider.
        /// </summary>
        [Required]
        public string DisplayName { get; set; }

        /// <summary>
        ///   Gets or sets the connector id to apply to.
        /// </summary>
        [Required]
        public Guid ConnectorId { get; set; }

        /// <summary>
        /// Gets are sets the applied fields.
        /// </summary>
        /// <value>
        /// The applied fields.
        /// </value>
        public String[] AppliedFields { get; set; }

        /// <summary>
        ///   Gets or sets the known providers that could be applied.
        /// </summary>
        public SchemaProviderDescription[] KnownProviders { get; set; }

        /// <summary>
        ///   Gets or sets the applied provider.
        /// </summary>
        public string ProviderName { get; set; }

        /// <summary>
        /// Gets are sets the merged connector configuration.
        /// </summary>
        /// <value>
        /// The merged connector configuration.
        /// </value>
        public EntityMergedSchemaViewInformation MergedConnectorConfiguration { get; set; }

    }
}
