using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Creates the configuration of an operation or check operation from its configuration element.
    /// </summary>
    /// <typeparam name="TConfiguration">The configuration created.</typeparam>
    public interface IOperationConfigurationInformationFactoryBase<out TConfiguration> : IPlugInFactory<TConfiguration, IOperationInformation>
        where TConfiguration : IOperationConfigurationInformationBase
    {
    }
}
