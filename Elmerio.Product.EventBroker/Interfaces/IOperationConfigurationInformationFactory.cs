namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Creates the configuration of an operation from its configuration element.
    /// </summary>
    public interface IOperationConfigurationInformationFactory : IOperationConfigurationInformationFactoryBase<IOperationConfigurationInformation>
    {
    }
}
