/*
 * Builds an adapter-group view model from an AdapterGroup, the reverse of the adapter's Transform,
 * with the group's Key becoming the model's Id.
 */
using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class AdapterGroupConfigurationViewInformationFactory : IPlugInFactory<AdapterGroupConfigurationViewInformation, AdapterGroup>
    {
        public AdapterGroupConfigurationViewInformation CreateComponent(AdapterGroup factoryInformation)
        {
            // Only these three members are copied, and any other inherited members keep their
            // defaults.
            return new AdapterGroupConfigurationViewInformation
            {
                Id = factoryInformation.Key,
                Name = factoryInformation.Name,
                Comment = factoryInformation.Comment
            };
        }
    }
}
