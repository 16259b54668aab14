namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// A connector type the service can create: its factory name and description.
    /// </summary>
    public class ConnectorFactoryDetails
    {
        /// <summary>Gets or sets the factory name (the connector type).</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the display name.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the description.</summary>
        public string Description { get; set; }
    }
}
