using System;
using Elmerio.Connect.Web.Admin.Configuration;
using ZenmeDor;
using Elmerio.Product.IdentityBroker;
using IAdapterEntityTransformationConfiguration = Elmerio.Product.IdentityBroker.IAdapterEntityTransformationConfiguration;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Defines a factory for new transformation view information entries.
    /// </summary>
    public class TransformationViewInformationFactory : IPlugInFactory<TransformationViewInformation, IAdapterEntityTransformationConfiguration>
    {
        /// <summary>
        /// Creates a new transformation view information entry.
        /// </summary>
        /// <param name="factoryInformation">The factory information used to create the entry.</param>
        /// <returns>Returns the new entry;</returns>
        public TransformationViewInformation CreateComponent(IAdapterEntityTransformationConfiguration factoryInformation)
        {
            // ExtendedConfiguration must not be null, since ToString is called on it directly and
            // would throw.
            return new TransformationViewInformation
                       {
                           DisplayName = factoryInformation.TransformationType,
                           ExtendedConfiguration = factoryInformation.ExtendedConfiguration,
                           ExtendedConfigurationString = factoryInformation.ExtendedConfiguration.ToString(),
                           Id = factoryInformation.Key,
                           Type = factoryInformation.TransformationType
                       };
        }
    }
}
