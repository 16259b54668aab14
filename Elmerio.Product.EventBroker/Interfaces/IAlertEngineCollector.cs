using System.ServiceModel;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The management operations of the alert engine.
    /// </summary>
    [ServiceContract]
    public interface IAlertEngineCollector
    {
        /// <summary>
        /// Gets the current alerts.
        /// </summary>
        [OperationContract]
        AlertInformation[] GetCurrentAlerts();
    }
}
