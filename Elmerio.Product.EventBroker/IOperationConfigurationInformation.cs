/*
 * Adds to the base operation configuration the action to take after success and after failure;
 * both can be set.
 */
namespace Elmerio.Product.EventBroker
{
    public interface IOperationConfigurationInformation : IOperationConfigurationInformationBase
    {
        OperationAction SuccessAction { get; set; }
        OperationAction FailureAction { get; set; }
    }
}
