namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// What an operation plug-in factory needs to create an operation: its configuration and the services it runs with.
    /// </summary>
    public interface IOperationFactoryInformation : IOperationConfigurationInformation, IOperationFactoryInformationBase
    {
    }
}
