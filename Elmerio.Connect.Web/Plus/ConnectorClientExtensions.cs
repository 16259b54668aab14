namespace Elmerio.Connect.Web
{
    using System;
    using System.Threading.Tasks;
    using Elmerio.Connect.Web.Client;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// Operations of the connector client under the names the Connect (Plus) pages use.
    /// </summary>
    public static class ConnectorClientExtensions
    {
        /// <summary>
        /// Gets the schema configuration of a connector (the API's GetConnectorSchema).
        /// </summary>
        /// <param name="client">The connector client.</param>
        /// <param name="connectorId">The connector.</param>
        /// <returns>The schema configuration.</returns>
        public static Task<RemotingEntitySchemaConfiguration> GetConnectorSchemaConfigurationAsync(this IConnectorClient client, Guid connectorId)
        {
            if (client == null)
            {
                throw new ArgumentNullException("client");
            }

            return client.GetConnectorSchemaAsync(connectorId);
        }
    }
}
