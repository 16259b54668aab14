using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Provides a view information factory for the connector group configuration.
    /// </summary>
    public class ConnectorGroupConfigurationViewInformationFactory
        : ZenmeDor.IPlugInFactory<ConnectorGroupConfigurationViewInformation, ConnectorGroup>
    {

        /// <summary>
        /// Creates a connector group configuration view information from the given connector group.
        /// </summary>
        /// <param name="factoryInformation">The connector group to generate the view information from.</param>
        public ConnectorGroupConfigurationViewInformation CreateComponent(ConnectorGroup factoryInformation)
        {
            // Edit is not set here, so it stays false. Id comes from the group's Key and Exclusion
            // is copied as is. A null factoryInformation throws a NullReferenceException rather
            // than an ArgumentNullException.
            return new ConnectorGroupConfigurationViewInformation
                   {
                       Id = factoryInformation.Key,
                       Name = factoryInformation.Name,
                       Exclusion = factoryInformation.Exclusion,
                       Comment = factoryInformation.Comment
                   };
        }

    }
}
