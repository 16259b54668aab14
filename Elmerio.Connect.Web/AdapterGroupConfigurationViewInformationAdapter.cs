/*
 * Turns an adapter-group view model back into an AdapterGroup by passing its Id, Name and Comment
 * to the constructor.
 */
using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class AdapterGroupConfigurationViewInformationAdapter : IValueAdapter<AdapterGroup, AdapterGroupConfigurationViewInformation>
    {
        public AdapterGroup Transform(AdapterGroupConfigurationViewInformation sourceValue)
        {
            return new AdapterGroup(sourceValue.Id, sourceValue.Name, sourceValue.Comment);
        }
    }
}
