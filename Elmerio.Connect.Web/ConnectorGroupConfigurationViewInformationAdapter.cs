/*
 * Turns a connector-group view model into a ConnectorGroup; unlike the adapter-group version, it
 * also passes the model's Exclusion value to the constructor.
 */
using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class ConnectorGroupConfigurationViewInformationAdapter : IValueAdapter<ConnectorGroup, ConnectorGroupConfigurationViewInformation>
    {
        public ConnectorGroup Transform(ConnectorGroupConfigurationViewInformation sourceValue)
        {
            return new ConnectorGroup(sourceValue.Id, sourceValue.Name,  sourceValue.Comment, sourceValue.Exclusion);
        }
    }
}
