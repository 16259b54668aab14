namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Creates the configuration of a check operation from its configuration element.
    /// </summary>
    public interface ICheckOperationConfigurationInformationFactory : IOperationConfigurationInformationFactoryBase<ICheckOperationConfigurationInformation>
    {
    }
}
