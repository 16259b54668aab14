/*
 * Contract for something that builds a new AlertInformation on request.
 */
namespace Elmerio.Product.EventBroker
{
    public interface IAlertInformationFactory
    {
        AlertInformation CreateAgentInformation();
    }
}
