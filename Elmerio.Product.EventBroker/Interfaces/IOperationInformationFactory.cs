namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Creates the factory information of an operation from its configuration element.
    /// </summary>
    public interface IOperationInformationFactory : IOperationInformationFactoryBase<IOperationFactoryInformation>, IOperationConfigurationInformationFactory
    {
    }
}
