namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// What a check operation plug-in factory needs to create a check operation: its configuration and the services it runs with.
    /// </summary>
    public interface ICheckOperationFactoryInformation : ICheckOperationConfigurationInformation, IOperationFactoryInformationBase
    {
    }
}
