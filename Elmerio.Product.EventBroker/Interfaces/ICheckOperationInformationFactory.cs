namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Creates the factory information of a check operation from its configuration element.
    /// </summary>
    public interface ICheckOperationInformationFactory : IOperationInformationFactoryBase<ICheckOperationFactoryInformation>, ICheckOperationConfigurationInformationFactory
    {
    }
}
