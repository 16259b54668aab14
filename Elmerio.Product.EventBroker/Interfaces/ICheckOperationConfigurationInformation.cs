namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The configuration of the check operation of an operation list.
    /// </summary>
    public interface ICheckOperationConfigurationInformation : IOperationConfigurationInformationBase
    {
    }
}
